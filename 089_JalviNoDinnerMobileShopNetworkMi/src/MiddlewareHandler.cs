/*
 * Returns the assembly that contains this class, whatever assembly the caller lives in.
 */
using System.Reflection;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware
{
    public class MiddlewareHandler
    {
        public static Assembly GetExecuteAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
