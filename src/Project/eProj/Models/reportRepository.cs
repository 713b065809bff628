/*
 * Reads and clears the cart table and stores checkout reports, all through its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eProj.Models
{
    public class reportRepository:IReport
    {
        public Database1Entities5 db = new Database1Entities5();
        public List<shoppingCart> getShoppingList()
        {
            // Loads the entire shoppingCarts table into a list.
            return db.shoppingCarts.ToList(); 
        }

        public void removeShoppingList()
        {
            // The list is built first, and then each row is found by Id, removed and saved one at
            // a time, so a failure partway keeps the removals already saved.
            List<shoppingCart> result = getShoppingList(); 
            for(int i = 0; i < result.Count(); i++)
            {
                shoppingCart s; 
                s = db.shoppingCarts.Find(result[i].Id);
                db.shoppingCarts.Remove(s);
                db.SaveChanges(); 
            }
        }
        public void saveReport(report r)
        {
            db.reports.Add(r);
            db.SaveChanges();
        }
        public List<report> getReport()
        {
            return db.reports.ToList(); 
        }
    }
}
