<%@ Application Codebehind="Global.asax.cs" Inherits="eProj.MvcApplication" Language="C#" %>
