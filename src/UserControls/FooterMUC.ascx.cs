/*
 * Sets up a page footer. On the first request it reads the footer page type from session and, for
 * five listed types, shows or hides the What's New, Version and Contact Us links, the accept link
 * and a footer message. The three links open popups filled from WhatsNewBL, AppVersion or markup.
 * The accept handler records an acceptance through FormVariablesBL when the hidden field holds
 * "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FT.GenericBL;
using FTWebCommon;
using ComplianceBL;


public partial class UserControls_FooterMUC : System.Web.UI.UserControl
{
    /// <summary>
    /// Created with each control instance and read only when the version link is clicked.
    /// </summary>
    AppVersion objVersion = new AppVersion();

    /// <summary>
    /// The numbers are what the switch below compares with the result of FTEnumHelper.SplitEnum;
    /// the FTEnumText attributes carry the page names.
    /// </summary>
    private enum PageFooter
    {
        [FTEnumText("RoDiClearingMemberApp.aspx")]
        RoDiClearingMemberApp = 7,
        [FTEnumText("RDReport.aspx")]
        RDReport = 8,
        [FTEnumText("IndirectClientForm.aspx")]
        IndirectClient = 11,
        [FTEnumText("EurexClearingMemberForm.aspx")]
        EurexClearingMember = 12,
        [FTEnumText("EurexIndirectClientForm.aspx")]
        EurexIndirectClient = 13

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request sets link visibility and message text.
        if (!IsPostBack)
        {
            // The session value is cast to FTEnum.FooterPageType, so a missing entry throws here.
            switch (FTEnumHelper.SplitEnum((FTEnum.FooterPageType)Session[SessionHelper.CurrentFooterPageType]))
            {
                // Types 7, 12 and 13 get the same footer: the three links hidden, the accept link
                // shown and the HLCDetailsFormMessage resource as text. A type not listed in this
                // switch matches no case and keeps the markup's settings.
                case (int)PageFooter.RoDiClearingMemberApp:
                    LnkWhatsNew.Visible = false;
                    LnkVersion.Visible = false;
                    LnkContactUs.Visible = false;
                    LnkFooterAccept.Visible = true;
                    lblFooterMessage.Visible = true;
                    lblFooterMessage.InnerHtml = Resources.Resource.HLCDetailsFormMessage;
                    break;
                // RDReport shows the three links and leaves the accept link and message as the
                // markup declares them.
                case (int)PageFooter.RDReport:
                    LnkWhatsNew.Visible = true;
                    LnkVersion.Visible = true;
                    LnkContactUs.Visible = true;
                    break;
                // IndirectClient shows all three links as well as the accept link, with the
                // FooterMessage resource as text.
                case (int)PageFooter.IndirectClient:
                    LnkWhatsNew.Visible = true;
                    LnkVersion.Visible = true;
                    LnkContactUs.Visible = true;
                    LnkFooterAccept.Visible = true;
                    lblFooterMessage.Visible = true;
                    lblFooterMessage.InnerHtml = Resources.Resource.FooterMessage;
                    break;
                case (int)PageFooter.EurexClearingMember:
                    LnkWhatsNew.Visible = false;
                    LnkVersion.Visible = false;
                    LnkContactUs.Visible = false;
                    LnkFooterAccept.Visible = true;
                    lblFooterMessage.Visible = true;
                    lblFooterMessage.InnerHtml = Resources.Resource.HLCDetailsFormMessage;
                    break;
                case (int)PageFooter.EurexIndirectClient:
                    LnkWhatsNew.Visible = false;
                    LnkVersion.Visible = false;
                    LnkContactUs.Visible = false;
                    LnkFooterAccept.Visible = true;
                    lblFooterMessage.Visible = true;
                    lblFooterMessage.InnerHtml = Resources.Resource.HLCDetailsFormMessage;
                    break;
            }
        }
    }

    protected void LnkWhatsNew_Click(object sender, EventArgs e)
    {
        //WhatsNew
        WhatsNewBL objMAlert = new WhatsNewBL();
        // Records are fetched for the session user; a null DataSet or an empty table leaves
        // NewData as it was, and the popup opens anyway.
        DataSet objDS = objMAlert.ListRecords(Session["User"]);

        if (objDS != null)
        {
            if (objDS.Tables[0].Rows.Count > 0)
            {
                // Only the first row's Alert_Desc is shown, HTML-encoded before it is wrapped in
                // markup.
                NewData.InnerHtml = "<span><b> " + HttpUtility.HtmlEncode(objDS.Tables[0].Rows[0]["Alert_Desc"].ToString()) + "</b></span>";
            }
        }

        popWhatsnew.Show();
    }

    protected void btnVersionOk_Click(object sender, EventArgs e)
    {
        popupVersion.Hide();
    }

    protected void LnkVersion_Click(object sender, EventArgs e)
    {
        // The version text is read from AppVersion each time the link is clicked.
        LblAppversion.Text = objVersion.Version;

        popupVersion.Show();
    }

    protected void LnkContactUs_Click(object sender, EventArgs e)
    {
        popupContactUs.Show();
    }
    protected void FooterAccept_Click(object sender, EventArgs e)
    {
        try
        {
            ComplianceBL.FormVariablesBL objVariables = new FormVariablesBL();
            // Unboxing throws when Session["CurrentPageFooterType"] is missing, and the catch
            // passes the exception on.
            FTEnum.FooterPageType enumFooter = (FTEnum.FooterPageType)Session["CurrentPageFooterType"];
            // Only a hidden value of exactly "1" records anything, so the acceptance value sent is
            // always 1.
            if (hidChkIsAccept.Value == "1")
            {
                // The form variable id and user id come from session through Convert.ToInt32,
                // which turns a missing entry into 0.
                objVariables.InsertFooterDetails(Session["User"], Convert.ToInt32(Session["CurrentFormVariableId"]), Convert.ToInt32(Session["CurrentUserId"]), Convert.ToString(Session["CurrentFooterType"]), Convert.ToInt32(hidChkIsAccept.Value));
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
}
