/*
 * Builds a margin report page that sends a report request through
 * Reports.GenerateRMSQSReqForMarginReport and then binds the returned table into one of two report
 * grids: FTReportGridUC1 for report type 1 and FTReportGridUC2 for type 2, where a periodicity is
 * chosen. Page_Load wires the grid events and resolves identity from the query string (checked
 * against a key) or from the logged-in session user. It then fills the periodicity list and, for
 * AdvFundsView=Y, runs the report at once. GetMarginReport picks the view, sends the request,
 * waits, and calls BindMarginReport, which fetches the table and drops columns by config flag and
 * hidRptType. Grid 1 row events sum value columns into page fields for the footer, and both export
 * handlers rebind without paging and render the grid to HTML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using FT;
using FT.TradingBL;
using FT.GenericBL;
using System.IO;

public partial class Reports_MarginReport : FT.BasePage
{
    #region Initialize Members

    /// <summary>
    /// Set on every load from Utility.IncludeCSS("Grid"); protected so the page markup can read it.
    /// </summary>
    protected string strCSS = string.Empty;

    /// <summary>
    /// Identity values passed to every Reports call; they stay empty until Page_Load fills them,
    /// either from the query string via GetMarginReportParameters or from the session user.
    /// </summary>
    protected string strUserId = string.Empty;
    protected string strGroupId = string.Empty;
    protected string strDealerCode = string.Empty;
    protected string strGroupCode = string.Empty;
    /// <summary>
    /// Query string Key; Page_Load compares it with GetSessionId(strUserId, strGroupId, 0) and
    /// stops loading on a mismatch.
    /// </summary>
    protected string strKey = string.Empty;
    /// <summary>
    /// Connection string taken from objUser.UserInfo.OMConString; used to list segments, to send
    /// the request and by BindMarginReport to fetch the table.
    /// </summary>
    protected string strODINConn = string.Empty;
    protected string strRMSQSPath = string.Empty;
    protected string strExchangeCaption = string.Empty;

    /// <summary>
    /// Filled lazily from SessionManager.GetLoggedinUser; GetMarginReport reads RMSMsmqpath and
    /// ManagerVersion from it, so a logged-in user is needed by then.
    /// </summary>
    private FT.TradingBL.User objUser;
    /// <summary>
    /// Set at the start of each Page_Load; the mobile flag picks the page menu and identity source,
    /// the tablet flag picks the "taR" CSS class over "txtRt".
    /// </summary>
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;

    #endregion

    /// <summary>
    /// Page load
    /// Wires the report grid events, reads the user details from the request or the session,
    /// fills the periodicity list and, for the advanced funds view, binds the report directly.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        const string METHOD_NAME = "Page_Load";
        try
        {
            // Handlers attached in code last only for the current request, so they are wired again
            // on every load, postbacks included; otherwise paging, row, export and email events
            // from the grids would reach no handler.
            FTReportGridUC1.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
            FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            FTReportGridUC1.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
            FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);

            FTReportGridUC2.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC2_gvPageEvent);
            FTReportGridUC2.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC2_gvRowEvent);
            FTReportGridUC2.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC2_gvExportEvent);
            FTReportGridUC2.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC2_gvEmailEvent);

            IsMobileRequest = Utility.IsMobileDevice();
            IsTabletRequest = Utility.IsTabletDevice();

            strCSS = Utility.IncludeCSS("Grid");
            strExchangeCaption = ConfigManager.EXCHANGE_CAPTION;

            // Mobile requests get the page menu and the reduced grid settings before any data is
            // bound.
            if (IsMobileRequest)
            {
                PMUC1.CreatePageMenu("Reports");
                SetColumnAttributes();
            }


            if (!IsMobileRequest)
            {
                if (Request.QueryString.Count > 0)
                {
                    // Only a Product parameter triggers reading identity from the query string and
                    // the key check; other query strings, such as AdvFundsView alone, leave the
                    // identity fields as they are.
                    if (Request["Product"] != null)
                    {
                        GetMarginReportParameters();
                        // On a key mismatch the message is shown and Page_Load returns before the
                        // list is filled or any report is bound.
                        if (FT.iNetNet.CommonMethods.GetSessionId(strUserId, strGroupId, 0) != strKey)
                        {
                            lblMessage.Text = "Key passed is incorrect or blank";
                            return;
                        }
                    }

                    // Even with query-string identity the connection string still comes from the
                    // session user, so a logged-in session is required here too.
                    if (objUser == null)
                    {
                        objUser = FT.SessionManager.GetLoggedinUser;
                    }
                    strODINConn = objUser.UserInfo.OMConString;
                }
                else if (IsTabletRequest && objUser == null)
                {
                    // Tablet without query string: every identity value comes from the session
                    // user. A desktop request with no query string sets none of them in this
                    // block.
                    objUser = FT.SessionManager.GetLoggedinUser;
                    strUserId = objUser.DealerId;
                    strGroupId = objUser.GroupId;
                    strDealerCode = objUser.UserCode;
                    strGroupCode = objUser.GroupCode;
                    strODINConn = objUser.UserInfo.OMConString;
                }
            }
            else
            {

                // Mobile always takes identity from the session user and ignores any query-string
                // identity.
                objUser = FT.SessionManager.GetLoggedinUser;
                strUserId = objUser.DealerId;
                strGroupId = objUser.GroupId;
                strDealerCode = objUser.UserCode;
                strGroupCode = objUser.GroupCode;
                strODINConn = objUser.UserInfo.OMConString;
            }
            // The periodicity list is filled only on the first load and is not refilled here on
            // postbacks.
            if (!Page.IsPostBack)
            {

                // The report container stays hidden until a report is requested, either here
                // through AdvFundsView=Y or through btnSubmit_Click.
                ocDiv.Visible = false;
                if (Convert.ToString(Request.QueryString["AdvFundsView"]) == "Y")
                {
                    ocDiv.Visible = true;
                    PopupHeader1.HideTopHeader();
                    // RptType is kept in a hidden field so BindMarginReport still sees it on later
                    // postbacks; the values it tests are "LU", "BPL" and "MPL".
                    hidRptType.Value = Convert.ToString(Request.QueryString["RptType"]);

                }
                // Rows of this table carry nPeriodicity, PeriodicityName and nMarketSegmentId; the
                // list shows the name and posts the periodicity number.
                DataTable dtDetails = FT.TradingBL.Reports.GetSegmentForMarginReport(strODINConn, strUserId, strGroupId);
                cmbPeriodicity.DataSource = dtDetails;


                cmbPeriodicity.DataTextField = "PeriodicityName";
                cmbPeriodicity.DataValueField = "nPeriodicity";
                cmbPeriodicity.DataBind();


                if (Convert.ToString(Request.QueryString["AdvFundsView"]) == "Y")
                {

                    DataView dv = dtDetails.DefaultView;
                    // Picks the row whose nPeriodicity equals the Periodicity parameter; e.g.
                    // Periodicity=3 gives the filter "nPeriodicity = 3" and, if a row matches,
                    // selects "3" in the list. A missing parameter becomes 0. Text that is not a
                    // number throws, is logged by the outer catch, and no report is bound.
                    dv.RowFilter = "nPeriodicity = " + Convert.ToInt64(Request.QueryString["Periodicity"]);
                    DataTable dt = dv.ToTable();

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        cmbPeriodicity.Value = Convert.ToString(dt.Rows[0]["nPeriodicity"]);
                    }
                    // Forces the second report type so GetMarginReport takes the periodicity
                    // branch and binds grid 2.
                    rdReportType.SelectedValue = "2";

                    GetMarginReport();
                }


            }

            // Runs on every load so the list stays disabled whenever the first (live) type is
            // selected, matching rdReportType_SelectedIndexChanged.
            if (rdReportType.Items[0].Selected)
            {
                cmbPeriodicity.Disabled = true;
            }
        }
        catch (Exception ex)
        {

            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// btnSubmit_Click
    /// calling method GetMarginReport
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnSubmit_Click";

        try
        {
            // The container is shown before the report is built; GetMarginReport logs its own
            // failures, so the container can be visible with no grid bound.
            ocDiv.Visible = true;
            GetMarginReport();
        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }
    }

    /// <summary>
    /// Call RMSQS
    /// Calling method BindMarginReport
    /// </summary>
    private void GetMarginReport()
    {
        const string METHOD_NAME = "GetMarginReport";

        try
        {
            // With no item selected, SelectedItem is null; the exception is logged below and
            // nothing is sent or bound.
            int intReportType = Convert.ToInt32(rdReportType.SelectedItem.Value);

            long intRptPeriodicity = 0;
            long intMarketSegmentId = 0;


            // Type 1 sends Reports.AllPeriodicities as both periodicity and segment and shows view
            // 0, which holds grid 1.
            if (intReportType == 1)
            {
                intRptPeriodicity = Reports.AllPeriodicities;
                intMarketSegmentId = Reports.AllPeriodicities;
                mvMarginReport.ActiveViewIndex = 0;
            }
            else
            {
                intRptPeriodicity = Convert.ToInt64(cmbPeriodicity.Value);
                if (objUser == null)
                {
                    objUser = FT.SessionManager.GetLoggedinUser;
                }
                // The list posts only nPeriodicity, so the segment table is read again and
                // filtered to find nMarketSegmentId; e.g. value "5" gives the filter "nPeriodicity
                // = 5" and the first matching row's segment. If no row matches, the segment stays
                // 0.
                DataTable dtDetails = FT.TradingBL.Reports.GetSegmentForMarginReport(objUser.UserInfo.OMConString, strUserId, strGroupId);
                DataView dv = dtDetails.DefaultView;
                dv.RowFilter = "nPeriodicity = " + cmbPeriodicity.Value;
                DataTable dt = dv.ToTable();

                if (dt != null && dt.Rows.Count > 0)
                {
                    intMarketSegmentId = Convert.ToInt64(dt.Rows[0]["nMarketSegmentId"]);
                }
                // View 1 holds grid 2.
                mvMarginReport.ActiveViewIndex = 1;
            }

            // The grid is bound only when the call returns "Y"; any other status leaves both grids
            // unchanged and shows no message. The periodicity, not the segment, is what
            // BindMarginReport later receives as its third argument.
            string strStatus = FT.TradingBL.Reports.GenerateRMSQSReqForMarginReport(strODINConn, strUserId, strGroupId, strDealerCode, strGroupCode, objUser.UserInfo.RMSMsmqpath, objUser.ManagerVersion, intReportType, 7, intMarketSegmentId, 0);
            if (strStatus == "Y")
            {
                // Blocks the request thread for a fixed 1500 ms between sending the request and
                // reading the report table.
                System.Threading.Thread.Sleep(1500);

                if (intReportType == 1)
                {
                    // Grid 1's row handler sums value columns into its footer; grid 2's handler
                    // only aligns fixed cell positions.
                    FTReportGridUC1.BindReportGrid(BindMarginReport(strUserId, strGroupId, intRptPeriodicity, intReportType));
                }
                else
                {
                    FTReportGridUC2.BindReportGrid(BindMarginReport(strUserId, strGroupId, intRptPeriodicity, intReportType));
                }

            }
        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }
    }

    /// <summary>
    /// Bind datatable with user grid
    /// </summary>
    /// <param name="strUserId"></param>
    /// <param name="strGroupId"></param>
    /// <param name="intMarketSegmentId"></param>
    /// <param name="intReportType"></param>
    public DataTable BindMarginReport(string strUserId, string strGroupId
       , long intMarketSegmentId, int intReportType
    )
    {
        const string METHOD_NAME = "BindMarginReport";
        DataTable dtMarginReport = null;


        try
        {
            #region Call method


            // The third argument is named intMarketSegmentId but callers pass a periodicity: the
            // selected one, or Reports.AllPeriodicities for type 1 and its export.
            dtMarginReport = Reports
                .GetMarginReport(
                    strODINConn, strUserId, strGroupId
                    , intMarketSegmentId, intReportType
                );
            #endregion

            // With the flag "OFF", "Utilized Margin" is removed; with any other value, "Margin
            // Utilized" and "Exposure Margin" are removed. Each removal has an empty catch, so an
            // absent column is ignored and the rest still run.
            if (ConfigManager.MARGINREPORT_DEFAULT_TEMPLATE_FLAG == "OFF")
            {
                // Remove Columns for Default Template

                try
                {
                    dtMarginReport.Columns.Remove("Utilized Margin");
                }
                catch
                {

                }
                try
                {
                    dtMarginReport.Columns.Remove("Utilized Margin");
                }
                catch
                {

                }
            }



            else
            {
                // Remove Columns for Advanced Template

                try
                {
                    dtMarginReport.Columns.Remove("Margin Utilized");
                }
                catch
                {

                }

                try
                {
                    dtMarginReport.Columns.Remove("Exposure Margin");
                }
                catch
                {

                }



                // Remove Columns for Advanced Template

                try
                {
                    dtMarginReport.Columns.Remove("Margin Utilized");
                }
                catch
                {

                }

                try
                {
                    dtMarginReport.Columns.Remove("Exposure Margin");
                }
                catch
                {

                }
                // For type 2 the pending row changes are committed, so every row is marked
                // Unchanged.
                if (intReportType == 2)
                {
                    dtMarginReport.AcceptChanges();
                }
            }
            // hidRptType narrows the columns further and is empty unless AdvFundsView set it on
            // the first load.
            if (hidRptType.Value != "")
            {
                if (hidRptType.Value == "LU")
                {
                    // These two removals are not guarded one by one; if either column is absent,
                    // the outer catch logs it and the table is returned as it stands at that
                    // point.
                    dtMarginReport.Columns.Remove("Booked P & L");
                    dtMarginReport.Columns.Remove("MTM P & L");
                }
                if (hidRptType.Value == "BPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("MTM P & L");
                    }
                    catch { }
                }
                if (hidRptType.Value == "MPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("Booked P & L");
                    }
                    catch { }
                }
                // "BPL" keeps only Booked P & L and "MPL" keeps only MTM P & L; both also drop all
                // three margin columns, so the chosen P & L column is the only value column left.
                if (hidRptType.Value == "BPL" || hidRptType.Value == "MPL")
                {
                    try
                    {
                        dtMarginReport.Columns.Remove("Utilized Margin");
                    }
                    catch { }
                    try
                    {
                        dtMarginReport.Columns.Remove("Margin Utilized");
                    }
                    catch { }
                    try
                    {
                        dtMarginReport.Columns.Remove("Exposure Margin");
                    }
                    catch { }
                }
            }



        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }

        // The table is null only if the fetch returned null or threw before assigning; the grid
        // for the report type then hides its controls, e.g. type 1 sets
        // FTReportGridUC1.ViewControls to false.
        if (dtMarginReport == null)
        {
            (intReportType == 1 ? FTReportGridUC1 : FTReportGridUC2).ViewControls = false;
        }
        return dtMarginReport;

    }

    /// <summary>
    /// Get request parameters
    /// </summary>
    private void GetMarginReportParameters()
    {
        const string METHOD_NAME = "GetMarginReportParameters";

        try
        {
            // A missing parameter leaves its field null. UserId is written to Session["UserID"]
            // before Page_Load checks the key, so it is stored even when that check fails.
            strUserId = Convert.ToString(Request.QueryString["UserId"]);
            Session["UserID"] = strUserId;
            strGroupId = Convert.ToString(Request.QueryString["GroupId"]);
            strDealerCode = Convert.ToString(Request.QueryString["DealerCode"]);
            strGroupCode = Convert.ToString(Request.QueryString["GroupCode"]);
            strKey = Convert.ToString(Request.QueryString["Key"]);

        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }
    }

    protected void rdReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        const string METHOD_NAME = "rdReportType_SelectedIndexChanged";
        try
        {
            // Live resets the list to its first item and disables it; EOD enables it so a
            // periodicity can be chosen.
            if (rdReportType.Items[0].Selected)//live
            {
                cmbPeriodicity.SelectedIndex = 0;
                cmbPeriodicity.Disabled = true;

            }
            else if (rdReportType.Items[1].Selected)//EOD
            {
                cmbPeriodicity.Disabled = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MarginReport.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #region Grid 1
    /// <summary>
    /// Running totals for grid 1, added to on each data row and written into the footer. grdRow
    /// keeps the header row so data and footer rows can find columns by the IDs set from the header
    /// text.
    /// </summary>
    private double dUtilizedMargin;
    private double dMarginUtilized;
    private double dExposureMargin;
    private double dBookedPL;
    private double dMTMPL;
    private GridViewRow grdRow;

    void FTReportGridUC1_gvPageEvent(object sender, GridViewPageEventArgs e)
    {

    }

    void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        // Header cells get an ID from their raw text with "&amp;" turned back into "&", so "Booked
        // P &amp; L" gets the ID "Booked P & L", matching the column name. The text is then
        // swapped for a culture-specific name, which is why later rows match on ID and not on
        // Text.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            grdRow = e.Row;
            for (int intCount = 0; intCount < grdRow.Cells.Count; intCount++)
            {


                if (grdRow.Cells[intCount].Text.IndexOf("&amp;") != -1)
                {
                    grdRow.Cells[intCount].ID = grdRow.Cells[intCount].Text.Replace("&amp;", "&");
                }
                else
                {
                    grdRow.Cells[intCount].ID = grdRow.Cells[intCount].Text;
                }

                grdRow.Cells[intCount].Text = ResourceManager.GetCultureSpecificNames(grdRow.Cells[intCount].Text);
            }
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            for (int intCount = 0; intCount < grdRow.Cells.Count; intCount++)
            {

                if (grdRow.Cells[intCount].ID == "Utilized Margin")
                {
                    dUtilizedMargin = dUtilizedMargin + Convert.ToDouble(e.Row.Cells[intCount].Text);
                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Margin Utilized")
                {
                    dMarginUtilized = dMarginUtilized + Convert.ToDouble(e.Row.Cells[intCount].Text);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Exposure Margin")
                {
                    dExposureMargin = dExposureMargin + Convert.ToDouble(e.Row.Cells[intCount].Text);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Booked P & L")
                {
                    dBookedPL = dBookedPL + Convert.ToDouble(e.Row.Cells[intCount].Text);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "MTM P & L")
                {
                    dMTMPL = dMTMPL + Convert.ToDouble(e.Row.Cells[intCount].Text);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
            }
        }
        // The "Product type" cell shows "Total" and each summed column shows its total formatted
        // to two decimals, e.g. 300.75.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            for (int intCount = 0; intCount < grdRow.Cells.Count; intCount++)
            {
                if (grdRow.Cells[intCount].ID == "Product type")
                {
                    e.Row.Cells[intCount].Text = "Total";
                }

                else if (grdRow.Cells[intCount].ID == "Utilized Margin")
                {
                    e.Row.Cells[intCount].Text = CommonMethods.FormatNumber(dUtilizedMargin, 2);
                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Margin Utilized")
                {
                    e.Row.Cells[intCount].Text = CommonMethods.FormatNumber(dMarginUtilized, 2);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Exposure Margin")
                {
                    e.Row.Cells[intCount].Text = CommonMethods.FormatNumber(dExposureMargin, 2);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "Booked P & L")
                {
                    e.Row.Cells[intCount].Text = CommonMethods.FormatNumber(dBookedPL, 2);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }
                else if (grdRow.Cells[intCount].ID == "MTM P & L")
                {
                    e.Row.Cells[intCount].Text = CommonMethods.FormatNumber(dMTMPL, 2);

                    if (IsTabletRequest)
                    {
                        e.Row.Cells[intCount].CssClass = "taR";

                    }
                    else
                    {
                        e.Row.Cells[intCount].CssClass = "txtRt";
                    }
                }

            }
        }
    }

    void FTReportGridUC1_gvExportEvent(object sender, ImageClickEventArgs e)
    {
        const string METHOD_NAME = "FTReportGridUC1_gvExportEvent";

        try
        {
            // Paging is turned off and the Excel flag set before rebinding, so all rows are
            // rendered into the string writer; paging is restored after rendering. The data is
            // fetched again with Reports.AllPeriodicities and type 1, not taken from the grid
            // already shown.
            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

            FTReportGridUC1.GridPaging = false;
            FTReportGridUC1.ExcelClick = true;
            FTReportGridUC1.BorderWidth = 1;
            string strTmpFileName = "MarginReport";

            DataTable dtMarginReport = BindMarginReport(strUserId, strGroupId, Reports.AllPeriodicities, 1);
            FTReportGridUC1.BindReportGrid(dtMarginReport);
            FTReportGridUC1.ReportGrid.RenderControl(htmlWrite);
            FTReportGridUC1.GridPaging = true;

            FTReportGridUC1.ExportReportGrid(stringWrite, dtMarginReport, strTmpFileName);
        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("TradeHistory.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }
    }

    void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {

    }
    #endregion

    #region grid 2

    void FTReportGridUC2_gvPageEvent(object sender, GridViewPageEventArgs e)
    {

    }

    void FTReportGridUC2_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        // Cells 2 to 7 are right-aligned by fixed position, so they refer to whichever columns
        // remain after BindMarginReport's removals; the footer is styled only for tablets, and
        // only cells 2 to 6.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (IsTabletRequest)
            {
                e.Row.Cells[2].CssClass = "taR";
                e.Row.Cells[3].CssClass = "taR";
                e.Row.Cells[4].CssClass = "taR";
                e.Row.Cells[5].CssClass = "taR";
                e.Row.Cells[6].CssClass = "taR";
                e.Row.Cells[7].CssClass = "taR";

            }
            else
            {
                e.Row.Cells[2].CssClass = "txtRt";
                e.Row.Cells[3].CssClass = "txtRt";
                e.Row.Cells[4].CssClass = "txtRt";
                e.Row.Cells[5].CssClass = "txtRt";
                e.Row.Cells[6].CssClass = "txtRt";
                e.Row.Cells[7].CssClass = "txtRt";
            }

        }

        if (e.Row.RowType == DataControlRowType.Footer)
        {
            if (IsTabletRequest)
            {
                e.Row.Cells[2].CssClass = "taR";
                e.Row.Cells[3].CssClass = "taR";
                e.Row.Cells[4].CssClass = "taR";
                e.Row.Cells[5].CssClass = "taR";
                e.Row.Cells[6].CssClass = "taR";
            }

        }

    }

    void FTReportGridUC2_gvExportEvent(object sender, ImageClickEventArgs e)
    {
        const string METHOD_NAME = "FTReportGridUC1_gvExportEvent";

        try
        {
            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);

            FTReportGridUC2.GridPaging = false;
            FTReportGridUC2.ExcelClick = true;
            FTReportGridUC2.BorderWidth = 1;
            string strTmpFileName = "MarginReport";

            // The export rebuilds type 2 data with the periodicity now in the list; hidRptType
            // still applies, so the export has the same columns as the view.
            DataTable dtMarginReport = BindMarginReport(strUserId, strGroupId, Convert.ToInt64(cmbPeriodicity.Value), 2);
            FTReportGridUC2.BindReportGrid(dtMarginReport);
            FTReportGridUC2.ReportGrid.RenderControl(htmlWrite);
            FTReportGridUC2.GridPaging = true;

            FTReportGridUC2.ExportReportGrid(stringWrite, dtMarginReport, strTmpFileName);
        }
        catch (Exception objException)
        {
            ErrorLog.WriteLog("TradeHistory.aspx", METHOD_NAME, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, objException);
        }
    }

    void FTReportGridUC2_gvEmailEvent(object sender, EventArgs e)
    {

    }
    #endregion

    /// <summary>
    /// RenderControl on the grid during export is checked against this method; with the empty
    /// override, no server-form check is made when the grid is rendered outside the form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        // Don't have to do anything - used to over-ride base page method so that
        // the grid can be exported....
    }
    /// <summary>
    /// Called only for mobile requests from Page_Load; it turns off CSV, print, email and custom
    /// paging on both grids. The tablet classes are assigned last, so they replace the default
    /// classes set just before.
    /// </summary>
    public void SetColumnAttributes()
    {
        #region Grid 1
        FTReportGridUC1.CSVReport = false;
        FTReportGridUC1.PrintReport = false;
        FTReportGridUC1.EmailReport = false;
        FTReportGridUC1.CustomPaging = false;
        FTReportGridUC1.GridHeaderCss = "grdHead stTxt";
        FTReportGridUC1.GridRowCss = "grdRows stTxt";
        FTReportGridUC1.GridAltRowCss = "grdAltRows stTxt";
        FTReportGridUC1.GridFooterCss = "grdHead stTxt";
        #endregion

        #region Grid 2
        FTReportGridUC2.CSVReport = false;
        FTReportGridUC2.PrintReport = false;
        FTReportGridUC2.EmailReport = false;
        FTReportGridUC2.CustomPaging = false;
        FTReportGridUC2.GridHeaderCss = "grdHead stTxt";
        FTReportGridUC2.GridRowCss = "grdRows stTxt";
        FTReportGridUC2.GridAltRowCss = "grdAltRows stTxt";
        FTReportGridUC2.GridFooterCss = "grdHead stTxt";
        #endregion


        if (IsTabletRequest)
        {
            FTReportGridUC1.GridHeaderCss = "w30";
            FTReportGridUC1.GridRowCss = "bc6 h25";
            FTReportGridUC1.GridAltRowCss = "bc7 h25";
            FTReportGridUC1.GridFooterCss = "w100";

            FTReportGridUC2.GridHeaderCss = "w30";
            FTReportGridUC2.GridRowCss = "bc6 h25";
            FTReportGridUC2.GridAltRowCss = "bc7 h25";
            FTReportGridUC2.GridFooterCss = "w100";
        }
    }
}
