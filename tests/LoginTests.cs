using System;
using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    public class LoginTests
    {
        [Fact]
        public async Task SignedUpCustomerAndAdminLogIn()
        {
            var site = new Site();
            string name = "c" + Guid.NewGuid().ToString("N");
            Assert.Equal("/Home/Login", (await site.SignUp(name, "pw")).Path);
            // "true" means the name is taken.
            Assert.Equal("true", (await site.Get("Home/CheckUserName?UserName=" + name)).Text);
            Assert.Equal("/Customer", (await site.LogIn(name, "pw")).Path);
            // The result is not checked, since the admin may already exist from another test.
            await site.SignUp("admin", "admin");
            Assert.Equal("/Admin", (await new Site().LogIn("admin", "admin")).Path);
        }

        [Fact]
        public async Task WrongPasswordOrEmptyFieldIsRefused()
        {
            var site = new Site();
            string name = "c" + Guid.NewGuid().ToString("N");
            await site.SignUp(name, "pw");
            // Signing up a taken name returns to the signup page.
            Assert.Equal("/Home/Signup", (await site.SignUp(name, "wrong")).Path);
            var refused = await site.LogIn(name, "wrong");
            Assert.Equal("/Home/signup", refused.Path);
            Assert.Contains("User Not found", refused.Text);
            // An empty password keeps the visitor on the login page.
            Assert.Equal("/Home/Login", (await site.LogIn(name, "")).Path);
            string unsaved = "c" + Guid.NewGuid().ToString("N");
            // An empty password at signup saves nothing, so the name stays free.
            Assert.Equal("/Home/Signup", (await site.SignUp(unsaved, "")).Path);
            Assert.Equal("false", (await site.Get("Home/CheckUserName?UserName=" + unsaved)).Text);
        }
    }
}
