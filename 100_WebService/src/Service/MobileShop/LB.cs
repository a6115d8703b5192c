using WebService.Service.MobileShop.Interface;

namespace WebService.Service.MobileShop
{
    /// <summary>
    /// The service WebService binds to ILB: it answers the shared mobile-shop calls of
    /// BaseMobileShop.
    /// </summary>
    public class LB : BaseMobileShop, ILB
    {
    }
}
