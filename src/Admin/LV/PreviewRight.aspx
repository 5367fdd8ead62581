<%@ Page language="c#" Codebehind="PreviewRight.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.PreviewRight" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>右侧图片预览</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<table width="171" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr><td><b>本月推荐</b></td></tr>
  <tr><td>
<script type="text/javascript">
var urls = "<%# SmallImgUrls %>".split("& ");
for (var i = 0; i < urls.length; i++)
  if (urls[i] != "") document.write("<img src='" + urls[i] + "' width='150'><br>");
</script>
  </td></tr>
  <tr><td align="center"><input type="button" value="关 闭" onclick="window.close();"></td></tr>
</table>
</body>
</html>
