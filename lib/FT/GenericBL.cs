using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace FT.GenericBL
{
    /// <summary>The site's settings, read from the appSettings of web.config.</summary>
    public static class ConfigManager
    {
        /// <summary>"ON" shows the footer on the TORVEZA inner pages.</summary>
        public static string TORVEZA_INNERPAGE_FOOTER_ACTIVATION => ConfigurationManager.AppSettings["TORVEZA_INNERPAGE_FOOTER_ACTIVATION"];
        /// <summary>The caption of the periodicity (exchange segment) list.</summary>
        public static string EXCHANGE_CAPTION => ConfigurationManager.AppSettings["EXCHANGE_CAPTION"];
        /// <summary>"OFF" gives the default margin report template, anything else the advanced one.</summary>
        public static string MARGINREPORT_DEFAULT_TEMPLATE_FLAG => ConfigurationManager.AppSettings["MARGINREPORT_DEFAULT_TEMPLATE_FLAG"];
        /// <summary>The name (without .aspx) of the application's default page.</summary>
        public static string DefaultAppRequest => ConfigurationManager.AppSettings["DefaultAppRequest"];
        /// <summary>The base address of the trading web application.</summary>
        public static string ODIN => ConfigurationManager.AppSettings["ODIN"];
    }

    public static class GenericConfigManager
    {
        /// <summary>"ON" writes the stack trace of a logged exception too.</summary>
        public static string EXCEPTION_STACKTRACE_STATUS => ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
    }

    public static class ErrorLog
    {
        private static readonly object objLock = new object();

        /// <summary>Appends the exception, with the page and method it came from, to App_Data/ErrorLog.txt.</summary>
        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
        {
            string strEntry = DateTime.Now.ToString("s") + " " + strPage + " " + strMethod + ": " + ex.GetType().Name + ": " + ex.Message + Environment.NewLine;
            if (strStackTraceStatus == "ON")
            {
                strEntry += ex.StackTrace + Environment.NewLine;
            }
            lock (objLock)
            {
                File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ErrorLog.txt"), strEntry);
            }
        }
    }

    public static class ResourceManager
    {
        /// <summary>The current culture's name for a text from the global resources (Resource.resx); the text itself where there is none.</summary>
        public static string GetCultureSpecificNames(string strText)
        {
            return HttpContext.GetGlobalResourceObject("Resource", strText) as string ?? strText;
        }
    }

    public static class CommonMethods
    {
        public static string FormatNumber(double dValue, int intDecimals)
        {
            return dValue.ToString("N" + intDecimals);
        }
    }

    public static class Common
    {
        /// <summary>The value as an integer; 0 when it is missing or not a number.</summary>
        public static int Parse_Int(object objValue)
        {
            int intValue;
            return int.TryParse(Convert.ToString(objValue), out intValue) ? intValue : 0;
        }
    }

    public static class Utility
    {
        private static string UserAgent => HttpContext.Current.Request.UserAgent ?? "";

        /// <summary>A phone or tablet browser.</summary>
        public static bool IsMobileDevice()
        {
            return IsTabletDevice() || Regex.IsMatch(UserAgent, "Mobi|iPhone|iPod|Android|Windows Phone|BlackBerry", RegexOptions.IgnoreCase);
        }

        public static bool IsTabletDevice()
        {
            return Regex.IsMatch(UserAgent, "iPad|Tablet|Android(?!.*Mobi)", RegexOptions.IgnoreCase);
        }

        /// <summary>The link element of the site's stylesheet CSS/{name}.css.</summary>
        public static string IncludeCSS(string strName)
        {
            return "<link href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + strName + ".css") + "\" rel=\"stylesheet\" type=\"text/css\" />";
        }
    }

    public enum DefaultFormPageHeader
    {
        Dashboard,
        Workflow,
        TORVEZAAddMaster,
        TORVEZAClientMaster,
        TORVEZABackOfficeMaster,
        TORVEZATaxCalculationSlabMaster,
        TORVEZATaxCalculationSlabMasterM,
        TORVEZAInstrumentMaster,
        TORVEZAInstrumentMasterM,
        TORVEZAMarginReport
    }

    public enum PopupFormPageHeader
    {
        Convert
    }

    public class FTEnum
    {
        public enum HeaderToolBarType
        {
            Default
        }

        public enum FormMode
        {
            View
        }

        /// <summary>The footer a page shows; the numbers are the footer-type codes FooterMUC switches on.</summary>
        public enum FooterPageType
        {
            Default = 0,
            RoDiClearingMemberApp = 7,
            RDReport = 8,
            IndirectClient = 11,
            EurexClearingMember = 12,
            EurexIndirectClient = 13
        }
    }

    /// <summary>The text (a page name) an enum value stands for.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FTEnumTextAttribute : Attribute
    {
        public FTEnumTextAttribute(string strText)
        {
            Text = strText;
        }

        public string Text { get; private set; }
    }

    public static class FTEnumHelper
    {
        /// <summary>The numeric code of an enum value.</summary>
        public static int SplitEnum(Enum enumValue)
        {
            return Convert.ToInt32(enumValue);
        }
    }

    public class AppVersion
    {
        /// <summary>The version of the application's libraries.</summary>
        public string Version => typeof(AppVersion).Assembly.GetName().Version.ToString();
    }

    public class WhatsNewBL
    {
        /// <summary>The alerts for the signed-in login and for everyone, newest first: Alert_Desc.</summary>
        public DataSet ListRecords(object objUser)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Db.Query(Db.ConnectionString,
                "SELECT Alert_Desc FROM Alerts WHERE Fk_LoginId IS NULL OR Fk_LoginId = @p0 ORDER BY Id DESC",
                ((FTPrincipal)objUser).UserId));
            return ds;
        }
    }

    public class FTTreeNode
    {
        public string NodeText { get; set; }
        /// <summary>The address the node links to ("~/" is the site root).</summary>
        public string NodeValue { get; set; }
        public int ParentId { get; set; }
        public FTTreeNodes Nodes { get; } = new FTTreeNodes();
    }

    public class FTTreeNodes : List<FTTreeNode>
    {
    }

    /// <summary>A menu tree written out as nested lists of links.</summary>
    public class FTTreeView
    {
        public FTTreeNodes Nodes { get; set; } = new FTTreeNodes();
        /// <summary>Sub-menus stay closed until the pointer is over their entry.</summary>
        public bool ExpandOnMouseOver { get; set; }
        /// <summary>Sub-menus close again when the pointer leaves their entry.</summary>
        public bool CollapseOnMouseEvent { get; set; }

        public string StaticHtml
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                AppendNodes(sb, Nodes, false);
                return sb.ToString();
            }
        }

        private void AppendNodes(StringBuilder sb, FTTreeNodes nodes, bool blnSubMenu)
        {
            sb.Append(blnSubMenu && ExpandOnMouseOver ? "<ul style=\"display:none\">" : "<ul>");
            foreach (FTTreeNode node in nodes)
            {
                string strUrl = string.IsNullOrEmpty(node.NodeValue) ? "#" : node.NodeValue.StartsWith("~/") ? VirtualPathUtility.ToAbsolute(node.NodeValue) : node.NodeValue;
                sb.Append("<li");
                if (node.Nodes.Count > 0 && ExpandOnMouseOver)
                {
                    sb.Append(" onmouseover=\"this.lastChild.style.display='block'\"");
                }
                if (node.Nodes.Count > 0 && CollapseOnMouseEvent)
                {
                    sb.Append(" onmouseout=\"this.lastChild.style.display='none'\"");
                }
                sb.Append("><a href=\"").Append(HttpUtility.HtmlAttributeEncode(strUrl)).Append("\">").Append(HttpUtility.HtmlEncode(node.NodeText)).Append("</a>");
                if (node.Nodes.Count > 0)
                {
                    AppendNodes(sb, node.Nodes, true);
                }
                sb.Append("</li>");
            }
            sb.Append("</ul>");
        }
    }
}

namespace FTWebCommon
{
    /// <summary>The names of the session entries the pages share.</summary>
    public static class SessionHelper
    {
        public const string CurrentFooterPageType = "CurrentPageFooterType";
        public const string PreXmlDatapreviousdata = "PreXmlDatapreviousdata";
        public const string DisableAccept = "DisableAccept";
        public const string ControlXmlData = "ControlXmlData";
        public const string FormMode = "FormMode";
    }
}

namespace ComplianceBL
{
    public class FormVariablesBL
    {
        /// <summary>Stores the login's acceptance of a form's footer.</summary>
        public void InsertFooterDetails(object objUser, int intFormVariableId, int intUserId, string strFooterType, int intIsAccept)
        {
            FT.Db.Execute(FT.Db.ConnectionString,
                "INSERT INTO FooterDetails (Fk_LoginId, Fk_FormVariable_Id, UserId, FooterType, IsAccept, AcceptedOn) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                ((FT.FTPrincipal)objUser).UserId, intFormVariableId, intUserId, strFooterType, intIsAccept, DateTime.Now.ToString("s"));
        }
    }
}
