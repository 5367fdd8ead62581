<%@ Page language="c#" Codebehind="EditMeb.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.EditMeb" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>会员资料</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>会员资料</h3>
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td>会员名：</td><td><input type="text" id="txtMebName" runat="server" readonly="readonly"></td></tr>
  <tr><td>性&nbsp;&nbsp;别：</td><td><input type="radio" id="boy" name="sex" runat="server">男
    <input type="radio" id="girl" name="sex" runat="server">女</td></tr>
  <tr><td>电子邮件：</td><td><asp:TextBox id="Email" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>真实姓名：</td><td><asp:TextBox id="realName" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>公司名称：</td><td><asp:TextBox id="companyName" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>公司地址：</td><td><asp:TextBox id="companyAddr" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>邮政编码：</td><td><asp:TextBox id="postCode" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>电&nbsp;&nbsp;话：</td><td><asp:TextBox id="tell" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>传&nbsp;&nbsp;真：</td><td><asp:TextBox id="fax" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>备&nbsp;&nbsp;注：</td><td><asp:TextBox id="remark" runat="server" ReadOnly="True" TextMode="MultiLine" Rows="4"></asp:TextBox></td></tr>
  <tr><td colspan="2" align="center">
    <asp:Button id="btnEdit" runat="server" Text="修 改"></asp:Button>
    <asp:Button id="btnSure" runat="server" Text="保 存" Visible="False"></asp:Button>
    <asp:Button id="btnCancel" runat="server" Text="取 消" Visible="False"></asp:Button>
    <asp:Button id="btnReSet" runat="server" Text="重置密码"></asp:Button>
    <input type="button" value="关 闭" onclick="window.close();"></td></tr>
</table>
</form>
</body>
</html>
