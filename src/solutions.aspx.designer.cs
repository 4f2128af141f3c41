namespace SolreTor
{
    public partial class solutions
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnLogin;
    }
}
