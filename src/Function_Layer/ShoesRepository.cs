/*
 * Stores shoe products using Entity Framework. The shoe class is a single row, and shoesRepository
 * inserts, updates, deletes, finds and lists those rows, saving each change at once. A shoe can
 * also be copied into a shopping-cart row for a user.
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
    public class shoe
    {
        public int Id { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }
        /// <summary>
        /// This attribute makes MVC editors show description as a multi-line text area.
        /// </summary>
        [DataType(DataType.MultilineText)]
        public string description { get; set; }
        public string price { get; set; }
    }

    //model
    public class shoesRepository : IShoesRepository
    {
        private Database1Entities5 db = new Database1Entities5();
        public void Add(shoe b)
        {
            db.shoes.Add(b);
            db.SaveChanges();
        }

        /// <summary>
        /// The id must belong to a stored shoe, because Find returns null for an unknown id and
        /// that null is passed to Remove.
        /// </summary>
        public void delete(int id)
        {
            shoe delete = db.shoes.Find(id);
            db.shoes.Remove(delete);
            db.SaveChanges();
        }

        public void update(shoe b, int id)
        {
            // Only the four display fields are copied from b onto the stored row. The key comes
            // from id, not from b.Id.
            shoe update = db.shoes.Find(id);
            update.Item_Num = b.Item_Num;
            update.description = b.description;
            update.image = b.image;
            update.price = b.price;
            db.SaveChanges();
        }

        public shoe findId(int id)
        {
            var query = db.shoes.Find(id);
            if (query != null)
                return query;
            else
                return null;
        }

        public List<shoe> showList()
        {
            var result =
                from shoes in db.shoes
                select shoes;
            return result.ToList();
        }

       

        //shoppingCart
        public void addShoeToCart(String username, int id)
        {
            // Copies the shoe's current Id, Item_Num, image, description and price into a new cart
            // row owned by username, then saves it. The cart keeps its own copy of these values.
            shoe addb = db.shoes.Find(id);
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
    public interface IShoesRepository
    {
        void Add(shoe b);
        void delete(int id);
        void update(shoe b, int id);
        shoe findId(int id);

        void addShoeToCart(String username, int id);

        List<shoe> showList();
    }

}
