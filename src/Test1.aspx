<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test1.aspx.cs" Inherits="SolreTor.Test1" %>
<!DOCTYPE html>
<html>
<head>
    <title>Test1</title>
</head>
<body>
    <h1>Test1</h1>
    <form id="form1" runat="server">
    </form>
</body>
</html>
