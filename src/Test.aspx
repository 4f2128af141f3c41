<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test.aspx.cs" Inherits="SolreTor.Test" %>
<!DOCTYPE html>
<html>
<head>
    <title>Test</title>
</head>
<body>
    <h1>Test</h1>
    <form id="form1" runat="server">
        <p>Location:
            <asp:DropDownList ID="ddlLocation" runat="server">
                <asp:ListItem>Select</asp:ListItem>
                <asp:ListItem>Shop</asp:ListItem>
                <asp:ListItem>Office</asp:ListItem>
            </asp:DropDownList></p>
        <p>Category:
            <asp:DropDownList ID="ddlCategory" runat="server">
                <asp:ListItem>Select</asp:ListItem>
                <asp:ListItem>Sales</asp:ListItem>
                <asp:ListItem>Expense</asp:ListItem>
                <asp:ListItem>Money_Transfer</asp:ListItem>
            </asp:DropDownList></p>
        <p>Description: <asp:TextBox ID="txtDesc" runat="server" /></p>
        <p>Money transfer:
            <asp:DropDownList ID="ddlDesc" runat="server">
                <asp:ListItem>Select</asp:ListItem>
                <asp:ListItem>Deposit</asp:ListItem>
                <asp:ListItem>Transfer</asp:ListItem>
            </asp:DropDownList>
            Account:
            <asp:DropDownList ID="ddlAccount" runat="server">
                <asp:ListItem>Select</asp:ListItem>
                <asp:ListItem>Itz-Cash</asp:ListItem>
                <asp:ListItem>Airtel</asp:ListItem>
            </asp:DropDownList></p>
        <p>Date (yyyy-MM-dd HH:mm): <asp:TextBox ID="txtDoS" runat="server" /></p>
        <p>Amount: <asp:TextBox ID="txtAmount" runat="server" /></p>
        <p><asp:Label ID="lblMessage" runat="server" /></p>
        <input type="hidden" id="hidSummaryID" runat="server" />
        <input type="hidden" id="hidDate" runat="server" />
        <input type="hidden" id="hidAccount" runat="server" />
        <asp:GridView ID="SummaryGrid" runat="server" />
    </form>
</body>
</html>
