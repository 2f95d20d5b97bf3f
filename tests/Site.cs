using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ads_Post.Tests
{
    // A browser on the running site: keeps its cookies, follows redirects and remembers where it landed.
    public class Site
    {
        static readonly string Url = Environment.GetEnvironmentVariable("ADS_POST_URL") ?? "http://127.0.0.1:8080";
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
        public string Path;

        public static string NewEmail() => Guid.NewGuid().ToString("N") + "@test.io";

        public string Get(string path) => Read(client.GetAsync(path));

        // fields: name, value, name, value, ...
        public string Post(string path, params string[] fields) =>
            Read(client.PostAsync(path, new FormUrlEncodedContent(Enumerable.Range(0, fields.Length / 2)
                .Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1])))));

        string Read(Task<HttpResponseMessage> request)
        {
            var response = request.Result;
            Path = response.RequestMessage.RequestUri.AbsolutePath;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public string SignUpAndLogIn(string email, string password = "secret")
        {
            Post("/Accounts/User_Register", "name", "Name " + email, "email", email, "password", password, "rememberme", "1");
            return Post("/Accounts/User_Login", "email", email, "password", password);
        }
    }
}
