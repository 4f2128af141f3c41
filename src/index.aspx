<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="SolreTor.index" %>
<!DOCTYPE html>
<html>
<head>
    <title>SolreTor</title>
</head>
<body>
    <h1>SolreTor</h1>
    <p><a href="index.aspx">Home</a> | <a href="about.aspx">About</a> | <a href="services.aspx">Services</a> | <a href="solutions.aspx">Solutions</a> | <a href="contact.aspx">Contact</a> | <a href="Login1.aspx">Login</a></p>
    <form id="form1" runat="server">
        <p>Welcome to SolreTor.</p>
    </form>
</body>
</html>
