<%@ Page language="c#" Codebehind="CommonTypeDetail.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.CommonTypeDetail" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>修改类别</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script language="javascript">
function Button1_Click()
{
	if(document.getElementById('TextBox2').value.replace(/\s/g,'')=='')
	{
		alert('请输入类别名称!');
		document.getElementById('TextBox2').focus();
		return false;
	}
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" cellpadding="4">
  <tr><td colspan="2" align="center"><b><asp:Label id="Label1" runat="server">修改类别</asp:Label></b></td></tr>
  <tr><td>父类名称：</td><td><asp:TextBox id="TextBox1" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
  <tr><td>类别名称：</td><td><asp:TextBox id="TextBox2" runat="server" MaxLength="50"></asp:TextBox></td></tr>
  <tr><td>备&nbsp;&nbsp;注：</td><td><asp:TextBox id="TextBox3" runat="server" MaxLength="200"></asp:TextBox></td></tr>
  <tr><td colspan="2"><asp:Label id="Label2" runat="server" ForeColor="Red"></asp:Label></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="Button1" runat="server" Text="修 改"></asp:Button>&nbsp;
    <asp:Button id="Button2" runat="server" Text="关 闭"></asp:Button></td></tr>
</table>
</form>
</body>
</html>
