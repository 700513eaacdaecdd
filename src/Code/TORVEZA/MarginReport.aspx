<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MarginReport.aspx.cs" Inherits="Reports_MarginReport" %>
<%@ Register Src="~/UserControls/HeaderMUC.ascx" TagName="HeaderMUC" TagPrefix="uc1" %>
<%@ Register Src="~/UserControls/PopupHeader.ascx" TagName="PopupHeader" TagPrefix="uc2" %>
<%@ Register Src="~/UserControls/FTReportGridUC.ascx" TagName="FTReportGridUC" TagPrefix="uc3" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Margin Report</title>
    <script type="text/javascript">
        function ShowWaitDiv() {
            document.getElementById('divWait').style.display = 'block';
            return true;
        }
    </script>
</head>
<body>
    <form id="frmMarginReport" runat="server">
        <uc1:HeaderMUC ID="HeaderMUC1" runat="server" />
        <uc2:PopupHeader ID="PopupHeader1" runat="server" />
        <h3>Margin Report</h3>
        <asp:Label ID="lblMessage" runat="server" />
        <asp:RadioButtonList ID="rdReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdReportType_SelectedIndexChanged">
            <asp:ListItem Text="Margin Utilized" Value="1" />
            <asp:ListItem Text="Margin Report" Value="2" />
        </asp:RadioButtonList>
        Segment
        <asp:DropDownList ID="cmbSegment" runat="server">
            <asp:ListItem Text="--Select--" Value="0" />
            <asp:ListItem Text="NSE Cash" Value="1" />
            <asp:ListItem Text="NSE F&amp;O" Value="2" />
            <asp:ListItem Text="BSE Cash" Value="3" />
        </asp:DropDownList>
        <asp:Image ID="imgSegment" runat="server" ImageUrl="~/Images/menu_down.gif" />
        Client
        <asp:DropDownList ID="cmbClient" runat="server" />
        <asp:DropDownList ID="cmblimited" runat="server" />
        <asp:Image ID="imglimited" runat="server" ImageUrl="~/Images/menu_down.gif" />
        Trader
        <asp:DropDownList ID="cmbTrader" runat="server" />
        <asp:Image ID="imgTrader" runat="server" ImageUrl="~/Images/menu_down.gif" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <div id="divWait" style="display:none">Please wait...</div>
        <div id="ocDiv" runat="server"></div>
        <input type="hidden" id="hidRptType" runat="server" />
        <asp:MultiView ID="mvMarginReport" runat="server" ActiveViewIndex="0">
            <asp:View ID="vReport1" runat="server">
                <uc3:FTReportGridUC ID="FTReportGridUC1" runat="server" />
            </asp:View>
            <asp:View ID="vReport2" runat="server">
                <uc3:FTReportGridUC ID="FTReportGridUC2" runat="server" />
            </asp:View>
        </asp:MultiView>
    </form>
</body>
</html>
