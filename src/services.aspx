<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="services.aspx.cs" Inherits="SolreTor.services" %>
<!DOCTYPE html>
<html>
<head>
    <title>Services</title>
</head>
<body>
    <h1>Services</h1>
    <p><a href="index.aspx">Home</a> | <a href="about.aspx">About</a> | <a href="services.aspx">Services</a> | <a href="solutions.aspx">Solutions</a> | <a href="contact.aspx">Contact</a> | <a href="Login1.aspx">Login</a></p>
    <form id="form1" runat="server">
        <p>The services of SolreTor.</p>
    </form>
</body>
</html>
