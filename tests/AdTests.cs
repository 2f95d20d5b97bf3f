/*
 * Drives the ad pages as the shared admin session and checks what each page shows after posting,
 * deactivating, activating and updating ads. Every test gets its own GUID title, so text checks
 * and regex searches match only that test's ads even while older ads remain on the site. Post
 * submits an ad through Site.PostAd and then reads the ad's id back from the combined list. The
 * tests that need the new ad on a short list first deactivate every active ad.
 */
using System;
using System.Text;
using Xunit;

namespace Ads_Post.Tests
{
    public class AdTests
    {
        /// <summary>
        /// Site.Admin is one static session shared by every test class, so a setting changed on it
        /// stays changed for later tests.
        /// </summary>
        readonly Site site = Site.Admin;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a new title.
        /// </summary>
        readonly string title = "Ad " + Guid.NewGuid().ToString("N");

        string Post(string title)
        {
            Site.PostAd(title);
            // The lazy [\s\S]*? crosses line breaks and stops at the first Ad_Detail id after the
            // title. If nothing matches, Find returns an empty string.
            return Site.Find(site.Get("/Admin/Active_Deactive_Ads"), title + @"[\s\S]*?Ad_Detail/(\d+)");
        }

        [Fact]
        public void A_posted_ad_is_listed_and_its_image_is_served()
        {
            // All_Ads shows only a few ads, so clearing the active ones lets the new ad appear
            // there.
            Site.DeactivateAllAds();
            string id = Post(title);
            Assert.Contains(title + " (Active)", site.Get("/Admin/All_Ads"));
            var image = Site.Find(site.Get("/Admin/Ad_Detail/" + id), "src=\"(/Images/[^\"]+)\"");
            // PostAd uploads the title's UTF-8 bytes as the image, so the served file must read
            // back as the title.
            Assert.Equal(title, site.Get(image));
        }

        [Fact]
        public void Ad_lists_select_by_state()
        {
            string active = title + "a", deactive = title + "d";
            Post(active);
            // Posts the second ad and deactivates it by the id that Post returns.
            site.Get("/Admin/Deactivate_Ad/" + Post(deactive));
            var list = site.Get("/Admin/Active_Ads");
            Assert.Contains(active, list);
            Assert.DoesNotContain(deactive, list);
            list = site.Get("/Admin/Deactive_Ads");
            Assert.Contains(deactive, list);
            Assert.DoesNotContain(active, list);
            list = site.Get("/Admin/Active_Deactive_Ads");
            Assert.Contains(active, list);
            Assert.Contains(deactive, list);
        }

        [Fact]
        public void Deactivate_and_activate_move_an_ad()
        {
            var user = new Site();
            user.SignUpAndLogIn(Site.NewEmail());
            string id = Post(title);
            site.Get("/Admin/Deactivate_Ad/" + id);
            // The client follows the redirect, so Path is where it ended.
            Assert.Equal("/Admin/All_Ads", site.Path);
            Assert.DoesNotContain(title, site.Get("/Admin/Active_Ads"));
            Assert.Contains(title + " (Deactive)", site.Get("/Admin/Deactive_Ads"));
            // A user session must not see a deactivated ad.
            Assert.DoesNotContain(title, user.Get("/User/View_Ad"));

            site.Get("/Admin/Activate_Ad/" + id);
            Assert.Contains(title, site.Get("/Admin/Active_Ads"));
            Assert.Contains(title, user.Get("/User/View_Ad"));
        }

        [Fact]
        public void Update_ad_saves_the_fields_and_the_new_image()
        {
            string id = Post(title);
            // The form shows the Post_Date that PostAd sent.
            Assert.Contains("value=\"2026-01-02\"", site.Get("/Admin/Update_Ad/" + id));
            site.PostWithFile("/Admin/Update_Ad/" + id, "File", Encoding.UTF8.GetBytes("new image"),
                "title", title + " new", "desc", "New text", "Post_Date", "2026-05-06", "Date_Of_Done", "2026-07-08");
            Assert.Equal("/Admin/All_Ads", site.Path);
            var detail = site.Get("/Admin/Ad_Detail/" + id);
            Assert.Contains(title + " new", detail);
            Assert.Contains("New text", detail);
            Assert.Contains("2026-05-06 - 2026-07-08", detail);
            Assert.Equal("new image", site.Get(Site.Find(detail, "src=\"(/Images/[^\"]+)\"")));
            // This update sends no file, and the next line checks that the earlier image is kept.
            site.Post("/Admin/Update_Ad/" + id, "title", title, "desc", "d", "Post_Date", "2026-05-06", "Date_Of_Done", "2026-07-08");
            Assert.Equal("new image", site.Get(Site.Find(site.Get("/Admin/Ad_Detail/" + id), "src=\"(/Images/[^\"]+)\"")));
        }

        [Fact]
        public void An_upload_that_is_no_image_is_refused()
        {
            // PostWithFile sends this name as the upload's file name.
            site.FileName = "notes.txt";
            // Read asserts a status below 400, so a refusal shows up as an assertion exception
            // whose message is the status name. Record.Exception captures it.
            var refused = Record.Exception(() => Post(title));
            // The name is reset before any assertion can fail, because site is the shared admin
            // object.
            site.FileName = "picture.png";
            Assert.Contains("BadRequest", refused?.Message);
            Assert.DoesNotContain(title, site.Get("/Admin/Active_Deactive_Ads"));
        }

        [Fact]
        public void Ad_detail_shows_the_ad()
        {
            var detail = site.Get("/Admin/Ad_Detail/" + Post(title));
            Assert.Contains("<h2>" + title + "</h2>", detail);
            Assert.Contains("About " + title, detail);
            Assert.Contains("2026-01-02 - 2026-02-03", detail);
            // The stored image name keeps the uploaded name's picture prefix and .png ending.
            Assert.Matches("src=\"/Images/picture[^\"]*.png\"", detail);
        }
    }
}
