namespace SolreTor
{
    public partial class Report
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlAccount;
        protected global::System.Web.UI.WebControls.TextBox txtDoS;
        protected global::System.Web.UI.WebControls.Button btnGenerate;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnMTBal;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblAirtelBal;
        protected global::System.Web.UI.WebControls.Label lblItzCashBal;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Microsoft.Reporting.WebForms.ReportViewer rptSample;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClickMT;
    }
}
