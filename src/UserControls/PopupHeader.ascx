<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PopupHeader.ascx.cs" Inherits="UserControls_PopupHeader" %>
<div id="divTopHeader" runat="server" class="popHdr"><%= PageHeader %></div>
