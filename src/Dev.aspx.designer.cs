namespace SolreTor
{
    public partial class Dev
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.TextBox txtDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlAccount;
        protected global::System.Web.UI.WebControls.TextBox txtDoS;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnFind;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.Button btnReport;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSummaryID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUpdatedDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAccount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLocationPrev;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCategoryPrev;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDescPrev;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDosPrev;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAmountPrev;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAccountPrev;
        protected global::System.Web.UI.WebControls.GridView SummaryGrid;
    }
}
