/*
 * Stores jewel products with Entity Framework. The jewel class describes one row, and
 * jewelRepository adds, updates, removes, finds and lists rows, calling SaveChanges after each
 * write. It can also copy a jewel into a shopping-cart row for a given user.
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
    public class jewel
    {
        public int Id { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }

        [DataType(DataType.MultilineText)]
        public string description { get; set; }
        public string price { get; set; }
    }

    //model
    public class jewelRepository : IJewelRepository
    {
        /// <summary>
        /// This context belongs to this repository instance only, and the changes made through it
        /// are saved inside each method.
        /// </summary>
        private Database1Entities5 db = new Database1Entities5();
        public void Add(jewel b)
        {
            db.jewels.Add(b);
            db.SaveChanges();
        }

        public void delete(int id)
        {
            jewel delete = db.jewels.Find(id);
            db.jewels.Remove(delete);
            db.SaveChanges();
        }

        /// <summary>
        /// Overwrites Item_Num, description, image and price on the row found by id, ignoring b.Id.
        /// The id must match a stored row, because Find returns null otherwise.
        /// </summary>
        public void update(jewel b, int id)
        {
            jewel update = db.jewels.Find(id);
            update.Item_Num = b.Item_Num;
            update.description = b.description;
            update.image = b.image;
            update.price = b.price;
            db.SaveChanges();
        }

        /// <summary>
        /// Find looks in the context's tracked entities first and then queries the database. It
        /// returns null when no row has this id.
        /// </summary>
        public jewel findId(int id)
        {
            var query = db.jewels.Find(id);
            if (query != null)
                return query;
            else
                return null;
        }

     

        public List<jewel> showList()
        {
            var result =
                from jewels in db.jewels
                select jewels;
            return result.ToList();
        }

        //shoppingCart
        public void addJewelToCart(String username, int id)
        {
            // Builds a new cart row from a snapshot of the jewel's fields, keeping the jewel's Id
            // as the cart row's Id and recording username as the owner.
            jewel addj = db.jewels.Find(id);
            shoppingCart newCart = new shoppingCart();

            newCart.userName = username;
            newCart.Id = addj.Id;
            newCart.Item_Num = addj.Item_Num;
            newCart.image = addj.image;
            newCart.description = addj.description;
            newCart.price = addj.price;

            db.shoppingCarts.Add(newCart);
            db.SaveChanges();
        }




    }

    //interface
    public interface IJewelRepository
    {
        void Add(jewel b);
        void delete(int id);
        void update(jewel b, int id);
        jewel findId(int id);

        void addJewelToCart(String username, int id);

        List<jewel> showList();
    }

}
