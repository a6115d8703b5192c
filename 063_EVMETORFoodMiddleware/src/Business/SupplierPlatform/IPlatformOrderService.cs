using Newtonsoft.Json;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Business.SupplierPlatform
{
    /// <summary>
    /// 供应商平台订货查询接口
    /// </summary>
    public interface IPlatformOrderService
    {
        /// <summary>
        /// 供应商平台-订货单列表（多条）
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<StockMasterModel> GetDatas(WebRequestModel queryParameter);
        /// <summary>
        /// 供应商平台-订货单（单条）
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="conditionFunc"></param>
        /// <returns></returns>
        WebResponseModel GetBasicData(string sheetNo, string priceFlag1 = "");
    }
}
