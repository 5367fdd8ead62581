<%@ Page language="c#" Codebehind="ProductMain.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.ProductMain" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品信息管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b>产品信息管理</b>&nbsp;&nbsp;<a href="ProductAdd.aspx">添加产品</a></td></tr>
  <tr><td>类别：<asp:DropDownList id="catalog" runat="server" AutoPostBack="True"></asp:DropDownList>&nbsp;
    子类：<asp:DropDownList id="type" runat="server" AutoPostBack="True"></asp:DropDownList></td></tr>
</table>
<table width="100%" cellpadding="3" cellspacing="0" border="1">
  <tr><td>图片</td><td>产品名称</td><td>描述</td><td>材质</td><td>内容</td><td>尺寸</td><td>重量</td><td>热门</td><td>发布人</td><td>操作</td></tr>
<asp:Repeater id="Reapter1" runat="server">
  <ItemTemplate>
  <tr>
    <td><img src='<%# DataBinder.Eval(Container.DataItem,"P_Img") %>' width="60" alt=""></td>
    <td><%# DataBinder.Eval(Container.DataItem,"P_Name") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"PF_Description") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"PF_Material") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"PF_Content") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"PF_Dimensions") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"PF_Weight") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"P_HotFlag") %></td>
    <td><%# DataBinder.Eval(Container.DataItem,"P_Publisher") %></td>
    <td><a href='ProductDetail.aspx?P_ID=<%# DataBinder.Eval(Container.DataItem,"P_ID2") %>'>修改</a>
      <a href='HotProductPhoto.aspx?P_ID=<%# DataBinder.Eval(Container.DataItem,"P_ID2") %>'>图片</a>
      <a href='HotProductVideo.aspx?P_ID=<%# DataBinder.Eval(Container.DataItem,"P_ID2") %>' onclick="window.open(this.href,'','width=500,height=420');return false;">视频</a>
      <asp:LinkButton id="btnDelete" runat="server" OnCommand="deleteProductByID" CommandArgument='<%# DataBinder.Eval(Container.DataItem,"P_ID2") %>'>删除</asp:LinkButton></td>
  </tr>
  </ItemTemplate>
</asp:Repeater>
</table>
<table width="100%" cellpadding="4">
  <tr><td>共 <asp:Label id="lblRecordCount" runat="server"></asp:Label> 条记录&nbsp;
    第 <asp:Label id="lblCurrentPage" runat="server"></asp:Label> / <asp:Label id="lblPageCount" runat="server"></asp:Label> 页&nbsp;
    <asp:LinkButton id="lbnFirstPage" runat="server" CommandName="first" OnCommand="Page_OnClick">首页</asp:LinkButton>
    <asp:LinkButton id="lbnPrevPage" runat="server" CommandName="prev" OnCommand="Page_OnClick">上一页</asp:LinkButton>
    <asp:LinkButton id="lbnNextPage" runat="server" CommandName="next" OnCommand="Page_OnClick">下一页</asp:LinkButton>
    <asp:LinkButton id="lbnLastPage" runat="server" CommandName="last" OnCommand="Page_OnClick">尾页</asp:LinkButton></td></tr>
</table>
</form>
</body>
</html>
