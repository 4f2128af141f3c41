/*
 * Code-behind for a page whose login button redirects to Dev.aspx; its page load does nothing.
 */
using System;
using System.Web.UI;

namespace SolreTor
{
    public partial class solutions : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnLogin_Click1(object sender, EventArgs e)
        {
            Response.Redirect("Dev.aspx");
        }
    }
}
