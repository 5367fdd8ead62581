<%@ Page language="c#" Codebehind="MebLogin_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.MebLogin_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Member Registration</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="2" align="center"><b>Member Registration</b></td></tr>
  <tr><td>User name:</td><td><asp:TextBox id="txtMebName" runat="server"></asp:TextBox> *
    <asp:RequiredFieldValidator id="rfvNotNull" runat="server" ControlToValidate="txtMebName" Display="Dynamic">Please enter a user name</asp:RequiredFieldValidator>
    <asp:CustomValidator id="cvdExist" runat="server" ControlToValidate="txtMebName" Display="Dynamic">This user name is already taken</asp:CustomValidator></td></tr>
  <tr><td>Password:</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox> *
    <asp:RequiredFieldValidator id="rfvPwdNotNull" runat="server" ControlToValidate="txtPwd" Display="Dynamic">Please enter a password</asp:RequiredFieldValidator></td></tr>
  <tr><td>Confirm password:</td><td><asp:TextBox id="txtPwdSure" runat="server" TextMode="Password"></asp:TextBox> *
    <asp:CompareValidator id="cvdCompare" runat="server" ControlToValidate="txtPwd" ControlToCompare="txtPwdSure" Display="Dynamic">The passwords do not match</asp:CompareValidator></td></tr>
  <tr><td>E-mail:</td><td><asp:TextBox id="txtEmail" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">Invalid e-mail address</asp:RegularExpressionValidator></td></tr>
  <tr><td>Real name:</td><td><asp:TextBox id="txtRealName" runat="server"></asp:TextBox></td></tr>
  <tr><td>Sex:</td><td><asp:RadioButton id="rbtnBoy" runat="server" GroupName="sex" Text="Male" Checked="True"></asp:RadioButton>
    <asp:RadioButton id="rbtnGirl" runat="server" GroupName="sex" Text="Female"></asp:RadioButton></td></tr>
  <tr><td>Company:</td><td><asp:TextBox id="txtCompany" runat="server"></asp:TextBox></td></tr>
  <tr><td>Company address:</td><td><asp:TextBox id="txtCompanyAddr" runat="server"></asp:TextBox></td></tr>
  <tr><td>Post code:</td><td><asp:TextBox id="txtPostCode" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="revPostCode" runat="server" ControlToValidate="txtPostCode" Display="Dynamic" ValidationExpression="[0-9A-Za-z\- ]{3,10}">Invalid post code</asp:RegularExpressionValidator></td></tr>
  <tr><td>Telephone:</td><td><asp:TextBox id="txtTell" runat="server"></asp:TextBox>
    <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtTell" Display="Dynamic" ValidationExpression="[\d\-+() ]{6,20}">Invalid telephone number</asp:RegularExpressionValidator></td></tr>
  <tr><td>Fax:</td><td><asp:TextBox id="txtFax" runat="server"></asp:TextBox></td></tr>
  <tr><td>Remark:</td><td><asp:TextBox id="txtRemark" runat="server" TextMode="MultiLine" Rows="3" Columns="30"></asp:TextBox></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="btnSure" runat="server" Text="Register"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="Reset" CausesValidation="False" OnClientClick="this.form.reset();return false;"></asp:Button></td></tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
