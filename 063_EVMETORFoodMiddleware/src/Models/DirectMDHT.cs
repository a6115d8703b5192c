/*
 * Exposes one static string pChang, shared by every caller in the AppDomain.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class DirectMDHT
    {
        public static string pChang
        {
            get;
            set;
        }
    }
}
