<%@ Page language="c#" Codebehind="../newsContent.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.newsContent" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontHead" Src="~/WebForm/FrontHead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontBottom" Src="~/WebForm/FrontBottom.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>新闻中心</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<uc1:FrontHead id="FrontHead1" runat="server"></uc1:FrontHead>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="170" valign="top"><b>新闻分类</b><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <h3 align="center"><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
      <p align="center">部门：<asp:Label id="lblDep" runat="server"></asp:Label>&nbsp;&nbsp;发布人：<asp:Label id="lblPerson" runat="server"></asp:Label></p>
      <asp:Label id="lblContent" runat="server"></asp:Label>
    </td>
  </tr>
</table>
<uc1:FrontBottom id="FrontBottom1" runat="server"></uc1:FrontBottom>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
