// Stand-in for Microsoft.Reporting.WebForms (the ReportViewer control), which is not served here.
// It renders no report layout: each data source becomes a plain HTML table of its DataSet's Fields.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public DataTable Value { get; set; }
    }

    public class LocalReport
    {
        public string ReportPath { get; set; }
        public List<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
    }

    public class ReportViewer : WebControl
    {
        /// <summary>
        /// ProcessingMode is stored but never read here, so Remote still renders LocalReport,
        /// whereas the real control renders its ServerReport in Remote mode.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; } = new LocalReport();

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (LocalReport.ReportPath == null)
                return;
            XElement report = XDocument.Load(LocalReport.ReportPath).Root;
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                XElement dataSet = report.Descendants().FirstOrDefault(e => e.Name.LocalName == "DataSet" && (string)e.Attribute("Name") == source.Name);
                if (dataSet == null)
                    throw new InvalidOperationException("The report has no DataSet named '" + source.Name + "'.");
                XElement[] fields = dataSet.Descendants().Where(e => e.Name.LocalName == "Field").ToArray();
                string[] columns = fields.Select(field => field.Elements().First(e => e.Name.LocalName == "DataField").Value).ToArray();
                writer.Write("<table border=\"1\" data-source=\"" + source.Name + "\"><tr>");
                foreach (XElement field in fields)
                    writer.Write("<th>" + HttpUtility.HtmlEncode((string)field.Attribute("Name")) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow row in source.Value.Rows)
                {
                    writer.Write("<tr>");
                    foreach (string column in columns)
                        writer.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(row[column], CultureInfo.InvariantCulture)) + "</td>");
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}
