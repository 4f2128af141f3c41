/*
 * Drives the Dev.aspx entry page over HTTP through Site: saving, finding by day, editing, deleting
 * and clearing entries, and the redirect to Report.aspx. Every test saves its entries on its own
 * January 2030 day and reads back only that day, because saved rows stay in the shared database
 * from test to test. Grid rows are compared as Location|Category|Description|Date|Amount|Account,
 * with an empty account for entries that have none.
 */
using System.Linq;
using Xunit;

namespace SolreTor.Tests
{
    public class DevTests
    {
        [Fact]
        public void SaveStoresTheEntryAndClearsTheForm()
        {
            string html = Site.Save("Shop", "Sales", "Tea", "2030-01-01 10:30", 100);
            Assert.Contains("Saved Successfully.", html);
            // After a save the date box is empty and the category list is back on its Select
            // option.
            Assert.Equal("", Site.Fields(html)["txtDoS"]);
            Assert.Equal("Select", Site.Fields(html)["ddlCategory"]);
            Assert.Equal(new[] { "Shop|Sales|Tea|2030-01-01 10:30|100|" }, Site.GridRows(Site.Find("2030-01-01")));
        }

        [Fact]
        public void SaveMoneyTransferTakesDescriptionAndAccountFromTheLists()
        {
            Assert.Contains("Saved Successfully.", Site.Save("Office", "Money_Transfer", "Deposit", "2030-01-02 11:00", 500, "Airtel"));
            Assert.Equal(new[] { "Office|Money_Transfer|Deposit|2030-01-02 11:00|500|Airtel" }, Site.GridRows(Site.Find("2030-01-02")));
        }

        [Fact]
        public void FindShowsOnlyThatDaysEntries()
        {
            Site.Save("Shop", "Sales", "Tea", "2030-01-03 09:00", 10);
            Site.Save("Shop", "Expense", "Rent", "2030-01-03 23:00", 20);
            Site.Save("Shop", "Sales", "Tea", "2030-01-04 09:00", 30);
            string[] rows = { "Shop|Sales|Tea|2030-01-03 09:00|10|", "Shop|Expense|Rent|2030-01-03 23:00|20|" };
            Assert.Equal(rows, Site.GridRows(Site.Find("2030-01-03")));
            // The same day posted straight from a fresh page, with no time or trailing space, must
            // give the same two rows as Site.Find.
            Assert.Equal(rows, Site.GridRows(Site.Post("Dev.aspx", Site.Get("Dev.aspx"), "btnFind", ("txtDoS", "2030-01-03"), ("hidDate", "2030-01-03")).Html()));
        }

        [Theory]
        [InlineData("2030-01-05", "Sales", "txtDesc", "Tea", "Coffee", "", "")]
        [InlineData("2030-01-06", "Money_Transfer", "ddlDesc", "Deposit", "Transfer", "Airtel", "Itz-Cash")]
        public void UpdateChangesTheEntryAndKeepsTheOldOne(string day, string category, string descriptionField, string description, string newDescription, string account, string newAccount)
        {
            // An empty account in the data means no account is picked, which the form expresses as
            // Select; Sales takes free text in txtDesc while Money_Transfer picks from ddlDesc.
            Site.Save("Shop", category, description, day + " 09:15", 40, account == "" ? "Select" : account);
            // SummaryGrid$ctl02$btnEdit is the edit button of the first grid row, here the only
            // entry of that day, and the form must come back filled with its description.
            string html = Site.Post("Dev.aspx", Site.Find(day), "SummaryGrid$ctl02$btnEdit").Html();
            Assert.Equal(description, Site.Fields(html)[descriptionField]);
            // The update posts the loaded form with location, description, account and amount
            // changed and the date kept.
            html = Site.Post("Dev.aspx", html, "btnUpdate", ("ddlLocation", "Office"), (descriptionField, newDescription), ("ddlAccount", newAccount == "" ? "Select" : newAccount), ("txtAmount", "45")).Html();
            Assert.Contains("Updated Successfully.", html);
            Assert.Equal(new[] { "Office|" + category + "|" + newDescription + "|" + day + " 09:15|45|" + newAccount }, Site.GridRows(html));
            // The values from before the update must remain in UpdateDetails, read straight from
            // the database.
            Assert.Equal("Shop|" + category + "|" + description + "|" + day + " 09:15|40|" + account, Site.History(day));
        }

        [Fact]
        public void DeleteHidesTheEntryFromFind()
        {
            Site.Save("Shop", "Sales", "Tea", "2030-01-07 08:00", 10);
            Site.Save("Shop", "Sales", "Milk", "2030-01-07 09:00", 20);
            // ctl02 deletes the first row of the day, Tea at 08:00, leaving only Milk.
            Assert.Contains("Deleted Successfully.", Site.Post("Dev.aspx", Site.Find("2030-01-07"), "SummaryGrid$ctl02$btnDelete").Html());
            Assert.Equal(new[] { "Shop|Sales|Milk|2030-01-07 09:00|20|" }, Site.GridRows(Site.Find("2030-01-07")));
        }

        [Fact]
        public void ClearEmptiesTheForm()
        {
            string html = Site.Post("Dev.aspx", Site.Get("Dev.aspx"), "btnClear", ("ddlLocation", "Shop"), ("ddlCategory", "Money_Transfer"), ("ddlDesc", "Deposit"),
                ("txtDesc", "Tea"), ("txtDoS", "2030-01-08 08:00"), ("txtAmount", "5")).Html();
            // Lists fall back to Select and text boxes to empty.
            Assert.Equal(new[] { "Select", "Select", "Select", "", "", "" }, new[] { "ddlLocation", "ddlCategory", "ddlDesc", "txtDesc", "txtDoS", "txtAmount" }.Select(name => Site.Fields(html)[name]));
        }

        [Fact]
        public void ReportSendsOnToReportPage()
        {
            // The target is read from the Location header because Site's client does not follow
            // redirects.
            Assert.Equal("/Report.aspx", Site.Post("Dev.aspx", Site.Get("Dev.aspx"), "btnReport").Headers.Location.OriginalString);
        }
    }
}
