using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.ClientService.Util
{
    /// <summary>
    /// 获取clientid 的委托
    /// </summary>
    /// <returns></returns>
    public delegate ClientInfo GetClientIDHandler();

}
