/*
 * Action filter that sends any request lacking an admin_email session value to the Admin
 * controller's Index action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Ads_Post.SessionManagment
{
    public class Admin_SessionManagment : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var email = filterContext.HttpContext.Session["admin_email"];
            // Assigning Result stops the filtered action from running; when the value exists the
            // action proceeds normally.
            if (email == null)
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary
                {
                    { "Controller", "Admin" },
                    { "Action", "Index" }
                });
            base.OnActionExecuting(filterContext);
        }
    }
}
