/*
 * Prepares a page header. On the first request it switches off form autocomplete, decides whether
 * the CurrentPageHeaderValues panel shows, records the previous page in session, and copies
 * session values into hidden fields. The host page must set PageHeader and CorpId on each request
 * before this control's Load runs, because they are plain properties that are read here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using FT;
using FT.TradingBL;
using FT.GenericBL;
using FTWebCommon;
using ComplianceBL;


public partial class UserControls_HeaderMUC : System.Web.UI.UserControl
{
    /// <summary>
    /// Set from Session["User"] on every request, postbacks included.
    /// </summary>
    FTPrincipal prinFT;
    HiddenField hidXmlData;

    /// <summary>
    /// Auto-properties, not kept in view state; MarginReport assigns them in its own Page_Load.
    /// </summary>
    public DefaultFormPageHeader PageHeader { get; set; }
    public string CorpId { get; set; }
    public int CurrentPageHeaderExtraColCount { get; set; }

    /// <summary>
    /// The panel follows the hide argument, except that a non-empty ValidatedClientUserId in
    /// session hides it; Convert.ToString turns a missing entry into an empty string.
    /// </summary>
    private void ToolBarHideShow(Boolean hide, String toolBarType, Int32 extraColCount)
    {
        CurrentPageHeaderValues.Visible = hide;
        if (Convert.ToString(Session["ValidatedClientUserId"]) != "" && Convert.ToString(Session["ClientUserId"]) != null )
        {
            CurrentPageHeaderValues.Visible = false;
        }
        else
        {
            CurrentPageHeaderValues.Visible = hide;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        prinFT = (FTPrincipal)Session["User"];
        if (!IsPostBack)
        {
            string prePageName = "";
            
            this.Page.Form.Attributes.Add("autocomplete", "off");

            // CMSService dashboard and workflow headers hide the panel and publish the extra
            // column count in a hidden field.
            if (PageHeader == DefaultFormPageHeader.Dashboard &&  CorpId == "CMSService")
            {
                ToolBarHideShow(false, "tbCMSServiceCCMDash", CurrentPageHeaderExtraColCount);
                hid_CurrentPageHeaderExtraColCount.Visible = true;
                hid_CurrentPageHeaderExtraColCount.Value = Convert.ToString(CurrentPageHeaderExtraColCount);
            }
            else if (PageHeader == DefaultFormPageHeader.Workflow && CorpId == "CMSService")
            {
                ToolBarHideShow(false, "tbCMSServiceCCM", CurrentPageHeaderExtraColCount);
                hid_CurrentPageHeaderExtraColCount.Visible = true;
                hid_CurrentPageHeaderExtraColCount.Value = Convert.ToString(CurrentPageHeaderExtraColCount);
            }
            
            else
            {
                // Every other header shows the panel, subject to the ValidatedClientUserId rule.
                ToolBarHideShow(true, Convert.ToString((FTEnum.HeaderToolBarType)PageHeader), CurrentPageHeaderExtraColCount);
            }

            // For these master headers the extra-column hidden field is not rendered.
            if (PageHeader == DefaultFormPageHeader.TORVEZAAddMaster
                || PageHeader == DefaultFormPageHeader.TORVEZAClientMaster
                || PageHeader == DefaultFormPageHeader.TORVEZABackOfficeMaster
                || PageHeader == DefaultFormPageHeader.TORVEZATaxCalculationSlabMaster
                || PageHeader == DefaultFormPageHeader.TORVEZATaxCalculationSlabMasterM
                )
            {
                hid_CurrentPageHeaderExtraColCount.Visible = false;
            }
            if (PageHeader == DefaultFormPageHeader.TORVEZAInstrumentMaster
                || PageHeader == DefaultFormPageHeader.TORVEZAInstrumentMasterM
                )
            {
                hid_CurrentPageHeaderExtraColCount.Visible = false;
            }

            // A referrer that contains neither the default app page name nor the current URL is
            // replaced by the not-found page under ConfigManager.ODIN; any other referrer is kept.
            if (Request.UrlReferrer != null && Request.Url != null)
            {
                if (Request.UrlReferrer.ToString().IndexOf(ConfigManager.DefaultAppRequest + ".aspx") == -1 && Request.UrlReferrer.ToString().IndexOf(Request.Url.ToString()) == -1)
                {
                    prePageName = ConfigManager.ODIN + "reports/queryBuilder_pagenotfound.aspx";
                }
                else
                {
                    prePageName = Request.UrlReferrer.ToString();
                }
            }

            // Without a referrer, the earlier session value stays and is copied into
            // hidPrevPageName below.
            if(prePageName != "")
                Session["PreviousPage"] = prePageName;

            hidPrevPageName.Value = (string)Session["PreviousPage"];
            

            hidxmldatapreviousdata.Value = Session[SessionHelper.PreXmlDatapreviousdata] == null ? "" : (string)Session[SessionHelper.PreXmlDatapreviousdata];

            String strShowInsLink = "true";

            if (Session[SessionHelper.DisableAccept] != null)
            {
                // Only the exact string true in DisableAccept hides the link; a missing entry or
                // any other value shows it.
                strShowInsLink = (string)Session[SessionHelper.DisableAccept] == "true"? "false":"true";
            }

            insLink.Visible = strShowInsLink == "true";
            hidXmlData = (HiddenField)CurrentPageHeaderValues.FindControl("hidControlXmlData");
            // The hidden field gets "!" when the session holds no control XML data.
            hidXmlData.Value = Session[SessionHelper.ControlXmlData] == null ? "!" : (string)Session[SessionHelper.ControlXmlData];
            FTEnum.FormMode fm = FTEnum.FormMode.View;
            // These two session entries are cleared on the first request of every page that
            // carries this header.
            Session["dsPayInPayOutETI"] = null;
            Session["dsPayInPayOutETI_KYC"] = null;

            if (Session[SessionHelper.FormMode] != null)
                fm = (FTEnum.FormMode)Session[SessionHelper.FormMode];
        }
    }
}
