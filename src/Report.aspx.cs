/*
 * Builds local ReportViewer reports from stored procedures and shows two account balances. The
 * generate handler picks an RDLC file by the chosen report type and calls one of three fetch
 * methods. That method fills a typed DataSet from a stored procedure using the page's filter
 * controls, and the handler binds the DataSet's first table to the viewer. The balance handler
 * runs two scalar queries over the Summary table and writes the results to labels. Errors in
 * either handler are shown in lblMessage.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;

namespace SolreTor
{
    public partial class Report : System.Web.UI.Page
    {
        /// <summary>
        /// Read for each page instance from the connectionString entry; each fetch method opens its
        /// own connection with it.
        /// </summary>
        private string conString = System.Configuration.ConfigurationManager.ConnectionStrings["connectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("Dev.aspx");
        }

        /// <summary>
        /// At most one of the three branches can match, and any other report type leaves the viewer
        /// unchanged. Each branch clears the viewer's data sources before adding the new one. The
        /// source name must match the dataset name declared in the chosen RDLC file, or the report
        /// cannot find its data.
        /// </summary>
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                if(ddlReportType.Text =="Daily")
                {
                    this.rptSample.ProcessingMode = ProcessingMode.Local;
                    this.rptSample.LocalReport.ReportPath = Server.MapPath("~/Reports/Daily.rdlc");
                    SolreTor.Summary dsSummary = GetSummary();
                    ReportDataSource rptDataSource = new ReportDataSource("Summary", dsSummary.Tables[0]);
                    this.rptSample.LocalReport.DataSources.Clear();
                    this.rptSample.LocalReport.DataSources.Add(rptDataSource);
                }
                if(ddlReportType.Text == "Monthly")
                {
                    this.rptSample.ProcessingMode = ProcessingMode.Local;
                    this.rptSample.LocalReport.ReportPath = Server.MapPath("~/Reports/Monthly.rdlc");
                    SolreTor.SummaryMonthly dsSummary = GetSummaryMonthly();
                    ReportDataSource rptDataSource = new ReportDataSource("SummaryMonthly", dsSummary.Tables[0]);
                    this.rptSample.LocalReport.DataSources.Clear();
                    this.rptSample.LocalReport.DataSources.Add(rptDataSource);
                }
                if (ddlReportType.Text == "Annual")
                {
                    this.rptSample.ProcessingMode = ProcessingMode.Local;
                    // The Annual choice uses Yearly.rdlc and the yearly procedure.
                    this.rptSample.LocalReport.ReportPath = Server.MapPath("~/Reports/Yearly.rdlc");
                    SolreTor.SummarYearly dsSummary = GetSummaryYearly();
                    ReportDataSource rptDataSource = new ReportDataSource("SummaryYearly", dsSummary.Tables[0]);
                    this.rptSample.LocalReport.DataSources.Clear();
                    this.rptSample.LocalReport.DataSources.Add(rptDataSource);

                }
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs the ConsolidatedReport stored procedure with the four filter dropdowns and a date,
        /// and fills a new typed Summary DataSet. The connection is passed to Fill closed, so Fill
        /// opens and closes it itself.
        /// </summary>
        private SolreTor.Summary GetSummary()
        {
            SqlCommand cmd = new SqlCommand("ConsolidatedReport");
            using (SqlConnection con = new SqlConnection(conString))
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@Location", SqlDbType.VarChar).Value = ddlLocation.Text;
                cmd.Parameters.Add("@Category", SqlDbType.VarChar).Value = ddlCategory.Text;
                cmd.Parameters.Add("@Description", SqlDbType.VarChar).Value = ddlDesc.Text;
                cmd.Parameters.Add("@Account", SqlDbType.VarChar).Value = ddlAccount.Text;
                // Only the first ten characters of the date text are sent. Text shorter than ten
                // characters makes Substring throw ArgumentOutOfRangeException, which
                // btnGenerate_Click shows as a message.
                cmd.Parameters.Add("@Dt", SqlDbType.VarChar).Value = txtDoS.Text.Substring(0, 10);
                cmd.Connection = con;
                sda.SelectCommand = cmd;
                using (SolreTor.Summary dsSummary = new SolreTor.Summary())
                {
                    // Rows go into a table named DataTable1, and the caller binds Tables[0], so
                    // this must be that table. Disposing a DataSet when the using block ends does
                    // not remove its tables, so the returned object can still be read.
                    sda.Fill(dsSummary, "DataTable1");
                    return dsSummary;
                }
            }

        }


        /// <summary>
        /// Same pattern as GetSummary, but the monthly procedure takes only the date, cut to ten
        /// characters.
        /// </summary>
        private SolreTor.SummaryMonthly GetSummaryMonthly()
        {
            SqlCommand cmd = new SqlCommand("getSummaryReport_Monthly");
            using (SqlConnection con = new SqlConnection(conString))
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@Dt", SqlDbType.VarChar).Value = txtDoS.Text.Substring(0, 10);
                cmd.Connection = con;
                sda.SelectCommand = cmd;
                using (SolreTor.SummaryMonthly dsSummary = new SolreTor.SummaryMonthly())
                {
                    sda.Fill(dsSummary, "DataTable1");
                    return dsSummary;
                }
            }

        }

        /// <summary>
        /// Yearly counterpart of GetSummaryMonthly; it fills the typed SummarYearly DataSet.
        /// </summary>
        private SolreTor.SummarYearly GetSummaryYearly()
        {
            SqlCommand cmd = new SqlCommand("getSummaryReport_Yearly");
            using (SqlConnection con = new SqlConnection(conString))
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@Dt", SqlDbType.VarChar).Value = txtDoS.Text.Substring(0, 10);
                cmd.Connection = con;
                sda.SelectCommand = cmd;
                using (SolreTor.SummarYearly dsSummary = new SolreTor.SummarYearly())
                {
                    sda.Fill(dsSummary, "DataTable1");
                    return dsSummary;
                }
            }

        }

        /// <summary>
        /// For each of two hard-coded account names, takes the total of active Money_Transfer
        /// amounts, subtracts the part whose description is Transfer, and writes the result to that
        /// account's balance label. For example, totals of 500 and 200 give 300.
        /// </summary>
        protected void btnMTBal_Click(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                using (SqlConnection conn = new SqlConnection(conString))
                {
                    conn.Open();

                    // COALESCE turns an empty sum into 0, so the difference is never NULL and the
                    // cast below never receives DBNull.
                    cmd.CommandText = "SELECT (SELECT COALESCE(SUM(SummaryAmount), 0) as 'Itz-Cash Total'" +
                        " FROM [SolreTor].[dbo].[Summary] where IsActive = 1 AND SummaryCategory = 'Money_Transfer' AND Account = 'Itz-Cash') - " +
                        "(SELECT COALESCE(SUM(SummaryAmount), 0)as 'Itz-Cash Transfer' From [SolreTor].[dbo].[Summary] where IsActive = 1 AND SummaryCategory = 'Money_Transfer' AND SummaryDescription = 'Transfer' AND Account = 'Itz-Cash') AS Difference";
                    cmd.Connection = conn;
                    // This unboxing cast works only if the query's result type is int. Any other
                    // SQL type, such as decimal, throws InvalidCastException, which is caught
                    // below.
                    int itzCashBal = (int)cmd.ExecuteScalar();
                    lblItzCashBal.Text = itzCashBal.ToString();

                    // The same command object is reused with new text on the connection that is
                    // still open; the using block closes the connection after both queries.
                    cmd.CommandText = "SELECT (SELECT COALESCE(SUM(SummaryAmount), 0) as 'Airtel Total'" +
                        " FROM [SolreTor].[dbo].[Summary] where IsActive = 1 AND SummaryCategory = 'Money_Transfer' AND Account = 'Airtel') - " +
                        "(SELECT COALESCE(SUM(SummaryAmount), 0) as 'Airtel Transfer' From [SolreTor].[dbo].[Summary] where IsActive = 1 AND SummaryCategory = 'Money_Transfer' AND SummaryDescription = 'Transfer' AND Account = 'Airtel') AS Difference";
                    cmd.Connection = conn;
                    int airtelBal = (int)cmd.ExecuteScalar();
                    lblAirtelBal.Text = airtelBal.ToString();
                }
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
    }

}
