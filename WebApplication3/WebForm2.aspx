<%@ Page Language="C#" AutoEventWireup="false" Inherits="WebApplication3.WebForm2" %>
<%@ Register TagPrefix="grid" Namespace="Syncfusion.Web.UI.WebControls.Grid.Grouping" Assembly="Syncfusion.Grid.Grouping.Web" %>
<!DOCTYPE html>
<html>
<head><title>WebForm2</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<grid:GridGroupingControl id="grid1" runat="server" />
		<asp:Button id="Button1" runat="server" Text="Button1" />
	</form>
</body>
</html>
