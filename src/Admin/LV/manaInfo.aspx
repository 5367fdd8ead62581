<%@ Page language="c#" Codebehind="manaInfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.manaInfo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>用户及权限管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>用户及权限管理</h3>
<asp:DataGrid id="DgRoles" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" CellPadding="4" BorderWidth="1">
  <HeaderStyle BackColor="#DDE6EE"></HeaderStyle>
  <Columns>
    <asp:BoundColumn DataField="User_Name" Visible="False"></asp:BoundColumn>
    <asp:TemplateColumn HeaderText="用户名">
      <ItemTemplate><asp:Label id="lblRoleInfo" runat="server"></asp:Label></ItemTemplate>
      <EditItemTemplate><asp:TextBox id="TxtRoleInf" runat="server"></asp:TextBox><asp:Label id="lblRoleEditInf" runat="server"></asp:Label></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="User_Password" HeaderText="密码"></asp:BoundColumn>
    <asp:BoundColumn DataField="User_Password" HeaderText="确认密码" Visible="False"></asp:BoundColumn>
    <asp:BoundColumn DataField="Depart" HeaderText="部门" ReadOnly="True"></asp:BoundColumn>
    <asp:BoundColumn DataField="Type" HeaderText="类别" ReadOnly="True"></asp:BoundColumn>
    <asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" HeaderText="编辑"></asp:EditCommandColumn>
    <asp:ButtonColumn CommandName="authmana" Text="权限管理" HeaderText="权限"></asp:ButtonColumn>
    <asp:ButtonColumn CommandName="Delete" Text="删除" ButtonType="PushButton" HeaderText="删除"></asp:ButtonColumn>
    <asp:BoundColumn DataField="Type" ReadOnly="True" Visible="False"></asp:BoundColumn>
  </Columns>
</asp:DataGrid>
<p><asp:Button id="btnAddUser" runat="server" Text="添加用户" CausesValidation="False"></asp:Button></p>

<asp:Panel id="PanelRoleAdd" runat="server" Visible="False">
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td>用户名：</td><td><asp:TextBox id="txtRoleName" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator id="rfvUserName" runat="server" ControlToValidate="txtRoleName" ValidationGroup="add" Display="Dynamic" ErrorMessage="请输入用户名">请输入用户名</asp:RequiredFieldValidator>
    <asp:CustomValidator id="cvlUserExist" runat="server" ControlToValidate="txtRoleName" ValidationGroup="add" Display="Dynamic" ErrorMessage="该用户名已存在">该用户名已存在</asp:CustomValidator></td></tr>
  <tr><td>密码：</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox>
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtPwd" ValidationGroup="add" Display="Dynamic" ErrorMessage="请输入密码">请输入密码</asp:RequiredFieldValidator></td></tr>
  <tr><td>确认密码：</td><td><asp:TextBox id="txtCPwd" runat="server" TextMode="Password"></asp:TextBox>
    <asp:CompareValidator id="cvdSure" runat="server" ControlToValidate="txtCPwd" ControlToCompare="txtPwd" ValidationGroup="add" Display="Dynamic" ErrorMessage="两次输入的密码不一致">两次输入的密码不一致</asp:CompareValidator></td></tr>
  <tr><td>类别：</td><td>
    <asp:RadioButton id="rdbType1" runat="server" GroupName="RoleType" Text="一般用户" Checked="True"></asp:RadioButton>
    <asp:RadioButton id="rbtType2" runat="server" GroupName="RoleType" Text="主管"></asp:RadioButton>
    <asp:RadioButton id="rbtType3" runat="server" GroupName="RoleType" Text="管理员"></asp:RadioButton></td></tr>
  <tr><td>部门：</td><td><asp:DropDownList id="DropDownList1" runat="server">
      <asp:ListItem>管理部</asp:ListItem>
      <asp:ListItem>技术部</asp:ListItem>
      <asp:ListItem>市场部</asp:ListItem>
      <asp:ListItem>人事部</asp:ListItem>
    </asp:DropDownList></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="Button1" runat="server" Text="添 加" ValidationGroup="add"></asp:Button>&nbsp;
    <asp:Button id="BtnUnViewPaneAdd" runat="server" Text="取 消" CausesValidation="False"></asp:Button></td></tr>
</table>
</asp:Panel>

<asp:Panel id="PanelShow" runat="server" Visible="False">
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td>用户：<asp:Label id="lblRole" runat="server"></asp:Label>&nbsp;&nbsp;类别：<asp:Label id="lblClass" runat="server"></asp:Label>
    <asp:Label id="lblAuthUserId" runat="server"></asp:Label></td></tr>
  <tr><td>模块：<asp:DropDownList id="ddlAuth" runat="server"></asp:DropDownList>
    <asp:Button id="Button2" runat="server" Text="授予权限" CausesValidation="False"></asp:Button></td></tr>
  <tr><td><asp:DataGrid id="dgAuth" runat="server" AutoGenerateColumns="False" CellPadding="4" BorderWidth="1">
      <HeaderStyle BackColor="#DDE6EE"></HeaderStyle>
      <Columns>
        <asp:BoundColumn DataField="NodeName" HeaderText="已有权限"></asp:BoundColumn>
        <asp:ButtonColumn CommandName="Delete" Text="删除" ButtonType="PushButton" HeaderText="删除"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid></td></tr>
  <tr><td><asp:Button id="btnChangeClass" runat="server" Text="修改类别" CausesValidation="False"></asp:Button>&nbsp;
    <asp:Button id="BtnCancel" runat="server" Text="关 闭" CausesValidation="False"></asp:Button></td></tr>
  <tr><td><asp:Panel id="Panel1" runat="server" Visible="False">
    <asp:RadioButton id="RadioButton1" runat="server" GroupName="NewType" Text="一般用户"></asp:RadioButton>
    <asp:RadioButton id="RadioButton2" runat="server" GroupName="NewType" Text="主管"></asp:RadioButton>
    <asp:RadioButton id="RadioButton3" runat="server" GroupName="NewType" Text="管理员"></asp:RadioButton>
    <asp:Button id="addToManag" runat="server" Text="确 定" CausesValidation="False"></asp:Button>
    <asp:Button id="btnCancelClass" runat="server" Text="取 消" CausesValidation="False"></asp:Button>
  </asp:Panel></td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
