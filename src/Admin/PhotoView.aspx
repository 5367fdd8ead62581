<%@ Page language="c#" Codebehind="PhotoView.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.PhotoView" %>
