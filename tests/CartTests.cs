using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    // Every test that touches the one shopping cart that all customers share stays in this class.
    public class CartTests
    {
        [Fact]
        public async Task CustomerFillsTheCartChecksOutAndLogoutEmptiesIt()
        {
            var admin = await Site.Admin();
            var customer = new Site();
            string name = "c" + Guid.NewGuid().ToString("N");
            await customer.SignUp(name, "pw");
            Assert.Contains("View cart", (await customer.LogIn(name, "pw")).Text);

            var items = new string[4];
            string addBag = null;
            int i = 0;
            // Prices 1, 2, 4 and 8 sum to 15, and any missing item gives another total.
            foreach (var (addPage, listPage, delete, customerList, price) in new[]
            {
                ("AddBags", "DeleteBags", "deleteBag", "bags", "1"),
                ("AddShoes", "DeleteShoes", "deleteShoe", "shoes", "2"),
                ("AddJewellery", "DeleteJewel", "deleteJewels", "Jewellery", "4"),
                ("AddWatches", "DeleteWatch", "deleteWatches", "Watch", "8")
            })
            {
                string item = items[i++] = Guid.NewGuid().ToString("N");
                await AdminTests.Add(admin, addPage, listPage, delete, item, price);
                string list = (await customer.Get("customer/" + customerList)).Text;
                string addToCart = Regex.Match(list, item + ".*?href=\"([^\"]*)\">Add to cart", RegexOptions.Singleline).Groups[1].Value;
                Assert.Equal("/customer/ViewCart", (await customer.Get(addToCart)).Path);
                // The bag's add-to-cart link is kept to retry as a guest and after logout.
                addBag = addBag ?? addToCart;
            }
            // A new Site has no cookies, so it acts as a guest.
            Assert.Equal("/Home/Login", (await new Site().Get(addBag)).Path);
            Assert.Equal("/Home/Login", (await new Site().Get("customer/CheckOut")).Path);

            string cart = (await customer.Get("customer/ViewCart")).Text;
            foreach (string item in items)
                Assert.Contains(item, cart);
            string checkOut = (await customer.Get("customer/CheckOut")).Text;
            Assert.Contains("Total: 15", checkOut);

            // Logout must empty the cart, which is checked after logging in again.
            Assert.Equal("/", (await customer.Get("customer/logout")).Path);
            Assert.Equal("/Home/Login", (await customer.Get(addBag)).Path);
            await customer.LogIn(name, "pw");
            cart = (await customer.Get("customer/ViewCart")).Text;
            foreach (string item in items)
                Assert.DoesNotContain(item, cart);
        }
    }
}
