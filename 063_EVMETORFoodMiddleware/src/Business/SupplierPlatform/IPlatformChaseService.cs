using System;
using System.Data;
using Newtonsoft.Json;
using EVMETOR.Food.Middleware.Models;
using Dapper;

namespace EVMETOR.Food.Middleware.Business.SupplierPlatform
{
    /// <summary>
    /// 供应商平台——账款查证
    /// </summary>
    public interface IPlatformChaseService
    {
        /// <summary>
        /// 供应商平台——账款查证
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        DataTable GetProviderFinancial(WebRequestModel requestParameter, string type, out string errorMsg);
        /// <summary>
        /// 供应商平台——账款查证
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        Object GetProviderFinancial(WebRequestModel requestParameter);
    }
}
