<%@ Page language="c#" Codebehind="Exist.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.Exist" %>
