<%@ Page language="c#" Codebehind="../NewsContent_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.newsContent_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>News</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar1" runat="server"></uc1:HeadBar_e>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="170" valign="top"><b>News Categories</b><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <h3 align="center"><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
      <p align="center">Department: <asp:Label id="lblDep" runat="server"></asp:Label>&nbsp;&nbsp;Publisher: <asp:Label id="lblPerson" runat="server"></asp:Label></p>
      <asp:Label id="lblContent" runat="server"></asp:Label>
    </td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
