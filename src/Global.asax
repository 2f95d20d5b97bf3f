<%@ Application Inherits="Ads_Post.MvcApplication" Language="C#" %>
