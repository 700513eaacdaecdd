/*
 * Holds the settings of a popup header in the control's ViewState, so a host page sets them once,
 * as MarginReport does on its first request, and they survive postbacks. The string settings read
 * as an empty string while unset, width and height default to 400 and 200, and PageHeader defaults
 * to PopupFormPageHeader.Convert. HideTopHeader hides the top header block, and Page_Load does
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FTWebCommon;
using FT.GenericBL;

public partial class UserControls_PopupHeader : System.Web.UI.UserControl
{
    /// <summary>
    /// In MarginReport's use this is a list of Field=value pairs separated by semicolons; it reads
    /// back as an empty string while unset.
    /// </summary>
    public string sourceFields 
    {
        set { ViewState["sourceFields"] = value; }
        get { if (ViewState["sourceFields"] == null) { return ""; } else { return ViewState["sourceFields"].ToString(); } }
    }
    public string sourceFilter
    {
        set { ViewState["sourceFilter"] = value; }
        get { if (ViewState["sourceFilter"] == null) { return ""; } else { return ViewState["sourceFilter"].ToString(); } }
    }
    public string sourceOrder
    {
        set { ViewState["sourceOrder"] = value; }
        get { if (ViewState["sourceOrder"] == null) { return ""; } else { return ViewState["sourceOrder"].ToString(); } }
    }
    /// <summary>
    /// In MarginReport's use each field maps to a query text, or to nothing after the equals sign.
    /// </summary>
    public string queryValues
    {
        set { ViewState["queryValues"] = value; }
        get { if (ViewState["queryValues"] == null) { return ""; } else { return ViewState["queryValues"].ToString(); } }
    }
    public string imgControls
    {
        set { ViewState["imgControls"] = value; }
        get { if (ViewState["imgControls"] == null) { return ""; } else { return ViewState["imgControls"].ToString(); } }
    }
    public string tableName
    {
        set { ViewState["tableName"] = value; }
        get { if (ViewState["tableName"] == null) { return ""; } else { return ViewState["tableName"].ToString(); } }
    }
    public string controlType
    {
        set { ViewState["controlType"] = value; }
        get { if (ViewState["controlType"] == null) { return ""; } else { return ViewState["controlType"].ToString(); } }
    }
    public string defaultImg
    {
        set { ViewState["defaultImg"] = value; }
        get { if (ViewState["defaultImg"] == null) { return ""; } else { return ViewState["defaultImg"].ToString(); } }
    }
    public string onlineType
    {
        set { ViewState["onlineType"] = value; }
        get { if (ViewState["onlineType"] == null) { return ""; } else { return ViewState["onlineType"].ToString(); } }
    }
    public string popupType
    {
        set { ViewState["popupType"] = value; }
        get { if (ViewState["popupType"] == null) { return ""; } else { return ViewState["popupType"].ToString(); } }
    }
    public int popupWidth
    {
        // The width is stored under the key popupWindow, not popupWidth; reading it unboxes an
        // int, so a stored value of another type throws.
        set { ViewState["popupWindow"] = value; }
        get { if (ViewState["popupWindow"] == null) { return 400; } else { return (int)ViewState["popupWindow"]; } }
    }
    public int popupHeight
    {
        // Height reads 200 until set.
        set { ViewState["popupHeight"] = value; }
        get { if (ViewState["popupHeight"] == null) { return 200; } else { return (int)ViewState["popupHeight"]; } }
    }
    public PopupFormPageHeader PageHeader
    {
        set { ViewState["PageHeader"] = value; }
        // Unset reads give PopupFormPageHeader.Convert.
        get { if (ViewState["PageHeader"] == null) { return PopupFormPageHeader.Convert; } else { return (PopupFormPageHeader)ViewState["PageHeader"]; } }
    }
    public void HideTopHeader()
    {
        // Only the top header block is hidden; the stored settings are untouched.
        divTopHeader.Visible = false;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
