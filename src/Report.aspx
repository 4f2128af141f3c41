<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report.aspx.cs" Inherits="SolreTor.Report" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head>
    <title>Reports</title>
</head>
<body>
    <h1>Reports</h1>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>Report:
            <asp:DropDownList ID="ddlReportType" runat="server">
                <asp:ListItem>Daily</asp:ListItem>
                <asp:ListItem>Monthly</asp:ListItem>
                <asp:ListItem>Annual</asp:ListItem>
            </asp:DropDownList></p>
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
        <p>Date (yyyy-MM-dd): <asp:TextBox ID="txtDoS" runat="server" /></p>
        <p>
            <asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
            <asp:Button ID="btnMTBal" runat="server" Text="MT Balance" OnClick="btnMTBal_Click" />
            <asp:Button ID="btnClear" runat="server" Text="Clear" OnClientClick="this.form.reset(); return false;" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        </p>
        <p><asp:Label ID="Label1" runat="server" Text="Money transfer balance:" />
            Itz-Cash: <asp:Label ID="lblItzCashBal" runat="server" />
            Airtel: <asp:Label ID="lblAirtelBal" runat="server" /></p>
        <p><asp:Label ID="lblMessage" runat="server" /></p>
        <input type="hidden" id="hidDate" runat="server" />
        <input type="hidden" id="hdnIsClickMT" runat="server" />
        <rsweb:ReportViewer ID="rptSample" runat="server" />
    </form>
</body>
</html>
