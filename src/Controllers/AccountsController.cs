/*
 * Handles sign-up, login and logout for both users and admins, reading form fields and always
 * answering with a redirect. Registration and credential checks go to the service classes. On
 * success the login actions copy the account's email, name and id into Session, and the User and
 * Admin controllers later read that id back as an int. A failed login redirects to another page
 * rather than showing an error.
 */
using Ads_Post.Models;
using Ads_Post.Services;
using System;
using System.Web.Mvc;

namespace Ads_Post.Controllers
{
    public class AccountsController : Controller
    {
        /// <summary>
        /// Services are created per controller instance, and Admin_Services opens its own database
        /// context.
        /// </summary>
        Users_Services user_services = new Users_Services();
        Admin_Services admin_services = new Admin_Services();

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult User_Register(FormCollection collection)
        {
            // Once Create_User returns, the browser is sent to Home/Login; nothing here checks the
            // form first.
            user_services.Create_User(collection);
            return RedirectToAction("Login", "Home");
        }

        public ActionResult User_Login(FormCollection collection)
        {
            string email = collection["email"];
            string password = collection["password"];

            User_Login_Services result = user_services.Checklogin(email, password);

            // Status 1 marks a match and obj then holds the User entity, so the cast below is only
            // valid inside this branch.
            if (result.status == 1)
            {
                Session["user_email"] = email;
                User user = (User)result.obj;
                Session["user_name"] = user.name;
                // Stored as an int, which UserController unboxes with (int)Session["user_id"].
                Session["user_id"] = user.Id;
                return RedirectToAction("Index", "User");
            }
            // A failed login lands on the sign-up page.
            return RedirectToAction("SignUp", "Home");

        }

        public ActionResult User_Logout()
        {
            // Abandon drops the whole session, including any admin keys held in it.
            Session.Abandon();
            return RedirectToAction("Index", "Home");
        }

        public ActionResult Admin_Register(FormCollection collection)
        {
            // Anyone may register while the Admins table is empty. Once an admin exists, a new one
            // can only be created from a session that already holds admin_email, and everyone else
            // is sent back to Admin/Index.
            if (Session["admin_email"] == null && admin_services.Has_Admin())
                return RedirectToAction("Index", "Admin");
            admin_services.Create_Admin(collection);
            return RedirectToAction("Login", "Home");
        }

        public ActionResult Admin_Login(FormCollection collection)
        {
            string email = collection["email"];
            string password = collection["password"];

            Admin_Login_Services result = admin_services.Checklogin(email, password);

            if (result.status == 1)
            {
                Session["admin_email"] = email;
                Admin admin = (Admin)result.obj;
                Session["admin_name"] = admin.name;
                // AdminController reads this back with (int)Session["admin_id"] when it stamps
                // ads.
                Session["admin_id"] = admin.Id;
                Session["admin_image"] = admin.Image;
                return RedirectToAction("Dashboard", "Admin");
            }
            return RedirectToAction("Index", "Admin");

        }

        public ActionResult Admin_Logout()
        {
            // Only the named admin keys are cleared rather than the whole session, so user keys in
            // the same session stay in place.
            Session["admin_email"] = null;
            Session["admin_name"] = null;
            Session["admin_id"] = null;
            return RedirectToAction("Index", "Admin");
        }

        public ActionResult Login()
        {
            return View();
        }
    }
}
