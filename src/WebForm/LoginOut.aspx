<%@ Page language="c#" Codebehind="LoginOut.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.LoginOut" %>
