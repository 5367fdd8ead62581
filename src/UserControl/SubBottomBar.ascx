<%@ Control language="c#" Codebehind="SubBottomBar.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.UserControl.SubBottomBar" %>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td align="center">Copyright &copy; FenlaBex</td>
  </tr>
</table>
