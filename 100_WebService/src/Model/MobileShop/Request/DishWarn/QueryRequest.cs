/*
 * Defines no fields of its own, so only the inherited BaseMobileShopApiRequest members are
 * carried.
 */
namespace WebService.Model.MobileShop.Request.DishWarn
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class QueryRequest : BaseMobileShopApiRequest
    {

        public QueryRequest()
        {

        }
    }
}
