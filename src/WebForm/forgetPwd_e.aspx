<%@ Page language="c#" Codebehind="forgetPwd_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.forgetPwd_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Forgot your password</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td align="center"><b>Forgot your password?</b></td></tr>
  <tr><td>Please contact the site administrator and give your user name.<br>
    The administrator will reset your password and give you the new temporary password.</td></tr>
  <tr><td align="center"><a href="../Default_e.aspx">Back to the home page</a></td></tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
