<%@ Control Language="c#" AutoEventWireup="false" Codebehind="TailBanner.ascx.cs" Inherits="FenlaBex.Admin.LV.TailBanner" %>
<div style="text-align:center;color:#666;padding:12px;font-size:12px;">Copyright &copy; FenlaBex</div>
