<%@ Application Language="C#" Inherits="MvcApplication2.MvcApplication" %>
