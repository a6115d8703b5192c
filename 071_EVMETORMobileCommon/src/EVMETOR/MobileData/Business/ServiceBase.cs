/*
 * Declares ServiceBase in the business namespace as a class with no members.
 */
namespace EVMETOR.MobileData.Business
{
    public class ServiceBase
    {
    }
}
