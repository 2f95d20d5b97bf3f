using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ads_Post.Tests
{
    // A browser on the running site: keeps its cookies, follows redirects and remembers where it landed.
    public class Site
    {
        static readonly string Url = Environment.GetEnvironmentVariable("ADS_POST_URL") ?? "http://127.0.0.1:8080";
        readonly HttpClient client;
        public string Path, FileName = "picture.png";

        // The first admin signs up with no session; the tests' other admins are signed up by this one.
        public static readonly Site Admin = AdminLogIn(new Site(), NewEmail());

        public Site()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            client = new HttpClient(handler) { BaseAddress = new Uri(Url) };
        }

        public static string NewEmail() => Guid.NewGuid().ToString("N") + "@test.io";

        public string Get(string path) => Read(client.GetAsync(path));

        // fields: name, value, name, value, ...
        public string Post(string path, params string[] fields) =>
            Read(client.PostAsync(path, new FormUrlEncodedContent(Enumerable.Range(0, fields.Length / 2)
                .Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1])))));

        // A multipart form with a file under fileField, as the ad and profile forms post it.
        public string PostWithFile(string path, string fileField, byte[] file, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new StringContent(fields[i + 1]), fields[i]);
            form.Add(new ByteArrayContent(file), fileField, FileName);
            return Read(client.PostAsync(path, form));
        }

        public static void PostAd(string title)
        {
            Admin.PostWithFile("/Admin/do_Post_Ad", "ImageFile", Encoding.UTF8.GetBytes(title), "title", title,
                "desc", "About " + title, "Post_Date", "2026-01-02", "Date_Of_Done", "2026-02-03");
            Assert.Equal("/Admin/Dashboard", Admin.Path);
        }

        // Lists that show only a few ads (All_Ads, the user home) then show the next ad posted.
        public static void DeactivateAllAds()
        {
            foreach (Match active in Regex.Matches(Admin.Get("/Admin/Active_Ads"), @"Deactivate_Ad/(\d+)"))
                Admin.Get("/Admin/Deactivate_Ad/" + active.Groups[1].Value);
        }

        public static string Find(string html, string pattern) => Regex.Match(html, pattern).Groups[1].Value;

        string Read(Task<HttpResponseMessage> request)
        {
            var response = request.Result;
            Path = response.Headers.Location?.OriginalString ?? response.RequestMessage.RequestUri.AbsolutePath;
            Assert.True(response.StatusCode < HttpStatusCode.BadRequest, response.StatusCode.ToString());
            return response.Content.ReadAsStringAsync().Result;
        }

        public static Site AdminLogIn(Site by, string email)
        {
            by.Post("/Accounts/Admin_Register", "name", "Admin " + email, "email", email, "password", "pw", "rememberme", "1");
            Assert.Equal("/Home/Login", by.Path);
            var admin = new Site();
            admin.Post("/Accounts/Admin_Login", "email", email, "password", "pw");
            Assert.Equal("/Admin/Dashboard", admin.Path);
            return admin;
        }

        // The password column of the site's database (ADS_POST_DB) for this email.
        public static string StoredPassword(string table, string email)
        {
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", Environment.GetEnvironmentVariable("ADS_POST_DB") +
                $" \"select password from {table} where email = '{email}'\"") { UseShellExecute = false, RedirectStandardOutput = true });
            return sqlite.StandardOutput.ReadToEnd().Trim();
        }

        public string SignUpAndLogIn(string email)
        {
            Post("/Accounts/User_Register", "name", "Name " + email, "email", email, "password", "secret", "rememberme", "1");
            return Post("/Accounts/User_Login", "email", email, "password", "secret");
        }
    }
}
