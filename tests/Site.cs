using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    // One visitor of the running site (EPROJ_URL, set by test.sh), with its own cookies.
    public class Site
    {
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("EPROJ_URL") ?? "http://127.0.0.1:8091/")
        };

        // Answers with the final page's path and text, after redirects.
        public async Task<(string Path, string Text)> Get(string path)
        {
            var response = await Client.GetAsync(path);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (response.RequestMessage.RequestUri.AbsolutePath, await response.Content.ReadAsStringAsync());
        }

        // Fills in the form of a page, with its antiforgery token, and posts it to the form's action.
        public async Task<(string Path, string Text)> Submit(string page, params (string Name, string Value)[] fields)
        {
            string form = (await Get(page)).Text;
            string action = Regex.Match(form, "<form action=\"([^\"]*)\"").Groups[1].Value;
            string token = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            var values = fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)).Append(new KeyValuePair<string, string>("__RequestVerificationToken", token));
            var response = await Client.PostAsync(action, new FormUrlEncodedContent(values));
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
    }
}
