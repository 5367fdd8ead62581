<%@ Page language="c#" Codebehind="TradeAdd.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.Trade.TradeAdd" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="CuteEditor" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>贸易信息发布</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="../../js/calendar.js"></script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="lblTypeHidden" runat="server" Visible="False"></asp:Label>
<table width="100%" cellpadding="4">
  <tr><td colspan="2"><b><asp:Label id="lblPlace" runat="server"></asp:Label></b></td></tr>
  <tr><td width="80">标　　题：</td><td><asp:TextBox id="txtTitle" runat="server" Width="400"></asp:TextBox>
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" Display="Dynamic">请输入标题</asp:RequiredFieldValidator></td></tr>
  <tr><td>来　　源：</td><td><asp:TextBox id="txtFrom" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtFrom" ErrorMessage="请输入来源" Display="Dynamic">请输入来源</asp:RequiredFieldValidator></td></tr>
  <tr><td>发布日期：</td><td><asp:TextBox id="TxtEnterTime" runat="server"></asp:TextBox></td></tr>
  <tr><td valign="top">内　　容：</td><td><CE:Editor id="EditorContent" runat="server" Width="600" Height="400"></CE:Editor></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="cmdSave" runat="server" Text="保 存"></asp:Button></td></tr>
</table>
</form>
</body>
</html>
