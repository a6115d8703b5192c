/*
 * Single-method report contract whose result is typed as object, so callers must know the concrete
 * shape the implementation returns.
 */
using Newtonsoft.Json;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System;
namespace EVMETOR.Food.Middleware.Business.SupplierPlatform
{
    public interface IPlatformPurchaseReportService
    {
        /// <summary>
        /// 供应商平台订货状态查询
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        Object PurchaseOrderStateData(WebRequestModel requestParameter);
    }
}
