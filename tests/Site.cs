using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// The tests share one site and its one shopping cart: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eProj.Tests
{
    // One visitor of the running site (EPROJ_URL, set by test.sh), with its own cookies.
    public class Site
    {
        /// <summary>
        /// Each visitor keeps its own cookies, and so its own session.
        /// </summary>
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            // Used when EPROJ_URL is not set.
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("EPROJ_URL") ?? "http://127.0.0.1:8091/")
        };

        // Answers with the final page's path and text, after redirects.
        public async Task<(string Path, string Text)> Get(string path)
        {
            var response = await Client.GetAsync(path);
            // Redirects are followed, so this is the status of the final page, and RequestUri is
            // the last redirect target.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (response.RequestMessage.RequestUri.AbsolutePath, await response.Content.ReadAsStringAsync());
        }

        // Fills in the form of a page, with its antiforgery token, and posts it to the form's action;
        // a field named "file" is sent as a picture of that name, its bytes the name itself.
        public async Task<(string Path, string Text)> Submit(string page, params (string Name, string Value)[] fields)
        {
            string form = (await Get(page)).Text;
            // Only the first form on the page is read.
            string action = Regex.Match(form, "<form action=\"([^\"]*)\"").Groups[1].Value;
            // Relies on name, type and value appearing in that order, as MVC's AntiForgeryToken
            // writes them.
            string token = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            var content = new MultipartFormDataContent { { new StringContent(token), "__RequestVerificationToken" } };
            foreach (var field in fields)
                if (field.Name == "file")
                    content.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(field.Value)), "file", field.Value);
                else
                    content.Add(new StringContent(field.Value), field.Name);
            var response = await Client.PostAsync(action, content);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (response.RequestMessage.RequestUri.AbsolutePath, await response.Content.ReadAsStringAsync());
        }

        public Task<(string Path, string Text)> SignUp(string user, string password)
        {
            return Submit("Home/signup", ("user", user), ("password_", password));
        }

        public Task<(string Path, string Text)> LogIn(string user, string password)
        {
            return Submit("Home/Login", ("user", user), ("password_", password));
        }

        public static async Task<Site> Admin()
        {
            var site = new Site();
            // The result is not checked, since the admin may already exist.
            await site.SignUp("admin", "admin");
            Assert.Contains("Add items", (await site.LogIn("admin", "admin")).Text);
            return site;
        }
    }
}
