/*
 * Tests admin sign-up, login, logout, the profile, the user list and status posts against the
 * running site. Each test has a fresh email, and only a signed-in admin (Site.Admin) can register
 * another admin. SignUpAndLogIn replaces the shared session with a new admin's own session and
 * returns that admin's dashboard. Stranger sessions carry no cookies, and the tests expect them to
 * be sent back to /Admin.
 */
using System;
using System.Text;
using Xunit;

namespace Ads_Post.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// This field is not readonly because SignUpAndLogIn swaps in the new admin's session.
        /// </summary>
        Site site = Site.Admin;
        readonly string email = Site.NewEmail();

        string SignUpAndLogIn()
        {
            site = Site.AdminLogIn(Site.Admin, email);
            return site.Get("/Admin/Dashboard");
        }

        [Fact]
        public void Admin_sign_up_lets_the_admin_log_in()
        {
            Assert.Contains("Admin " + email, SignUpAndLogIn());
            // The database column must not hold the password as plain text.
            Assert.NotEqual("pw", Site.StoredPassword("Admins", email));
        }

        [Fact]
        public void Admin_actions_and_admin_sign_up_need_an_admin_session()
        {
            var stranger = new Site();
            stranger.PostWithFile("/Admin/do_Post_Ad", "ImageFile", new byte[1], "title", email, "desc", "d",
                "Post_Date", "2026-01-02", "Date_Of_Done", "2026-02-03");
            Assert.Equal("/Admin", stranger.Path);
            Assert.DoesNotContain(email, site.Get("/Admin/Active_Deactive_Ads"));

            // A sign-up without an admin session must create no account, so the login that follows
            // lands on /Admin.
            stranger.Post("/Accounts/Admin_Register", "name", "Admin " + email, "email", email, "password", "pw", "rememberme", "1");
            stranger.Post("/Accounts/Admin_Login", "email", email, "password", "pw");
            Assert.Equal("/Admin", stranger.Path);
        }

        [Fact]
        public void Dashboard_needs_an_admin_session()
        {
            SignUpAndLogIn();
            var stranger = new Site();
            stranger.Post("/Accounts/Admin_Login", "email", email, "password", "wrong");
            Assert.Equal("/Admin", stranger.Path);
            stranger.Get("/Admin/Dashboard");
            Assert.Equal("/Admin", stranger.Path);

            // After logout the same cookies no longer open the dashboard.
            site.Get("/Accounts/Admin_Logout");
            site.Get("/Admin/Dashboard");
            Assert.Equal("/Admin", site.Path);
        }

        [Fact]
        public void Update_profile_saves_the_fields_and_the_image()
        {
            // The admin's id is read from the profile link on the dashboard.
            string id = Site.Find(SignUpAndLogIn(), @"Update_Profile/(\d+)");
            Assert.Contains("value=\"" + email + "\"", site.Get("/Admin/Update_Profile/" + id));
            site.PostWithFile("/Admin/Update_Profile/" + id, "File", Encoding.UTF8.GetBytes("face"),
                "name", "New Name", "email", email, "con_number", "0300-1234567", "address", "12 Main Road");
            Assert.Equal("/Admin/Dashboard", site.Path);
            var profile = site.Get("/Admin/Admin_Profile/" + id);
            Assert.Contains("New Name", profile);
            Assert.Contains("0300-1234567", profile);
            Assert.Contains("12 Main Road", profile);
            var image = Site.Find(profile, "src=\"(/Images/picture[^\"]+)\"");
            Assert.Equal("face", site.Get(image));
            // An update with no file and with empty contact fields must keep the earlier image.
            site.Post("/Admin/Update_Profile/" + id, "name", "Newer Name", "email", email, "con_number", "", "address", "");
            Assert.Contains(image, site.Get("/Admin/Admin_Profile/" + id));
        }

        [Fact]
        public void Users_list_links_to_the_user_detail()
        {
            // Signs up a new user so the list holds a known name.
            new Site().SignUpAndLogIn(email);
            // The link must be followed directly by that user's name, which SignUpAndLogIn builds
            // as "Name " plus the email.
            string id = Site.Find(site.Get("/Admin/Users_List"), @"User_Detail/(\d+)"">Name " + email);
            Assert.Contains("Email: " + email, site.Get("/Admin/User_Detail/" + id));
        }

        [Fact]
        public void A_posted_status_is_listed()
        {
            var status = "Status " + Guid.NewGuid().ToString("N");
            // The page returned after the post must already list the new status.
            Assert.Contains(status, site.Post("/Admin/Status", "status", status));
            Assert.Equal("/Admin/Status", site.Path);
        }
    }
}
