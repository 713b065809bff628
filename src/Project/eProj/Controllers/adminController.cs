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
        IBagsRepository obj;
        IShoesRepository obj1;
        IJewelRepository obj2;
        IWatchRepository obj3;
        public adminController(IBagsRepository b,IShoesRepository s,IJewelRepository j,IWatchRepository w)
        {
            obj = b;
            obj1 = s;
            obj2 = j;
            obj3 = w;
        }
        //Only the admin, logged in, reaches these pages
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if ((string)Session["name"] != "admin")
                filterContext.Result = RedirectToAction("Login", "Home");
        }
        //Pictures are saved under a new name, and only with a picture's extension
        string pictureExtension(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(extension))
                throw new HttpException(400, "The picture must be a .jpg, .jpeg, .png, .gif, .bmp or .webp file");
            return extension;
        }
        //Prices are whole numbers: the checkout adds them up with int.Parse
        string wholePrice(string price)
        {
            int number;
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
            string descriptiom = Request["description"];
            string price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            b.image = "/Images/" + fileName;
            b.Item_Num = Item;
            b.description = descriptiom;
            b.price = price;
            obj.Add(b);
            return RedirectToAction("Index","admin");
        }
        public ActionResult DeleteBags()
        {
 
            List<bag> result = obj.showList();
            return View(result);
        }
        public JsonResult searchBags(string from,string to)
        {
            
            List<bag> result = obj.showListPartial(from,to);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public ActionResult deleteBag(int id)
        {
            obj.delete(id);
            return RedirectToAction("DeleteBags","Admin");
        }
        public ActionResult updateBag(int id)
        {
            bag b = obj.findId(id);
            return View(b);
        }
        [HttpPost]
        public ActionResult updateConfirmBag(int id)
        {
            bag b = new bag();
            string Item = Request["t1"];
            string descriptiom = Request["t3"];
            string price = wholePrice(Request["t4"]);
            HttpPostedFileBase pic = Request.Files["file"];
            b.image = obj.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
            {
                string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
                String path = Server.MapPath("/Images/" + fileName);
                pic.SaveAs(path);
                b.image = "/Images/" + fileName;
            }
            b.Item_Num = Item;
            b.description = descriptiom;
            b.price = price;
            obj.update(b, id);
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
            b.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            b.image = "/Images/" + fileName;

            obj1.Add(b);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteShoes()
        {

            List<shoe> result = obj1.showList();
            return View(result);
        }
        public ActionResult deleteShoe(int id)
        {
            obj1.delete(id);
           return RedirectToAction("DeleteShoes", "Admin");
        }
        public ActionResult updateShoe(int id)
        {
            shoe s = obj1.findId(id);
            return View(s);
        }
        [HttpPost]
        public ActionResult updateConfirmShoe(int id)
        {
            shoe s = new shoe();
            string Item = Request["t1"];
            string descriptiom = Request["t3"];
            string price = wholePrice(Request["t4"]);
            HttpPostedFileBase pic = Request.Files["file"];
            s.image = obj1.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
            {
                string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
                String path = Server.MapPath("/Images/" + fileName);
                pic.SaveAs(path);
                s.image = "/Images/" + fileName;
            }
            s.Item_Num = Item;
            s.description = descriptiom;
            s.price = price;
            obj1.update(s, id);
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
            j.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            j.image = "/Images/" + fileName;

            obj2.Add(j);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteJewel()
        {

            List<jewel> result = obj2.showList();
            return View(result);
        }
        public ActionResult deleteJewels(int id)
        {
            obj2.delete(id);
            return RedirectToAction("DeleteJewel","Admin");
        }
        public ActionResult updateJewel(int id)
        {
            jewel j = obj2.findId(id);
            return View(j);
        }
        [HttpPost]
        public ActionResult updateConfirmJewel(int id)
        {
            
            jewel j = new jewel();
            string Item = Request["t1"];
            string descriptiom = Request["t3"];
            string price = wholePrice(Request["t4"]);
            HttpPostedFileBase pic = Request.Files["file"];
            j.image = obj2.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
            {
                string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
                String path = Server.MapPath("/Images/" + fileName);
                pic.SaveAs(path);
                j.image = "/Images/" + fileName;
            }
            j.Item_Num = Item;
            j.description = descriptiom;
            j.price = price;
            obj2.update(j, id);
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
            w.price = wholePrice(Request["price"]);
            HttpPostedFileBase pic = Request.Files["file"];
            string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
            String path = Server.MapPath("/Images/" + fileName);
            pic.SaveAs(path);
            w.image = "/Images/" + fileName;

            obj3.Add(w);
            return RedirectToAction("Index", "admin");
        }
        public ActionResult DeleteWatch()
        {

            List<watch> result = obj3.showList();
            return View(result);
        }
        public ActionResult deleteWatches(int id)
        {
            obj3.delete(id);
            return RedirectToAction("DeleteWatch", "Admin");
        }
        public ActionResult updateWatch(int id)
        {
            watch w = obj3.findId(id);
            return View(w);
        }
        [HttpPost]
        public ActionResult updateConfirmWatch(int id)
        {

            watch w = new watch();
            string Item = Request["t1"];
            string descriptiom = Request["t3"];
            string price = wholePrice(Request["t4"]);
            HttpPostedFileBase pic = Request.Files["file"];
            w.image = obj3.findId(id).image;
            if (pic != null && pic.ContentLength > 0)
            {
                string fileName = Guid.NewGuid() + pictureExtension(pic.FileName);
                String path = Server.MapPath("/Images/" + fileName);
                pic.SaveAs(path);
                w.image = "/Images/" + fileName;
            }

            w.Item_Num = Item;
            w.description = descriptiom;
            w.price = price;
            obj3.update(w, id);
            return RedirectToAction("DeleteWatch", "Admin");
        }


        //Logout

        public ActionResult logout()
        {
            Session.Abandon();
            return RedirectToAction("Index","Home");
        }


    }
}
