/*
 * Take-out queries: a list query and a delivery data query driven by a WebRequestModel, and
 * GetExportData, which takes no input.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface ITakeOutQueryService
    {
        object GetList(WebRequestModel request);

        object QuerDaDaDeliverData(WebRequestModel request);

        object GetExportData();
    }
}
