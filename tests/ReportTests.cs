/*
 * Drives Report.aspx: daily, monthly and annual reports are posted through Generate and read back
 * as sorted pipe-joined table rows, and the money transfer balances are read from their labels.
 * Each test saves on its own days between 2029 and 2033 so entries from other tests fall outside
 * its report period.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SolreTor.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// List choices go in first, then the report type and date, so those two override a
        /// same-named pair in lists; rows come back sorted, so expected arrays are written in
        /// sorted order.
        /// </summary>
        static string[] Generate(string type, string day, params (string Name, string Value)[] lists)
        {
            return Site.ReportRows(Site.Post("Report.aspx", Site.Get("Report.aspx"), "btnGenerate", lists.Append(("ddlReportType", type)).Append(("txtDoS", day)).ToArray()).Html());
        }

        [Fact]
        public void DailyShowsThatDaysEntriesMatchingTheLists()
        {
            Site.Save("Shop", "Sales", "Tea", "2030-02-01 10:00", 10);
            Site.Save("Office", "Money_Transfer", "Deposit", "2030-02-01 11:00", 20, "Airtel");
            Site.Save("Office", "Money_Transfer", "Deposit", "2030-02-02 11:00", 30, "Airtel");
            // The daily report shows the date as month/day/year with seconds, and Office sorts
            // ahead of Shop.
            Assert.Equal(new[] { "Office|Money_Transfer|Deposit|02/01/2030 11:00:00|20|Airtel", "Shop|Sales|Tea|02/01/2030 10:00:00|10|" }, Generate("Daily", "2030-02-01"));
            // Choosing Office and Airtel leaves only the money transfer entry.
            Assert.Equal(new[] { "Office|Money_Transfer|Deposit|02/01/2030 11:00:00|20|Airtel" }, Generate("Daily", "2030-02-01", ("ddlLocation", "Office"), ("ddlAccount", "Airtel")));
            // An empty date must put some text into lblMessage.
            Assert.Matches("id=\"lblMessage\">[^<]+<", Site.Post("Report.aspx", Site.Get("Report.aspx"), "btnGenerate", ("txtDoS", "")).Html());
        }

        [Fact]
        public void MonthlyTotalsTheMonthByLocationAndCategory()
        {
            Site.Save("Shop", "Sales", "Tea", "2030-03-01 10:00", 10);
            Site.Save("Shop", "Sales", "Tea", "2030-03-20 10:00", 15);
            Site.Save("Shop", "Expense", "Rent", "2030-03-02 10:00", 5);
            Site.Save("Shop", "Sales", "Tea", "2030-04-01 10:00", 99);
            Site.Save("Shop", "Sales", "Tea", "2029-03-01 10:00", 99);
            // March 2030 Sales is 10 + 15 = 25 and Expense is 5; the entries of 99 in April 2030
            // and March 2029 fall outside the month.
            Assert.Equal(new[] { "Shop|Expense|5", "Shop|Sales|25" }, Generate("Monthly", "2030-03-15"));
        }

        [Fact]
        public void AnnualTotalsTheYearByLocationAndCategory()
        {
            Site.Save("Office", "Sales", "Tea", "2031-01-01 10:00", 10);
            Site.Save("Office", "Sales", "Tea", "2031-12-31 10:00", 20);
            Site.Save("Office", "Sales", "Tea", "2032-01-01 10:00", 40);
            // 2031 gives 10 + 20 = 30, and the 2032 entry is left out.
            Assert.Equal(new[] { "Office|Sales|30" }, Generate("Annual", "2031-06-01"));
        }

        static int[] Balances()
        {
            // Parses the Itz-Cash and Airtel balance labels as whole numbers, in that order; a
            // label without digits makes int.Parse throw.
            string html = Site.Post("Report.aspx", Site.Get("Report.aspx"), "btnMTBal").Html();
            return new[] { int.Parse(Regex.Match(html, "id=\"lblItzCashBal\">(\\d+)<").Groups[1].Value), int.Parse(Regex.Match(html, "id=\"lblAirtelBal\">(\\d+)<").Groups[1].Value) };
        }

        [Fact]
        public void MoneyTransferBalanceIsTheTotalLessTransfers()
        {
            Site.Save("Shop", "Money_Transfer", "Deposit", "2033-01-01 10:00", 100, "Itz-Cash");
            Site.Save("Shop", "Money_Transfer", "Transfer", "2033-01-01 11:00", 30, "Itz-Cash");
            Site.Save("Shop", "Money_Transfer", "Deposit", "2033-01-01 12:00", 100, "Airtel");
            // Balances are compared with a reading taken beforehand, since other entries in the
            // database also count toward them.
            int[] before = Balances();
            Site.Save("Shop", "Money_Transfer", "Deposit", "2033-01-02 10:00", 7, "Itz-Cash");
            Site.Save("Shop", "Money_Transfer", "Transfer", "2033-01-02 11:00", 3, "Itz-Cash");
            Site.Save("Shop", "Money_Transfer", "Deposit", "2033-01-02 12:00", 5, "Airtel");
            Site.Save("Shop", "Money_Transfer", "Deposit", "2033-01-03 12:00", 9, "Airtel");
            // The 9 saved on 2033-01-03 is the first and only grid row of that day and is deleted
            // here, so Airtel is expected to rise by 5 only.
            Site.Post("Dev.aspx", Site.Find("2033-01-03"), "SummaryGrid$ctl02$btnDelete");
            Assert.Equal(new[] { before[0] + 7, before[1] + 5 }, Balances());
        }

        [Fact]
        public void BackSendsOnToDev()
        {
            Assert.Equal("/Dev.aspx", Site.Post("Report.aspx", Site.Get("Report.aspx"), "btnBack").Headers.Location.OriginalString);
        }
    }
}
