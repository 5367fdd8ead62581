<%@ Page language="c#" Codebehind="LoginOut.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.LoginOut" %>
