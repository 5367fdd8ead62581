<%@ Page language="c#" Codebehind="JianLiInfo_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.JianLiInfo_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Submit your résumé</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="/js/calendar.js"></script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="4" align="center"><b>Submit your résumé</b></td></tr>
  <tr><td>Name:</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox>
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Please enter your name" Display="Dynamic">*</asp:RequiredFieldValidator></td>
    <td>Sex:</td><td><asp:RadioButton id="rbtBoy" runat="server" GroupName="sex" Text="Male" Checked="True"></asp:RadioButton>
      <asp:RadioButton id="rbtnGirl" runat="server" GroupName="sex" Text="Female"></asp:RadioButton></td></tr>
  <tr><td>Nationality:</td><td><asp:TextBox id="txtHan" runat="server"></asp:TextBox></td>
    <td>Political status:</td><td><asp:TextBox id="txtZhengZhi" runat="server"></asp:TextBox></td></tr>
  <tr><td>Date of birth:</td><td><asp:TextBox id="txtBirth" runat="server"></asp:TextBox></td>
    <td>Native place:</td><td><asp:TextBox id="txtLaoJia" runat="server"></asp:TextBox></td></tr>
  <tr><td>School:</td><td><asp:TextBox id="txtSchool" runat="server"></asp:TextBox></td>
    <td>Degree:</td><td><asp:TextBox id="txtDegree" runat="server"></asp:TextBox></td></tr>
  <tr><td>Major:</td><td><asp:TextBox id="txtStudy" runat="server"></asp:TextBox></td>
    <td>Graduated:</td><td><asp:TextBox id="txtGraduateTime" runat="server"></asp:TextBox></td></tr>
  <tr><td>Computer skills:</td><td><asp:TextBox id="txtMethod" runat="server"></asp:TextBox></td>
    <td>Foreign language:</td><td><asp:TextBox id="txtForeign" runat="server"></asp:TextBox></td></tr>
  <tr><td>Its level:</td><td><asp:TextBox id="txtForeignDegree" runat="server"></asp:TextBox></td>
    <td>Spoken level:</td><td><asp:TextBox id="txtSpoken" runat="server"></asp:TextBox></td></tr>
  <tr><td>Telephone:</td><td><asp:TextBox id="txtTell" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtTell" ErrorMessage="Invalid telephone number" Display="Dynamic" ValidationExpression="[\d\-+() ]{6,20}">*</asp:RegularExpressionValidator></td>
    <td>Fax:</td><td><asp:TextBox id="txtFax" runat="server"></asp:TextBox></td></tr>
  <tr><td>E-mail:</td><td><asp:TextBox id="txtEmail" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="Invalid e-mail address" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator></td>
    <td>Post code:</td><td><asp:TextBox id="txtPostCode" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtPostCode" ErrorMessage="Invalid post code" Display="Dynamic" ValidationExpression="[0-9A-Za-z\- ]{3,10}">*</asp:RegularExpressionValidator></td></tr>
  <tr><td>Address:</td><td colspan="3"><asp:TextBox id="txtAddr" runat="server" Columns="50"></asp:TextBox></td></tr>
  <tr><td>Education:</td><td colspan="3"><asp:TextBox id="txtStudeProcess" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox></td></tr>
  <tr><td>About yourself:</td><td colspan="3"><asp:TextBox id="txtIntroduce" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox></td></tr>
  <tr><td colspan="4"><asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary></td></tr>
  <tr><td colspan="4" align="center"><asp:Button id="btnSure" runat="server" Text="Submit"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="Cancel" CausesValidation="False"></asp:Button></td></tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
