/*
 * Declares an internal class with no members, visible only inside this assembly.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
    class OrderActionCallDish
    {
    }
}
