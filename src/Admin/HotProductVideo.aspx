<%@ Page language="c#" Codebehind="HotProductVideo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.HotPrtVideo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品视频</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table cellpadding="4">
  <tr><td><b>产品视频：<asp:Label id="lblProduct" runat="server"></asp:Label></b></td></tr>
  <tr><td><img id="Img" runat="server" src="../images/blank.gif" width="120" alt=""></td></tr>
  <tr><td><embed id="Video1" width="320" height="240" autostart="false"></embed></td></tr>
  <tr><td>视频文件：<input id="FileVideo" type="file" runat="server">（swf、wmv、rmvb）</td></tr>
  <tr><td align="center"><asp:Button id="btnOK" runat="server" Text="确定添加"></asp:Button>&nbsp;
    <asp:Button id="btnDelete" runat="server" Text="删除视频"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="返 回"></asp:Button></td></tr>
</table>
</form>
</body>
</html>
