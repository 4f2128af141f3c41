namespace SolreTor
{
    public partial class contact
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
