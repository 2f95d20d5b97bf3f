/*
 * Tests the user pages as a new user, who signs up and logs in when each test's instance is built.
 * Ads are posted through the shared admin. Count reads the waiting or selected total from the user
 * home page, and tests compare it before and after an action.
 */
using System;
using Xunit;

namespace Ads_Post.Tests
{
    public class UserTests
    {
        readonly Site site = new Site();
        readonly string title = "Ad " + Guid.NewGuid().ToString("N");
        readonly string email = Site.NewEmail();

        /// <summary>
        /// Parses "&lt;name&gt; ads: N" from the home page. int.Parse throws when the text is
        /// missing, because Find then returns an empty string.
        /// </summary>
        int Count(string name) => int.Parse(Site.Find(site.Get("/User/Index"), name + @" ads: (\d+)"));

        public UserTests()
        {
            site.SignUpAndLogIn(email);
        }

        [Fact]
        public void User_home_counts_and_lists_a_new_waiting_ad()
        {
            // The home page lists only a few ads, so the other active ads are cleared first and
            // the new one shows.
            Site.DeactivateAllAds();
            int waiting = Count("Waiting");
            Site.PostAd(title);
            Assert.Equal(waiting + 1, Count("Waiting"));
            Assert.Contains(title, site.Get("/User/Index"));
        }

        [Fact]
        public void View_ad_lists_an_active_ad_nobody_took()
        {
            Site.PostAd(title);
            Assert.Contains(title, site.Get("/User/View_Ad"));
        }

        [Fact]
        public void Select_post_gives_the_ad_to_the_user()
        {
            Site.PostAd(title);
            int waiting = Count("Waiting"), selected = Count("Selected");
            // Takes the first Select_Post id after this ad's title.
            string id = Site.Find(site.Get("/User/View_Ad"), title + @"[\s\S]*?Select_Post/(\d+)");
            Assert.Contains(title, site.Get("/User/Select_Post/" + id));
            Assert.Equal("/User/Selected_Ads", site.Path);
            Assert.DoesNotContain(title, site.Get("/User/View_Ad"));
            // Selecting moves one ad from waiting to selected. For example, 5 waiting and 2
            // selected become 4 and 3.
            Assert.Equal(waiting - 1, Count("Waiting"));
            Assert.Equal(selected + 1, Count("Selected"));
            var other = new Site();
            other.SignUpAndLogIn(Site.NewEmail());
            // Another user must not see the ad this user has taken.
            Assert.DoesNotContain(title, other.Get("/User/Select_Post/" + id));
        }

        [Fact]
        public void User_profile_shows_the_logged_in_user()
        {
            string id = Site.Find(site.Get("/User/Index"), @"User_Profile/(\d+)");
            var profile = site.Get("/User/User_Profile/" + id);
            Assert.Contains("Name " + email, profile);
            Assert.Contains("Email: " + email, profile);
        }

        [Fact]
        public void Log_out_closes_the_user_pages()
        {
            site.Get("/Accounts/User_Logout");
            // Logout ends on the home page, and the user pages then send the visitor to login.
            Assert.Equal("/", site.Path);
            site.Get("/User/Index");
            Assert.Equal("/Home/Login", site.Path);
        }
    }
}
