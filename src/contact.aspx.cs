/*
 * Code-behind for a static page whose empty Page_Load runs no server code.
 */
using System;
using System.Web.UI;

namespace SolreTor
{
    public partial class contact : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
