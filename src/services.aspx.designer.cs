namespace SolreTor
{
    public partial class services
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
