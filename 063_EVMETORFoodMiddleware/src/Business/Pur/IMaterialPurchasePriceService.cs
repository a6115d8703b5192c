using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// 进销存系统_参数维护_进价维护
    /// </summary>
    public interface IMaterialPurchasePriceService
    {
        /// <summary>
        /// 进价设置(按供应商)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<MaterialPurchasePriceModel> FindList(WebRequestModel request);

        /// <summary>
        /// 进价设置(按物料)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<MaterialPurchasePriceModel> FindList2(WebRequestModel request);


        /// <summary>
        /// Returns purchase prices for one material across the given list of suppliers.
        /// </summary>
        IList<MaterialPurchasePriceModel> GetPurchasePriceList(List<string> providerList, string materialNo);

        /// <summary>
        /// 物料选项
        /// </summary>
        /// <param name="materialList"></param>
        /// <param name="providerlNo"></param>
        /// <returns></returns>
        IList<MaterialPurchasePriceModel> GetMatPurPriceList(List<string> materialList, string providerlNo);

        /// <summary>
        /// 按供应商查询对应物料
        /// </summary>
        /// <param name="p"></param>
        WebResponseModel GetMaterialByProvider(WebRequestModel p);

        /// <summary>
        /// 保存进价设置
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        WebResponseModel PriceSave(WebRequestModel p);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(List<MaterialPurchasePriceModel> list, string materialNo, bool isAllowSave = false);

        /// <summary>
        /// Applies price handling to the given list; no result is returned, so failures can only
        /// surface as exceptions.
        /// </summary>
        void priceManage(List<MaterialPurchasePriceModel> list);
        /// <summary>
        /// Variant of priceManage whose name says it overrides the default price; it also returns
        /// nothing.
        /// </summary>
        void priceManageOverDefault(List<MaterialPurchasePriceModel> list);

        /// <summary>
        /// Filters purchase prices for one material using the condition rules passed in.
        /// </summary>
        IList<MaterialPurchasePriceModel> GetPurchasePriceByNo(string MaterialNo, IList<CondictionRule> rules);
    }
}
