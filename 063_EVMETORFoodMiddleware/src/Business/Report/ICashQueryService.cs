/*
 * Checkout and payment report queries, from checkout detail and waiter summaries to free bills,
 * shift differences, mobile and member payments, and reconciliation sources. Every method takes a
 * single WebRequestModel and returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Report
{
    /// <summary>
    /// All members share the request-in, object-out shape. A caller therefore gets no compile-time
    /// help with a result's shape and must match it to what the chosen report produces.
    /// </summary>
    public interface ICashQueryService
    {
        //1结账明细表
        object CashDetailQuery(WebRequestModel request);
        //2服务员结账汇总
        object SalesmanCashQuery(WebRequestModel request);
        //3服务员结账明细 查询
        object CashTotalQuery(WebRequestModel request);
        //免单账单查询
        object FreeBillQuery(WebRequestModel request);
        //班次账单差异表查询
        object ShiftDutyDifferenceQuery(WebRequestModel request);
        //网上自营业查询
        object OnlineBusinessQuery(WebRequestModel request);
        //手机支付查询
        object GetMobilePayData(WebRequestModel request);
        //酒水云柜销售明细表查询
        object GetShopSaleOriginColumns(WebRequestModel request);
        //拿到酒水云柜销售明细表数据
        object GetShopSaleOriginData(WebRequestModel request);
        //获取微会员支付数据
        object GetWxToVipData(WebRequestModel request);
        //结账明细表分析 1
        object CashDetailAnalysisQuery(WebRequestModel request);

        //结账汇总表分析 2
        object CashTotalAnalysisQuery(WebRequestModel request);

        //现金对账表数据源
        object CashReconciliationDataQuery(WebRequestModel request);

        //U易联对账表数据源
        object MGReconciliationDataQuery(WebRequestModel request);
    }
}
