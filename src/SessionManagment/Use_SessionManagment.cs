/*
 * Action filter that redirects requests with no user_email session value to the Home controller's
 * Login action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Ads_Post.SessionManagment
{
    public class Use_SessionManagment : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var email = filterContext.HttpContext.Session["user_email"];
            // Only a null session entry triggers the redirect; any stored value, even empty, lets
            // the action run.
            if (email == null)
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary
                {
                    { "Controller", "Home" },
                    { "Action", "Login" }
                });
            base.OnActionExecuting(filterContext);
        }
    }
}
