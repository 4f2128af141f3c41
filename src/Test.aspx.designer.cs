namespace SolreTor
{
    public partial class Test
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList ddlLocation;

        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;

        protected global::System.Web.UI.WebControls.TextBox txtDesc;

        protected global::System.Web.UI.WebControls.DropDownList ddlDesc;

        protected global::System.Web.UI.WebControls.DropDownList ddlAccount;

        protected global::System.Web.UI.WebControls.TextBox txtDoS;

        protected global::System.Web.UI.WebControls.TextBox txtAmount;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.GridView SummaryGrid;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSummaryID;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAccount;
    }
}
