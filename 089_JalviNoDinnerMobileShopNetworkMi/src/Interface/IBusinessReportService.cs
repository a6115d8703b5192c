using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Report calls that return APIResult; the uuid parameter is passed through on most of them.
    /// </summary>
    public interface IBusinessReportService : IBaseBusiness
    {

        /// <summary>
        /// dataType selects the report slice, as with ReportCheckout.
        /// </summary>
        APIResult ReportDishSale(string dataType, DateTime dtBegin, DateTime dtEnd,string uuid);
        /// <summary>
        /// 收银表数据
        /// </summary>
        /// <param name="dataType">要查询的类型</param>
        /// <param name="dtBegin">开始日期</param>
        /// <param name="dtEnd">结束日期</param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult ReportCheckout(string dataType, DateTime dtBegin, DateTime dtEnd,string uuid);

        /// <summary>
        /// Summary figures for the range from dtBegin to dtEnd.
        /// </summary>
        APIResult QuerySummaryInfo(DateTime dtBegin,DateTime dtEnd,string uuid);
        /// <summary>
        /// 营业报表账单明细
        /// </summary>
        /// <returns></returns>
        APIResult GetBusinessSheetList(DateTime dtBegin,DateTime dtEnd,string filter,string uuid,string queryType);
        /// <summary>
        /// 根据账单获取菜品数据 
        /// </summary>
        /// <returns></returns>
        APIResult GetBusinessSheetDishList(string payno);

        /// <summary>
        /// 获取交班报表
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="handoverType"></param>
        /// <param name="isAllowInputCash"></param>
        /// <param name="inputCash"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        APIResult GetHandoverData(string uuid, string handoverType, string isAllowInputCash, double inputCash, string memo);




        /// <summary>
        /// Typed as Object, so whatever GetHandoverData produced can be passed back without a fixed
        /// type.
        /// </summary>
        APIResult Handover(Object handoverData,string uuid);



    }
}
