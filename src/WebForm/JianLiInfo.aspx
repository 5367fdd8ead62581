<%@ Page language="c#" Codebehind="JianLiInfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.JianLiInfo" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>提交简历</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="/js/calendar.js"></script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="4" align="center"><b>提交简历</b></td></tr>
  <tr><td>姓&nbsp;&nbsp;名：</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox>
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请填写姓名" Display="Dynamic">*</asp:RequiredFieldValidator></td>
    <td>性&nbsp;&nbsp;别：</td><td><asp:RadioButton id="rbtBoy" runat="server" GroupName="sex" Text="男" Checked="True"></asp:RadioButton>
      <asp:RadioButton id="rbtnGirl" runat="server" GroupName="sex" Text="女"></asp:RadioButton></td></tr>
  <tr><td>民&nbsp;&nbsp;族：</td><td><asp:TextBox id="txtHan" runat="server"></asp:TextBox></td>
    <td>政治面貌：</td><td><asp:TextBox id="txtZhengZhi" runat="server"></asp:TextBox></td></tr>
  <tr><td>出生日期：</td><td><asp:TextBox id="txtBirth" runat="server"></asp:TextBox></td>
    <td>籍&nbsp;&nbsp;贯：</td><td><asp:TextBox id="txtLaoJia" runat="server"></asp:TextBox></td></tr>
  <tr><td>毕业学校：</td><td><asp:TextBox id="txtSchool" runat="server"></asp:TextBox></td>
    <td>学&nbsp;&nbsp;历：</td><td><asp:TextBox id="txtDegree" runat="server"></asp:TextBox></td></tr>
  <tr><td>专&nbsp;&nbsp;业：</td><td><asp:TextBox id="txtStudy" runat="server"></asp:TextBox></td>
    <td>毕业时间：</td><td><asp:TextBox id="txtGraduateTime" runat="server"></asp:TextBox></td></tr>
  <tr><td>计算机水平：</td><td><asp:TextBox id="txtMethod" runat="server"></asp:TextBox></td>
    <td>外语语种：</td><td><asp:TextBox id="txtForeign" runat="server"></asp:TextBox></td></tr>
  <tr><td>外语水平：</td><td><asp:TextBox id="txtForeignDegree" runat="server"></asp:TextBox></td>
    <td>口语水平：</td><td><asp:TextBox id="txtSpoken" runat="server"></asp:TextBox></td></tr>
  <tr><td>电&nbsp;&nbsp;话：</td><td><asp:TextBox id="txtTell" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtTell" ErrorMessage="电话号码格式不正确" Display="Dynamic" ValidationExpression="[\d\-+() ]{6,20}">*</asp:RegularExpressionValidator></td>
    <td>传&nbsp;&nbsp;真：</td><td><asp:TextBox id="txtFax" runat="server"></asp:TextBox></td></tr>
  <tr><td>Email：</td><td><asp:TextBox id="txtEmail" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="Email格式不正确" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator></td>
    <td>邮政编码：</td><td><asp:TextBox id="txtPostCode" runat="server"></asp:TextBox>
      <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtPostCode" ErrorMessage="邮政编码格式不正确" Display="Dynamic" ValidationExpression="\d{6}">*</asp:RegularExpressionValidator></td></tr>
  <tr><td>通信地址：</td><td colspan="3"><asp:TextBox id="txtAddr" runat="server" Columns="50"></asp:TextBox></td></tr>
  <tr><td>学习经历：</td><td colspan="3"><asp:TextBox id="txtStudeProcess" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox></td></tr>
  <tr><td>自我介绍：</td><td colspan="3"><asp:TextBox id="txtIntroduce" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox></td></tr>
  <tr><td colspan="4"><asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary></td></tr>
  <tr><td colspan="4" align="center"><asp:Button id="btnSure" runat="server" Text="提 交"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="取 消" CausesValidation="False"></asp:Button></td></tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
