/*
 * Stores watch products with Entity Framework. The watch class models one row, and watchRepository
 * adds, updates, deletes, finds and lists rows, saving after each write. Selected watches can also
 * be copied into a user's shopping-cart row.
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
    public class watch
    {
        public int Id { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }

        [DataType(DataType.MultilineText)]
        public string description { get; set; }
        public string price { get; set; }
    }

    //model
    public class watchRepository : IWatchRepository
    {
        /// <summary>
        /// Every method of this repository instance uses this same context, and each write is saved
        /// before the method returns.
        /// </summary>
        private Database1Entities5 db = new Database1Entities5();
        public void Add(watch b)
        {
            db.watches.Add(b);
            db.SaveChanges();
        }

        public void delete(int id)
        {
            watch delete = db.watches.Find(id);
            db.watches.Remove(delete);
            db.SaveChanges();
        }

        /// <summary>
        /// Applies b's Item_Num, description, image and price to the stored watch found by id,
        /// leaving its key unchanged. The id has to exist.
        /// </summary>
        public void update(watch b, int id)
        {
            watch update = db.watches.Find(id);
            update.Item_Num = b.Item_Num;
            update.description = b.description;
            update.image = b.image;
            update.price = b.price;
            db.SaveChanges();
        }

        public watch findId(int id)
        {
            // Returns the matching watch, or null when there is no row with that key.
            var query = db.watches.Find(id);
            if (query != null)
                return query;
            else
                return null;
        }


        public List<watch> showList()
        {
            var result =
                from watches in db.watches
                select watches;
            return result.ToList();
        }

       

        //shoppingCart

        public void addWatchToCart(string username, int id)
        {
            // The cart row is a copy of this watch with the same Id, tagged with username.
            // Changing or deleting the watch later leaves that cart row as it is.
            watch addw = db.watches.Find(id);
            shoppingCart newCart = new shoppingCart();

            newCart.userName = username;
            newCart.Id = addw.Id;
            newCart.Item_Num = addw.Item_Num;
            newCart.image = addw.image;
            newCart.description = addw.description;
            newCart.price = addw.price;

            db.shoppingCarts.Add(newCart);
            db.SaveChanges();
        }

    }

    //interface
    public interface IWatchRepository
    {
        void Add(watch b);
        void delete(int id);
        void update(watch b, int id);
        watch findId(int id);

        void addWatchToCart(String username, int id);

        List<watch> showList();
    }

}
