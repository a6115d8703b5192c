using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Processing;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Processing
{
    /// <summary>
    /// Service contract for semi-finished goods. It covers recipe definitions, the stock price
    /// comparison table and queries for maintaining that table.
    /// </summary>
    public interface IProcessingMgtService
    {
        #region 半成品定义

        /// <summary>
        /// 获取半成品列表 
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<MaterialHalfModel> GetMaterialHalfList(WebRequestModel requestParameter);

        /// <summary>
        /// 根据半成品编号获取半成品加工配方 
        /// </summary>
        /// <param name="HalfNo"></param>
        /// <returns></returns>
        IList<MaterialHalfModel> GetRecipeList(string HalfNo);

        /// <summary>
        /// 保存物料半成品设置
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel SaveMaterialHalfSetting(WebRequestModel parameter);

        /// <summary>
        /// 保存物料半成品设置（导入功能调用）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="halfNo"></param>
        /// <returns></returns>
        WebResponseModel SaveMaterialHalfSettingByList(List<Entities.Processing.MaterialHalf> list, string halfNo);

        /// <summary>
        ///删除半成品加工配方 
        /// </summary>
        /// <param name="HalfNo"></param>
        /// <returns></returns>
        WebResponseModel DelMaterialHalfSetting(string HalfNo);

        /// <summary>
        ///删除半成品加工配方 
        /// </summary>
        /// <param name="half_no"></param>
        /// <param name="material_no"></param>
        /// <returns></returns>
        WebResponseModel DelMaterialHalfSettingByMaterialNo(string half_no, string material_no);

        #endregion

        #region 半成品库存对照表
        /// <summary>
        /// 获取半成品库存对照表列表 
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<StockPriceModel> GetHalfStockPriceList(WebRequestModel requestParameter);
        /// <summary>
        /// 获取半成品库存对照表列表 
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<StockPriceModel> GetHalfStockPriceHisList(WebRequestModel requestParameter);

        /// <summary>
        /// 保存半成品库存对照表设置
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveHalfStockPrice(WebRequestModel parameter);
        #endregion

        /// <summary>
        ///  查询半成品用于维护库存价格对照表
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<MaterialModel> GetHalfList(WebRequestModel queryParameter);
        /// <summary>
        ///  查询半成品用于维护库存价格对照表(打印版)
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<MaterialModel> GetHalfListForPrint(WebRequestModel queryParameter);

        /// <summary>
        ///  半成品是否维护了对照表
        /// </summary>
        /// <param name="materialNO"></param>
        /// <returns></returns>
        object getIsStockPrice(string materialNO);
    }
}
