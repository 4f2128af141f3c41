<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dev.aspx.cs" Inherits="SolreTor.Dev" %>
<!DOCTYPE html>
<html>
<head>
    <title>Entries</title>
</head>
<body>
    <h1>Entries</h1>
    <form id="form1" runat="server">
        <p>Location:
            <asp:DropDownList ID="ddlLocation" runat="server">
                <asp:ListItem>Select</asp:ListItem>
                <asp:ListItem>Shop</asp:ListItem>
                <asp:ListItem>Office</asp:ListItem>
            </asp:DropDownList></p>
        <p>Category:
            <asp:DropDownList ID="ddlCategory" runat="server" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged">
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
        <p>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
            <asp:Button ID="btnFind" runat="server" Text="Find" OnClick="btnFind_Click"
                OnClientClick="document.getElementById('hidDate').value = document.getElementById('txtDoS').value.substring(0, 11);" />
            <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
            <asp:Button ID="btnReport" runat="server" Text="Report" OnClick="btnReport_Click" />
        </p>
        <p><asp:Label ID="lblMessage" runat="server" /></p>
        <input type="hidden" id="hidSummaryID" runat="server" />
        <input type="hidden" id="hidDate" runat="server" />
        <input type="hidden" id="hidUpdatedDate" runat="server" />
        <input type="hidden" id="hidAccount" runat="server" />
        <input type="hidden" id="hidLocationPrev" runat="server" />
        <input type="hidden" id="hidCategoryPrev" runat="server" />
        <input type="hidden" id="hidDescPrev" runat="server" />
        <input type="hidden" id="hidDosPrev" runat="server" />
        <input type="hidden" id="hidAmountPrev" runat="server" />
        <input type="hidden" id="hidAccountPrev" runat="server" />
        <asp:GridView ID="SummaryGrid" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblSummaryID" runat="server" Text='<%# Eval("SummaryID") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Location"><ItemTemplate><asp:Label ID="lblLocation" runat="server" Text='<%# Eval("SummaryLocation") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCategory" runat="server" Text='<%# Eval("SummaryCategory") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Description"><ItemTemplate><asp:Label ID="lblDesc" runat="server" Text='<%# Eval("SummaryDescription") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="lblDate" runat="server" Text='<%# Eval("SummaryDate", "{0:yyyy-MM-dd HH:mm}") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Amount"><ItemTemplate><asp:Label ID="lblAmount" runat="server" Text='<%# Eval("SummaryAmount") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Account"><ItemTemplate><asp:Label ID="lblAccount" runat="server" Text='<%# Eval("Account") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
                        <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
