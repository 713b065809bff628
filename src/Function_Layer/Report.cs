/*
 * Reads and clears the shopping-cart table and stores and lists report rows, all through one
 * shared context. The cart is read sorted by user name, and clearing it removes every cart row in
 * one save.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace eProj.Models
{
    //model
    public class Report : IReport
    {
        private Database1Entities5 db = new Database1Entities5();
        public List<shoppingCart> getShoppingList()
        {
            var result =
                from items in db.shoppingCarts
                orderby items.userName ascending
                select items;


            return result.ToList();
        }

        public void removeShoppingList()
        {
            var result =
                from items in db.shoppingCarts
                select items;

            // The query is turned into a list before the loop so that rows are not removed from
            // the query while it is being read. A single SaveChanges then deletes them all.
            var myList = result.ToList();
            for (int i = 0; i < myList.Count; i++)
                db.shoppingCarts.Remove(myList[i]);

            db.SaveChanges();
        }


        /// <summary>
        /// This method only adds r to the context. The row is written when SaveChanges next runs on
        /// this same context, for example in removeShoppingList.
        /// </summary>
        public void saveReport(report r)
        {
            db.reports.Add(r);
        }

        public List<report> getReport()
        {
            var result =
                from a in db.reports
                select a;
            return result.ToList();
        }


    }

    //interface
    public interface IReport
    {


        List<shoppingCart> getShoppingList();
        void removeShoppingList();
        void saveReport(report r);
        List<report> getReport();
    }


}
