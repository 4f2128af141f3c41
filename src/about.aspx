<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="about.aspx.cs" Inherits="SolreTor.about" %>
<!DOCTYPE html>
<html>
<head>
    <title>About</title>
</head>
<body>
    <h1>About</h1>
    <p><a href="index.aspx">Home</a> | <a href="about.aspx">About</a> | <a href="services.aspx">Services</a> | <a href="solutions.aspx">Solutions</a> | <a href="contact.aspx">Contact</a> | <a href="Login1.aspx">Login</a></p>
    <form id="form1" runat="server">
        <p>About SolreTor.</p>
    </form>
</body>
</html>
