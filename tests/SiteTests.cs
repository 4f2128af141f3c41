/*
 * Checks that each public page answers with its h1 heading, and that the login button on
 * solutions.aspx and Login1.aspx sends the browser on to Dev.aspx.
 */
using Xunit;

namespace SolreTor.Tests
{
    public class SiteTests
    {
        [Theory]
        [InlineData("", "SolreTor")]
        [InlineData("about.aspx", "About")]
        [InlineData("services.aspx", "Services")]
        [InlineData("solutions.aspx", "Solutions")]
        [InlineData("contact.aspx", "Contact")]
        [InlineData("Login1.aspx", "Login")]
        [InlineData("Test.aspx", "Test")]
        [InlineData("Test1.aspx", "Test1")]
        public void PageAnswersWithItsHeading(string page, string heading)
        {
            Assert.Contains("<h1>" + heading + "</h1>", Site.Get(page));
        }

        [Theory]
        [InlineData("solutions.aspx")]
        [InlineData("Login1.aspx")]
        public void LoginSendsOnToDev(string page)
        {
            // The target is read from the Location header because Site does not follow redirects.
            Assert.Equal("/Dev.aspx", Site.Post(page, Site.Get(page), "btnLogin").Headers.Location.OriginalString);
        }
    }
}
