<%@ Page language="c#" Codebehind="_Default.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex._Default" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Frameset//EN" >
<html>
<head>
<title>网站后台管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<frameset rows="60,*" frameborder="0" border="0">
  <frame name="topFrame" src="top.aspx?editon_value=<%# edition_value %>" scrolling="no" noresize>
  <frameset cols="180,*">
    <frame name="menu" src="Menu.aspx">
    <frame name="main" src="index.aspx">
  </frameset>
</frameset>
</html>
