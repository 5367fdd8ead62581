<%@ Control language="c#" Codebehind="TopHeadBar.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.TopHeadBar" %>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td><a href="/Default.aspx"><b>FenlaBex</b></a></td>
    <td align="right"><a href="/Default.aspx">中文版</a> | <a href="/Default_e.aspx">English</a></td>
  </tr>
</table>
