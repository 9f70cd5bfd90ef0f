<%@ Application Inherits="WebApplication3.Global" %>
