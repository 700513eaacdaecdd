/*
 * Shows a margin report in one of two report-grid controls held in a multiview. The first request
 * configures the header and popup-header controls, selects the first report type and fills the
 * client combo. Submit hides any earlier result and calls BindReportType, which sends type 1 to
 * BindOnlyMarginUtilized and any other type to BindReportTypeTwo. Both fetch a DataSet from
 * MarginReportBL, drop four key columns, and bind FTReportGridUC1 in view 0 or FTReportGridUC2 in
 * view 1, chosen by the first row's Params value. Exceptions inside Page_Load and the bind methods
 * show in lblMessage instead of being raised.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FTWebControl.FTHelper;
using FT.WebCommon;
using FT.TradingBL;
using FT.GenericBL;

public partial class Reports_MarginReport : System.Web.UI.Page
{
    /// <summary>
    /// Business object for the report; each bind method creates a fresh one from the session user
    /// and strReportStatus, so nothing carries over between requests.
    /// </summary>
    MarginReportBL MarginRptBLObj;
    /// <summary>
    /// Passed to every MarginReportBL constructor; nothing in this class assigns it after
    /// initialization, so each call receives an empty string.
    /// </summary>
    protected string strReportStatus = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // HeaderMUC keeps PageHeader and CorpId as plain properties, not in view state, so
            // they are assigned on every request, postbacks included; the page's Load runs before
            // the header control's Load, which reads them.
            HeaderMUC1.PageHeader = DefaultFormPageHeader.TORVEZAMarginReport;
            HeaderMUC1.CorpId = "TORVEZA";
            if (!IsPostBack)
            {
                // The popup header stores each setting below in its own view state, so setting
                // them once on the first request is enough for later postbacks.
                PopupHeader1.PageHeader = PopupFormPageHeader.Convert;
                // Each of these strings is a list of Field=value pairs separated by semicolons,
                // and the same five keys (Trade_Date, Exchange, Client_Code, Trader_Id,
                // Denomination) appear in every list so that the entries line up by key.
                PopupHeader1.sourceFields = "Trade_Date=txtRptDate;Exchange=cmbSegment;Client_Code=cmbClient;Trader_Id=cmbTrader;Denomination=cmbScripSeries";
                // The popup header stores the width under the view-state key popupWindow; without
                // these two lines it would report 400 by 200.
                PopupHeader1.popupWidth = 900;
                PopupHeader1.popupHeight = 500;
                PopupHeader1.imgControls = "Trade_Date=imgdtRptDate;Exchange=imgSegment;Client_Code=imgClient;Trader_Id=ImgTrader;Denomination=imgScrip";
                PopupHeader1.controlType = "Trade_Date=date;Exchange=text_val;Client_Code=text_val;Trader_Id=small;Denomination=text_val";
                PopupHeader1.defaultImg = "Trade_Date=menu_down.gif;Exchange=menu_down.gif;Client_Code=menu_down.gif;Trader_Id=menu_down.gif;Denomination=menu_down.gif";
                PopupHeader1.onlineType = "Trade_Date=default;Exchange=union;Client_Code=union;Trader_Id=union;Denomination=union";
                PopupHeader1.popupType = "Trade_Date=report_date;Exchange=report;Client_Code=report;Trader_Id=report;Denomination=report";
                // Only the Exchange entry carries a query; the other fields have nothing after the
                // equals sign.
                PopupHeader1.queryValues = "Trade_Date=;Exchange=select Exch_Code,Exchange from fin_exchange_master where isnull(PayinApplicable,0)=1 and cm_id=2;Client_Code=;Trader_Id=;Denomination=";
                // The popup header is hidden at once, but its settings stay in view state.
                PopupHeader1.Visible = false;
                // Selecting the first item gives rdReportType a SelectedValue, which
                // BindReportType converts to an integer on submit.
                rdReportType.Items[0].Selected = true;
                // Fills cmbClient with the full list for the session user; a later type-1 bind may
                // replace it with the list from the report DataSet.
                BindClientList();
                // The client-side handler returns the result of ShowWaitDiv, so the postback goes
                // ahead only when that script function does not return false.
                btnSubmit.Attributes.Add("OnClick", "Javascript:return ShowWaitDiv();");
            }
        }
        catch (Exception ex)
        {
            // Any failure in the setup above, including one from BindClientList, ends up as text
            // in lblMessage, and the page still renders.
            lblMessage.Text = ex.Message;
        }
    }
    /// <summary>
    /// Changing the report type hides both the ocDiv block, by inline style, and the whole
    /// multiview, so a grid built for the previous type is not left on screen.
    /// </summary>
    protected void rdReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        ocDiv.Attributes.Add("style", "display:none");
        mvMarginReport.Visible = false;
    }
    /// <summary>
    /// The old result is hidden first; the bind step then shows the report view when it has rows.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        mvMarginReport.Visible = false;
        BindReportType();
    }
    /// <summary>
    /// Value 1 goes to BindOnlyMarginUtilized and every other integer to BindReportTypeTwo; a value
    /// that is not an integer throws here, outside the try blocks of the two bind methods.
    /// </summary>
    private void BindReportType()
    {
        if (Convert.ToInt32(rdReportType.SelectedValue) == 1)
        {
            BindOnlyMarginUtilized();
        }
        else
        {
            BindReportTypeTwo();
        }
    }
    /// <summary>
    /// Expects the DataSet from FillMarginUtilized to hold the report in table 0, client codes in
    /// table 1 and trader logins in table 2; it refreshes the client and trader combos from tables
    /// 1 and 2 before choosing a grid for table 0.
    /// </summary>
    private void BindOnlyMarginUtilized()
    {
        try
        {
            DataSet dsMarginReport;
            MarginRptBLObj = new MarginReportBL(Session["User"], strReportStatus);
            int intReportType = Convert.ToInt32(rdReportType.SelectedValue);
            // The first argument is always 0 here; the second is the selected report type, which
            // is 1 on this path.
            dsMarginReport = MarginRptBLObj.FillMarginUtilized(0, intReportType);
            // A null DataSet leaves the multiview hidden and writes no message.
            if (dsMarginReport != null)
            {
                // Asking for a table index that the DataSet does not have throws, and the catch
                // below puts the message into lblMessage.
                DataTable dtMarginReport = dsMarginReport.Tables[0];
                if (dsMarginReport.Tables[1] != null)
                {
                    if (dsMarginReport.Tables[1].Rows.Count > 0)
                    {
                        // When client rows arrive, the limited combo and its image are hidden.
                        cmblimited.Visible = false;
                        imglimited.Visible = false;
                        DataTable dt = dsMarginReport.Tables[1];
                        // Three fixed rows go in front of the returned clients: --ALL-- at index
                        // 0, LIMITED_BY_SPEC_POA at 1 and LIMITED_NOT_BY_SPEC_POA at 2, each with
                        // branch id 0. Five returned clients therefore give a list of eight items
                        // with these three first. The table must have Client_Code and
                        // Fk_BranchMaster_Id columns, or the assignment throws.
                        DataRow dr = dt.NewRow();
                        dr["Client_Code"] = "--ALL--";
                        dr["Fk_BranchMaster_Id"] = 0;
                        dt.Rows.InsertAt(dr, 0);
                        DataRow drLimitedBySpecPoa = dt.NewRow();
                        drLimitedBySpecPoa["Client_Code"] = "LIMITED_BY_SPEC_POA";
                        drLimitedBySpecPoa["Fk_BranchMaster_Id"] = 0;
                        dt.Rows.InsertAt(drLimitedBySpecPoa, 1);
                        DataRow drLimitedNotBySpecPoa = dt.NewRow();
                        drLimitedNotBySpecPoa["Client_Code"] = "LIMITED_NOT_BY_SPEC_POA";
                        drLimitedNotBySpecPoa["Fk_BranchMaster_Id"] = 0;
                        dt.Rows.InsertAt(drLimitedNotBySpecPoa, 2);
                        // Client_Code serves as both value and text, so the posted value is the
                        // code as shown.
                        cmbClient.DataSource = dt;
                        cmbClient.DataValueField = "Client_Code";
                        cmbClient.DataTextField = "Client_Code";
                        cmbClient.DataBind();
                        // Selecting --ALL-- works because that row was inserted at index 0 just
                        // above.
                        cmbClient.SelectedValue = "--ALL--";
                    }
                }
                if (dsMarginReport.Tables[2] != null)
                {
                    if (dsMarginReport.Tables[2].Rows.Count > 0)
                    {
                        // When trader rows arrive, the trader combo and its image are hidden.
                        cmbTrader.Visible = false;
                        imgTrader.Visible = false;
                        DataTable dt = dsMarginReport.Tables[2];
                        DataRow dr = dt.NewRow();
                        // The two column names differ only in letter case. A DataRow looks up an
                        // exact-case match first, so when the table has both columns, the id
                        // column gets 0 and the ID column gets --ALL--.
                        dr["TradingLogin_Id"] = 0;
                        dr["TradingLogin_ID"] = "--ALL--";
                        dt.Rows.InsertAt(dr, 0);
                        cmbTrader.DataSource = dt;
                        // The session flag REG_ChangeTrialToTradeIDInCmb, parsed with
                        // Common.Parse_Int, picks the bindings. For any value other than 1, the
                        // value field is TradingLogin_Id and the text is TradingLogin_ID. For 1,
                        // the value is TradingLogin_ID and the text comes from ALiasID_TradeID.
                        if (Common.Parse_Int(Session["REG_ChangeTrialToTradeIDInCmb"]).ToString() != "1")
                        {
                            cmbTrader.DataValueField = "TradingLogin_Id";
                            cmbTrader.DataTextField = "TradingLogin_ID";
                        }
                        else
                        {
                            cmbTrader.DataValueField = "TradingLogin_ID";
                            cmbTrader.DataTextField = "ALiasID_TradeID"; 
                        }
                        cmbTrader.DataBind();
                        cmbTrader.SelectedValue = "--ALL--";
                    }
                }
                // An empty report table leaves the multiview hidden, as btnSubmit_Click set it,
                // and writes no message.
                if (dtMarginReport.Rows.Count > 0)
                {
                    cmbSegment.Visible = false;
                    imgSegment.Visible = false;
                    // Only the first row's Params decides the layout; a DBNull there gives an
                    // empty string, which counts as not NAME and leads to grid 1.
                    if (dtMarginReport.Rows[0]["Params"].ToString() != "NAME")
                    {
                        // Both branches write the same MARGIN_UTILIZED value into hidRptType,
                        // whichever grid ends up bound.
                        hidRptType.Value = "MARGIN_UTILIZED";
                        lblMessage.Visible = false;
                        cmblimited.Visible = false;
                        imglimited.Visible = false;
                        cmbTrader.Visible = false;
                        imgTrader.Visible = false;
                        cmbSegment.Visible = false;
                        imgSegment.Visible = false;
                        // These key columns are dropped from the table before it becomes the
                        // grid's DT, so they are neither displayed nor carried in the grid's view
                        // state. A missing column throws, and the catch shows the message with no
                        // grid.
                        dtMarginReport.Columns.Remove("Fk_BranchMaster_Id");
                        dtMarginReport.Columns.Remove("Fk_Exchange_Id");
                        dtMarginReport.Columns.Remove("Fk_ClientLogin_Id");
                        dtMarginReport.Columns.Remove("Fk_TradingLogin_Id");
                        // DT is set first because GridBind, called further down, reads the table
                        // from it; HideControl only hides the grid until that bind shows it again.
                        FTReportGridUC1.DT = dtMarginReport;
                        FTReportGridUC1.Visible = true;
                        FTReportGridUC1.HideControl();
                        // View 0 holds FTReportGridUC1 and view 1 holds FTReportGridUC2.
                        mvMarginReport.Visible = true;
                        mvMarginReport.ActiveViewIndex = 0;
                        ocDiv.Attributes.Add("style", "display:none");
                        // Of the settings below, GridBind itself reads GridPaging, CSVReport,
                        // EmailReport and ViewControls. The CSS, width and empty-text setters also
                        // write to the inner controls at once. The rest are only stored in the
                        // grid's view state.
                        FTReportGridUC1.IdentityColumnIndex = 0;
                        FTReportGridUC1.IdentityColumn = false;
                        FTReportGridUC1.FTColumn = 0;
                        FTReportGridUC1.FTCount = 8;
                        FTReportGridUC1.FTNumDataField1 = false;
                        FTReportGridUC1.FTNumDataField2 = false;
                        FTReportGridUC1.FTNumDataField3 = false;
                        FTReportGridUC1.GridHeaderCss = "grdHead txtbd";
                        FTReportGridUC1.GridRowCss = "grdRows";
                        FTReportGridUC1.GridAltRowCss = "grdAltRows";
                        // With GridPaging false, GridBind never applies this page size, so the
                        // whole table shows on one page.
                        FTReportGridUC1.GridPageSize = 1500;
                        FTReportGridUC1.Width = Unit.Pixel(650);
                        FTReportGridUC1.GridPaging = false;
                        FTReportGridUC1.GridPagerCss = "grdPager txtLf txtbd";
                        FTReportGridUC1.EmptyDataText = "No records found";
                        // With these values GridBind hides the export image and shows the email
                        // button and the export block.
                        FTReportGridUC1.CSVReport = false;
                        FTReportGridUC1.EmailReport = true;
                        FTReportGridUC1.PrintReport = true;
                        FTReportGridUC1.ViewControls = true;
                        FTReportGridUC1.strBillid = 0;
                        FTReportGridUC1.GridBind();
                        // Clearing the footer flag must come after GridBind, which sets it from
                        // ShowFooter or the summary settings.
                        FTReportGridUC1.HideAddnlRow();
                    }
                    else
                    {
                        cmbSegment.Visible = false;
                        imgSegment.Visible = false;
                        // In the NAME case grid 2 is bound only when the selected report type is
                        // "2"; otherwise the view stays hidden.
                        if (rdReportType.SelectedValue == "2")
                        {

                            hidRptType.Value = "MARGIN_UTILIZED";
                            lblMessage.Visible = false;
                            cmbSegment.Visible = false;
                            imgSegment.Visible = false;
                            cmblimited.Visible = false;
                            imglimited.Visible = false;
                            cmbTrader.Visible = false;
                            imgTrader.Visible = false;
                            dtMarginReport.Columns.Remove("Fk_BranchMaster_Id");
                            dtMarginReport.Columns.Remove("Fk_Exchange_Id");
                            dtMarginReport.Columns.Remove("Fk_ClientLogin_Id");
                            dtMarginReport.Columns.Remove("Fk_TradingLogin_Id");
                            FTReportGridUC2.Visible = true;
                            // HideControl only touches visibility, so calling it before DT is
                            // assigned gives the same result as the order used for grid 1.
                            FTReportGridUC2.HideControl();
                            FTReportGridUC2.DT = dtMarginReport;
                            mvMarginReport.Visible = true;
                            mvMarginReport.ActiveViewIndex = 1;
                            ocDiv.Attributes.Add("style", "display:none");
                            FTReportGridUC2.IdentityColumnIndex = 0;
                            FTReportGridUC2.IdentityColumn = false;
                            FTReportGridUC2.FTColumn = 0;
                            FTReportGridUC2.FTCount = 6;
                            FTReportGridUC2.FTNumDataField1 = false;
                            FTReportGridUC2.FTNumDataField2 = false;
                            FTReportGridUC2.FTNumDataField3 = false;
                            FTReportGridUC2.GridHeaderCss = "grdHead txtbd";
                            FTReportGridUC2.GridRowCss = "grdRows";
                            FTReportGridUC2.GridAltRowCss = "grdAltRows";
                            // Because GridPaging is true, GridBind applies this size: a table of
                            // 20 rows shows as pages of 9, 9 and 2.
                            FTReportGridUC2.GridPageSize = 9;
                            FTReportGridUC2.Width = Unit.Pixel(550);
                            FTReportGridUC2.GridPaging = true;
                            FTReportGridUC2.GridPagerCss = "grdPager txtLf txtbd";
                            FTReportGridUC2.EmptyDataText = "No records found";
                            FTReportGridUC2.CSVReport = false;
                            FTReportGridUC2.EmailReport = true;
                            FTReportGridUC2.PrintReport = true;
                            FTReportGridUC2.ViewControls = true;
                            FTReportGridUC2.strBillid = 0;
                            // ShowSummary 1 with RowSummaryColumns set makes GridBind show the
                            // footer, and the grid's RowDataBound then writes the sum of each
                            // listed column into the footer cell at that column's index in DT.
                            // Each name must still be a column after the four removals above.
                            FTReportGridUC2.ShowSummary = 1;
                            FTReportGridUC2.RowSummaryColumns = new string[] { "ClearingCost", "Other_Charges","Brokerage", "TransactionCost", "Actual_Bill_Amt" };
                            FTReportGridUC2.GridBind();
                        }
                    }
                }
            }
        }
        catch (Exception ex) { lblMessage.Text = ex.Message; }
    }
    /// <summary>
    /// Follows the same path as BindOnlyMarginUtilized, with three differences: it reads
    /// FillMarginReportTwo, it leaves the client and trader combos alone, and it binds grid 2 for
    /// NAME rows only when a segment has been chosen.
    /// </summary>
    private void BindReportTypeTwo()
    {
        try
        {
            DataSet dsMarginReport;
            MarginRptBLObj = new MarginReportBL(Session["User"], strReportStatus);
            int intReportType = Convert.ToInt32(rdReportType.SelectedValue);
            // Only the exact value "0" counts as no segment; any other selected value, an empty
            // one included, counts as chosen.
            bool flgSegmentSelected = true;
            if (cmbSegment.SelectedValue == "0")
            {
                flgSegmentSelected = false;
            }
            dsMarginReport = MarginRptBLObj.FillMarginReportTwo(0, intReportType);
            if (dsMarginReport != null)
            {
                DataTable dtMarginReport = dsMarginReport.Tables[0];
                if (dtMarginReport.Rows.Count > 0)
                {
                    // The segment combo is hidden as soon as rows arrive; the branch without a
                    // segment shows it again.
                    cmbSegment.Visible = false;
                    imgSegment.Visible = false;
                    if (dtMarginReport.Rows[0]["Params"].ToString() != "NAME")
                    {
                        hidRptType.Value = "MARGIN_UTILIZED";
                        lblMessage.Visible = false;
                        cmbSegment.Visible = false;
                        imgSegment.Visible = false;
                        cmblimited.Visible = false;
                        imglimited.Visible = false;
                        cmbTrader.Visible = false;
                        imgTrader.Visible = false;
                        dtMarginReport.Columns.Remove("Fk_BranchMaster_Id");
                        dtMarginReport.Columns.Remove("Fk_Exchange_Id");
                        dtMarginReport.Columns.Remove("Fk_ClientLogin_Id");
                        dtMarginReport.Columns.Remove("Fk_TradingLogin_Id");
                        FTReportGridUC1.DT = dtMarginReport;
                        FTReportGridUC1.Visible = true;
                        FTReportGridUC1.HideControl();
                        mvMarginReport.Visible = true;
                        mvMarginReport.ActiveViewIndex = 0;
                        ocDiv.Attributes.Add("style", "display:none");
                        FTReportGridUC1.IdentityColumnIndex = 0;
                        FTReportGridUC1.IdentityColumn = false;
                        FTReportGridUC1.FTColumn = 0;
                        FTReportGridUC1.FTCount = 8;
                        FTReportGridUC1.FTNumDataField1 = false;
                        FTReportGridUC1.FTNumDataField2 = false;
                        FTReportGridUC1.FTNumDataField3 = false;
                        FTReportGridUC1.GridHeaderCss = "grdHead txtbd";
                        FTReportGridUC1.GridRowCss = "grdRows";
                        FTReportGridUC1.GridAltRowCss = "grdAltRows";
                        FTReportGridUC1.GridPageSize = 1500;
                        FTReportGridUC1.Width = Unit.Pixel(650);
                        FTReportGridUC1.GridPaging = false;
                        FTReportGridUC1.GridPagerCss = "grdPager txtLf txtbd";
                        FTReportGridUC1.EmptyDataText = "No records found";
                        FTReportGridUC1.CSVReport = false;
                        FTReportGridUC1.EmailReport = true;
                        FTReportGridUC1.PrintReport = true;
                        FTReportGridUC1.ViewControls = true;
                        FTReportGridUC1.strBillid = 0;
                        FTReportGridUC1.GridBind();
                        FTReportGridUC1.HideAddnlRow();
                    }
                    else
                    {
                        // With no segment chosen, the combo and its image are shown again with a
                        // red prompt, and the multiview stays hidden.
                        if (flgSegmentSelected)
                        {
                            hidRptType.Value = "MARGIN_UTILIZED";
                            lblMessage.Visible = false;
                            cmbSegment.Visible = false;
                            imgSegment.Visible = false;
                            cmblimited.Visible = false;
                            imglimited.Visible = false;
                            cmbTrader.Visible = false;
                            imgTrader.Visible = false;
                            dtMarginReport.Columns.Remove("Fk_BranchMaster_Id");
                            dtMarginReport.Columns.Remove("Fk_Exchange_Id");
                            dtMarginReport.Columns.Remove("Fk_ClientLogin_Id");
                            dtMarginReport.Columns.Remove("Fk_TradingLogin_Id");
                            FTReportGridUC2.Visible = true;
                            FTReportGridUC2.HideControl();
                            FTReportGridUC2.DT = dtMarginReport;
                            mvMarginReport.Visible = true;
                            mvMarginReport.ActiveViewIndex = 1;
                            ocDiv.Attributes.Add("style", "display:none");
                            FTReportGridUC2.IdentityColumnIndex = 0;
                            FTReportGridUC2.IdentityColumn = false;
                            FTReportGridUC2.FTColumn = 0;
                            FTReportGridUC2.FTCount = 6;
                            FTReportGridUC2.FTNumDataField1 = false;
                            FTReportGridUC2.FTNumDataField2 = false;
                            FTReportGridUC2.FTNumDataField3 = false;
                            FTReportGridUC2.GridHeaderCss = "grdHead txtbd";
                            FTReportGridUC2.GridRowCss = "grdRows";
                            FTReportGridUC2.GridAltRowCss = "grdAltRows";
                            FTReportGridUC2.GridPageSize = 9;
                            FTReportGridUC2.Width = Unit.Pixel(550);
                            FTReportGridUC2.GridPaging = true;
                            FTReportGridUC2.GridPagerCss = "grdPager txtLf txtbd";
                            FTReportGridUC2.EmptyDataText = "No records found";
                            FTReportGridUC2.CSVReport = false;
                            FTReportGridUC2.EmailReport = true;
                            FTReportGridUC2.PrintReport = true;
                            FTReportGridUC2.ViewControls = true;
                            FTReportGridUC2.strBillid = 0;
                            FTReportGridUC2.ShowSummary = 1;
                            FTReportGridUC2.RowSummaryColumns = new string[] { "ClearingCost", "Other_Charges","Brokerage", "TransactionCost", "Actual_Bill_Amt" };
                            FTReportGridUC2.GridBind();
                        }
                        else
                        {
                            cmbSegment.Visible = true;
                            imgSegment.Visible = true;
                            lblMessage.Text = "Please Select Segment";
                            lblMessage.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
        }
        catch (Exception ex) { lblMessage.Text = ex.Message; }
    }

    /// <summary>
    /// Runs on the first request only and has no try of its own, so a failure here reaches the
    /// catch in Page_Load. Only the --ALL-- row is added in front, without the two limited rows
    /// that BindOnlyMarginUtilized adds.
    /// </summary>
    void BindClientList()
    {
        BranchMasterBL objClientList = new BranchMasterBL();
        DataTable dt = objClientList.GetClientList(Session["User"]);
        DataRow dr = dt.NewRow();
        dr["Client_Code"] = "--ALL--";
        dr["Fk_BranchMaster_Id"] = 0;
        // The new row goes to index 0, so it is the first item and the one selected below.
        dt.Rows.InsertAt(dr, 0);
        cmbClient.DataSource = dt;
        cmbClient.DataValueField = "Client_Code";
        cmbClient.DataTextField = "Client_Code";
        cmbClient.DataBind();
        cmbClient.SelectedValue = "--ALL--";
    }
}
