<%@ Page language="c#" Codebehind="login.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.login" %>
<%@ Register TagPrefix="uc1" TagName="loginhead" Src="loginhead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TailBanner" Src="TailBanner.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>网站后台管理 - 登录</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:loginhead id="Loginhead1" runat="server"></uc1:loginhead>
<table align="center" cellpadding="4" style="margin-top:40px;border:1px solid #9ab;">
  <tr><td colspan="2" align="center"><asp:Image id="RegisterImage" runat="server" ImageUrl="../../images/blank.gif" Width="1" Height="1"></asp:Image>
    <span id="title" runat="server"><b>管理员登录</b></span></td></tr>
  <tr><td>用户名：</td><td><asp:TextBox id="AdminName" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator id="RFVUserName" runat="server" ControlToValidate="AdminName" ErrorMessage="请输入用户名" Display="Dynamic">请输入用户名</asp:RequiredFieldValidator></td></tr>
  <tr><td>密&nbsp;&nbsp;码：</td><td><asp:TextBox id="AdminPassword" runat="server" TextMode="Password"></asp:TextBox>
    <asp:RequiredFieldValidator id="RFVPassword" runat="server" ControlToValidate="AdminPassword" ErrorMessage="请输入密码" Display="Dynamic">请输入密码</asp:RequiredFieldValidator></td></tr>
  <tr><td>版&nbsp;&nbsp;本：</td><td><asp:DropDownList id="DdlEdition" runat="server">
      <asp:ListItem Value="0" Selected="True">中文版</asp:ListItem>
      <asp:ListItem Value="1">English</asp:ListItem>
    </asp:DropDownList></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="SureBtn" runat="server" Text="登 录"></asp:Button>&nbsp;
    <asp:Button id="CancelBtn" runat="server" Text="取 消" CausesValidation="False"></asp:Button></td></tr>
</table>
<uc1:TailBanner id="TailBanner1" runat="server"></uc1:TailBanner>
</form>
</body>
</html>
