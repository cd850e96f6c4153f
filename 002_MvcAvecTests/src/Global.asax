<%@ Application Inherits="MvcAvecTests.MvcApplication" Language="C#" %>
