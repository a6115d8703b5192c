using System.ServiceModel;

namespace WebService.Service.MobileShop.Interface
{
    /// <summary>
    /// The contract WebService binds to LB; it adds nothing to the shared mobile-shop calls.
    /// </summary>
    [ServiceContract]
    public interface ILB : IBaseMobileShop
    {
    }
}
