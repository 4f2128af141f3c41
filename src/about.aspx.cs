/*
 * Code-behind for a static page; its Page_Load is empty, so no server code runs.
 */
using System;
using System.Web.UI;

namespace SolreTor
{
    public partial class about : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
