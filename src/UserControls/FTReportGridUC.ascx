<%@ Control Language="C#" AutoEventWireup="true" CodeFile="FTReportGridUC.ascx.cs" Inherits="FTReportGridUC" %>
<asp:HiddenField ID="hidFTView" runat="server" />
<asp:HiddenField ID="hidsettleType" runat="server" />
<div id="divExport" runat="server" visible="false">
    <asp:ImageButton ID="imgExport" runat="server" AlternateText="Export" ImageUrl="~/Images/excel.gif" OnClick="imgExport_Click" />
    <asp:Button ID="btnEmail" runat="server" Text="Email" OnClick="btnEmail_Click" />
</div>
<div id="divCount" runat="server" visible="false">
    Records <asp:Label ID="lblFrm" runat="server" /> to <asp:Label ID="lblTo" runat="server" /> of <asp:Label ID="lblTotal" runat="server" />
</div>
<asp:GridView ID="grdView" runat="server" AutoGenerateColumns="true" OnRowDataBound="grdView_RowDataBound" OnPageIndexChanging="grdView_PageIndexChanging" />
<asp:Label ID="lblNorecords" runat="server" Visible="false" />
