/*
 * Checks the pages a visitor sees without logging in, user sign-up, and user login with a correct
 * and a wrong password. Each test uses a new cookie-free Site and, where it signs up, a new email.
 * It asserts both the page text and the path where the redirects ended.
 */
using Xunit;

namespace Ads_Post.Tests
{
    public class VisitorTests
    {
        [Fact]
        public void Public_pages_render_with_their_links()
        {
            var site = new Site();
            // Each public page must carry a link to the sign-up page.
            foreach (var page in new[] { "/", "/Home/Work", "/Home/EMPPackages", "/Home/CusPackages", "/Home/Rules",
                "/Home/Contact", "/Home/ForgotPassword", "/Home/Login", "/Home/SignUp" })
                Assert.Contains("href=\"/Home/SignUp\"", site.Get(page));
        }

        [Fact]
        public void Sign_up_leads_to_login_and_the_user_can_log_in()
        {
            var site = new Site();
            var email = Site.NewEmail();
            // After the redirect, the registration response is the login form.
            Assert.Contains("name=\"password\"", site.Post("/Accounts/User_Register", "name", "Ann", "email", email, "password", "pw1", "rememberme", "1"));
            Assert.Equal("/Home/Login", site.Path);
            // The stored password must not equal the plain text.
            Assert.NotEqual("pw1", Site.StoredPassword("Users", email));
            site.Post("/Accounts/User_Login", "email", email, "password", "pw1");
            Assert.Equal("/User", site.Path);
        }

        [Fact]
        public void Log_in_opens_user_home_and_a_wrong_password_leads_to_sign_up()
        {
            var site = new Site();
            var email = Site.NewEmail();
            Assert.Contains("Waiting ads: ", site.SignUpAndLogIn(email));
            Assert.Equal("/User", site.Path);

            var stranger = new Site();
            stranger.Post("/Accounts/User_Login", "email", email, "password", "wrong");
            // A wrong password leads to sign-up, and this session still cannot open the user home
            // page.
            Assert.Equal("/Home/SignUp", stranger.Path);
            stranger.Get("/User/Index");
            Assert.Equal("/Home/Login", stranger.Path);
        }
    }
}
