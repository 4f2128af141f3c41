using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolreTor.Tests
{
    public static class Site
    {
        /// <summary>
        /// Redirects are not followed, so tests can read the Location header of a button that sends
        /// the browser on.
        /// </summary>
        static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        public static string Get(string page)
        {
            return Client.GetStringAsync(page).Result;
        }

        public static HttpResponseMessage Post(string page, string html, string button, params (string Name, string Value)[] changes)
        {
            Dictionary<string, string> form = Fields(html);
            // The clicked button's name and value are added as a browser would, which is how the
            // page learns which button was pressed.
            form[button] = Attribute(Regex.Match(html, "<input [^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>").Value, "value");
            // Changes go in after the scraped values, so they override them, and a later pair
            // overrides an earlier one of the same name.
            foreach ((string name, string value) in changes)
                form[name] = value;
            return Client.PostAsync(page, new FormUrlEncodedContent(form)).Result;
        }

        public static string Html(this HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        public static Dictionary<string, string> Fields(string html)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
                if (Regex.IsMatch(input.Value, "type=\"(hidden|text|password)\""))
                    form[Attribute(input.Value, "name")] = Attribute(input.Value, "value") ?? "";
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                // A list takes its selected option, else its first option, as a browser would; a
                // select is found only when name is its first attribute.
                Match option = Regex.Match(select.Value, "<option selected=\"selected\"[^>]*>");
                form[select.Groups[1].Value] = Attribute(option.Success ? option.Value : Regex.Match(select.Value, "<option[^>]*>").Value, "value");
            }
            return form;
        }

        static string Attribute(string tag, string name)
        {
            // Needs a space before the attribute and double quotes around its value, and gives
            // null when the attribute is absent.
            Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        public static string Save(string location, string category, string description, string date, int amount, string account = "Select")
        {
            bool transfer = category == "Money_Transfer";
            return Post("Dev.aspx", Get("Dev.aspx"), "btnSave", ("ddlLocation", location), ("ddlCategory", category),
                (transfer ? "ddlDesc" : "txtDesc", description), ("ddlAccount", account), ("txtDoS", date), ("txtAmount", amount.ToString())).Html();
        }

        public static string Find(string day)
        {
            // txtDoS gets the day at midnight and hidDate the day followed by a space.
            return Post("Dev.aspx", Get("Dev.aspx"), "btnFind", ("txtDoS", day + " 00:00"), ("hidDate", day + " ")).Html();
        }

        public static string[] GridRows(string html)
        {
            // Collects each lbl span of the grid except lblSummaryID and groups them by the
            // trailing row index, so lblLocation_0, lblCategory_0 and so on become one
            // Shop|Sales|... row, in page order.
            return Regex.Matches(html, "<span id=\"SummaryGrid_ctl\\d+_lbl(?!SummaryID)\\w+_(\\d+)\">([^<]*)</span>")
                .GroupBy(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value)).Select(row => string.Join("|", row)).ToArray();
        }

        public static string[] ReportRows(string html)
        {
            // Only rows that start with a td cell match, so header rows are skipped; cells are
            // joined with | and the rows sorted.
            return Regex.Matches(html, "<tr><td>(.*?)</td></tr>").Select(row => WebUtility.HtmlDecode(row.Groups[1].Value.Replace("</td><td>", "|"))).OrderBy(row => row).ToArray();
        }

        public static string History(string day)
        {
            using (SqliteConnection db = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("SOLRETOR_DB")))
            {
                db.Open();
                // IFNULL turns a missing account into an empty field; ExecuteScalar gives the
                // first matching row, or null when the day has none.
                SqliteCommand command = new SqliteCommand("SELECT SummaryLocation || '|' || SummaryCategory || '|' || SummaryDescription || '|' || SummaryDate || '|' || SummaryAmount || '|' || IFNULL(Account, '') FROM UpdateDetails WHERE SummaryDate LIKE @Day", db);
                command.Parameters.AddWithValue("@Day", day + "%");
                return (string)command.ExecuteScalar();
            }
        }
    }
}
