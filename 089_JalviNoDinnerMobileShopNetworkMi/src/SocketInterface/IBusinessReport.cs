/*
 * Declares socket-service report queries over a date range (dish sales, checkout statistics,
 * summary info and business sheet lists), a lookup of one payment's dishes, and shift handover.
 * Most calls carry dev_id and uuid alongside their own arguments. Handover accepts its data as an
 * untyped object.
 */
using JalviNo.SocketBase;

namespace  JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    /// <summary>
    /// 报表数据查询接口
    /// </summary>
    public interface IBusinessReport : ISocketServiceBase
    {
        /// <summary>
        /// 日期范围模式东鸡销售统计
        /// </summary>
        APIResult ReportDishSale(string dataType, System.DateTime dtBegin, System.DateTime dtEnd, string dev_id,string uuid);

          /// <summary>
          /// 时间范围内结账统计
          /// </summary>
          /// <param name="dataType"></param>
          /// <param name="dtBegin"></param>
          /// <param name="dtEnd"></param>
          /// <returns></returns>
        APIResult ReportCheckout(string dataType, System.DateTime dtBegin, System.DateTime dtEnd,  string dev_id, string uuid);

        APIResult QuerySummaryInfo(System.DateTime dtBegin, System.DateTime dtEnd, string dev_id, string uuid);

        /// <summary>
        /// Adds a free-text filter and a queryType to the date range, both passed as strings.
        /// </summary>
        APIResult GetBusinessSheetList(System.DateTime dtBegin, System.DateTime dtEnd,string filter, string dev_id,string uuid,string queryType);

        /// <summary>
        /// Keyed by payment number alone, with no date range, dev_id or uuid.
        /// </summary>
        APIResult GetBusinessSheetDishList(string payno);

        APIResult GetHandoverData(string dev_id, string uuid, string handoverType, string isAllowInputCash, double inputCash, string memo);

        /// <summary>
        /// 交班
        /// </summary>
        /// <param name="handoverData"></param>
        /// <param name="dev_id"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        APIResult Handover(object handoverData, string dev_id, string uuid);
    }
}
