<%@ Control language="c#" Codebehind="FrontHead.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.FrontHead" %>
<table width="778" border="0" cellspacing="0" cellpadding="0" align="center">
  <tr><td><asp:Image id="Image1" runat="server" Width="778"></asp:Image></td></tr>
</table>
