/*
 * Stores bag products in the database through an Entity Framework context. The bag class holds one
 * product row, and bagsRepository adds, edits, deletes, finds and lists those rows, saving after
 * each change. Rows can be listed in full or one page at a time ordered by Id, and a bag can be
 * copied into a user's shopping-cart row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace eProj.Models
{

    //vmodel
    public class bag
    {
        public int Id { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }

        [DataType(DataType.MultilineText)]
        public string description { get; set; }
        public string price { get; set; }
    }

    //model
    public class bagsRepository : IBagsRepository
    {
        /// <summary>
        /// Each repository instance has its own context, and every write method calls SaveChanges
        /// on it before it returns.
        /// </summary>
        private Database1Entities5 db = new Database1Entities5();
        public void Add(bag b)
        {
            db.bags.Add(b);
            db.SaveChanges();
        }

        public void delete(int id)
        {
            bag delete = db.bags.Find(id);
            db.bags.Remove(delete);
            db.SaveChanges();
        }

        /// <summary>
        /// Copies the four editable fields from b onto the stored row with this id, so b's own Id
        /// is not used. The id must exist, because Find returns null otherwise.
        /// </summary>
        public void update(bag b, int id)
        {
            bag update = db.bags.Find(id);
            update.Item_Num = b.Item_Num;
            update.description = b.description;
            update.image = b.image;
            update.price = b.price;
            db.SaveChanges();
        }

        public bag findId(int id)
        {
            var query = db.bags.Find(id);
            if (query != null)
                return query;
            else
                return null;
        }



        public List<bag> showList()
        {
            var result =
                from bags in db.bags
                select bags;
            return result.ToList();
        }



        /// <summary>
        /// from is the number of rows to skip and to is the number of rows to take, not an end
        /// index. For example, from "10" and to "5" give the 11th through 15th rows by Id. Both
        /// must parse as integers, or int.Parse throws.
        /// </summary>
        public List<bag> showListPartial(string from, string to)
        {
            // LINQ to Entities needs an ordering before Skip, and ordering by Id keeps the pages
            // in a fixed order.
            var result =
                from bags in db.bags
                orderby bags.Id
                select bags;
            var result2 = result.Skip(int.Parse(from)).Take(int.Parse(to));
            return result2.ToList();
        }

        //shoppingCart
        public void addBagToCart(string username, int id)
        {
            // The cart row takes the bag's values as they are now, reuses the bag's Id and is
            // tagged with username. Later edits to the bag do not reach the cart row.
            bag addb = db.bags.Find(id);
            shoppingCart newCart = new shoppingCart();

            newCart.userName = username;
            newCart.Id = addb.Id;
            newCart.Item_Num = addb.Item_Num;
            newCart.image = addb.image;
            newCart.description = addb.description;
            newCart.price = addb.price;

            db.shoppingCarts.Add(newCart);
            db.SaveChanges();
        }




    }

    //interface
    public interface IBagsRepository
    {
        void Add(bag b);
        void delete(int id);
        void update(bag b, int id);
        bag findId(int id);

        void addBagToCart(String username, int id);

        List<bag> showListPartial(String from, String to);
        List<bag> showList();
    }
}
