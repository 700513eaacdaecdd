<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PageMenuMUC.ascx.cs" Inherits="PageMenuMUC" %>
<div id="FormMenu" runat="server"></div>
<div id="ManageMenu" runat="server"></div>
<div id="EnquiryMenu" runat="server"></div>
<div id="DataMenu" runat="server"></div>
<div id="ProcessMenu" runat="server"></div>
<div id="ConfigMenu" runat="server"></div>
<div id="ReportMenu" runat="server"></div>
<asp:Label ID="lblMenu" runat="server" />
