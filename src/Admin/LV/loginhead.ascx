<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loginhead.ascx.cs" Inherits="FenlaBex.Admin.LV.loginhead" %>
<div style="background:#2a5a8a;color:#fff;padding:12px;font-size:18px;">网站后台管理系统</div>
