<%@ Page language="c#" Codebehind="MebManagement.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.MebManagement" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>会员管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>会员管理</h3>
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td valign="top"><asp:ListBox id="UserList" runat="server" Rows="15" Width="200"></asp:ListBox></td>
    <td valign="top">
      <asp:ImageButton id="btnEdit" runat="server" ImageUrl="../../images/edit.gif" AlternateText="查看/编辑" ToolTip="查看/编辑" Width="60" Height="20" BorderWidth="1" CausesValidation="False"></asp:ImageButton><br><br>
      <asp:ImageButton id="deleteBtn" runat="server" ImageUrl="../../images/delete.gif" AlternateText="删除" ToolTip="删除" Width="60" Height="20" BorderWidth="1" CausesValidation="False"></asp:ImageButton>
    </td></tr>
  <tr><td colspan="2">新会员名：<asp:TextBox id="txtAddMeb" runat="server"></asp:TextBox>
    <asp:Button id="btnAddMeb" runat="server" Text="添加会员"></asp:Button>
    <asp:CustomValidator id="cvdExist" runat="server" ControlToValidate="txtAddMeb" Display="Dynamic" ErrorMessage="该会员名已存在">该会员名已存在</asp:CustomValidator></td></tr>
</table>
</form>
</body>
</html>
