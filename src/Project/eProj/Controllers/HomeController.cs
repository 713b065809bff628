/*
 * Serves the public pages and handles login, sign-up, logout and a username lookup. validateLogin
 * asks the injected user repository to authenticate the posted login model and turns its numeric
 * answer into a redirect. It stores the user name in Session["name"], which the admin and customer
 * controllers read to decide access. Sign-up saves only when the repository's check reports the
 * name as unused.
 */
using System;
using System.Web;
using System.Web.Mvc;
using eProj.Models;
using System.Threading;

namespace MyProj.Controllers
{
    public class HomeController : Controller
    {
        IUserRepository users;
        public Database1Entities5 db = new Database1Entities5();
        public HomeController(IUserRepository u)
        {
            users = u;
        }

        // GET: Home
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult bags()
        {
            return View();
        }
        public ActionResult shoes()
        {
            return View();
        }
        public ActionResult Jewellery()
        {
            return View();
        }
        public ActionResult Watch()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult validateLogin(login u)
        {
            // A model that fails its Required rules skips authentication and falls through to the
            // Login redirect at the end.
            if (ModelState.IsValid)
            {
                // Codes: 1 goes to the admin area and 2 to the customer area, both after storing
                // the name in the session; 0 goes to sign-up; any other value falls through to
                // Login.
                int  check = users.authenticate(u.user, u.password_);
                if(check == 1)
                {
                    Session["name"] = u.user;
                    return RedirectToAction("Index", "Admin");
                }
                if (check == 2)
                {

                    Session["name"] = u.user;
                    return RedirectToAction("Index", "Customer");
                }
                if (check == 0)
                {
                    // TempData lasts for exactly one following request, so the sign-up page can
                    // show this message once after the redirect.
                    TempData["User"] = "User Not found";
                    return RedirectToAction("signup", "Home");
                }
            }
            return RedirectToAction("Login", "Home");
        }

        public ActionResult Login()
        {
            return View();
        }
        public ViewResult signup()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult VSignup(login u)
        {
            // A check result of 0 is taken to mean the name is free; any other result, or invalid
            // input, sends the user back to the sign-up page without saving.
            if (ModelState.IsValid && users.check(u.user) == 0)
            {

              
                users.save(u);
                return RedirectToAction("Login","Home");
            }
            
            
            return RedirectToAction("Signup","Home");
        }
        
        public ActionResult logout()
        {
            // Abandoning the session drops Session["name"], so the admin and customer checks treat
            // later requests as logged out.
            Session.Abandon();
            return RedirectToAction("Index", "Home");
        }
        public JsonResult CheckUserName(string UserName)
        {
            // Every lookup waits half a second before querying.
            Thread.Sleep(500);
            int check = users.check(UserName);

            // Answers JSON true only when check returns 1 and false for any other value; AllowGet
            // permits the GET requests this action receives.
            if (check == 1)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
