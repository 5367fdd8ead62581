<%@ Page language="c#" Codebehind="RecruiMethod_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.HR.RecruiMethod_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Jobs - How to Apply</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top">
      <table width="88%" border="0" cellspacing="3" cellpadding="0">
        <tr><td height="22" align="center"><a href="RecruitInfo_e.aspx">Job Openings</a></td></tr>
        <tr><td height="22" align="center"><a href="RecruiMethod_e.aspx">How to Apply</a></td></tr>
      </table>
    </td>
    <td valign="top">
      <b>How to Apply</b>
      <p>You are welcome to join our team. Please fill in your resume online and name the position you apply for; we will contact you as soon as we receive it.</p>
      <p><a href="../WebForm/JianLiInfo_e.aspx">Fill in your resume online</a></p>
    </td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
