/*
 * Serves the public pages; each action renders its view of the same name with no model, so all
 * content comes from the views. Login and SignUp here are where AccountsController sends the
 * browser after user registration or a failed user login.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace Ads_Post.Controllers
{
    public class HomeController : Controller
    {
        
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Login()
        {
            return View();
        }

        public ActionResult SignUp()
        {
            return View();
        }

        public ActionResult ForgotPassword()
        {
            return View();
        }

        public ActionResult EMPPackages()
        {
            return View();
        }

        public ActionResult Work()
        {
            return View();
        }

        public ActionResult CusPackages()
        {
            return View();
        }

        public ActionResult Rules()
        {
            return View();
        }

        public ActionResult Contact()
        {
            return View();
        }
    }
}
