<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/Reports/MarginReport.aspx.cs" Inherits="Reports_MarginReport" %>
<%@ Register Src="~/UserControls/HeaderMUC.ascx" TagName="HeaderMUC" TagPrefix="uc1" %>
<%@ Register Src="~/UserControls/PopupHeader.ascx" TagName="PopupHeader" TagPrefix="uc2" %>
<%@ Register Src="~/UserControls/FTReportGridUC.ascx" TagName="FTReportGridUC" TagPrefix="uc3" %>
<%@ Register Src="~/UserControls/PageMenuMUC.ascx" TagName="PageMenuMUC" TagPrefix="uc4" %>
<%@ Register Src="~/UserControls/FooterMUC.ascx" TagName="FooterMUC" TagPrefix="uc5" %>
<%@ Register Assembly="FTWebControl" Namespace="FTWebControl" TagPrefix="FTWebControl" %>

<?xml version="1.0" encoding="UTF-8" ?>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML Basic 1.1//EN" "http://www.w3.org/TR/xhtml-basic/xhtml-basic11.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" xml:lang="en">
<head runat="server">
    <title>
      <link id="lnkCss" href="../CSS/styles.css" runat="server" visible="false" rel="stylesheet" type="text/css" />
        Margin Report
    </title>
    <%=strCSS%>
</head>
<body>
    <form id="frmMMarginReport" runat="server">
        <div id="wrapper">
            <div>
            <uc1:HeaderMUC ID="HeaderMUC1" runat="server" />
            </div>
            <div class="ttlHdr flLt">
                <div class="pA2">Margin Report</div>
	        </div>
            
            <div id="divPopupHdr" style="display:none">
                <uc2:PopupHeader ID="PopupHeader1" runat="server" />
            </div>
            <div class="row flLt">
                <FTWebControl:FTWebLabel ID="lblMessage" runat="server" CssClass="pL4 tcR"></FTWebControl:FTWebLabel>
                <fieldset>
                    <table>
                        <tr>
                            <td>
                                <asp:RadioButtonList ID="rdReportType" runat="server" CssClass="stTxtwhite" RepeatDirection="Vertical" AutoPostBack="true" OnSelectedIndexChanged="rdReportType_SelectedIndexChanged">
                                    <asp:ListItem Selected="True" Text="Exchange wise Product wise Scrip wise Utilized Margin" Value="1"></asp:ListItem>
                                    <asp:ListItem Text="Available / Utilized Margin Summary" Value="2"></asp:ListItem>
                                </asp:RadioButtonList>
                            </td>
                        </tr>
                    </table>
                </fieldset>
                <div class="stTxt">
                <%=strExchangeCaption%>:
                <select id="cmbPeriodicity" runat="server" class="dropdownSize" tabindex="1"></select>
                </div>
                <FTWebControl:FTWebButton ID="btnSubmit" runat="server" CssClass="btn" Text="Submit" OnClick="btnSubmit_Click" />

                <div id="ocDiv" runat="server">
                    <asp:MultiView ID="mvMarginReport" runat="server" ActiveViewIndex="0">
                        <asp:View ID="vReport1" runat="server">
                            <uc3:FTReportGridUC ID="FTReportGridUC1" runat="server" GridHeaderCss="grdHead txtbd" GridRowCss="grdRows" GridAltRowCss="grdAltRows" GridPaging="false" GridPagerCss="grdPager txtLf txtbd" EmptyDataText="No records found" CSVReport="true" EmailReport="false" PrintReport="false" ViewControls="true" Width="950px" CustomPaging="false" ShowFooter="true" />
                        </asp:View>
                        <asp:View ID="vReport2" runat="server">
                            <uc3:FTReportGridUC ID="FTReportGridUC2" runat="server" GridHeaderCss="grdHead txtbd" GridRowCss="grdRows" GridAltRowCss="grdAltRows" GridPaging="true" GridPageSize="9" GridPagerCss="grdPager txtLf txtbd" EmptyDataText="No records found" CSVReport="true" EmailReport="false" PrintReport="false" ViewControls="true" Width="950px" CustomPaging="false" />
                        </asp:View>
                    </asp:MultiView>
                </div>
            </div>
                <uc4:PageMenuMUC ID="PMUC1" runat="server" />
           
            <% if (FT.GenericBL.ConfigManager.TORVEZA_INNERPAGE_FOOTER_ACTIVATION == "ON") { %>
            <uc5:FooterMUC ID="FUC" runat="server" />
            <% } %>
            <input type="hidden" id="hidRptType" runat="server" visible="false" />

        </div>
    </form>
</body>
</html>
