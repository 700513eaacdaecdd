/*
 * Builds one of seven menus as HTML from the LoginMenuMaster table kept in session. CreatePageMenu
 * turns a menu name into PageMode 1 to 7 in session. On the first request, Page_Load clears stored
 * documents, shows only the matching menu container and calls PopulateMenus for that mode.
 * PopulateMenus takes the mode's top-level rows in DisplayOrder and, for each one, appends a link
 * and the tree HTML that MenuLoop builds from the level 1, 2 and 3 rows below it. A session
 * without a user is redirected to the sign-out page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FT.TradingBL;
using FT.GenericBL;
public partial class PageMenuMUC : System.Web.UI.UserControl
{
    /// <summary>
    /// Position sets the mode: Forms is 1 and Reports is 7, matching the FormMenu to ReportMenu
    /// containers in Page_Load.
    /// </summary>
    private static readonly string[] MenuNames = { "Forms", "Manage", "Enquiry", "Data", "Process", "Config", "Reports" };

    /// <summary>
    /// Chooses the menu (Forms, Manage, Enquiry, Data, Process, Config or Reports) that Page_Load
    /// builds as PageMode 1 to 7. The mode is stored interned, as the literal Page_Load compares.
    /// </summary>
    public void CreatePageMenu(string strMenuName)
    {
        // Session's indexer returns object, so Page_Load's == against a literal compares
        // references; interning makes the stored string the very instance of that literal. An
        // unknown name gives IndexOf -1 and mode "0", which no branch matches, so no menu is
        // built.
        Session["PageMode"] = String.Intern((Array.IndexOf(MenuNames, strMenuName) + 1).ToString());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Menus are built only when the session holds a user; otherwise the else branch redirects.
        if ((Session["User"] != null) && (Session["User"] != ""))
        {
            if (!IsPostBack)
            {
                // Stored documents are cleared before the menu is built, on the first request
                // only.
                ClearDocuments();
                // Each branch shows its own container, hides the other six and builds that mode.
                if (Session["PageMode"] == "1")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    // The mode number passed always matches the branch; level 0 asks for top-level
                    // rows.
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 1, 0);
                }
                else if (Session["PageMode"] == "2")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 2, 0);
                }
                else if (Session["PageMode"] == "3")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 3, 0);
                }
                else if (Session["PageMode"] == "4")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 4, 0);
                }
                else if (Session["PageMode"] == "5")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 5, 0);
                }
                else if (Session["PageMode"] == "6")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = true;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = false;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 6, 0);
                }
                else if (Session["PageMode"] == "7")
                {
                    ((HtmlControl)this.FindControl("FormMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ManageMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("EnquiryMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("DataMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ProcessMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ConfigMenu")).Visible = false;
                    ((HtmlControl)this.FindControl("ReportMenu")).Visible = true;
                    PopulateMenus(Convert.ToInt32(((FT.FTPrincipal)Session["User"]).UserId), 7, 0);
                }

            }
        }
        else
        {
            // The sign-out address is the OdinWeb app setting followed by SignOutMessage.aspx;
            // Response.Redirect with one argument also ends the response.
            Response.Redirect(ConfigurationManager.AppSettings["OdinWeb"] + "SignOutMessage.aspx");
        }
    }

    /// <summary>
    /// A missing LoginMenuMaster table or a failing filter throws inside the try, and the message
    /// goes to lblMenu.
    /// </summary>
    private void PopulateMenus(int pLoginID, int pMode, int pMenuLevel)
    {
        try
        {
            DataTable dt = (DataTable)Session["LoginMenuMaster"];
            DataRow[] dr = null;
            // Only rows of login type 1 are used; top-level rows are those at MenuLevel 0 for the
            // given DisplayMode.
            string strQry = "Fk_LoginType_Id=1 AND DisplayMode=" + pMode + " AND MenuLevel=0";
            // The rows come back sorted by DisplayOrder, so menu headings appear in that order.
            dr = dt.Select(strQry, "DisplayOrder ASC");
            if (dr != null && dr.Length > 0)
            {
    
                string strFormMenu = "";
                string strManageMenu = "";
                string strEnquiryMenu = "";
                string strDataMenu = "";
                string strProcessMenu = "";
                string strConfigMenu = "";
                string strReportMenu = "";
                 
                for (int i = 0; i < dr.Length; i++)
                {
                    
                    // The level-1 children of each top row are found by an Fk_ParentId equal to
                    // the top row's ID, within the same mode.
                    strQry = "Fk_LoginType_Id=1 AND DisplayMode=" + pMode + " AND MenuLevel=1 AND Fk_ParentId=" + dr[i]["ID"];
                    DataRow[] dr2 = dt.Select(strQry, "DisplayOrder ASC");
                    if (dr2 != null)
                    {
                        if (pMode == 1)
                        {
                            // Each top row adds a heading link with href '#', followed by the
                            // trees of its level-1 children; five top rows give five headings with
                            // their trees, in DisplayOrder.
                            strFormMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strFormMenu = MenuLoop(strFormMenu, dr2);
                            // InnerHtml is reassigned after each top row, so after the loop it
                            // holds the complete string for the mode; only the branch matching
                            // pMode writes.
                            FormMenu.InnerHtml = strFormMenu;
                        }
                        else if (pMode == 2)
                        {
                            strManageMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strManageMenu = MenuLoop(strManageMenu, dr2);
                            ManageMenu.InnerHtml = strManageMenu;
                        }
                        else if (pMode == 3)
                        {
                            strEnquiryMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strEnquiryMenu = MenuLoop(strEnquiryMenu, dr2);
                            EnquiryMenu.InnerHtml = strEnquiryMenu;
                        }
                        else if (pMode == 4)
                        {
                            strDataMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strDataMenu = MenuLoop(strDataMenu, dr2);
                            DataMenu.InnerHtml = strDataMenu;
                        }
                        else if (pMode == 5)
                        {
                            strProcessMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strProcessMenu = MenuLoop(strProcessMenu, dr2);
                            ProcessMenu.InnerHtml = strProcessMenu;
                        }
                        else if (pMode == 6)
                        {
                            strConfigMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strConfigMenu = MenuLoop(strConfigMenu, dr2);
                            ConfigMenu.InnerHtml = strConfigMenu;
                        }
                        else if (pMode == 7)
                        {
                            strReportMenu += "<a href='#'> " + dr[i]["DisplayName"] + "</a>";
                            strReportMenu = MenuLoop(strReportMenu, dr2);
                            ReportMenu.InnerHtml = strReportMenu;
                        }
                    }
                    
                }                   
       
            }
        }
        catch (Exception ex)
        {
            lblMenu.Text = ex.Message;
        }
    }

    /// <summary>
    /// For each level-1 row with a positive ID, builds a fresh tree with one root, hangs the
    /// level-2 rows and their level-3 rows beneath it, and appends the tree's StaticHtml to str.
    /// Level-2 and level-3 rows are looked up by Fk_ParentId and MenuLevel only, without
    /// DisplayMode.
    /// </summary>
    private string MenuLoop(string str,DataRow[] drMenuLevel1)
    {
    DataTable dt = (DataTable)Session["LoginMenuMaster"];
    FTTreeView objTV = new FTTreeView();
    // flag and slNO are declared outside the outer loop, so their values carry from one level-1
    // row to the next.
    bool flag = false;
    int slNO = 0;
    for (int i = 0; i < drMenuLevel1.Length; i++)
    {
        // Rows with a null, DBNull or non-positive ID are skipped and add no HTML.
        if (drMenuLevel1[i]["ID"] != null && drMenuLevel1[i]["ID"] != DBNull.Value && Convert.ToInt32(drMenuLevel1[i]["ID"]) > 0)
        {
            DataRow[] drMenuLevel2 = dt.Select("Fk_LoginType_Id=1 AND MenuLevel=2 AND Fk_ParentId=" + drMenuLevel1[i]["ID"], "DisplayOrder ASC");
            // Replacing Nodes drops the previous row's tree, so each level-1 row renders its own
            // tree while the view object itself is reused.
            objTV.Nodes = new FTTreeNodes();
            // The root takes the level-1 row's ParentID, and level-2 rows attach to a root whose
            // ParentId equals their own ParentID column.
            objTV.Nodes.Add(new FTTreeNode() { NodeText = Convert.ToString(drMenuLevel1[i]["DisplayName"]), ParentId = Convert.ToInt32(drMenuLevel1[i]["ParentID"]) });
            if (drMenuLevel2.Length > 0)
            {
                
                for (int j = 0; j < drMenuLevel2.Length; j++)
                {
                    
                    if (drMenuLevel2[j]["ID"] != null && drMenuLevel2[j]["ID"] != DBNull.Value && Convert.ToInt32(drMenuLevel2[j]["ID"]) > 0)
                    {
                        DataRow[] drMenuLevel3 = dt.Select("Fk_LoginType_Id=1 AND MenuLevel=3 AND Fk_ParentId=" + drMenuLevel2[j]["ID"], "DisplayOrder ASC");
                        // The tree holds exactly one root at this point, so k only ever takes the
                        // value 0.
                        for (int k = 0; k < objTV.Nodes.Count; k++)
                        {
                            if (objTV.Nodes[k].ParentId == Convert.ToInt32(drMenuLevel2[j]["ParentID"]))
                            {
                                 // A level-2 row with level-3 children becomes a branch without a
                                 // page address; one without children becomes a leaf that carries
                                 // its Page_URL.
                                 if (drMenuLevel3.Length > 0)
                                 {
                                     objTV.Nodes[k].Nodes.Add(new FTTreeNode() { NodeText = Convert.ToString(drMenuLevel2[j]["DisplayName"]), ParentId = Convert.ToInt32(drMenuLevel2[j]["ParentID"]) });

                                     for (int l = 0; l < drMenuLevel3.Length; l++)
                                     {
                                         // The level-3 pages go under the level-2 node just added.
                                         if (objTV.Nodes[k].Nodes[objTV.Nodes[k].Nodes.Count - 1].ParentId == Convert.ToInt32(drMenuLevel3[l]["ParentID"]))
                                         {
                                             objTV.Nodes[k].Nodes[objTV.Nodes[k].Nodes.Count - 1].Nodes.Add(new FTTreeNode() { NodeText = Convert.ToString(drMenuLevel3[l]["DisplayName"]), NodeValue = Convert.ToString(drMenuLevel3[l]["Page_URL"]) });
                                         }
                                     }
                                 }
                                 else
                                 {
                                     objTV.Nodes[k].Nodes.Add(new FTTreeNode() { NodeText = Convert.ToString(drMenuLevel2[j]["DisplayName"]), NodeValue = Convert.ToString(drMenuLevel2[j]["Page_URL"]), ParentId = Convert.ToInt32(drMenuLevel2[j]["ParentID"]) });
                                 }
                                // Remembers the matching root and marks that at least one level-2
                                // row was attached, which enables the second pass below.
                                slNO = k;
                                flag = true;
                                break;
                            }
                        }
                    }
                }
                if (flag == true)
                {
                    // The second pass walks the level-2 rows again and adds their level-3 rows
                    // under the root's first child when that child's ParentId equals the level-2
                    // row's ID.
                    for (int j = 0; j < drMenuLevel2.Length; j++)
                    {
                        // flag is reset for each level-2 row and set once any of its level-3 rows
                        // is examined, which ends the search over roots.
                        flag = false;
                        if (drMenuLevel2[j]["ID"] != null && drMenuLevel2[j]["ID"] != DBNull.Value && Convert.ToInt32(drMenuLevel2[j]["ID"]) > 0)
                        {
                            DataRow[] drMenuLevel3 = dt.Select("Fk_LoginType_Id=1 AND MenuLevel=3 AND Fk_ParentId=" + drMenuLevel2[j]["ID"], "DisplayOrder ASC");

                            // The search runs from slNO down to 0; with one root, it checks only
                            // index 0.
                            for (int k = slNO; k >= 0; k--)
                            {
                                if (objTV.Nodes[k].ParentId == Convert.ToInt32(drMenuLevel2[j]["ParentID"]))
                                {
                                    for (int l = 0; l < drMenuLevel3.Length; l++)
                                    {
                                        if (objTV.Nodes[k].Nodes[0].ParentId == Convert.ToInt32(drMenuLevel2[j]["ID"]))
                                        {
                                            objTV.Nodes[k].Nodes[0].Nodes.Add(new FTTreeNode() { NodeText = Convert.ToString(drMenuLevel3[l]["DisplayName"]), NodeValue = Convert.ToString(drMenuLevel3[l]["Page_URL"]) });
                                        }
                                        flag = true;
                                    }
                                }
                                if (flag == true)
                                {
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            else
            {

                // A level-1 row with no level-2 rows becomes a direct link, because the root
                // itself carries the Page_URL.
                objTV.Nodes[0].NodeValue = Convert.ToString(drMenuLevel1[i]["Page_URL"]);
            }

            // The trees expand on mouse-over and do not collapse on mouse events.
            objTV.ExpandOnMouseOver = true;
            objTV.CollapseOnMouseEvent = false;
            // The tree's HTML is appended to the string passed in.
            str += objTV.StaticHtml;
        }
    }
    // With no level-1 rows, or none with a positive ID, the input comes back unchanged.
    return str;

    }
    
    public void PopulateFormMenu(DataTable menuTbl)
    { 
    
    }
    /// <summary>
    /// Clear All Reports from Session
    /// </summary>
    public void ClearDocuments()
    {
        // Each key is a form name joined to the current session ID, so each entry belongs to this
        // session only; setting it to null clears what a form or report page left there.
        Session["OnLineApplForm_" + Session.SessionID] = null;
        Session["HardCopyApplForm_" + Session.SessionID] = null;
        Session["OnLineEqCashRiskForm_" + Session.SessionID] = null;
        Session["HardCopyEqCashRiskForm_" + Session.SessionID] = null;
        Session["OnLineFnORiskForm_" + Session.SessionID] = null;
        Session["HardCopyFnORiskForm_" + Session.SessionID] = null;
        Session["OnLineODInternetAppForm_" + Session.SessionID] = null;
        Session["HardCopyODInternetAppForm_" + Session.SessionID] = null;
        Session["OnLineODInternetRiskForm_" + Session.SessionID] = null;
        Session["HardCopyODInternetRiskForm_" + Session.SessionID] = null;
        Session["OnLineODMobileTradingRiskForm_" + Session.SessionID] = null;
        Session["HardCopyODMobileTradingRiskForm_" + Session.SessionID] = null;
        Session["OnLineODSMSTradingRiskForm_" + Session.SessionID] = null;
        Session["HardCopyODSMSTradingRiskForm_" + Session.SessionID] = null;
        Session["OnLineProxyACAuthLetterForm_" + Session.SessionID] = null;
        Session["HardCopyProxyACAuthLetterForm_" + Session.SessionID] = null;
        Session["OnLineProxyCCAAtrocityACPartPForm_" + Session.SessionID] = null;
        Session["HardCopyProxyCCAAtrocityACPartPForm_" + Session.SessionID] = null;
        Session["OnLineProxyCDSLAOForm_" + Session.SessionID] = null;
        Session["HardCopyProxyCDSLAOForm_" + Session.SessionID] = null;
        Session["OnLineTelephoneTradingEntryForm_" + Session.SessionID] = null;
        Session["HardCopyTelephoneTradingEntryForm_" + Session.SessionID] = null;
        Session["OnLineAcceptanceLetterForm_" + Session.SessionID] = null;
        Session["HardCopyAcceptanceLetterForm_" + Session.SessionID] = null;
        Session["OnLineNomSECForm_" + Session.SessionID] = null;
        Session["HardCopyNomSECForm_" + Session.SessionID] = null;
        Session["OnLineNomTransExtnForm_" + Session.SessionID] = null;
        Session["HardCopyNomTransExtnForm_" + Session.SessionID] = null;
        Session["OnLinePMLAForm_" + Session.SessionID] = null;
        Session["HardCopyPMLAForm_" + Session.SessionID] = null;
        Session["OnLineFATCAForm_" + Session.SessionID] = null;
        Session["HardCopyFATCAForm_" + Session.SessionID] = null;
        Session["OnLineCKYCForm_" + Session.SessionID] = null;
        Session["HardCopyCKYCForm_" + Session.SessionID] = null;
        Session["OnLineSeriesForm_" + Session.SessionID] = null;
        Session["OnLineCashGridForm_" + Session.SessionID] = null;
        Session["OnLineFuturesGridForm_" + Session.SessionID] = null;
        Session["OnLineCollateralGridForm_" + Session.SessionID] = null;
        Session["OnLineMarginGridForm_" + Session.SessionID] = null;
        Session["OnLineMarginPledgeGridForm_" + Session.SessionID] = null;
        Session["OnLineCFDMarginSettingForm_" + Session.SessionID] = null;
        Session["OnLineTestAppl1CashGrid_" + Session.SessionID] = null;
        Session["OnLineTestAppl2FuturesGrid_" + Session.SessionID] = null;
        Session["OnLineTestApplCashGrid_" + Session.SessionID] = null;
        Session["OnLineTestApplFuturesGrid_" + Session.SessionID] = null;
        Session["OnLineTestCash_" + Session.SessionID] = null;
        Session["OnLineTest2_" + Session.SessionID] = null;
        Session["OnLineTest1Grid_" + Session.SessionID] = null;
        Session["OnLineTestGrid_" + Session.SessionID] = null;
        Session["OnLineReport_" + Session.SessionID] = null;
        Session["MoreTest_" + Session.SessionID] = null;
    }
}
