<%@ Application Codebehind="Global.asax.cs" Inherits="MvcMembership.MvcApplication" Language="C#" %>
