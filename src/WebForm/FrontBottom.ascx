<%@ Control language="c#" Codebehind="FrontBottom.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.FrontBottom" %>
<table width="778" border="0" cellspacing="0" cellpadding="0" align="center">
  <tr><td align="center"><asp:Image id="Image2" runat="server"></asp:Image></td></tr>
</table>
