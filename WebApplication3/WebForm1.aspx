<%@ Page Language="C#" AutoEventWireup="false" Inherits="WebApplication3.WebForm1" %>
<%@ Register TagPrefix="chart" Namespace="Syncfusion.Web.UI.WebControls.Chart" Assembly="Syncfusion.Stubs" %>
<!DOCTYPE html>
<html>
<head><title>WebForm1</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<chart:ChartWebControl id="ChartWebControl1" runat="server" Width="600px" Height="400px" />
	</form>
</body>
</html>
