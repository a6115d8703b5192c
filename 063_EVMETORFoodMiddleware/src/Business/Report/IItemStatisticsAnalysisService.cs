/*
 * Item statistics reports for daily sales, series, sales, price change, branch sales and branch
 * dish statistics. Each takes one WebRequestModel and returns an untyped object, so adding a
 * report means adding one more method of this shape.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    public interface IItemStatisticsAnalysisService
    {
        object DailySalesReport(WebRequestModel request);
        //菜式系列统计分析表
        object ItemSeriesAnalysisReport(WebRequestModel request);
        //菜式销售统计分析表
        object ItemSalesAnalysisReport(WebRequestModel request);
        //菜式调价前后统计分析表
        object ItemPriceChangeAnalysisReport(WebRequestModel request);
        //门店菜式销售统计分析表
        object ItemBranchSalesStatisticsReport(WebRequestModel request);
        //门店菜式销售统计分析表 菜式统计
        object ItemBranchDishStatisticsReport(WebRequestModel request);
    }
}
