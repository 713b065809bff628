/*
 * Data access for bags over its own Database1Entities5 context, and every write calls SaveChanges
 * at once. Find looks up rows by primary key, so delete, update, findId and addBagToCart act on
 * the row with that Id. addBagToCart copies the bag's fields into a new shoppingCart row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eProj.Models
{
    public class bagRepository:IBagsRepository
    {
        Database1Entities5 db = new Database1Entities5();


     public  void Add(bag b)
        {
            db.bags.Add(b);
            db.SaveChanges();
        }
      public   void delete(int id)
        {
            // Find returns null for an unknown id, and Remove then throws.
            bag b = db.bags.Find(id);
            db.bags.Remove(b);
            db.SaveChanges();
        }

       public void update(bag b,int id)
        {
            // The tracked row is changed in place and saved, so the passed bag's own Id is
            // ignored.
            bag b1 = db.bags.Find(id);
            b1.Item_Num = b.Item_Num;
            b1.description = b.description;
            b1.image = b.image;
            b1.price = b.price;
            db.SaveChanges();
        }
        public bag findId(int id)
        {
            bag b = db.bags.Find(id);
            if (b != null)
                return b;
            else
                return null;
    
        }
        public List<bag> showListPartial(string from,string to)
        {
            // Both bounds must parse as integers or int.Parse throws; the range is inclusive, so
            // "3" and "5" return bags with Ids 3, 4 and 5.
            int from1 = int.Parse(from);
            int to1 = int.Parse(to);
            var list = db.bags.Where(s => s.Id >= from1 && s.Id <= to1);
            if(list!= null)
            return list.ToList();
            return db.bags.ToList();
        }
        public void addBagToCart(string username,int id)
        {
            bag b = db.bags.Find(id);
            shoppingCart scart = new shoppingCart();
            scart.userName = username;
            // The cart row reuses the bag's Id along with copies of its other fields and the
            // buyer's name.
            scart.Id = b.Id;
            scart.Item_Num = b.Item_Num;
            scart.image = b.image;
            scart.description = b.description;
            scart.price = b.price;
            db.shoppingCarts.Add(scart);
            db.SaveChanges();
        }
        public List<bag> showList()
        {
            return db.bags.ToList();
        }
    }
}
