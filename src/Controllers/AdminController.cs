/*
 * Admin back office for ads, the admin's profile, the user list and status entries, working
 * directly on one database context per controller instance. Each write reads form fields by name,
 * stamps timestamps and is_Active, calls SaveChanges and redirects to a listing. Uploaded images
 * go through Save_Image. A rejected extension ends the request with 400 before anything is saved.
 * Actions that stamp the admin id read it from Session, so they depend on Admin_Login having run
 * in the same session.
 */
using Ads_Post.Models;
using Ads_Post.SessionManagment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace Ads_Post.Controllers
{
    [Admin_SessionManagment]
    public class AdminController : Controller
    {
        DatabaseEntities db = new DatabaseEntities();
        /// <summary>
        /// Extensions are compared in lower case, so .PNG is accepted, while .tiff or a name with
        /// no extension is not.
        /// </summary>
        static readonly string[] image_exts = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        // GET: Admin
        [OverrideActionFilters]
        public ActionResult Index()
        {
            // The OverrideActionFilters attribute makes this action ignore action filters set at
            // controller or global scope. Admin_Login and Admin_Register redirect here.
            return View();
        }

        public ActionResult Dashboard()
        {
            return View();
        }

        public ActionResult Post_Ad()
        {
            return View();
        }

        [HttpPost]
        public ActionResult do_Post_Ad(FormCollection collection, Ad ads, HttpPostedFileBase ImageFile)
        {
            // Named form fields overwrite the same properties on the bound Ad. Convert.ToDateTime
            // throws on text it cannot parse and gives DateTime.MinValue for a missing field.
            ads.title = collection["title"];
            ads.description = collection["desc"];
            ads.date_of_post = Convert.ToDateTime(collection["Post_Date"]);
            ads.date_of_done = Convert.ToDateTime(collection["Date_Of_Done"]);
            ads.admin_id = (int)Session["admin_id"];
            ads.created_at = DateTime.Now;
            // updated_at copies created_at, so both hold the same instant.
            ads.updated_at = ads.created_at;
            // Active from the start, so the ad appears in the active lists at once.
            ads.is_Active = 1;
            ads.image = Save_Image(ImageFile);
            // Returning 400 here happens before Add, so no row is written.
            if (ads.image == null)
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            db.Ads.Add(ads);
            db.SaveChanges();
            return RedirectToAction("Dashboard", "Admin");
        }

        // Saves an uploaded image under ~/Images/ and gives its path, or null when the file is no image.
        string Save_Image(HttpPostedFileBase ImageFile)
        {
            string image_name = System.IO.Path.GetFileNameWithoutExtension(ImageFile.FileName);
            string image_ext = System.IO.Path.GetExtension(ImageFile.FileName);
            if (!image_exts.Contains(image_ext.ToLower()))
                return null;
            // The stamp is two-digit year, minutes, seconds and hundredths ("mm" means minutes
            // here). For example, cat.PNG at year digits YY, minute 05, second 17 and hundredth 42
            // becomes catYY051742.PNG; the extension keeps its original case.
            image_name = image_name + DateTime.Now.ToString("yymmssff") + image_ext;
            // The returned path is app-relative, while the file itself goes to the mapped physical
            // folder.
            string image = "~/Images/" + image_name;
            image_name = System.IO.Path.Combine(Server.MapPath("~/Images/"), image_name);
            ImageFile.SaveAs(image_name);
            return image;
        }

        public ActionResult All_Ads()
        {
            // Sorting on the boolean puts active ads before inactive ones, and Take(5) keeps at
            // most five. With six active ads, no inactive ad appears.
            List<Ad> ads = db.Ads.OrderByDescending(x => x.is_Active == 1).Take(5).ToList();
            return View(ads);
        }

        public ActionResult Update_Ad(int id)
        {
            // Find gives null for an unknown id, and the view receives that null.
            var ad = db.Ads.Find(id);
            return View(ad);
        }

        [HttpPost]
        public ActionResult Update_Ad(int id, FormCollection collection, Ad ads, HttpPostedFileBase File)
        {

            // The bound ads parameter is replaced by the tracked row, so only the fields set below
            // change and the form cannot alter columns such as user_id.
            ads = db.Ads.Find(id);
            ads.title = collection["title"];
            ads.description = collection["desc"];
            ads.date_of_post = Convert.ToDateTime(collection["Post_Date"]);
            ads.date_of_done = Convert.ToDateTime(collection["Date_Of_Done"]);
            ads.admin_id = (int)Session["admin_id"];
            // The image is replaced only when a file is uploaded; otherwise the stored path stays.
            if (File != null)
            {
                ads.image = Save_Image(File);
                // Returning here skips SaveChanges, so none of the field edits above are stored.
                if (ads.image == null)
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }

            ads.updated_at = DateTime.Now;
            // Saving an edit also reactivates the ad.
            ads.is_Active = 1;
            db.SaveChanges();
            return RedirectToAction("All_Ads", "Admin");
        }

        public ActionResult Activate_Ad(int id)
        {
            Ad ads = db.Ads.Find(id);
            // Only is_Active changes, so a claimed ad keeps its user_id through deactivation and
            // reactivation.
            ads.is_Active = 1;
            db.SaveChanges();
            return RedirectToAction("All_Ads", "Admin");
        }

        public ActionResult Deactivate_Ad(int id)
        {
            Ad ads = db.Ads.Find(id);
            ads.is_Active = 0;
            db.SaveChanges();
            return RedirectToAction("All_Ads", "Admin");
        }

        public ActionResult Active_Deactive_Ads()
        {
            // Loads every ad, active or not.
            List<Ad> ads = db.Ads.ToList();
            return View(ads);
        }

        public ActionResult Active_Ads()
        {
            List<Ad> ads = db.Ads.Where(x => x.is_Active == 1).ToList();
            return View(ads);
        }

        public ActionResult Deactive_Ads()
        {
            List<Ad> ads = db.Ads.Where(x => x.is_Active == 0).ToList();
            return View(ads);
        }

        public ActionResult Ad_Detail(int id)
        {
            var ad =  db.Ads.Find(id);
            return View(ad);
        }

        public ActionResult Admin_Profile(int id)
        {
            var admin = db.Admins.Find(id);
            return View(admin);
        }

        public ActionResult Update_Profile(int id)
        {
            var admin = db.Admins.Find(id);
            return View(admin);
        }

        [HttpPost]
        public ActionResult Update_Profile(int id, Admin admin, FormCollection collection, HttpPostedFileBase File)
        {
            // As in Update_Ad, the bound admin is replaced by the tracked row, so password and
            // other unlisted columns are untouched.
            admin = db.Admins.Find(id);
            admin.name = collection["name"];
            admin.email = collection["email"];
            admin.contect_number = collection["con_number"];
            admin.address = collection["address"];
            // The profile image changes only when a file is sent, and a rejected one returns 400
            // before any edit is saved.
            if (File != null)
            {
                admin.Image = Save_Image(File);
                if (admin.Image == null)
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            
            admin.updated_At = DateTime.Now;
            // Saving the profile also sets the admin active.
            admin.is_Active = 1;
            db.SaveChanges();
            return RedirectToAction("Dashboard", "Admin");
        }

        public ActionResult Users_List()
        {
            // Only users with is_Active 1 are listed, while User_Detail opens any user by id.
            List<User> users = db.Users.Where(x => x.is_Active == 1).ToList();
            return View(users);
        }

        public ActionResult User_Detail(int id)
        {
            User user = db.Users.Find(id);
            return View(user);
        }

        public ActionResult Status()
        {
            // Lists active status rows; the POST below adds one and returns here.
            List<Status> status = db.Status.Where(x => x.is_Active == 1).ToList();
            return View(status);
        }

        [HttpPost]
        public ActionResult Status(FormCollection collection)
        {
            Status status = new Status();
            // Status1 is the entity's only text column, holding the status text.
            status.Status1 = collection["status"];
            status.created_At = DateTime.Now;
            status.updated_At = status.created_At;
            status.is_Active = 1;
            db.Status.Add(status);
            db.SaveChanges();
            return RedirectToAction("Status", "Admin");
        }

    }
}
