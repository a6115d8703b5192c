/*
 * Declares registration, login and download-list checks, each generic over a
 * Request<DefaultRequest> subtype and returning an APIResult.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    public interface ISystemOperServices : IBaseBusiness
    {
        APIResult Regist<T>(T param) where T : Request<DefaultRequest>;

        APIResult Login<T>(T param) where T : Request<DefaultRequest>;
        APIResult CheckDownloadList<T>(T param) where T : Request<DefaultRequest>;
    }
}
