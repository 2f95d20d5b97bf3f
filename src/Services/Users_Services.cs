/*
 * Saves new users built from posted form fields and checks logins by matching email and password
 * hash, both through one database context held per instance.
 */
using Ads_Post.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;


namespace Ads_Post.Services
{
    public class Users_Services
    {
        DatabaseEntities db = new DatabaseEntities();


        public void Create_User(FormCollection collection)
        {
            try
            {


                User user = new User();

                user.name = collection["name"];
                user.email = collection["email"];
                user.password = Password_Hash.Hash(collection["password"]);
                user.T_C = collection["rememberme"];
                user.created_At = System.DateTime.Now;
                // Copies the same timestamp so a new record starts with equal creation and update
                // times.
                user.updated_At = user.created_At;
                user.is_Active = 1;


                db.Users.Add(user);

                db.SaveChanges();

            }
            catch (Exception)
            {

                throw;
            }

        }

        public User_Login_Services Checklogin(string email, string password)
        {
            var service = new User_Login_Services();
            try
            {
                // ToList pulls every row with this email into memory so Password_Hash.Verify runs
                // in C#; First returns the first row whose hash matches and throws
                // InvalidOperationException when none does.
                var user = db.Users.Where(x => x.email == email).ToList().First(x => Password_Hash.Verify(password, x.password));
                service.obj = user;
                service.status = 1;

            }
            catch (InvalidOperationException)
            {

                service.obj = null;

                service.status = 0;
                return service;

            }

            return service;


        }


    }
}
