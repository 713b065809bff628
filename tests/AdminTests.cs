using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    public class AdminTests
    {
        // Adds an item of a kind with a picture and answers its id, read from its row's delete link.
        public static async Task<int> Add(Site admin, string addPage, string listPage, string delete, string item, string price = "10", string file = null)
        {
            Assert.Equal("/admin", (await admin.Submit("admin/" + addPage, ("Item_Num", item), ("description", "new " + item), ("price", price), ("file", file ?? item + ".png"))).Path);
            string list = (await admin.Get("admin/" + listPage)).Text;
            // Singleline lets .*? cross rows, and being lazy it stops at the first delete link
            // after the item's name: "/admin/deleteBag/42\"" gives 42.
            return int.Parse(Regex.Match(list, item + ".*?/admin/" + delete + "/(\\d+)\"", RegexOptions.Singleline).Groups[1].Value);
        }

        // The picture in the row of an item of a list.
        static string Picture(string list, string item)
        {
            // The picture cell must come right before the cell holding the item number. The
            // capture is the image path, or empty when no row matches.
            return Regex.Match(list, "<img src=\"([^\"]*)\"[^<]*</td>\\s*<td>" + item + "<").Groups[1].Value;
        }

        [Fact]
        public async Task AdminAddsListsUpdatesAndDeletesEachKind()
        {
            var admin = await Site.Admin();
            foreach (var (addPage, listPage, delete, update, confirm) in new[]
            {
                ("AddBags", "DeleteBags", "deleteBag", "updateBag", "updateConfirmBag"),
                ("AddShoes", "DeleteShoes", "deleteShoe", "updateShoe", "updateConfirmShoe"),
                ("AddJewellery", "DeleteJewel", "deleteJewels", "updateJewel", "updateConfirmJewel"),
                ("AddWatches", "DeleteWatch", "deleteWatches", "updateWatch", "updateConfirmWatch")
            })
            {
                // Thirty-two hex digits, new each run, so rows left by earlier runs never match.
                string item = Guid.NewGuid().ToString("N");
                int id = await Add(admin, addPage, listPage, delete, item);
                // The served picture must hold the uploaded bytes, which are its file name.
                Assert.Equal(item + ".png", (await admin.Get(Picture((await admin.Get("admin/" + listPage)).Text, item))).Text);

                string form = (await admin.Get("admin/" + update + "/" + id)).Text;
                Assert.Contains("action=\"/admin/" + confirm + "/" + id + "\"", form);
                Assert.Contains("value=\"" + item + "\"", form);
                var updated = await admin.Submit("admin/" + update + "/" + id, ("Item_Num", "u" + item), ("description", "changed"), ("price", "20"), ("file", "u" + item + ".png"));
                Assert.Equal("/Admin/" + listPage, updated.Path);
                // Newlines are dropped because this match has no Singleline option. The order ties
                // number, description, price and delete link to one row.
                Assert.Matches("u" + item + ".*?changed.*?20.*?/" + delete + "/" + id + "\"", updated.Text.Replace("\n", ""));
                Assert.DoesNotContain("new " + item, updated.Text);
                string picture = Picture(updated.Text, "u" + item);
                Assert.Equal("u" + item + ".png", (await admin.Get(picture)).Text);
                // Posting again without a file must keep the picture saved before.
                updated = await admin.Submit("admin/" + update + "/" + id, ("Item_Num", "u" + item), ("description", "changed"), ("price", "20"));
                Assert.Equal(picture, Picture(updated.Text, "u" + item));

                var deleted = await admin.Get("admin/" + delete + "/" + id);
                Assert.Equal("/Admin/" + listPage, deleted.Path);
                Assert.DoesNotContain(item, deleted.Text);
            }
        }

        [Fact]
        public async Task SearchBagsReturnsTheBagsWhoseIdLiesInTheRange()
        {
            var admin = await Site.Admin();
            int[] ids = new int[3];
            for (int i = 0; i < 3; i++)
                ids[i] = await Add(admin, "AddBags", "DeleteBags", "deleteBag", Guid.NewGuid().ToString("N"));
            // Tests run one at a time, so no other bag gets an id between these two. Both ends are
            // inclusive: exactly the first two of the three come back.
            string found = (await admin.Get("admin/searchBags?from=" + ids[0] + "&to=" + ids[1])).Text;
            var bags = JsonDocument.Parse(found).RootElement.EnumerateArray().Select(b => b.GetProperty("Id").GetInt32());
            Assert.Equal(ids.Take(2), bags.OrderBy(id => id));
        }

        [Fact]
        public async Task PricesMustBeWholeAndPicturesOfOneNameStayApart()
        {
            var admin = await Site.Admin();
            // A price of 7.50 is not whole and must be answered with 400 Bad Request.
            var content = new MultipartFormDataContent { { new StringContent("b"), "Item_Num" }, { new StringContent("7.50"), "price" }, { new ByteArrayContent(new byte[] { 1 }), "file", "b.png" } };
            Assert.Equal(HttpStatusCode.BadRequest, (await admin.Client.PostAsync("admin/addBagsValidate", content)).StatusCode);
            string first = Guid.NewGuid().ToString("N"), second = Guid.NewGuid().ToString("N");
            await Add(admin, "AddBags", "DeleteBags", "deleteBag", first, file: "bag.png");
            await Add(admin, "AddBags", "DeleteBags", "deleteBag", second, file: "bag.png");
            string list = (await admin.Get("admin/DeleteBags")).Text;
            // Two uploads named bag.png must get different paths, so the second does not overwrite
            // the first.
            Assert.NotEqual(Picture(list, first), Picture(list, second));
        }

        [Fact]
        public async Task OnlyTheLoggedInAdminReachesAdminPages()
        {
            // A guest and a logged-in customer are both sent to the login page.
            Assert.Equal("/Home/Login", (await new Site().Get("admin/DeleteBags")).Path);
            var customer = new Site();
            string name = "c" + Guid.NewGuid().ToString("N");
            await customer.SignUp(name, "pw");
            await customer.LogIn(name, "pw");
            Assert.Equal("/Home/Login", (await customer.Get("admin/DeleteBags")).Path);

            var admin = await Site.Admin();
            var home = await admin.Get("admin/logout");
            Assert.Equal("/", home.Path);
            Assert.Contains("eProj shop", home.Text);
            // After logout the admin's cookies no longer reach admin pages.
            Assert.Equal("/Home/Login", (await admin.Get("admin/DeleteBags")).Path);
        }
    }
}
