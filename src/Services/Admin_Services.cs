/*
 * Admin account logic over its own database context. Create_Admin stores a new admin with a hashed
 * password, Checklogin finds the admin matching an email and password, and Has_Admin reports
 * whether any admin exists. Login outcomes come back in Admin_Login_Services, with status 1 and
 * the entity on success, or status 0 and null otherwise.
 */
using Ads_Post.Models;
using System;
using System.Linq;
using System.Net.Mail;
using System.Web;

namespace Ads_Post.Services
{
    public class Admin_Services
    {
        DatabaseEntities db = new DatabaseEntities();

        public Admin_Services()
        {
        }

        public void Create_Admin(System.Web.Mvc.FormCollection collection)
        {
            try
            {
                Admin admin = new Admin();
                admin.name = collection["name"];
                admin.email = collection["email"];
                // Only the hash goes into the password column, never the typed text.
                admin.password = Password_Hash.Hash(collection["password"]);
                admin.T_C = collection["rememberme"];
                admin.created_At =DateTime.Now;
                admin.updated_At = admin.created_At;
                admin.is_Active = 1;
                db.Admins.Add(admin);
                db.SaveChanges();
            }
            catch (Exception)
            {
                // Any failure during creation reaches the controller unchanged.
                throw;
            }



        }

        public Admin_Login_Services Checklogin(string email, string password)
        {
            Admin_Login_Services result = new Admin_Login_Services();

            try
            {
                // ToList pulls every row with this email into memory because the Verify call
                // cannot be translated into the database query. First takes the first row whose
                // hash matches and throws InvalidOperationException when none does, which the
                // catch turns into status 0.
                Admin admin = db.Admins.Where(x => x.email == email).ToList()
                      .First(x => Password_Hash.Verify(password, x.password));

                result.obj = admin;
                result.status = 1;
                return result;
            }
            catch (InvalidOperationException)
            {
                result.obj = null;
                result.status = 0;
                return result;
            }

        }

        public bool Has_Admin()
        {
            // Rows of any is_Active value count, so even a deactivated admin closes open
            // registration.
            return db.Admins.Any();
        }
    }

    /// <summary>
    /// AccountsController treats status 1 as a successful user login and then casts obj to User.
    /// </summary>
    public class User_Login_Services
    {
        public Object obj { get; set; }
        public int status { get; set; }
    }

    public class Admin_Login_Services
    {
        public Object obj { get; set; }
        public int status { get; set; }
    }
}
