/*
 * Holds a private database context; the class declares no methods that use it.
 */
using Ads_Post.Models;
using System.Net.Mail;
using System.Web;

namespace Ads_Post.Services.AdminServices
{
    public class Ad_Services
    {
        DatabaseEntities db = new DatabaseEntities();

        public Ad_Services()
        {
        }

    }
}
