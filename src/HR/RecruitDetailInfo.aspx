<%@ Page language="c#" Codebehind="RecruitDetailInfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.HR.RecruitDetailInfo" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>人力资源 - 招聘信息</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top">
      <table width="88%" border="0" cellspacing="3" cellpadding="0">
        <tr><td height="22" align="center"><a href="RecruitInfo.aspx">招聘信息</a></td></tr>
        <tr><td height="22" align="center"><a href="RecruiMethod.aspx">应聘方式</a></td></tr>
      </table>
    </td>
    <td valign="top">
      <table width="100%" border="0" cellspacing="0" cellpadding="4">
        <tr><td align="center"><b><asp:Label id="lblTitle" runat="server"></asp:Label></b></td></tr>
        <tr><td><asp:Label id="lblContent" runat="server"></asp:Label></td></tr>
        <tr><td align="right"><a href="RecruiMethod.aspx">应聘方式</a></td></tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
