/*
 * Declares trend and portal home-page queries. The first group takes a WebRequestModel or a list
 * of CondictionRule and returns day or month amount trends and comparisons, some with an
 * allBranches switch that defaults to false. The rest feed home-page panels, including top
 * figures, charts and summary tables for the general, member, store and supply-chain pages. Many
 * of them take a begin and end DateTime, a branch number and a type string that selects the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.Portal;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface ITrendAnalysisService
    {
        object GetMonthAmountTrendAnalySis(WebRequestModel request);
        /// <summary>
        /// allBranches defaults to false when the caller leaves it out.
        /// </summary>
        object GetDayAmountTrendAnalySis(WebRequestModel request, bool allBranches = false);
        object GetDayCompareAmountTrendAnalysis(WebRequestModel request);
        object GetMonthCompareAmountTrendAnalysis(WebRequestModel request);

        /// <summary>
        /// This overload of the day trend query takes CondictionRule objects directly and returns a
        /// DataTable instead of an object.
        /// </summary>
        DataTable GetDayAmountTrendAnalySis(IList<CondictionRule> rules, bool allBranches = false);

        /// <summary>
        /// Takes the same rule list and allBranches default as the DataTable overload above, but
        /// returns an untyped statistics object.
        /// </summary>
        object GetDayAmountTrendStatisticsData(IList<CondictionRule> rules, bool allBranches = false);

        object GetIndexBranchs(); //门店查询
        PortalIndexTopData GetIndexTopData(DateTime begin, DateTime end, string branchno);  // 营业额 毛利额 营业订单数

        /// <summary>
        /// Takes the same date range and branch as GetIndexTopData, and adds query_type, which per
        /// its comment chooses which figures come back.
        /// </summary>
        PortalIndexTopData GetIndexTopData2(DateTime begin, DateTime end, string branchno,string query_type); // 根据需要查询的类型返回相应数据

        /// <summary>
        /// 获取首页统计数据2.0
        /// </summary>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="branchno">门店号</param>
        /// <returns>首页统计数据</returns>
        object GetIndexTopData3(DateTime begin, DateTime end, string branchno);
        List<ChartData> GetIndexChart1Data(DateTime begin, DateTime end, string branchno, string chartType);   // 销售额趋势 毛利额趋势
        Dictionary<string, LineData> GetIndexChart2Data(DateTime begin, DateTime end, string branchno, string dataType);  // 大分类 菜品
        List<object> GetNewIndexChart2Data(DateTime begin, DateTime end);   // 大分类 菜品
        object GetNewIndexTableData(DateTime begin, DateTime end, string QuerySale);    // 首页表格(销售额总计)
        object GetIndexTableData(DateTime begin, DateTime end, string branchno, string querySale);   // 首页总表数据
        /// <summary>
        /// Returns the top figures and also hands back line data by key through the out dictionary,
        /// so one call yields both results.
        /// </summary>
        object GetHYIndexTopData(DateTime begin, DateTime end, string dataType, out Dictionary<string, LineData> lineData);  // 会员首页顶部
        Dictionary<string, LineData> GetHYIndexChart2Data(DateTime begin, DateTime end, string dataType);   // 会员首页大分类
        List<object> GetHYIndexChart1Data(DateTime begin, DateTime end, string dataType); // 会员首页中间折线
        object GetHYIndexTableData(DateTime begin, DateTime end, string amtType, string rangeType);   // 会员首页总表数据
        /// <summary>
        /// Follows the same out-dictionary pattern as the member top query, with a branch number
        /// added.
        /// </summary>
        object GetMDTopData(DateTime begin, DateTime end, string branchno, string dataType, out Dictionary<string, LineData> lineData);   // 门店首页顶部
        Dictionary<string, LineData> GetMDChartData(DateTime begin, DateTime end, string branchno, string dataType);  // 门店首页大分类
        object GetMDTableData(DateTime begin, DateTime end, string branchno, string amtType, string rangeType);  // 门店首页总表数据
        object GetGYLSumData(DateTime begin, DateTime end);  // 供应链首页顶部数据
        object GetGYLTopData(DateTime begin, DateTime end);  // 供应链首页图表数据
        /// <summary>
        /// The supply-chain table and chart queries take only an amount-type string and no date
        /// range.
        /// </summary>
        List<PortalHYTableData> GetGYLTableData(string amtType);    // 供应链首页总表
        object GetGYLChart1Data(string amtType);    // 供应链首页折线
        object GetGYLChart2Data(string amtType);    // 供应链首页折线
        object GetBusinessDate();   // 供应链首页折线
        object GetGYLChart1ByPurNumAndAmtData(string dateType, string amtType); // 供应链首页群组折线报表
        /// <summary>
        /// Takes both a chartType and a dataType, while each per-chart query above takes only one
        /// of them.
        /// </summary>
        PortalIndexChartData GetIndexChartData(DateTime begin, DateTime end, string branchno, string chartType,string dataType);  //首页图表公共方法
    }
}
