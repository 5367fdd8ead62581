<%@ Page language="c#" Codebehind="JianLiManag.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.JianLiManag" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>简历详细</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form2" method="post" runat="server">
<h3>简历详细</h3>
<asp:Panel id="Panel1" runat="server">
<table cellpadding="3" style="border:1px solid #9ab;">
  <tr><td>姓名：</td><td><asp:TextBox id="txtName" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>性别：</td><td><asp:Label id="Label1" runat="server"></asp:Label></td></tr>
  <tr><td>民族：</td><td><asp:TextBox id="txtHan" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>政治面貌：</td><td><asp:TextBox id="txtZhengZhi" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>出生日期：</td><td><asp:TextBox id="txtBirth" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>毕业学校：</td><td><asp:TextBox id="txtSchool" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>学历：</td><td><asp:TextBox id="txtDegree" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>专业：</td><td><asp:TextBox id="txtStudy" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>毕业时间：</td><td><asp:TextBox id="txtGraduateTime" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>求职方式：</td><td><asp:TextBox id="txtMethod" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>外语语种：</td><td><asp:TextBox id="txtForeign" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>外语水平：</td><td><asp:TextBox id="txtForeignDegree" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>口语：</td><td><asp:TextBox id="txtSpoken" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>籍贯：</td><td><asp:TextBox id="txtLaoJia" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>电话：</td><td><asp:TextBox id="txtTell" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>传真：</td><td><asp:TextBox id="txtFax" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>电子邮件：</td><td><asp:TextBox id="txtEmail" runat="server" ReadOnly="True"></asp:TextBox></td>
    <td>邮政编码：</td><td><asp:TextBox id="txtPostCode" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>通信地址：</td><td colspan="3"><asp:TextBox id="txtAddr" runat="server" ReadOnly="True" Width="400"></asp:TextBox></td></tr>
  <tr><td>学习经历：</td><td colspan="3"><asp:TextBox id="txtStudeProcess" runat="server" ReadOnly="True" TextMode="MultiLine" Rows="4" Width="400"></asp:TextBox></td></tr>
  <tr><td>自我介绍：</td><td colspan="3"><asp:TextBox id="txtIntroduce" runat="server" ReadOnly="True" TextMode="MultiLine" Rows="4" Width="400"></asp:TextBox></td></tr>
  <tr><td>状态：</td><td colspan="3">
    <asp:RadioButton id="RadioButton1" runat="server" GroupName="JLStatic" Text="未处理"></asp:RadioButton>
    <asp:RadioButton id="RadioButton2" runat="server" GroupName="JLStatic" Text="待录用"></asp:RadioButton>
    <asp:RadioButton id="RadioButton3" runat="server" GroupName="JLStatic" Text="已录用"></asp:RadioButton></td></tr>
  <tr><td colspan="4" align="center">
    <asp:Button id="Button1" runat="server" Text="保存状态"></asp:Button>
    <asp:Button id="btnSure" runat="server" Text="删除简历"></asp:Button>
    <asp:Button id="Button2" runat="server" Text="关 闭" OnClientClick="window.close();return false;"></asp:Button></td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
