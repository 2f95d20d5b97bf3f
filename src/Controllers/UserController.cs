/*
 * User side of the ad board: an ad is open while it is active and its user_id is null, and a user
 * claims it by having their id written into user_id. Each action that needs the user reads the id
 * from Session as an int set by User_Login.
 */
using Ads_Post.Models;
using Ads_Post.SessionManagment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ads_Post.Controllers
{
    [Use_SessionManagment]
    public class UserController : Controller
    {
        DatabaseEntities db = new DatabaseEntities();
        public ActionResult Index()
        {
            // Counts shown are all active ads, active unclaimed ads and active ads claimed by this
            // user; the model holds at most three unclaimed ads.
            int user_id = (int)Session["user_id"];
            ViewBag.Active = db.Ads.Where(x => x.is_Active == 1).Count();
            ViewBag.Waiting = db.Ads.Where(x => x.is_Active == 1 && x.user_id == null).Count();
            ViewBag.selected = db.Ads.Where(x => x.is_Active == 1 && x.user_id == user_id).Count();
            List<Ad> ads = db.Ads.Where(x => x.is_Active == 1 && x.user_id == null ).Take(3).ToList();
            return View(ads);
        }

        public ActionResult View_Ad()
        {
            List<Ad> ads = db.Ads.Where(x => x.is_Active == 1 && x.user_id == null).ToList();
            return View(ads);
        }

        public ActionResult Select_Post(int id)
        {
            var ad = db.Ads.Find(id);
            int user_id = (int)Session["user_id"];
            // Only an active, unclaimed ad is claimed, so the first user keeps it. Otherwise
            // SaveChanges finds nothing to write and the redirect still happens.
            if (ad.is_Active == 1 && ad.user_id == null)
                ad.user_id = user_id;
            db.SaveChanges();
            return RedirectToAction("Selected_Ads", "User");
        }

        public ActionResult Selected_Ads()
        {
            int user_id = (int)Session["user_id"];
            // Deactivated ads drop out of this list even while they are still claimed.
            List<Ad> ads = db.Ads.Where(x => x.is_Active == 1 && x.user_id == user_id).ToList();
            return View(ads);
        }

        public ActionResult User_Profile(int id)
        {
            // Any id is accepted, not only the logged-in user's own.
            User user = db.Users.Find(id);
            return View(user);
        }
    }
}
