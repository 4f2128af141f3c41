/*
 * Code-behind for a login page: its button redirects to Dev.aspx, and page load does nothing.
 */
using System;
using System.Web.UI;

namespace SolreTor
{
    public partial class Login1 : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            Response.Redirect("Dev.aspx");
        }
    }
}
