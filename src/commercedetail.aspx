<%@ Page language="c#" Codebehind="commercedetail.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.commercedetail" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="~/TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>贸易信息</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopHeadBar id="TopHeadBar1" runat="server"></uc1:TopHeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top"><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <b><asp:Label id="lblPlace" runat="server"></asp:Label></b>
      <table width="100%" border="0" cellspacing="0" cellpadding="4">
        <tr><td align="center"><b><asp:Label id="lblTitle" runat="server"></asp:Label></b></td></tr>
        <tr><td><asp:Label id="lblContent" runat="server"></asp:Label></td></tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
