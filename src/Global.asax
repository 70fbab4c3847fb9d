<%@ Application Codebehind="Global.asax.cs" Inherits="JALRILOR.MvcApplication" Language="C#" %>
