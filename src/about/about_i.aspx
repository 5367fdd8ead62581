<%@ Page language="c#" Codebehind="about_i.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.about.about_i" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>员工生活</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr><td colspan="3"><b>员工生活</b></td></tr>
  <tr>
    <td align="center"><img id="IMG1" runat="server" src="" width="200" height="150" alt=""></td>
    <td align="center"><img id="IMG2" runat="server" src="" width="200" height="150" alt=""></td>
    <td align="center"><img id="IMG3" runat="server" src="" width="200" height="150" alt=""></td>
  </tr>
  <tr>
    <td id="TD1" runat="server" align="center"></td>
    <td id="TD2" runat="server" align="center"></td>
    <td id="TD3" runat="server" align="center"></td>
  </tr>
  <tr>
    <td colspan="3" align="center"><embed name="Video1" id="Video1" width="320" height="240" autostart="false"></td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
