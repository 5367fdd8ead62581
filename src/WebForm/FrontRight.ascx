<%@ Control language="c#" Codebehind="FrontRight.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.FrontRight" %>
<table width="160" border="0" cellspacing="0" cellpadding="4">
  <tr><td><b>本月推荐</b></td></tr>
  <tr><td>
<script type="text/javascript">
var urls = "<%= SmallImgUrls %>".split("&");
for (var i = 0; i < urls.length; i++)
  if (urls[i] != "") document.write("<img src='" + urls[i] + "' width='150'><br>");
</script>
  </td></tr>
</table>
