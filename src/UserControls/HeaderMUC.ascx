<%@ Control Language="C#" AutoEventWireup="true" CodeFile="HeaderMUC.ascx.cs" Inherits="UserControls_HeaderMUC" %>
<div id="CurrentPageHeaderValues" runat="server" class="hdrToolbar">
    <asp:HiddenField ID="hidControlXmlData" runat="server" />
    <a id="insLink" runat="server" href="javascript:void(0)">Instructions</a>
</div>
<asp:HiddenField ID="hid_CurrentPageHeaderExtraColCount" runat="server" Visible="false" />
<asp:HiddenField ID="hidPrevPageName" runat="server" />
<asp:HiddenField ID="hidxmldatapreviousdata" runat="server" />
