<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="solutions.aspx.cs" Inherits="SolreTor.solutions" %>
<!DOCTYPE html>
<html>
<head>
    <title>Solutions</title>
</head>
<body>
    <h1>Solutions</h1>
    <p><a href="index.aspx">Home</a> | <a href="about.aspx">About</a> | <a href="services.aspx">Services</a> | <a href="solutions.aspx">Solutions</a> | <a href="contact.aspx">Contact</a> | <a href="Login1.aspx">Login</a></p>
    <form id="form1" runat="server">
        <p>The solutions of SolreTor.</p>
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click1" />
    </form>
</body>
</html>
