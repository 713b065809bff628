using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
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
    }
}
