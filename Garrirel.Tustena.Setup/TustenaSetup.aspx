<%@ Page Language="C#" AutoEventWireup="false" Inherits="Garrirel.Tustena.Setup.TustenaSetup" %>
<!DOCTYPE html>
<html>
<head><title>Tustena setup</title></head>
<body>
<form id="SetupForm" runat="server">
	<asp:Panel id="PermissionError" runat="server" Visible="false">
		<p>The setup cannot write into the application folder. Give the web server write permission on it and reload this page.</p>
	</asp:Panel>
	<asp:Panel id="BadConnectionString" runat="server" Visible="false">
		<p>The Connection setting in web.config does not reach the database. Enter the database login below.</p>
	</asp:Panel>
	<asp:Panel id="DBLogin" runat="server" Visible="false">
		<p>Database login</p>
		<p>Server <asp:TextBox id="TxtServerName" runat="server" /></p>
		<p>Database <asp:TextBox id="TxtDatabase" runat="server" /></p>
		<p>User name <asp:TextBox id="TxtUsername" runat="server" /></p>
		<p>Password <asp:TextBox id="TxtPassword" runat="server" TextMode="Password" /></p>
		<p><asp:Button id="Submit" runat="server" Text="Submit" /></p>
		<p><asp:Label id="LblError" runat="server" /></p>
	</asp:Panel>
	<asp:Panel id="AlreadyExists" runat="server" Visible="false">
		<p>The database already holds the Tustena tables, but this application has not been set up yet. Continue to set it up on this database.</p>
		<asp:Button id="Continue" runat="server" Text="Continue" />
	</asp:Panel>
	<asp:Panel id="NotFirstSetup" runat="server" Visible="false">
		<p>This application was already set up, but the database has no Tustena tables. Continue to go on with it.</p>
		<asp:Button id="Continue2" runat="server" Text="Continue" />
	</asp:Panel>
	<asp:Panel id="Critical" runat="server" Visible="false">
		<p><asp:Literal id="LblCritical" runat="server" /></p>
		<p><asp:Literal id="LblCriticalError" runat="server" /></p>
	</asp:Panel>
</form>
</body>
</html>
