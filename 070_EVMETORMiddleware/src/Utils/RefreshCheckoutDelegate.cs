/*
 * Declares a void callback type that receives a single string value.
 */
namespace EVMETOR.Middleware.Utils
{
    public delegate void RefreshCheckoutDelegate(string value);
}
