<%@ Application Codebehind="Global.asax.cs" Inherits="FenlaBex.Global" %>
