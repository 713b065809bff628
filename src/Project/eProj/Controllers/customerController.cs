/*
 * Shopfront for signed-in customers: it lists each catalogue category from its repository, adds
 * items to the cart table, shows the cart and checks out. Add-to-cart and checkout require
 * Session["name"], which is set at login, and otherwise redirect to Login. The cart is read and
 * cleared through the report repository. Checkout totals the cart prices, stores a report row with
 * the user name, total and current time, and renders the same cart list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eProj.Models;
using System.Web.UI;

namespace MyProj.Controllers
{
    public class customerController : Controller
    {
        IBagsRepository b;
        IShoesRepository s;
        IWatchRepository w;
        IJewelRepository j;
        IReport r;

        public Database1Entities5 db = new Database1Entities5();

        public customerController(IBagsRepository ib,IShoesRepository ss,IWatchRepository iw,IJewelRepository ij,IReport ir)
        {
            b = ib;
            s = ss;
            w = iw;
            j = ij;
            r = ir;
        }
        // GET: customer
        public ViewResult ViewCart()
        {
            return View(r.getShoppingList());

        }
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult bags()
        {
            return View(b.showList());
        }
        public ActionResult shoes()
        {
            return View(s.showList());
        }
        public ActionResult Jewellery()
        {
            return View(j.showList());
        }
        public ActionResult Watch()
        {
            return View(w.showList());
        }
        public ActionResult AddBagToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("Login", "Home");
            // The session name becomes the userName on the cart row the repository creates.
            string username = Session["name"].ToString();
            b.addBagToCart(username, id);
            return RedirectToAction("ViewCart", "customer");

        }
        public ActionResult AddShoeToCart(int id)
        {

            if (Session["name"] == null)
                return RedirectToAction("Login", "Home");
            string username = Session["name"].ToString();
            s.addShoeToCart(username, id);
            return RedirectToAction("ViewCart", "customer");

        }
        public ActionResult AddJewelToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("Login", "Home");
            string username = Session["name"].ToString();
            j.addJewelToCart(username, id);
            return RedirectToAction("ViewCart", "customer");

        }
        public ActionResult AddWatchToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("Login", "Home");
            string username = Session["name"].ToString();
            w.addWatchToCart(username, id);
            return RedirectToAction("ViewCart", "customer");

        }
        public ActionResult CheckOut()
        {
            if (Session["name"] == null)
                return RedirectToAction("Login", "Home");

            // Nullable only to match report.bill; the sum starts at 0 and stays non-null here.
            int? TotalBill = 0; 
            List<shoppingCart> result = r.getShoppingList();
            for(int i = 0; i < result.Count(); i++)
            {
                // Prices are strings, so carts priced "120" and "80" give 200; a price that is not
                // a whole number makes int.Parse throw, and the admin actions accept only
                // whole-number prices.
                TotalBill = TotalBill + int.Parse(result[i].price); 
            }
            ViewBag.TotalBill = TotalBill;
            report rpt = new report();
            string username = Session["name"].ToString();
            rpt.name = username;
            rpt.bill = TotalBill;
            // Stored as text in the server's current culture format.
            rpt.date = DateTime.Now.ToString();
            // A report row is saved each time this action runs, before the view is rendered.
            this.r.saveReport(rpt);
            return View(result);
        }

        public ActionResult logout()
        {
            // The cart rows are deleted before the session is abandoned, so the cart table is
            // emptied at logout.
            r.removeShoppingList();
            Session.Abandon();
            return RedirectToAction("Index", "Home");

        }
    }
}
