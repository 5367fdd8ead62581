<%@ Page language="c#" Codebehind="LivesOfWorkers.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.about.LivesOfWorkers" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>员工生活</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>员工生活</h3>
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr>
    <td align="center"><img id="IMG1" runat="server" src="" width="160" height="120" alt=""></td>
    <td align="center"><img id="IMG2" runat="server" src="" width="160" height="120" alt=""></td>
    <td align="center"><img id="IMG3" runat="server" src="" width="160" height="120" alt=""></td>
  </tr>
  <tr>
    <td>说明：<input type="text" id="TD1" runat="server"></td>
    <td>说明：<input type="text" id="TD2" runat="server"></td>
    <td>说明：<input type="text" id="TD3" runat="server"></td>
  </tr>
  <tr>
    <td><input type="file" id="FileImg1" runat="server" size="12"></td>
    <td><input type="file" id="FileImg2" runat="server" size="12"></td>
    <td><input type="file" id="FileImg3" runat="server" size="12"></td>
  </tr>
  <tr><td colspan="3" align="center"><embed name="Video1" id="Video1" width="320" height="240" autostart="false"></td></tr>
  <tr><td colspan="3">视频(.swf/.wmv/.rmvb)：<input type="file" id="FileVideo" runat="server"></td></tr>
  <tr><td colspan="3" align="center"><asp:Button id="btnOK" runat="server" Text="保 存"></asp:Button>
    <asp:Label id="Label2" runat="server" ForeColor="Red"></asp:Label></td></tr>
</table>
</form>
</body>
</html>
