<%@ Control Language="C#" AutoEventWireup="true" CodeFile="FooterMUC.ascx.cs" Inherits="UserControls_FooterMUC" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<div class="footer">
    <asp:LinkButton ID="LnkWhatsNew" runat="server" Text="What's New" OnClick="LnkWhatsNew_Click" />
    <asp:LinkButton ID="LnkVersion" runat="server" Text="Version" OnClick="LnkVersion_Click" />
    <asp:LinkButton ID="LnkContactUs" runat="server" Text="Contact Us" OnClick="LnkContactUs_Click" />
    <div id="lblFooterMessage" runat="server" visible="false"></div>
    <% if (LnkFooterAccept.Visible) { %>
    <input type="checkbox" id="chkAccept" onclick="document.getElementById('<%= hidChkIsAccept.ClientID %>').value = this.checked ? '1' : '0';" />
    <% } %>
    <asp:LinkButton ID="LnkFooterAccept" runat="server" Text="Accept" Visible="false" OnClick="FooterAccept_Click" />
    <asp:HiddenField ID="hidChkIsAccept" runat="server" Value="0" />
</div>
<asp:Panel ID="pnlWhatsNew" runat="server" CssClass="popup">
    <div id="NewData" runat="server"></div>
</asp:Panel>
<cc1:ModalPopupExtender ID="popWhatsnew" runat="server" TargetControlID="LnkWhatsNew" PopupControlID="pnlWhatsNew" />
<asp:Panel ID="pnlVersion" runat="server" CssClass="popup">
    Version <asp:Label ID="LblAppversion" runat="server" />
    <asp:Button ID="btnVersionOk" runat="server" Text="OK" OnClick="btnVersionOk_Click" />
</asp:Panel>
<cc1:ModalPopupExtender ID="popupVersion" runat="server" TargetControlID="LnkVersion" PopupControlID="pnlVersion" />
<asp:Panel ID="pnlContactUs" runat="server" CssClass="popup">
    Contact Us: for help with this report, contact your branch.
</asp:Panel>
<cc1:ModalPopupExtender ID="popupContactUs" runat="server" TargetControlID="LnkContactUs" PopupControlID="pnlContactUs" />
