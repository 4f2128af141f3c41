<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login1.aspx.cs" Inherits="SolreTor.Login1" %>
<!DOCTYPE html>
<html>
<head>
    <title>Login</title>
</head>
<body>
    <h1>Login</h1>
    <p><a href="index.aspx">Home</a> | <a href="about.aspx">About</a> | <a href="services.aspx">Services</a> | <a href="solutions.aspx">Solutions</a> | <a href="contact.aspx">Contact</a> | <a href="Login1.aspx">Login</a></p>
    <form id="form1" runat="server">
        <p>User name: <asp:TextBox ID="txtUsername" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        <asp:Label ID="lblMessage" runat="server" />
    </form>
</body>
</html>
