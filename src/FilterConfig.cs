/*
 * Registers HandleErrorAttribute globally so that unhandled action exceptions render the MVC error
 * view.
 */
using System.Web;
using System.Web.Mvc;

namespace MvcApplication2
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
