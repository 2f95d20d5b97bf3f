/*
 * Action filter that redirects requests with no username session value to Home's Login action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Ads_Post.SessionManagment
{
    public class User_SessionManagment : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var username = filterContext.HttpContext.Session["username"];
            // Setting Result here short-circuits the action; otherwise the base filter runs and
            // the action executes.
            if (username == null)
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary
                {
                    { "Controller", "Home" },
                    { "Action", "Login" }
                });
            base.OnActionExecuting(filterContext);
        }
    }
}
