/*
 * A single invoicing list query, with queryType passed alongside the WebRequestModel.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IBusinessInvoicingService
    {
        object GetList(WebRequestModel request, string queryType);
    }
}
