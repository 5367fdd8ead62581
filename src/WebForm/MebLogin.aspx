<%@ Page language="c#" Codebehind="MebLogin.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.MebLogin" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>会员注册</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="2" align="center"><b>会员注册</b></td></tr>
  <tr><td>用户名：</td><td><asp:TextBox id="txtMebName" runat="server"></asp:TextBox> *
    <asp:RequiredFieldValidator id="rfvNotNull" runat="server" ControlToValidate="txtMebName" Display="Dynamic">请输入用户名</asp:RequiredFieldValidator>
    <asp:CustomValidator id="cvdExist" runat="server" ControlToValidate="txtMebName" Display="Dynamic">该用户名已被注册</asp:CustomValidator></td></tr>
  <tr><td>密&nbsp;&nbsp;码：</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox> *
    <asp:RequiredFieldValidator id="rfvPwdNotNull" runat="server" ControlToValidate="txtPwd" Display="Dynamic">请输入密码</asp:RequiredFieldValidator></td></tr>
  <tr><td>确认密码：</td><td><asp:TextBox id="txtPwdSure" runat="server" TextMode="Password"></asp:TextBox> *
    <asp:CompareValidator id="cvdCompare" runat="server" ControlToValidate="txtPwd" ControlToCompare="txtPwdSure" Display="Dynamic">两次输入的密码不一致</asp:CompareValidator></td></tr>
  <tr><td>Email：</td><td><asp:TextBox id="txtEmail" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">Email格式不正确</asp:RegularExpressionValidator></td></tr>
  <tr><td>真实姓名：</td><td><asp:TextBox id="txtRealName" runat="server"></asp:TextBox></td></tr>
  <tr><td>性&nbsp;&nbsp;别：</td><td><asp:RadioButton id="rbtnBoy" runat="server" GroupName="sex" Text="男" Checked="True"></asp:RadioButton>
    <asp:RadioButton id="rbtnGirl" runat="server" GroupName="sex" Text="女"></asp:RadioButton></td></tr>
  <tr><td>公司名称：</td><td><asp:TextBox id="txtCompany" runat="server"></asp:TextBox></td></tr>
  <tr><td>公司地址：</td><td><asp:TextBox id="txtCompanyAddr" runat="server"></asp:TextBox></td></tr>
  <tr><td>邮政编码：</td><td><asp:TextBox id="txtPostCode" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="revPostCode" runat="server" ControlToValidate="txtPostCode" Display="Dynamic" ValidationExpression="\d{6}">邮政编码格式不正确</asp:RegularExpressionValidator></td></tr>
  <tr><td>电&nbsp;&nbsp;话：</td><td><asp:TextBox id="txtTell" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtTell" Display="Dynamic" ValidationExpression="[\d\-+() ]{6,20}">电话号码格式不正确</asp:RegularExpressionValidator></td></tr>
  <tr><td>传&nbsp;&nbsp;真：</td><td><asp:TextBox id="txtFax" runat="server"></asp:TextBox></td></tr>
  <tr><td>备&nbsp;&nbsp;注：</td><td><asp:TextBox id="txtRemark" runat="server" TextMode="MultiLine" Rows="3" Columns="30"></asp:TextBox></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="btnSure" runat="server" Text="注 册"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="重 填" CausesValidation="False" OnClientClick="this.form.reset();return false;"></asp:Button></td></tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
