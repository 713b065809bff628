/*
 * Back office for the catalogue: it adds, lists, edits and deletes bags, shoes, jewellery and
 * watches through four injected repositories. Each category follows the same shape. A GET action
 * shows a form, and a POST action reads the fields straight from Request, checks the price with
 * wholePrice and the file extension with pictureExtension, stores the picture under /Images with a
 * GUID name and hands an entity to the repository. OnActionExecuting runs before every action and
 * redirects any session whose name is not "admin" to the login page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using eProj.Models;
using Ninject;

namespace MyProj.Controllers
{
    public class adminController : Controller
    {
        IBagsRepository bags;
        IShoesRepository shoes;
        IJewelRepository jewels;
        IWatchRepository watches;
        public adminController(IBagsRepository b,IShoesRepository s,IJewelRepository j,IWatchRepository w)
        {
            bags = b;
            shoes = s;
            jewels = j;
            watches = w;
        }
        //Only the admin, logged in, reaches these pages
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Setting filterContext.Result cancels the action and sends this redirect instead; a
            // missing session value casts to null and is redirected too.
            if ((string)Session["name"] != "admin")
                filterContext.Result = RedirectToAction("Login", "Home");
        }
        //Pictures are saved under a new name, and only with a picture's extension
        string pictureExtension(string fileName)
        {
            // Lower-casing lets "Photo.JPG" match ".jpg"; any extension not in the list ends the
            // request with a 400 before a file is written.
            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(extension))
                throw new HttpException(400, "The picture must be a .jpg, .jpeg, .png, .gif, .bmp or .webp file");
            return extension;
        }
        //Saves a new picture under a new name and answers its path
        string savePicture(HttpPostedFileBase pic)
        {
            // A fresh GUID name keeps uploads from overwriting each other; only the checked
            // extension is kept from the client's file name.
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            // MapPath turns the site-relative path into a physical path for SaveAs, while the
            // returned site-relative path is what gets stored on the item.
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            return "/Images/" + fileName;
        }
        //Prices are whole numbers: the checkout adds them up with int.Parse
        string wholePrice(string price)
        {
            int number;
            // For example, "250" passes and comes back as the same string, while "25.5", "abc" or
            // a missing field ends the request with a 400 before anything is saved.
            if (!int.TryParse(price, out number))
                throw new HttpException(400, "The price must be a whole number");
            return price;
        }


        // GET: admin
        public ActionResult Index()
        {
            return View();
        }
        //Main Menu
        public ActionResult DeleteItems()
        {
            return View();
        }
        public ActionResult AddItems()
        {
            return View();
        }
        //Bags
        public ActionResult AddBags()
        {
            return View();
        }
        [HttpPost]
        public ActionResult addBagsValidate()
        {
           
            bag b = new bag();
            string Item = Request["Item_Num"];
            string description = Request["description"];
            // The price is checked before the picture is touched and the extension before SaveAs,
            // so a rejected request writes no file and adds no row.
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            // Adding always stores a new picture, with the same naming and saving steps as
            // savePicture written inline.
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            b.image = "/Images/" + fileName;
            b.Item_Num = Item;
            b.description = description;
            b.price = price;
            bags.Add(b);
            return RedirectToAction("Index","admin");
        }
        public ActionResult DeleteBags()
        {
 
            List<bag> result = bags.showList();
            return View(result);
        }
        /// <summary>
        /// Returns bags whose Id lies in the inclusive range from..to as JSON for the page's
        /// search; the repository parses both bounds as integers.
        /// </summary>
        public JsonResult searchBags(string from,string to)
        {
            
            List<bag> result = bags.showListPartial(from,to);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public ActionResult deleteBag(int id)
        {
            bags.delete(id);
            return RedirectToAction("DeleteBags","Admin");
        }
        public ActionResult updateBag(int id)
        {
            bag b = bags.findId(id);
            return View(b);
        }
        [HttpPost]
        public ActionResult updateConfirmBag(int id)
        {
            // This bag only carries the new values: update copies them onto the stored row with
            // the given id, so this object's Id is never used.
            bag b = new bag();
            string Item = Request["Item_Num"];
            string description = Request["description"];
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            // Starts from the stored picture so that an edit without an upload keeps it; findId
            // returns null for an unknown id, which makes this line throw.
            b.image = bags.findId(id).image;
            // Only a non-empty upload replaces the picture, passing through savePicture's
            // extension check and GUID naming.
            if (pic != null && pic.ContentLength > 0)
                b.image = savePicture(pic);
            b.Item_Num = Item;
            b.description = description;
            b.price = price;
            bags.update(b, id);
            return RedirectToAction("DeleteBags", "Admin");
        }
        //Shoes
        public ActionResult AddShoes()
        {
        return View();
        }

        [HttpPost]
        public ActionResult addShoesValidate()
        {


            shoe b = new shoe();
            b.Item_Num = Request["Item_Num"];
            b.description = Request["description"];
            // Same order as for bags: the price is checked first, then the extension, then the
            // file is written and the row added.
            b.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            b.image = "/Images/" + fileName;

            shoes.Add(b);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteShoes()
        {

            List<shoe> result = shoes.showList();
            return View(result);
        }
        public ActionResult deleteShoe(int id)
        {
            shoes.delete(id);
           return RedirectToAction("DeleteShoes", "Admin");
        }
        public ActionResult updateShoe(int id)
        {
            shoe s = shoes.findId(id);
            return View(s);
        }
        [HttpPost]
        public ActionResult updateConfirmShoe(int id)
        {
            shoe s = new shoe();
            string Item = Request["Item_Num"];
            string description = Request["description"];
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            // As with bags, the stored picture is kept unless a non-empty file arrives.
            s.image = shoes.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
                s.image = savePicture(pic);
            s.Item_Num = Item;
            s.description = description;
            s.price = price;
            shoes.update(s, id);
            return RedirectToAction("DeleteShoes", "Admin");
        }

        //Jewellery
        public ActionResult AddJewellery()
        {
            return View();
        }
        [HttpPost]
        public ActionResult addJewelleryValidate()
        {
            jewel j = new jewel();
            j.Item_Num = Request["Item_Num"];
            j.description = Request["description"];
            // The price is validated before the picture is read or saved.
            j.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            j.image = "/Images/" + fileName;

            jewels.Add(j);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteJewel()
        {

            List<jewel> result = jewels.showList();
            return View(result);
        }
        public ActionResult deleteJewels(int id)
        {
            jewels.delete(id);
            return RedirectToAction("DeleteJewel","Admin");
        }
        public ActionResult updateJewel(int id)
        {
            jewel j = jewels.findId(id);
            return View(j);
        }
        [HttpPost]
        public ActionResult updateConfirmJewel(int id)
        {
            
            jewel j = new jewel();
            string Item = Request["Item_Num"];
            string description = Request["description"];
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            // Keeps the stored picture unless a new non-empty file is sent.
            j.image = jewels.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
                j.image = savePicture(pic);
            j.Item_Num = Item;
            j.description = description;
            j.price = price;
            jewels.update(j, id);
            return RedirectToAction("DeleteJewel", "Admin");
        }

        //Watches
        public ActionResult AddWatches()
        {
            return View();
        }
        [HttpPost]
        public ActionResult addWatchesValidate()
        {
            watch w = new watch();
            w.Item_Num = Request["Item_Num"];
            w.description = Request["description"];
            // Same add steps as the other categories: the price is checked, then the extension,
            // then the file is saved, then the row is added.
            w.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            w.image = "/Images/" + fileName;

            watches.Add(w);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteWatch()
        {

            List<watch> result = watches.showList();
            return View(result);
        }
        public ActionResult deleteWatches(int id)
        {
            watches.delete(id);
            return RedirectToAction("DeleteWatch", "Admin");
        }
        public ActionResult updateWatch(int id)
        {
            watch w = watches.findId(id);
            return View(w);
        }
        [HttpPost]
        public ActionResult updateConfirmWatch(int id)
        {

            watch w = new watch();
            string Item = Request["Item_Num"];
            string description = Request["description"];
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            // Keeps the stored picture unless a new non-empty file is sent.
            w.image = watches.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
                w.image = savePicture(pic);

            w.Item_Num = Item;
            w.description = description;
            w.price = price;
            watches.update(w, id);
            return RedirectToAction("DeleteWatch", "Admin");
        }


        //Logout

        public ActionResult logout()
        {
            // Once the session is cleared, OnActionExecuting redirects every later admin request
            // to Login.
            Session.Abandon();
            return RedirectToAction("Index","Home");
        }


    }
}
