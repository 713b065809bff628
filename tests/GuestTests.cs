using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    public class GuestTests
    {
        [Fact]
        public async Task GuestPagesShowTheirViewsAndLogoutLandsHome()
        {
            var site = new Site();
            Assert.Contains("eProj shop", (await site.Get("")).Text);
            Assert.Contains("<h2>Bags</h2>", (await site.Get("Home/bags")).Text);
            Assert.Contains("<h2>Shoes</h2>", (await site.Get("Home/shoes")).Text);
            Assert.Contains("<h2>Jewellery</h2>", (await site.Get("Home/Jewellery")).Text);
            Assert.Contains("<h2>Watches</h2>", (await site.Get("Home/Watch")).Text);
            // Logging out with no one logged in still leads home.
            var home = await site.Get("Home/logout");
            Assert.Equal("/", home.Path);
            Assert.Contains("eProj shop", home.Text);
        }
    }
}
