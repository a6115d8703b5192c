/*
 * Cost analysis reports for raw materials, dishes, dish-to-material comparison, branch operations
 * and custom dish costing. Three of these analyses come as a plain method and a Better method with
 * identical signatures.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    /// <summary>
    /// Every report takes a WebRequestModel and returns an untyped object. The exception is
    /// GetIsShowBranchOperAnalysis, which takes nothing and returns a string that callers interpret
    /// themselves.
    /// </summary>
    public interface ICostAnalysisService
    {
        //原材料成本分析表
        object MaterialCostAnalysis(WebRequestModel request);
        //原材料成本分析
        object MaterialCostAnalysisBetter(WebRequestModel request);
        //是否显示营运分析
        string GetIsShowBranchOperAnalysis();
        //出品成本分析表
        object DishCostAnalysis(WebRequestModel request);
        //出品成本分析
        object DishCostAnalysisBetter(WebRequestModel request);
        //菜式到原材料成本比较
        object DishToMaterialCostAnalysis(WebRequestModel request);
        //菜式到原材料成本比较
        object DishToMaterialCostAnalysisBetter(WebRequestModel request);
        //门店营运分析
        object BranchOperationAnalysis(WebRequestModel request);
        //客自选菜成本核算
        object GetCustomCostAnalysisData(WebRequestModel request);
    }
}
