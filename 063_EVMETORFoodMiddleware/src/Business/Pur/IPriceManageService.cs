using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Contract for price-change sheets: list, read, create, modify, audit and batch audit, plus
    /// material price and supplier-relation lookups.
    /// </summary>
    public interface IPriceManageService
    {
        /// <summary>
        /// 获取多条调价单记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<PriceMasterModel> GetAllPriceMasters(WebRequestModel request);

        /// <summary>
        /// 获取物料数据
        /// </summary>
        /// <param name="materialNo"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialData(string materialNo);

        /// <summary>
        /// 获取调价单
        /// </summary> 
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        PriceMasterModel GetPriceMaster(string sheetNo);

        /// <summary>
        /// 新增调价单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddPriceDataPresent(PriceMasterModel model);

        /// <summary>
        /// 更新调价单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(PriceMasterModel model);

        /// <summary>
        /// 调价单单据审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(PriceMasterModel model);
        /// <summary>
        /// Batch audit of price sheets. Like the single audit it carries [Log], so each batch call
        /// is logged.
        /// </summary>
        [Log]
        WebResponseModel BatchAuditPriceManageSheet(List<PriceMasterModel>  model);
        /// <summary>
        /// Takes filter rules only, with no paging request, unlike GetAllPriceMasters.
        /// </summary>
        object GetPriceManagerHistoryQuery(IList<CondictionRule> rules);
        /// <summary>
        /// Material price lookup by supplier number.
        /// </summary>
        IList<MaterialModel> GetMaterialPrice1(string providerno);
        /// <summary>
        /// Both purchase-default lookups take a WebRequestModel and return a WebResponseModel
        /// rather than typed lists.
        /// </summary>
        WebResponseModel GetDefaultMaterialPurchase(WebRequestModel parameters);
        WebResponseModel GetMaterialProviderRelation(WebRequestModel parameters);
    }
}
