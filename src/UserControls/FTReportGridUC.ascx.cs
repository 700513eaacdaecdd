/*
 * Wraps a GridView as a report grid whose settings live almost entirely in the control's
 * ViewState, so a host page sets them once and they survive postbacks. The page assigns DT, which
 * also keeps the whole table in ViewState, and calls GridBind, which applies the paging, footer,
 * summary and export-visibility settings and binds. During binding, grdView_RowDataBound writes
 * column totals into the footer and passes each row to gvRowEvent subscribers. Paging rebinds from
 * the stored DT, and the export and email buttons only raise events for the page to handle.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
 
using System.Collections;

using FTWebCommon;
using FT.ClientService;
using FT.GenericBL;
using FT.LegDealService;
using FT.MISBL;
using FTWebControl;
using FT.TradingBL;
using FT.SystemService;

public enum FTRptPrintFormat { PDF, TIFF };


public partial class FTReportGridUC : System.Web.UI.UserControl
{
    /// <summary>
    /// Reading EnableViewState on this control always returns true, whatever a page assigns; the
    /// property store below depends on ViewState to keep values across postbacks.
    /// </summary>
    public override bool EnableViewState
    {
        get { return true; }
    }
    //Variables
    string __key = string.Empty, __whherWhichReport = string.Empty;
    Decimal __totAmount = 0;
    Int32 __total = 0;
    Int32 __pg = 0, __rp = 0, __ro = 0;

    int __colIndex1 = 0, __colIndex2 = 0, __colIndex3 = 0, __colIndex4 = 0, __colIndexVal1 = 0, __colIndexVal2 = 0, __colIndexVal3 = 0, __colIndexVal4 = 0;
    Int32 __intRepeatRow = 0;
    bool __IsRepeatRow = false,__consolidatedbillNeeded=false;
    string strconsolidatedRefNo = "";
    bool __dtParam1 = false, __dtParam2 = false;
    int intBoxid = 0;
    string __vKeyID = "", __sKeyID="";
    DataSet dsTrdRefUpdated; DataSet dsClearingSourceTrdRef; DataSet dsClearingTimeofAlloc;
    int _rowIndex;
   string _rowIndexCommand;
    string rptTitle = "";
    int intSI = 0;
    int dtJustVal = 0;
    string strTmpFile = "", strfilename = "";
    public string rptPrintView = "";
    /// <summary>
    /// Properties written with a null check, like this one, read as a default until the page sets
    /// them; the default here is false.
    /// </summary>
    public bool PrintPreview
    {
        set { ViewState["PrintPreview"] = value; }
        get { return (ViewState["PrintPreview"] == null) ? false : Convert.ToBoolean(ViewState["PrintPreview"]); }
    }
    private decimal _totAmt1 = 0;
    private decimal _totAmt2 = 0;
    private decimal _totAmt3 = 0;

    private Int64 _colCount = 0;

    /// <summary>
    /// Any object placed here is saved with the page's view state, so it must be a type that view
    /// state can serialize, or saving at the end of the request fails.
    /// </summary>
    public Object FTDataSource
    {
        set { ViewState["FTDataSource"] = value; }
        get { return ViewState["FTDataSource"]; }
    }

    /// <summary>
    /// GridBind gives an unnamed DT this name, and Report is used until a page sets another.
    /// </summary>
    public String FTTableName
    {
        set { ViewState["FTTableName"] = value; }
        get 
        { 
            if (ViewState["FTTableName"] != null)
                return ViewState["FTTableName"].ToString();
            return "Report";
        }
    }

    /// <summary>
    /// Getters that cast ViewState straight to a value type, like this one, throw a
    /// NullReferenceException when read before the page has set them, because null cannot be
    /// unboxed.
    /// </summary>
    public Boolean FTIdentityColumn
    {
        set { ViewState["FTIdentityColumn"] = value; }
        get { return (Boolean)ViewState["FTIdentityColumn"]; }
    }

    /// <summary>
    /// String getters of this form return null when unset rather than an empty string.
    /// </summary>
    public String FTIdentityColumn2
    {
        set { ViewState["FTIdentityColumn2"] = value; }
        get { return (String)ViewState["FTIdentityColumn2"]; }
    }

    /// <summary>
    /// ColCount, ColCountF, Srl, FTHide, FTHide1, ExtraCol and ExtraColF are Booleans read the same
    /// way and throw while unset.
    /// </summary>
    public Boolean ColCount
    {
        set { ViewState["ColCount"] = value; }
        get { return (Boolean)ViewState["ColCount"]; }
    }

    public Boolean ColCountF
    {
        set { ViewState["ColCountF"] = value; }
        get { return (Boolean)ViewState["ColCountF"]; }
    }

    public Boolean Srl
    {
        set { ViewState["Srl"] = value; }
        get { return (Boolean)ViewState["Srl"]; }
    }

    /// <summary>
    /// Falls back to GridHeaderCss, which is itself null until set, so an unset pair yields null.
    /// </summary>
    public String SrlHeadStyle
    {
        set { ViewState["SrlHeadStyle"] = value; }
        get 
        { 
            if (ViewState["SrlHeadStyle"] != null)
                return ViewState["SrlHeadStyle"].ToString();
            else
                return GridHeaderCss;

        }
    }

    /// <summary>
    /// Falls back to GridRowCss in the same way.
    /// </summary>
    public String SrlRowStyle
    {
        set { ViewState["SrlRowStyle"] = value; }
        get 
        {
            if (ViewState["SrlRowStyle"] != null)
                return ViewState["SrlRowStyle"].ToString();
            else
                return GridRowCss;
        }
    }

    public Boolean FTHide
    {
        set { ViewState["FTHide"] = value; }
        get { return (Boolean)ViewState["FTHide"]; }
    }

    public Boolean FTHide1
    {
        set { ViewState["FTHide1"] = value; }
        get { return (Boolean)ViewState["FTHide1"]; }
    }

    public Boolean ExtraCol
    {
        set { ViewState["ExtraCol"] = value; }
        get { return (Boolean)ViewState["ExtraCol"]; }
    }

    public Boolean ExtraColF
    {
        set { ViewState["ExtraColF"] = value; }
        get { return (Boolean)ViewState["ExtraColF"]; }
    }

    /// <summary>
    /// Convert accepts any numeric type placed in ViewState; an unset value reads as 0.
    /// </summary>
    public Int32 FTColumn
    {
        set { ViewState["FTColumn"] = value; }
        get 
        {
            if (ViewState["FTColumn"] != null)
                return Convert.ToInt32(ViewState["FTColumn"]);
            else
                return 0;
        }
    }

    /// <summary>
    /// An unset count reads as 8.
    /// </summary>
    public Int32 FTCount
    {
        set { ViewState["FTCount"] = value; }
        get 
        {
            if (ViewState["FTCount"] != null)
                return Convert.ToInt32(ViewState["FTCount"]);
            else
                return 8;
        }
    }

    /// <summary>
    /// Each of the three numeric-field flags reads false until set.
    /// </summary>
    public Boolean FTNumDataField1
    {
        set { ViewState["FTNumDataField1"] = value; }
        get 
        {
            if (ViewState["FTNumDataField1"] != null)
                return Convert.ToBoolean(ViewState["FTNumDataField1"]);
            return false; 
        }
    }

    public Boolean FTNumDataField2
    {
        set { ViewState["FTNumDataField2"] = value; }
        get 
        {
            if (ViewState["FTNumDataField2"] != null)
                return Convert.ToBoolean(ViewState["FTNumDataField2"]);
            return false; 
        }
    }

    public Boolean FTNumDataField3
    {
        set { ViewState["FTNumDataField3"] = value; }
        get 
        {
            if (ViewState["FTNumDataField3"] != null)
                return Convert.ToBoolean(ViewState["FTNumDataField3"]);
            return false; 
        }
    }

    /// <summary>
    /// Convert.ToInt32 of a missing entry gives 0, so this reads 0 instead of throwing when unset.
    /// </summary>
    public Int32 ddlsize
    {
        set { ViewState["ddlsize"] = value; }
        get { return Convert.ToInt32(ViewState["ddlsize"]); }
    }


    //Export Related
    public String GridHeaderCss
    {
        // The setter writes both the ViewState copy and the grid's header style; the getter
        // returns only the ViewState copy.
        set { ViewState["GridHeaderCss"] = value; grdView.HeaderStyle.CssClass = value; }
        get { return (String)ViewState["GridHeaderCss"]; }
    }

    public String GridRowCss
    {
        set { ViewState["GridRowCss"] = value; grdView.RowStyle.CssClass = value; }
        get { return (String)ViewState["GridRowCss"]; }
    }

    public String GridAltRowCss
    {
        set { ViewState["GridAltRowCss"] = value; grdView.AlternatingRowStyle.CssClass = value; }
        get { return (String)ViewState["GridAltRowCss"]; }
    }

    public String GridPagerCss
    {
        // Same dual write as the other CSS setters above; the pager style matters only when
        // GridBind turns paging on.
        set { ViewState["GridPagerCss"] = value; grdView.PagerStyle.CssClass = value; }
        get { return (String)ViewState["GridPagerCss"]; }

    }
    /// <summary>
    /// Reads false while unset; FixedHeaderCss below reads null and FixedHeaderHeight reads 0.
    /// </summary>
    public bool IsFixedHeader
    {
        set { ViewState["FixedHeader"] = value; }
        get
        {
            if (ViewState["FixedHeader"] != null)
            {
                return Convert.ToBoolean(ViewState["FixedHeader"]);
            }
            return false;
        }
    }

    public String FixedHeaderCss
    {
        set { ViewState["FixedHeaderCss"] = value; }
        get
        {
            if (ViewState["FixedHeaderCss"] != null)
            {
                return (String)ViewState["FixedHeaderCss"];
            }
            return null;
        }
    }
    /// <summary>
    /// The stored double comes back through Convert.ToInt32, which rounds to the nearest whole
    /// number with halves to even: 12.6 reads as 13 and 12.5 as 12.
    /// </summary>
    public double FixedHeaderHeight
    {
        set { ViewState["FixedHeaderHeight"] = value; }
        get
        {
            if (ViewState["FixedHeaderHeight"] != null)
            {
                return Convert.ToInt32(ViewState["FixedHeaderHeight"]);
            }
            return 0;
        }
    }

    /// <summary>
    /// The setter also puts the text straight into lblNorecords, the label GridBind shows when DT
    /// is null or has no rows.
    /// </summary>
    public String EmptyDataText
    {
        set { ViewState["EmptyDataText"] = value; lblNorecords.Text = value; }
        get { return (String)ViewState["EmptyDataText"]; }
    }
    public bool ClosingPriceBilling
    {
        set { ViewState["ClosingPriceBilling"] = value; }
        get
        {
            if (ViewState["ClosingPriceBilling"] != null)
            {
                return Convert.ToBoolean(ViewState["ClosingPriceBilling"]);
            }
            return false;
        }
    }
    /// <summary>
    /// ColClass and ColClassTextAlign read null while unset.
    /// </summary>
    public string ColClass
    {
        set { ViewState["ColClass"] = value; }
        get { return (String)ViewState["ColClass"]; }
    }

    public string ColClassTextAlign
    {
        set { ViewState["ColClassTextAlign"] = value; }
        get { return (String)ViewState["ColClassTextAlign"]; }
    }

    /// <summary>
    /// GridBind reads this on every call, so a page must set it before the first bind.
    /// </summary>
    public bool GridPaging
    {
        set { ViewState["GridPaging"] = value; }
        get { return (bool)ViewState["GridPaging"]; }
    }

    /// <summary>
    /// GroupBy and the flags just below it read false while unset.
    /// </summary>
    public bool GroupBy
    {
        set { ViewState["GroupBy"] = value; }
        get
        {
            if (ViewState["GroupBy"] != null)
                return (bool)ViewState["GroupBy"];
            return false;
        }
    }

    public bool vCustomSorting
    {
        set { ViewState["vCustomSorting"] = value; }
        get
        {
            if (ViewState["vCustomSorting"] != null)
                return (bool)ViewState["vCustomSorting"];
            return false;
        }
    }
    public bool ExportAsParticularDate
    {
        set { ViewState["ExportAsParticularDate"] = value; }
        get
        {
            if (ViewState["ExportAsParticularDate"] != null)
                return (bool)ViewState["ExportAsParticularDate"];

            return false;
        }
    }
    public bool MakeItCollapsible
    {
        set { ViewState["MakeItCollapsible"] = value; }
        get
        {
            if (ViewState["MakeItCollapsible"] != null)
                return (bool)ViewState["MakeItCollapsible"];

            return false;
        }
    }
    /// <summary>
    /// Read by GridBind only while GridPaging is true and ExcelClick is false.
    /// </summary>
    public int GridPageSize
    {
        set { ViewState["GridPageSize"] = value; }
        get { return (int)ViewState["GridPageSize"]; }
    }

    /// <summary>
    /// Unboxes an int and throws while unset; GridBind does not read it, so it does not change the
    /// grid's own page size.
    /// </summary>
    public int GridCSVPageSize
    {
        set { ViewState["GridCSVPageSize"] = value; }
        get { return (int)ViewState["GridCSVPageSize"]; }
    }

    /// <summary>
    /// GridBind uses this for the export image's visibility, so it too must be set before the first
    /// bind.
    /// </summary>
    public bool CSVReport
    {
        set { ViewState["CSVReport"] = value; }
        get { return (bool)ViewState["CSVReport"]; }
    }
    /// <summary>
    /// PDFReport and PrintReport are only stored; GridBind shows no control for either.
    /// </summary>
    public bool PDFReport
    {
        set { ViewState["PDFReport"] = value; }
        get { return (bool)ViewState["PDFReport"]; }
    }
    /// <summary>
    /// GridBind uses this for the email button's visibility and needs it set before binding.
    /// </summary>
    public bool EmailReport
    {
        set { ViewState["EmailReport"] = value; }
        get { return (bool)ViewState["EmailReport"]; }
    }

    public bool PrintReport
    {
        set { ViewState["PrintReport"] = value; }
        get { return (bool)ViewState["PrintReport"]; }
    }

    /// <summary>
    /// Unboxes directly and throws while unset.
    /// </summary>
    public bool ExportControls
    {
        set { ViewState["ExportControls"] = value; }
        get { return (bool)ViewState["ExportControls"]; }
    }

    public bool ViewControls
    {
        // The setter also writes True or False, as bool.ToString produces them, into the hidFTView
        // hidden field; GridBind uses the flag for the export block.
        set { ViewState["ViewControls"] = value; hidFTView.Value = value.ToString(); }
        get { if (ViewState["ViewControls"] == null) { return false; } else return (bool)ViewState["ViewControls"]; }
    }

    /// <summary>
    /// The long run of flags in this form returns false while unset, since each getter checks for
    /// null before unboxing.
    /// </summary>
    public bool Interactive
    {
        set { ViewState["Interactive"] = value; }
        get { if (ViewState["Interactive"] == null) { return false; } else return (bool)ViewState["Interactive"]; }
    }

    public bool ShowEdit
    {
        set { ViewState["ShowEdit"] = value; }
        get { if (ViewState["ShowEdit"] == null) { return false; } else return (bool)ViewState["ShowEdit"]; }
    }

    public bool ShowDelete
    {
        set { ViewState["ShowDelete"] = value; }
        get { if (ViewState["ShowDelete"] == null) { return false; } else return (bool)ViewState["ShowDelete"]; }
    }

    public bool ShowPriceInputData
    {
        set { ViewState["ShowPriceInputData"] = value; }
        get { if (ViewState["ShowPriceInputData"] == null) { return false; } else return (bool)ViewState["ShowPriceInputData"]; }
    }

    public bool ShowProcess
    {
        set { ViewState["ShowProcess"] = value; }
        get { if (ViewState["ShowProcess"] == null) { return false; } else return (bool)ViewState["ShowProcess"]; }
    }

    public bool ShowDealEntry
    {
        set { ViewState["ShowDealEntry"] = value; }
        get { if (ViewState["ShowDealEntry"] == null) { return false; } else return (bool)ViewState["ShowDealEntry"]; }
    }

    public bool ShowToUpdateCpty
    {
        set { ViewState["ShowToUpdateCpty"] = value; }
        get { if (ViewState["ShowToUpdateCpty"] == null) { return false; } else return (bool)ViewState["ShowToUpdateCpty"]; }
    }

    public bool ShowDealEdit
    {
        set { ViewState["ShowDealEdit"] = value; }
        get { if (ViewState["ShowDealEdit"] == null) { return false; } else return (bool)ViewState["ShowDealEdit"]; }
    }

    public bool ShowBillableExpEdit
    {
        set { ViewState["ShowBillableExpEdit"] = value; }
        get { if (ViewState["ShowBillableExpEdit"] == null) { return false; } else return (bool)ViewState["ShowBillableExpEdit"]; }
    }

    public bool ShowCopy
    {
        set { ViewState["ShowCopy"] = value; }
        get { if (ViewState["ShowCopy"] == null) { return false; } else return (bool)ViewState["ShowCopy"]; }
    }

    public bool ShowContractSettle
    {
        set { ViewState["ShowContractSettle"] = value; }
        get { if (ViewState["ShowContractSettle"] == null) { return false; } else return (bool)ViewState["ShowContractSettle"]; }
    }

    public bool ShowAuthorise
    {
        set { ViewState["ShowAuthorise"] = value; }
        get { if (ViewState["ShowAuthorise"] == null) { return false; } else return (bool)ViewState["ShowAuthorise"]; }
    }

    public bool ShowUnAuthorise
    {
        set { ViewState["ShowUnAuthorise"] = value; }
        get { if (ViewState["ShowUnAuthorise"] == null) { return false; } else return (bool)ViewState["ShowUnAuthorise"]; }
    }

    public bool ShowRejected
    {
        set { ViewState["ShowRejected"] = value; }
        get { if (ViewState["ShowRejected"] == null) { return false; } else return (bool)ViewState["ShowRejected"]; }
    }

    public bool ShowAutoAllocSettle
    {
        set { ViewState["ShowAutoAllocSettle"] = value; }
        get { if (ViewState["ShowAutoAllocSettle"] == null) { return false; } else return (bool)ViewState["ShowAutoAllocSettle"]; }
    }

    public bool ShowEditForCpty
    {
        set { ViewState["ShowEditForCpty"] = value; }
        get { if (ViewState["ShowEditForCpty"] == null) { return false; } else return (bool)ViewState["ShowEditForCpty"]; }
    }

    public bool GetExChgRate
    {
        set { ViewState["GetExChgRate"] = value; }
        get { if (ViewState["GetExChgRate"] == null) { return false; } else return (bool)ViewState["GetExChgRate"]; }
    }

    public bool ShowPayPamentAdv
    {
        set { ViewState["ShowPayPamentAdv"] = value; }
        get { if (ViewState["ShowPayPamentAdv"] == null) { return false; } else return (bool)ViewState["ShowPayPamentAdv"]; }
    }

    public bool ShowPayPamentPref
    {
        set { ViewState["ShowPayPamentPref"] = value; }
        get { if (ViewState["ShowPayPamentPref"] == null) { return false; } else return (bool)ViewState["ShowPayPamentPref"]; }
    }

    public bool ShowHoliday
    {
        set { ViewState["ShowHoliday"] = value; }
        get { if (ViewState["ShowHoliday"] == null) { return false; } else return (bool)ViewState["ShowHoliday"]; }
    }

    public bool ShowUpdate
    {
        set { ViewState["ShowUpdate"] = value; }
        get { if (ViewState["ShowUpdate"] == null) { return false; } else return (bool)ViewState["ShowUpdate"]; }
    }

    public bool ShowView
    {
        set { ViewState["ShowView"] = value; }
        get { if (ViewState["ShowView"] == null) { return false; } else return (bool)ViewState["ShowView"]; }
    }

    public bool ShowDispatch
    {
        set { ViewState["ShowDispatch"] = value; }
        get { if (ViewState["ShowDispatch"] == null) { return false; } else return (bool)ViewState["ShowDispatch"]; }
    }

    public bool ShowAudit
    {
        set { ViewState["ShowAudit"] = value; }
        get { if (ViewState["ShowAudit"] == null) { return false; } else return (bool)ViewState["ShowAudit"]; }
    }

    /// <summary>
    /// Unlike the flags around it, this is an int that reads 0 while unset; the stored value must
    /// be a boxed int for the cast to succeed.
    /// </summary>
    public int ShowVerifyLogin
    {
        set { ViewState["ShowVerifyLogin"] = value; }
        get { return (ViewState["ShowVerifyLogin"] == null) ? 0 : (int)ViewState["ShowVerifyLogin"]; }
    }
    public bool ShowVerifyTrade
    {
        set { ViewState["ShowVerifyTrade"] = value; }
        get { if (ViewState["ShowVerifyTrade"] == null) { return false; } else return (bool)ViewState["ShowVerifyTrade"]; }
    }

    public bool ShowVerifyCompliance
    {
        set { ViewState["ShowVerifyCompliance"] = value; }
        get { if (ViewState["ShowVerifyCompliance"] == null) { return false; } else return (bool)ViewState["ShowVerifyCompliance"]; }
    }

    public bool ShowConfirm
    {
        set { ViewState["ShowConfirm"] = value; }
        get { if (ViewState["ShowConfirm"] == null) { return false; } else return (bool)ViewState["ShowConfirm"]; }
    }

    public bool ShowApprove
    {
        set { ViewState["ShowApprove"] = value; }
        get { if (ViewState["ShowApprove"] == null) { return false; } else return (bool)ViewState["ShowApprove"]; }
    }

    public bool ShowDifferenceAmount
    {
        set { ViewState["ShowDifferenceAmount"] = value; }
        get { if (ViewState["ShowDifferenceAmount"] == null) { return false; } else return (bool)ViewState["ShowDifferenceAmount"]; }
    }

    public bool ShowOdinTrdRefKeyUpdateAudit
    {
        set { ViewState["ShowOdinTrdRefKeyUpdateAudit"] = value; }
        get { if (ViewState["ShowOdinTrdRefKeyUpdateAudit"] == null) { return false; } else return (bool)ViewState["ShowOdinTrdRefKeyUpdateAudit"]; }
    }

    public bool ShowClientAccInstrctUpdtFrCCM
    {
        set { ViewState["ShowClientAccInstrctUpdtFrCCM"] = value; }
        get { if (ViewState["ShowClientAccInstrctUpdtFrCCM"] == null) { return false; } else return (bool)ViewState["ShowClientAccInstrctUpdtFrCCM"]; }
    }

    public bool ShowOdinTrdRefKeyUpdateRevert
    {
        set { ViewState["ShowOdinTrdRefKeyUpdateRevert"] = value; }
        get { if (ViewState["ShowOdinTrdRefKeyUpdateRevert"] == null) { return false; } else return (bool)ViewState["ShowOdinTrdRefKeyUpdateRevert"]; }
    }

    public bool ShowCurrencyExchangeCyChg
    {
        set { ViewState["ShowCurrencyExchangeCyChg"] = value; }
        get { if (ViewState["ShowCurrencyExchangeCyChg"] == null) { return false; } else return (bool)ViewState["ShowCurrencyExchangeCyChg"]; }
    }

    public bool ShowCurrencyExchangeDayWise
    {
        set { ViewState["ShowCurrencyExchangeDayWise"] = value; }
        get { if (ViewState["ShowCurrencyExchangeDayWise"] == null) { return false; } else return (bool)ViewState["ShowCurrencyExchangeDayWise"]; }
    }

    public bool ShowManual
    {
        set { ViewState["ShowManual"] = value; }
        get { if (ViewState["ShowManual"] == null) { return false; } else return (bool)ViewState["ShowManual"]; }
    }

    public bool ShowRejectApp
    {
        set { ViewState["ShowRejectApp"] = value; }
        get { if (ViewState["ShowRejectApp"] == null) { return false; } else return (bool)ViewState["ShowRejectApp"]; }
    }

    public bool ShowUploadCommentary
    {
        set { ViewState["ShowUploadCommentary"] = value; }
        get { if (ViewState["ShowUploadCommentary"] == null) { return false; } else return (bool)ViewState["ShowUploadCommentary"]; }
    }

    public bool ShowUploadResearch
    {
        set { ViewState["ShowUploadResearch"] = value; }
        get { if (ViewState["ShowUploadResearch"] == null) { return false; } else return (bool)ViewState["ShowUploadResearch"]; }
    }

    public bool ShowUploadCollateral
    {
        set { ViewState["ShowUploadCollateral"] = value; }
        get { if (ViewState["ShowUploadCollateral"] == null) { return false; } else return (bool)ViewState["ShowUploadCollateral"]; }
    }

    public bool ShowUploadSchemes
    {
        set { ViewState["ShowUploadSchemes"] = value; }
        get { if (ViewState["ShowUploadSchemes"] == null) { return false; } else return (bool)ViewState["ShowUploadSchemes"]; }
    }

    public bool ShowReport
    {
        set { ViewState["ShowReport"] = value; }
        get { if (ViewState["ShowReport"] == null) { return false; } else return (bool)ViewState["ShowReport"]; }
    }

    public bool ShowReverify
    {
        set { ViewState["ShowReverify"] = value; }
        get { if (ViewState["ShowReverify"] == null) { return false; } else return (bool)ViewState["ShowReverify"]; }
    }

    public bool ShowPortfolioAnalysis
    {
        set { ViewState["ShowPortfolioAnalysis"] = value; }
        get { if (ViewState["ShowPortfolioAnalysis"] == null) { return false; } else return (bool)ViewState["ShowPortfolioAnalysis"]; }
    }

    public bool ShowDeliveryTransfer
    {
        set { ViewState["ShowDeliveryTransfer"] = value; }
        get { if (ViewState["ShowDeliveryTransfer"] == null) { return false; } else return (bool)ViewState["ShowDeliveryTransfer"]; }
    }

    public bool ShowGenerateMarginStmt
    {
        set { ViewState["ShowGenerateMarginStmt"] = value; }
        get { if (ViewState["ShowGenerateMarginStmt"] == null) { return false; } else return (bool)ViewState["ShowGenerateMarginStmt"]; }
    }
    public bool ShowPDCTransfer
    {
        set { ViewState["ShowPDCTransfer"] = value; }
        get { if (ViewState["ShowPDCTransfer"] == null) { return false; } else return (bool)ViewState["ShowPDCTransfer"]; }
    }
    public bool ShowDrawDown
    {
        set { ViewState["ShowDrawDown"] = value; }
        get { if (ViewState["ShowDrawDown"] == null) { return false; } else return (bool)ViewState["ShowDrawDown"]; }
    }

    public bool ShowImaging
    {
        set { ViewState["ShowImaging"] = value; }
        get { if (ViewState["ShowImaging"] == null) { return false; } else return (bool)ViewState["ShowImaging"]; }
    }

    public bool Expand
    {
        set { ViewState["Expand"] = value; }
        get { if (ViewState["Expand"] == null) { return false; } else return (bool)ViewState["Expand"]; }
    }

    public bool ExpandPOA
    {
        set { ViewState["ExpandPOA"] = value; }
        get { if (ViewState["ExpandPOA"] == null) { return false; } else return (bool)ViewState["ExpandPOA"]; }
    }

    /// <summary>
    /// Reads as an empty string while unset.
    /// </summary>
    public string ExpandPOAString
    {
        set { ViewState["ExpandPOAString"] = value; }
        get { if (ViewState["ExpandPOAString"] == null) { return ""; } else return ViewState["ExpandPOAString"].ToString(); }
    }
    public bool ExpFullDetails
    {
        set { ViewState["ExpFullDetails"] = value; }
        get { if (ViewState["ExpFullDetails"] == null) { return false; } else return (bool)ViewState["ExpFullDetails"]; }
    }

    public bool EditPOA
    {
        set { ViewState["EditPOA"] = value; }
        get { if (ViewState["EditPOA"] == null) { return false; } else return (bool)ViewState["EditPOA"]; }
    }

    public bool RltmCltMrgSumm
    {
        set { ViewState["RltmCltMrgSumm"] = value; }
        get { if (ViewState["RltmCltMrgSumm"] == null) { return false; } else return (bool)ViewState["RltmCltMrgSumm"]; }
    }

    public bool ShowAddnNewRow
    {
        set { ViewState["ShowAddnNewRow"] = value; }
        get { if (ViewState["ShowAddnNewRow"] == null) { return false; } else return (bool)ViewState["ShowAddnNewRow"]; }
    }

    public bool RTGSDetails
    {
        set { ViewState["RTGSDetails"] = value; }
        get { if (ViewState["RTGSDetails"] == null) { return false; } else return (bool)ViewState["RTGSDetails"]; }
    }
    public bool Dispatch
    {
        set { ViewState["Dispatch"] = value; }
        get { if (ViewState["Dispatch"] == null) { return false; } else return (bool)ViewState["Dispatch"]; }
    }

    public bool Dematerialize
    {
        set { ViewState["Dematerialize"] = value; }
        get { if (ViewState["Dematerialize"] == null) { return false; } else return (bool)ViewState["Dematerialize"]; }
    }
    public bool GenerateIns
    {
        set { ViewState["GenerateIns"] = value; }
        get { if (ViewState["GenerateIns"] == null) { return false; } else return (bool)ViewState["GenerateIns"]; }
    }

    public bool Rematerialize
    {
        set { ViewState["Rematerialize"] = value; }
        get { if (ViewState["Rematerialize"] == null) { return false; } else return (bool)ViewState["Rematerialize"]; }
    }

    /// <summary>
    /// Reads false while unset.
    /// </summary>
    public bool EnableDateWiseNavigation
    {
        set { ViewState["EnableDateWiseNavigation"] = value; }
        get 
        {
            if (ViewState["EnableDateWiseNavigation"] == null)
                return false;
            else
                return (bool)ViewState["EnableDateWiseNavigation"];
        }
    }

    /// <summary>
    /// While unset, the getter answers seven days before the current time.
    /// </summary>
    public DateTime StartDate
    {
        set
        {
            // Assigning DateTime.MinValue stores the current time instead.
            if (value == DateTime.MinValue)
                this.ViewState["StartDate"] = DateTime.Now;
            else
                this.ViewState["StartDate"] = value;
        }
        // The stored DateTime is read back through its string form and Convert.ToDateTime, so
        // fractions of a second are lost: a value set at 10:15:30.750 reads back as 10:15:30.
        get
        {
            if (ViewState["StartDate"] == null)
                return DateTime.Now.AddDays(-7);
            else
                return Convert.ToDateTime(ViewState["StartDate"].ToString());
        }
    }

    /// <summary>
    /// Same MinValue rule as StartDate; while unset, the getter answers the current time, read
    /// fresh on each access.
    /// </summary>
    public DateTime EndDate
    {
        set
        {
            if (value == DateTime.MinValue)
                this.ViewState["EndDate"] = DateTime.Now;
            else
                this.ViewState["EndDate"] = value;
        }
        get
        {
            if (ViewState["EndDate"] == null)
                return DateTime.Now;
            else
                return Convert.ToDateTime(ViewState["EndDate"].ToString());
        }
    }

    /// <summary>
    /// Unset reads throw, like the other direct casts.
    /// </summary>
    public bool IdentityColumn
    {
        set { ViewState["IdentityColumn"] = value; }
        get { return (bool)ViewState["IdentityColumn"]; }
    }

    /// <summary>
    /// Convert gives 0 while unset.
    /// </summary>
    public int IdentityColumnIndex
    {
        set { ViewState["IdentityColumnIndex"] = value; }
        get { return Convert.ToInt32(ViewState["IdentityColumnIndex"]); }
    }

    public bool IdentityHide
    {
        set { ViewState["IdentityHide"] = value; }
        get { return (bool)ViewState["IdentityHide"]; }
    }

    /// <summary>
    /// The value is kept under the key rowNumebr, spelled that way; code that reads ViewState
    /// directly must use that key.
    /// </summary>
    public int rowNumber
    {
        set { ViewState["rowNumebr"] = value; }
        get { return Convert.ToInt32(ViewState["rowNumebr"]); }
    }
    /// <summary>
    /// Unboxes a DateTime and throws while unset.
    /// </summary>
    public DateTime BankCutOffTime
    {
        set { ViewState["BankCutOffTime"] = value; }
        get { return (DateTime)ViewState["BankCutOffTime"]; }
    }
    public bool valueDateRLTG
    {
        set { ViewState["valueDateRLTG"] = value; }
        get { return (bool)ViewState["valueDateRLTG"]; }
    }
    /// <summary>
    /// Strings of this form read null while unset.
    /// </summary>
    public string strbillInvoiceReportType
    {
        set { ViewState["strbillInvoiceReportType"] = value; }
        get { return (String)ViewState["strbillInvoiceReportType"]; }
    }
    public bool SettleDate
    {
        set { ViewState["SettleDate"] = value; }
        get { return (bool)ViewState["SettleDate"]; }
    }

    /// <summary>
    /// This declaration hides the inherited Control property of the same name for code that uses
    /// this class's type; code holding the control as a plain Control still reaches the inherited
    /// one.
    /// </summary>
    public string AppRelativeTemplateSourceDirectory
    {
        set { ViewState["AppRelativeTemplateSourceDirectory"] = value; }
        get { return (String)ViewState["AppRelativeTemplateSourceDirectory"]; }
    }

    public string InstlRelativeTemplateSourceDirectory
    {
        set { ViewState["InstlRelativeTemplateSourceDirectory"] = value; }
        get { return (String)ViewState["InstlRelativeTemplateSourceDirectory"]; }
    }

    /// <summary>
    /// Null while unset.
    /// </summary>
    public string sqlQryCtrl
    {
        set { ViewState["sqlQryCtrl"] = value; }
        get { return (String)ViewState["sqlQryCtrl"]; }
    }

    /// <summary>
    /// Reads as an empty string while unset.
    /// </summary>
    public string MarginReportType
    {
        set { ViewState["MarginReportType"] = value; }
        get
        {
            if (ViewState["MarginReportType"] != null)
                return (String)ViewState["MarginReportType"];
            return "";
        }
    }

    /// <summary>
    /// Unboxes directly, like the other bool flags that have no null check.
    /// </summary>
    public bool NeedTrdMining
    {
        set { ViewState["NeedTrdMining"] = value; }
        get { return (bool)ViewState["NeedTrdMining"]; }
    }

    /// <summary>
    /// A plain public field, not kept in ViewState, so it holds a value only for the request in
    /// which it is set.
    /// </summary>
    public string sqlCommand;

    public string callType
    {
        set { ViewState["callType"] = value; }
        get { return (String)ViewState["callType"]; }
    }

    public string settleType
    {
        // The setter also copies the value into the hidsettleType hidden field.
        set { ViewState["settleType"] = value; hidsettleType.Value = value; }
        get { return (String)ViewState["settleType"]; }
    }

    ArrayList infoArray = new ArrayList();
    ArrayList infoArray3 = new ArrayList();
    ArrayList infoArray4 = new ArrayList();
    ArrayList infoArray5 = new ArrayList();

    /// <summary>
    /// Unboxes an int and throws while unset.
    /// </summary>
    public int nTREntryPriceId
    {
        set { ViewState["nTREntryPriceId"] = value; }
        get { return (int)ViewState["nTREntryPriceId"]; }
    }

    public bool HideOption
    {
        set { ViewState["HideOption"] = value; }
        get { return (bool)ViewState["HideOption"]; }
    }

    

    /// <summary>
    /// Reads false while unset.
    /// </summary>
    public bool CustomPaging
    {
        set { ViewState["CustomPaging"] = value; }
        get
        {
            if (ViewState["CustomPaging"] != null)
                return Convert.ToBoolean(ViewState["CustomPaging"]);
            else
                return false;
        }
    }

    public int FromCount
    {
        // Each of these three setters also writes the number into its label; the getters read
        // ViewState and give 0 while unset.
        set { ViewState["FromCount"] = value; lblFrm.Text = value.ToString(); }
        get { return Convert.ToInt32(ViewState["FromCount"]); }
    }

    public int ToCount
    {
        set { ViewState["ToCount"] = value; lblTo.Text = value.ToString(); }
        get { return Convert.ToInt32(ViewState["ToCount"]); }
    }

    public int TotalCount
    {
        set { ViewState["TotalCount"] = value; lblTotal.Text = value.ToString(); }
        get { return Convert.ToInt32(ViewState["TotalCount"]); }
    }

    /// <summary>
    /// The email address properties below read null while unset.
    /// </summary>
    public string DynamicEmailTo
    {
        set { ViewState["DynamicEmailTo"] = value; }
        get { return (String)ViewState["DynamicEmailTo"]; }
    }

    public string DynamicEmailToName
    {
        set { ViewState["DynamicEmailToName"] = value; }
        get { return (String)ViewState["DynamicEmailToName"]; }
    }

    public string DynamicEmailCc
    {
        set { ViewState["DynamicEmailCc"] = value; }
        get { return (String)ViewState["DynamicEmailCc"]; }
    }

    public string DynamicEmailCcName
    {
        set { ViewState["DynamicEmailCcName"] = value; }
        get { return (String)ViewState["DynamicEmailCcName"]; }
    }

    public string DynamicEmailBcc
    {
        set { ViewState["DynamicEmailBcc"] = value; }
        get { return (String)ViewState["DynamicEmailBcc"]; }
    }

    public string DynamicEmailBccName
    {
        set { ViewState["DynamicEmailBccName"] = value; }
        get { return (String)ViewState["DynamicEmailBccName"]; }
    }

    public string DynamicUserEmailId
    {
        set { ViewState["DynamicUserEmailId"] = value; }
        get { return (String)ViewState["DynamicUserEmailId"]; }
    }

    public string DynamicUserEmailIdCC
    {
        set { ViewState["DynamicUserEmailIdCC"] = value; }
        get { return (String)ViewState["DynamicUserEmailIdCC"]; }
    }

    public string DynamicUserEmailIdBCC
    {
        set { ViewState["DynamicUserEmailIdBCC"] = value; }
        get { return (String)ViewState["DynamicUserEmailIdBCC"]; }
    }

    /// <summary>
    /// A DataRow is not serializable, so view state keeps the row in a one-row copy of its table.
    /// </summary>
    public System.Data.DataRow CompFrm
    {
        set
        {
            System.Data.DataTable dtCompFrm = null;
            // Clone copies only the schema, and ImportRow then adds a copy of the row's values, so
            // the getter returns a row of this one-row copy and not the row that was passed in.
            // Assigning null stores null.
            if (value != null) { dtCompFrm = value.Table.Clone(); dtCompFrm.ImportRow(value); }
            ViewState["CompFrm"] = dtCompFrm;
        }
        // Changes made to the returned row do not reach the source table.
        get { return ViewState["CompFrm"] == null ? null : ((System.Data.DataTable)ViewState["CompFrm"]).Rows[0]; }
    }

    /// <summary>
    /// Unboxes directly and throws while unset.
    /// </summary>
    public bool CompRow
    {
        set { ViewState["CompRow"] = value; }
        get { return (bool)ViewState["CompRow"]; }
    }

    /// <summary>
    /// Scratch field for the setter below, which stores its value as the int 1 or 0.
    /// </summary>
    int fromAlertFooterSubscription = 0;

    public bool AlertFooterSubscription
    {
        set {
            if (value)
                fromAlertFooterSubscription = 1;
            else
                fromAlertFooterSubscription = 0;
            
            ViewState["AlertFooterSubscription"] = fromAlertFooterSubscription; }
        get { 
            // Only a stored 1 reads as true, so an unset entry and a stored 0 both read as false.
            if (ViewState["AlertFooterSubscription"] == null) 
                return false;
            else 
                if (Convert.ToInt32(ViewState["AlertFooterSubscription"])== 1)
                    return true;
                else
                    return false;
        }
    }
    

    public DataTable DT
    {
        // The whole table rides in the page's view state, so its size adds to what the page
        // carries on every postback; GridBind renames this same instance when it has no name.
        set { this.ViewState["dt"] = value; }
        get
        {
            if (this.ViewState["dt"]!=null)
            {
                return (DataTable)this.ViewState["dt"];
            }
            else 
            {
                return null;
            }
            
        }
    }
    public object colValue
    {
        set { ViewState["colvalue"] = value; }
        // The getter converts whatever was stored to an int, so a stored string "12" reads back as
        // 12 and a non-numeric string throws a FormatException; an unset value reads 0.
        get { return Convert.ToInt32(ViewState["colvalue"]); }
    }

    /// <summary>
    /// These batch and order-state flags unbox directly and throw when read before being set.
    /// </summary>
    public bool BatchTransferButtons
    {
        set { ViewState["BatchTransferButtons"] = value; }
        get { return (bool)ViewState["BatchTransferButtons"]; }
    }
    public bool BatchTransferAck
    {
        set { ViewState["BatchTransferAck"] = value; }
        get { return (bool)ViewState["BatchTransferAck"]; }
    }

    public bool Batchcounterpartyack
    {
        set { ViewState["Batchcounterpartyack"] =value; }
        get { return (bool)ViewState["Batchcounterpartyack"]; }
    }

    public bool BatchTransferAck_Add
    {
        set { ViewState["BatchTransferAck_Add"] = value; }
        get { return (bool)ViewState["BatchTransferAck_Add"]; }
    }
    public bool BatchTransferConfirm_Add
    {
        set { ViewState["BatchTransferConfirm_Add"] = value; }
        get { return (bool)ViewState["BatchTransferConfirm_Add"]; }
    }
    public bool BatchTransferMintnCntrl
    {
        set { ViewState["BatchTransferMintnCntrl"] = value; }
        get { return (bool)ViewState["BatchTransferMintnCntrl"]; }
    }
    public bool BatchTransferIMSApprove
    {
        set { ViewState["BatchTransferIMSApprove"] = value; }
        get { return (bool)ViewState["BatchTransferIMSApprove"]; }
    }

    public bool BatchTransferConfirm
    {
        set { ViewState["BatchTransferConfirm"] = value; }
        get { return (bool)ViewState["BatchTransferConfirm"]; }
    }

    public bool BatchCounterPartyExec
    {
        set { ViewState["BatchCounterPartyExec"] = value; }
        get { return (bool)ViewState["BatchCounterPartyExec"]; }
    }

    public bool BatchTransferFail
    {
        set { ViewState["BatchTransferFail"] = value; }
        get { return (bool)ViewState["BatchTransferFail"]; }
    }
    public bool BatchCounterpartyExpire
    {
        set { ViewState["BatchCounterpartyExpire"] = value; }
        get { return (bool)ViewState["BatchCounterpartyExpire"]; }
    }

    public bool BatchTransferAddInstr_Add
    {
        set { ViewState["BatchTransferAddInstr_Add"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_Add"]; }
    }

    public bool BatchTransferAddInstr_Ack
    {
        set { ViewState["BatchTransferAddInstr_Ack"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_Ack"]; }
    }

    public bool BatchTransferAddInstr_Confirm
    {
        set { ViewState["BatchTransferAddInstr_Confirm"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_Confirm"]; }
    }

    public bool BatchTransferAddInstr_MntnCntrl
    {
        set { ViewState["BatchTransferAddInstr_MntnCntrl"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_MntnCntrl"]; }
    }

    public bool BatchTransferAddInstr_IMSApprove
    {
        set { ViewState["BatchTransferAddInstr_IMSApprove"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_IMSApprove"]; }
    }

    public bool BatchTransferAddInstr_Fail
    {
        set { ViewState["BatchTransferAddInstr_Fail"] = value; }
        get { return (bool)ViewState["BatchTransferAddInstr_Fail"]; }
    }

    public bool BatchTransferDematSav
    {
        set { ViewState["BatchTransferDematSav"] = value; }
        get { return (bool)ViewState["BatchTransferDematSav"]; }
    }

    public bool BatchTransferInstruction
    {
        set { ViewState["BatchTransferInstruction"] = value; }
        get { return (bool)ViewState["BatchTransferInstruction"]; }
    }

    public bool BatchTransferDel
    {
        set { ViewState["BatchTransferDel"] = value; }
        get { return (bool)ViewState["BatchTransferDel"]; }
    }

    public bool QSIButtons
    {
        set { ViewState["QSIButtons"] = value; }
        get { return (bool)ViewState["QSIButtons"]; }
    }

    public bool QSIOrderStateButtons_New
    {
        set { ViewState["QSIOrderStateButtons_New"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_New"]; }
    }

    public bool QSIOrderStateButtons_Sended
    {
        set { ViewState["QSIOrderStateButtons_Sended"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Sended"]; }
    }

    public bool QSIOrderStateButtons_Confirmed
    {
        set { ViewState["QSIOrderStateButtons_Confirmed"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Confirmed"]; }
    }

    public bool QSIOrderStateButtons_Rejected
    {
        set { ViewState["QSIOrderStateButtons_Rejected"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Rejected"]; }
    }

    public bool QSIOrderStateButtons_Executed
    {
        set { ViewState["QSIOrderStateButtons_Executed"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Executed"]; }
    }

    public bool QSIOrderStateButtons_Deleted
    {
        set { ViewState["QSIOrderStateButtons_Deleted"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Deleted"]; }
    }

    public bool QSIOrderStateButtons_Waiting
    {
        set { ViewState["QSIOrderStateButtons_Waiting"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Waiting"]; }
    }

    public bool QSIOrderStateButtons_Working
    {
        set { ViewState["QSIOrderStateButtons_Working"] = value; }
        get { return (bool)ViewState["QSIOrderStateButtons_Working"]; }
    }

    /// <summary>
    /// Reads false while unset.
    /// </summary>
    public bool RowSummaryReport
    {
        set { ViewState["RowSummaryReport"] = value; }
        get
        {
            if (ViewState["RowSummaryReport"] != null)
                return (bool)ViewState["RowSummaryReport"];
            else
                return false;
        }
    }
    /// <summary>
    /// ReportType, IntlRepType and ForBenfReportType read as empty strings while unset.
    /// </summary>
    public string ReportType
    {
        set { ViewState["ReportType"] = value; }
        get
        {
            if (ViewState["ReportType"] != null)
                return (string)ViewState["ReportType"];
            else
                return "";
        }
    }

    public string IntlRepType
    {
        set { ViewState["IntlRepType"] = value; }
        get
        {
            if (ViewState["IntlRepType"] != null)
                return (string)ViewState["IntlRepType"];
            else
                return "";
        }
    }

    public string ForBenfReportType
    {
        set { ViewState["ForBenfReportType"] = value; }
        get
        {
            if (ViewState["ForBenfReportType"] != null)
                return (string)ViewState["ForBenfReportType"];
            else
                return "";
        }
    }

    public string[] RowSummaryColumns
    {
        // The array is kept in ViewState, and both GridBind and grdView_RowDataBound read it; null
        // means no footer totals.
        set { ViewState["RowSummaryColumns"] = value; }
        get { return (String[])ViewState["RowSummaryColumns"]; }
    }

    public string[] ColSummaryColumns
    {
        set { ViewState["ColSummaryColumns"] = value; }
        get { return (String[])ViewState["ColSummaryColumns"]; }
    }
    /// <summary>
    /// DisplayEvery and strBillid unbox an Int32 when set and read 0 while unset.
    /// </summary>
    public int DisplayEvery
    {
        set { ViewState["DisplayEvery"] = value; }
        get
        {
            if (ViewState["DisplayEvery"] != null)
                return (Int32)ViewState["DisplayEvery"];
            else
                return 0;
        }
    }

    public int strBillid
    {
        set { ViewState["strBillid"] = value; }
        get
        {
            if (ViewState["strBillid"] != null)
                return (Int32)ViewState["strBillid"];
            else
                return 0;
        }

    }

    /// <summary>
    /// GenerateDispatch and GenerateOffLine read false while unset.
    /// </summary>
    public bool GenerateDispatch
    {
        set { ViewState["GenerateDispatch"] = value; }
        get
        {
            if (ViewState["GenerateDispatch"] != null)
                return (bool)ViewState["GenerateDispatch"];
            else
                return false;
        }
    }

    public bool GenerateOffLine
    {
        set { ViewState["GenerateOffLine"] = value; }
        get
        {
            if (ViewState["GenerateOffLine"] != null)
                return (bool)ViewState["GenerateOffLine"];
            else
                return false;
        }
    }

    /// <summary>
    /// ShowDispatchToFM and ViewFile read false while unset.
    /// </summary>
    public bool ShowDispatchToFM
    {
        set { ViewState["ShowDispatchToFM"] = value; }
        get { if (ViewState["ShowDispatchToFM"] == null) { return false; } else return (bool)ViewState["ShowDispatchToFM"]; }
    }
    public bool ViewFile
    {
        set { ViewState["ViewFile"] = value; }
        get { if (ViewState["ViewFile"] == null) { return false; } else return (bool)ViewState["ViewFile"]; }
    }


    //To Show Total Row in GridView 
    public bool ShowFooter
    {
        // A direct unbox, but GridBind checks for the ViewState entry before calling this getter,
        // so an unset flag counts as false there.
        set { ViewState["ShowFooter"] = value; }
        get { return (bool)ViewState["ShowFooter"]; }
    }
    public int ShowSummary
    {
        set
        {
            // Any value other than 1 is stored as 0, so setting 2 leaves the summary off; the
            // field ShowSummaryFooter is only a scratch copy.
            if (value == 1)
                ShowSummaryFooter = 1;
            else
                ShowSummaryFooter = 0;

            ViewState["ShowSummary"] = ShowSummaryFooter;
        }
        get
        {
            // An unset entry reads 0, and so does any stored value other than 1.
            if (ViewState["ShowSummary"] == null)
                return 0;
            else
                if (Convert.ToInt32(ViewState["ShowSummary"]) == 1)
                    return 1;
                else
                    return 0;
        }
    }
    int ShowSummaryFooter = 0;

    //The Month Names in which the Results will be grouped by 
    public string strMonths
    {
        set { ViewState["strMonths"] = value; }
        get { return (string)ViewState["strMonths"]; }
    }

    //Monthly Approved Amount
    Double totApprovedAmtMonthly = 0;

    //Monthly ApprovedContribution Amount
    Double totApprovedConAmtMonthly = 0;

    //Monthly Requested Amount
    Double totReqAmtMonthly = 0;

    //Monthly Requested ContributionAmount
    Double totReqConAmtMonthly = 0;

    //Monthly Recd Amount
    Double totRecdAmtMonthly = 0;

    //Monthly Recd Contribution Amount
    Double totRecdConAmtMonthly = 0;

    //Monthly Left Amount
    Double totLeftAmtMonthly = 0;

    //Monthly Left ContributionAmount
    Double totLeftConAmtMonthly = 0;

    //Grand Total of Approved Amount
    Int32 GrandtotApprovedAmt = 0;

    //Grand Total of Approved Contribution Amount
    Double GrandtotApprovedConAmt = 0;

    //Grand TOTAL of Requested Amount
    Int32 GrandtotReqAmt = 0;

    //Grand Total of Requested Contribution Amount
    Double GrandtotReqConAmt = 0;

    //Grand Total of Recd Amount
    Int32 GrandtotRecdAmt = 0;

    //Grand Total Recd of Contribution Amount
    Double GrandtotRecdConAmt = 0;

    //Grand Total of Left Amount
    Int32 GrandtotLeftAmt = 0;

    //Grand Total of Left Contribution Amount
    Double GrandtotLeftConAmt = 0;

    //Value to specify the Group by Column Name
    int groupByColName
    {
        // Private; the getter unboxes an Int32 and throws while unset.
        set { ViewState["groupByColName"] = value; }
        get { return (Int32)ViewState["groupByColName"]; }
    }

    //Show Corporate Header
    public bool ShowCorpHeader
    {
        // The corporate and page header and footer flags unbox directly and throw while unset.
        set { ViewState["ShowCorpHeader"] = value; }
        get { return (bool)ViewState["ShowCorpHeader"]; }
    }

    //Show Corporate Footer
    public bool ShowCorpFooter
    {
        set { ViewState["ShowCorpFooter"] = value; }
        get { return (bool)ViewState["ShowCorpFooter"]; }
    }

    //Show Page Header
    public bool ShowPageHeader
    {
        set { ViewState["ShowPageHeader"] = value; }
        get { return (bool)ViewState["ShowPageHeader"]; }
    }
    public bool GroupHeader
    {
        set { ViewState["GroupHeader"] = value; }
        get { return (bool)ViewState["GroupHeader"]; }
    }
    public int SettleGrpHeader
    {
        set { ViewState["SettleGrpHeader"] = value; }
        // The getter calls ToString on the stored value, so it throws a NullReferenceException
        // while unset.
        get { return Common.Parse_Int(ViewState["SettleGrpHeader"].ToString()); }
    }

    //Show Page Footer
    public bool ShowPageFooter
    {
        set { ViewState["ShowPageFooter"] = value; }
        get { return (bool)ViewState["ShowPageFooter"]; }
    }

    //File Location to display HTML
    public string FTHTMLReportFilePath
    {
        // Null while unset, like fromDate and toDate below.
        set { ViewState["FTHTMLReportFilePath"] = value; }
        get { return (string)ViewState["FTHTMLReportFilePath"]; }
    }

    public string fromDate
    {
        set { ViewState["fromDate"] = value; }
        get { return (string)ViewState["fromDate"]; }
    }

    public string toDate
    {
        set { ViewState["toDate"] = value; }
        get { return (string)ViewState["toDate"]; }
    }

    //Styles For Header
    public string ReportHeadCss
    {
        set { ViewState["ReportHeadCss"] = value; }
        get { return (string)ViewState["ReportHeadCss"]; }
    }

    //Skyles for Total Value in Footer
    public string ReportTotalValueCss
    {
        set { ViewState["ReportTotalValueCss"] = value; }
        get { return (string)ViewState["ReportTotalValueCss"]; }
    }

    //Styles for Summary Section in Html File.
    public string ReportSummaryCss
    {
        set { ViewState["ReportSummaryCss"] = value; }
        get { return (string)ViewState["ReportSummaryCss"]; }
    }

    //HTML page title
    public string ReportPageTitle
    {
        set { ViewState["ReportPageTitle"] = value; }
        get { return (string)ViewState["ReportPageTitle"]; }
    }

    //After How many rows to display the footer
    public int FTDisplayTotalForEvery
    {
        set { ViewState["FTDisplayTotalForEvery"] = value; }
        // Unboxes an int and throws while unset.
        get { return (int)ViewState["FTDisplayTotalForEvery"]; }
    }
    Int32 subTotalPaymentRequisition = 0;

    //To Show Printable view in Popup
    public bool ShowPrintableView
    {
        // Unboxes directly; ShowResendEmail below does the same.
        set { ViewState["ShowPrintableView"] = value; }
        get { return (bool)ViewState["ShowPrintableView"]; }
    }

    public bool ShowResendEmail
    {
        set { ViewState["ShowResendEmail"] = value; }
        get { return (bool)ViewState["ShowResendEmail"]; }
    }

    /// <summary>
    /// These two auto-properties are not in ViewState and reset to false on every request.
    /// </summary>
    public bool ShowFor_IND_TODAY { set; get; }
    public bool ShowFor_IND_T_Plus_1 { set; get; }
    //Encoded Query to Generate Reports
    public String EncodedQueryStr
    {
        set { ViewState["EncodedQueryStr"] = value; }
        get 
        {
            // Reads as an empty string while unset.
            if (ViewState["EncodedQueryStr"] == null)
                return "";
            else
                return (String)ViewState["EncodedQueryStr"]; 
        }
    }

    public string FkCpty
    {
        set { ViewState["FkCpty"] = value; }
        // While unset this reads as the string False, not null.
        get { return (ViewState["FkCpty"] == null) ? "False" : ViewState["FkCpty"].ToString(); }
    }

    #region Grid binding, paging and export
    /// <summary>
    /// The page subscribes to these events; each is raised from the grid or button handler further
    /// down, and only when it has a subscriber.
    /// </summary>
    public event EventHandler<GridViewPageEventArgs> gvPageEvent;
    public event EventHandler<GridViewRowEventArgs> gvRowEvent;
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;

    public GridView ReportGrid
    {
        // Exposes the inner GridView itself, so changes a page makes through it bypass the
        // ViewState-backed settings.
        get { return grdView; }
    }

    /// <summary>
    /// Set while the grid is bound for an export: the whole report, without the pager.
    /// </summary>
    public bool ExcelClick
    {
        set { ViewState["ExcelClick"] = value; }
        // Reads false while unset; GridBind turns paging off while it is true.
        get { return (ViewState["ExcelClick"] == null) ? false : (bool)ViewState["ExcelClick"]; }
    }

    public int BorderWidth
    {
        // Writes straight to the grid instead of this control's ViewState; the getter casts the
        // unit's value to int, so 1.5 pixels reads back as 1.
        set { grdView.BorderWidth = Unit.Pixel(value); }
        get { return (int)grdView.BorderWidth.Value; }
    }

    public Unit Width
    {
        // Also writes straight to the grid; MarginReport sets 650 and 550 pixels through it.
        set { grdView.Width = value; }
        get { return grdView.Width; }
    }

    public String GridFooterCss
    {
        // Same dual write as the other CSS setters, for the footer style.
        set { ViewState["GridFooterCss"] = value; grdView.FooterStyle.CssClass = value; }
        get { return (String)ViewState["GridFooterCss"]; }
    }

    public void BindReportGrid(DataTable dtReport)
    {
        // Stores the table and binds it in one call, the same as setting DT and then calling
        // GridBind.
        DT = dtReport;
        GridBind();
    }

    /// <summary>
    /// Binds DT with the settings the page has set. ShowFooter is read only when the page set it,
    /// and GridPageSize only when GridPaging is on.
    /// </summary>
    public void GridBind()
    {
        // A null DT is allowed: the grid binds to nothing and the no-records label is shown.
        DataTable dtReport = DT;
        if (dtReport != null && dtReport.TableName == "")
        {
            // A DataTable without a name cannot be serialized into ViewState.
            dtReport.TableName = FTTableName;
        }
        // Paging applies only when GridPaging is on and ExcelClick is off; with both true, every
        // row of DT lands in one unpaged list.
        grdView.AllowPaging = GridPaging && !ExcelClick;
        if (grdView.AllowPaging)
        {
            grdView.PageSize = GridPageSize;
        }
        // The ShowFooter getter is reached only when its entry exists, because the && stops first
        // and the getter unboxes directly. A summary with columns switches the footer on even when
        // ShowFooter was never set, as with MarginReport's grid 2.
        grdView.ShowFooter = (ViewState["ShowFooter"] != null && ShowFooter) || (ShowSummary == 1 && RowSummaryColumns != null);
        grdView.DataSource = dtReport;
        // grdView_RowDataBound runs for each row during this call, so the footer totals are
        // written here.
        grdView.DataBind();
        grdView.Visible = true;
        // The label shows when DT is null or has zero rows, and hides otherwise.
        lblNorecords.Visible = dtReport == null || dtReport.Rows.Count == 0;
        divExport.Visible = ViewControls;
        // CSVReport and EmailReport unbox directly, so both must be set before the first call;
        // ViewControls reads false when unset.
        imgExport.Visible = CSVReport;
        btnEmail.Visible = EmailReport;
    }

    /// <summary>
    /// Hides the shown report until the grid is bound again.
    /// </summary>
    public void HideControl()
    {
        // GridBind sets both of these back, so the hide lasts only until the next bind.
        grdView.Visible = false;
        lblNorecords.Visible = false;
    }

    /// <summary>
    /// Hides the additional (footer) row of the bound grid.
    /// </summary>
    public void HideAddnlRow()
    {
        // The footer flag is cleared after binding; the next GridBind sets it again from
        // ShowFooter and the summary settings.
        grdView.ShowFooter = false;
    }

    /// <summary>
    /// Sends the rendered report to the browser as the Excel download fileName.xls.
    /// </summary>
    public void ExportReportGrid(StringWriter swReport, DataTable dtReport, string strFileName)
    {
        // Clearing first drops any output already buffered, so only the report reaches the
        // browser.
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        // The given name is put into the header as it stands, with .xls appended: a name Margin
        // gives Margin.xls.
        Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileName + ".xls");
        Response.Write(swReport.ToString());
        Response.Flush();
        // SuppressContent keeps the page's own markup from being sent after the report, and
        // CompleteRequest skips the rest of the request pipeline without the thread abort that
        // Response.End would cause.
        Response.SuppressContent = true;
        Context.ApplicationInstance.CompleteRequest();
    }

    /// <summary>
    /// With ShowSummary 1 the footer row carries the totals of the RowSummaryColumns.
    /// </summary>
    protected void grdView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only the footer row gets totals, and only with ShowSummary 1 and a column list; the
        // footer exists only when GridBind switched it on.
        if (e.Row.RowType == DataControlRowType.Footer && ShowSummary == 1 && RowSummaryColumns != null)
        {
            foreach (string strColumn in RowSummaryColumns)
            {
                // Each total is DT's Sum over the whole column, so it covers every row of DT and
                // not just the current page; the name is bracketed so that names with spaces still
                // parse. The cell index is the column's position in DT, which matches the grid's
                // cells only while the grid's columns follow DT's order. With Brokerage at index 3
                // and values 10.5 and 4.25, cell 3 gets FormatNumber(14.75, 2).
                e.Row.Cells[DT.Columns.IndexOf(strColumn)].Text = CommonMethods.FormatNumber(Convert.ToDouble(DT.Compute("Sum([" + strColumn + "])", "")), 2);
            }
        }
        // Subscribers see every row, the footer included after its totals are written, so they can
        // change or replace them.
        if (gvRowEvent != null)
        {
            gvRowEvent(this, e);
        }
    }

    protected void grdView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index is set before rebinding, so GridBind renders the requested page from the
        // stored DT with no new query; subscribers are told afterwards.
        grdView.PageIndex = e.NewPageIndex;
        GridBind();
        if (gvPageEvent != null)
        {
            gvPageEvent(this, e);
        }
    }

    protected void imgExport_Click(object sender, ImageClickEventArgs e)
    {
        // This control does no exporting itself; with no subscriber the click does nothing.
        if (gvExportEvent != null)
        {
            gvExportEvent(this, e);
        }
    }

    protected void btnEmail_Click(object sender, EventArgs e)
    {
        // The same holds for email: the page that handles gvEmailEvent does the work.
        if (gvEmailEvent != null)
        {
            gvEmailEvent(this, e);
        }
    }
    #endregion
}
