/*
 * Two-value enum where None is the zero default and Confirm is the only other value.
 */
namespace EVMETOR.MobileShop.Model
{
    public enum ShowType
    {
        None, Confirm
    }
}
