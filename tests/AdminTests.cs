using System;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace eProj.Tests
{
    public class AdminTests
    {
        // Adds an item of a kind with a picture and answers its id, read from its row's delete link.
        public static async Task<int> Add(Site admin, string addPage, string listPage, string delete, string item, string price = "10")
        {
            Assert.Equal("/admin", (await admin.Submit("admin/" + addPage, ("Item_Num", item), ("description", "new " + item), ("price", price), ("file", item + ".png"))).Path);
            string list = (await admin.Get("admin/" + listPage)).Text;
            Assert.Contains("<img src=\"/Images/" + item + ".png\"", list);
            return int.Parse(Regex.Match(list, item + ".*?/admin/" + delete + "/(\\d+)\"", RegexOptions.Singleline).Groups[1].Value);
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
                string item = Guid.NewGuid().ToString("N");
                int id = await Add(admin, addPage, listPage, delete, item);
                Assert.Equal(item + ".png", (await admin.Get("Images/" + item + ".png")).Text);

                string form = (await admin.Get("admin/" + update + "/" + id)).Text;
                Assert.Contains("action=\"/admin/" + confirm + "/" + id + "\"", form);
                Assert.Contains("value=\"" + item + "\"", form);
                var updated = await admin.Submit("admin/" + update + "/" + id, ("t1", "u" + item), ("t3", "changed"), ("t4", "20"), ("file", "u" + item + ".png"));
                Assert.Equal("/Admin/" + listPage, updated.Path);
                Assert.Matches("/Images/u" + item + ".png\".*?u" + item + ".*?changed.*?20.*?/" + delete + "/" + id + "\"", updated.Text.Replace("\n", ""));
                Assert.DoesNotContain("new " + item, updated.Text);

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
            string found = (await admin.Get("admin/searchBags?from=" + ids[0] + "&to=" + ids[1])).Text;
            var bags = JsonDocument.Parse(found).RootElement.EnumerateArray().Select(b => b.GetProperty("Id").GetInt32());
            Assert.Equal(ids.Take(2), bags.OrderBy(id => id));
        }

        [Fact]
        public async Task AdminLogoutLandsHome()
        {
            var admin = await Site.Admin();
            var home = await admin.Get("admin/logout");
            Assert.Equal("/", home.Path);
            Assert.Contains("eProj shop", home.Text);
        }
    }
}
