using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eProj.Models
{
    public class jewelRepository:IJewelRepository
    {
        Database1Entities5 db = new Database1Entities5();

        public void Add(jewel b)
        {
            db.jewels.Add(b);
            db.SaveChanges();
        }
        public void delete(int id)
        {
            jewel b = db.jewels.Find(id);
            db.jewels.Remove(b);
            db.SaveChanges();
        }

        public void update(jewel b, int id)
        {
            jewel b1 = db.jewels.Find(id);
            b1.Item_Num = b.Item_Num;
            b1.descriptiom = b.descriptiom;
            b1.image = b.image;
            b1.price = b.price;
            db.SaveChanges();
        }
        public jewel findId(int id)
        {
            jewel b = db.jewels.Find(id);
            if (b != null)
                return b;
            else
                return null;

        }
        public List<jewel> showList()
        {
            return db.jewels.ToList();
        }

        public void addJewelToCart(string username, int id)
        {
            jewel j = db.jewels.Find(id);
            shoppingCart scart = new shoppingCart();
            scart.userName = username;
            scart.Id = j.Id;
            scart.Item_Num = j.Item_Num;
            scart.image = j.image;
            scart.description = j.descriptiom;
            scart.price = j.price;
            db.shoppingCarts.Add(scart);
            db.SaveChanges();
        }
    }
}
