<%@ Page language="c#" Codebehind="ProductDetail.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.ProductDetail" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>修改产品</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script language="javascript">
function btnModify_Click()
{
	if(document.getElementById('txbName').value.replace(/\s/g,'')=='')
	{
		alert('请输入产品名称!');
		return false;
	}
	return true;
}
function btnReset_Click()
{
	if(confirm('确定取消修改？'))
		document.forms[0].reset();
	return false;
}
</script>
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table cellpadding="4">
  <tr><td colspan="4"><b>修改产品</b></td></tr>
  <tr><td>类别：</td><td colspan="3"><asp:DropDownList id="catalog" runat="server" AutoPostBack="True"></asp:DropDownList>&nbsp;
    <asp:DropDownList id="type" runat="server"></asp:DropDownList></td></tr>
  <tr><td>产品名称：</td><td><asp:TextBox id="txbName" runat="server" MaxLength="100"></asp:TextBox>
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txbName" ErrorMessage="请输入产品名称" Display="Dynamic">请输入产品名称</asp:RequiredFieldValidator></td>
    <td>型号：</td><td><asp:TextBox id="txbNum" runat="server"></asp:TextBox></td></tr>
  <tr><td>规格：</td><td><asp:TextBox id="txbStandard" runat="server"></asp:TextBox></td>
    <td>认证：</td><td><asp:TextBox id="txbCertification" runat="server"></asp:TextBox></td></tr>
  <tr><td>包装：</td><td><asp:TextBox id="txbPack" runat="server"></asp:TextBox></td>
    <td>产量：</td><td><asp:TextBox id="txbOutput" runat="server"></asp:TextBox></td></tr>
  <tr><td>质量：</td><td><asp:TextBox id="txbQuality" runat="server"></asp:TextBox></td>
    <td>交货期：</td><td><asp:TextBox id="txbDelivery" runat="server"></asp:TextBox></td></tr>
  <tr><td>付款方式：</td><td><asp:TextBox id="txbPayment" runat="server"></asp:TextBox></td>
    <td>产地：</td><td><asp:TextBox id="txbOrigin" runat="server"></asp:TextBox></td></tr>
  <tr><td>材质：</td><td><asp:TextBox id="txbMaterial" runat="server"></asp:TextBox></td>
    <td>尺寸：</td><td><asp:TextBox id="txbDimention" runat="server"></asp:TextBox></td></tr>
  <tr><td>重量：</td><td><asp:TextBox id="txbWeight" runat="server"></asp:TextBox></td>
    <td>热门产品：</td><td><asp:CheckBox id="chkHotFlag" runat="server"></asp:CheckBox></td></tr>
  <tr><td>描述：</td><td colspan="3"><asp:TextBox id="txbDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td></tr>
  <tr><td>内容：</td><td colspan="3"><asp:TextBox id="txbContent" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></td></tr>
  <tr><td>详细说明：</td><td colspan="3"><asp:TextBox id="txaDetails" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox></td></tr>
  <tr><td>图片：</td><td colspan="3"><input id="File1" type="file" runat="server">（jpg、gif、bmp）
    <img id="Img1" runat="server" src="../images/blank.gif" width="120" alt=""></td></tr>
  <tr><td colspan="4"><asp:TextBox id="p_id" runat="server" style="display:none"></asp:TextBox><asp:Label id="Label2" runat="server" ForeColor="Red"></asp:Label></td></tr>
  <tr><td colspan="4" align="center"><asp:Button id="btnAdd" runat="server" Text="保 存"></asp:Button>&nbsp;
    <asp:Button id="btnReset" runat="server" Text="重 置" CausesValidation="False"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="返 回" CausesValidation="False"></asp:Button></td></tr>
</table>
</form>
</body>
</html>
