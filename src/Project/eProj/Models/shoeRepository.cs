/*
 * Data access for shoes over its own context, and every write calls SaveChanges immediately. It
 * mirrors the bag repository: Find by primary key drives delete, update, findId and addShoeToCart.
 * addShoeToCart copies the shoe's fields into a new shoppingCart row for the given user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eProj.Models
{
    public class shoeRepository:IShoesRepository
    {
        Database1Entities5 db = new Database1Entities5();

        public void Add(shoe b)
        {
            db.shoes.Add(b);
            db.SaveChanges();
        }
        public void delete(int id)
        {
            // An unknown id makes Find return null, and Remove then throws.
            shoe b = db.shoes.Find(id);
            db.shoes.Remove(b);
            db.SaveChanges();
        }

        public void update(shoe b, int id)
        {
            // Updates the tracked row in place, so only the id argument decides which shoe
            // changes.
            shoe b1 = db.shoes.Find(id);
            b1.Item_Num = b.Item_Num;
            b1.description = b.description;
            b1.image = b.image;
            b1.price = b.price;
            db.SaveChanges();
        }
        public shoe findId(int id)
        {
            shoe b = db.shoes.Find(id);
            if (b != null)
                return b;
            else
                return null;

        }
        public List<shoe> showList()
        {
            return db.shoes.ToList();
        }

        public void addShoeToCart(string username, int id)
        {
            shoe b = db.shoes.Find(id);
            shoppingCart scart = new shoppingCart();
            scart.userName = username;
            // The cart row reuses the shoe's Id and copies its item number, picture, description
            // and price.
            scart.Id = b.Id;
            scart.Item_Num = b.Item_Num;
            scart.image = b.image;
            scart.description = b.description;
            scart.price = b.price;
            db.shoppingCarts.Add(scart);
            db.SaveChanges();
        }
    }
}
