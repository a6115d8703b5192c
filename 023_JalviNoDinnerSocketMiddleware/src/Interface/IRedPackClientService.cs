/*
 * Declares red-packet operations over the socket service base. These cover paged trade-record
 * queries, employee binding, cash sending with a retry flag, and updates to SendCashRecord values.
 * It also lists employee and WX red packets, whose counts and flags the void methods update by
 * packet number or by branch and pay number. Some methods return model objects or nothing rather
 * than an APIResult.
 */
using System.Collections.Generic;
using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 红包相关服务接口
    /// </summary>
    public interface IRedPackClientService : ISocketServiceBase
    {
        /// <summary>
        /// 查询红包记录
        /// </summary>
        APIResult QueryTradeInfos(string memberno, int pageIndex, int pageSize, string queryType);

        /// <summary>
        /// Takes one EmpBindInfo model as its only argument and reports the outcome as an
        /// APIResult.
        /// </summary>
        APIResult BindEmp(EmpBindInfo info);
        
        /// <summary>
        /// 发送红包
        /// </summary>
        APIResult SendCash(string tradeid, string appid, string sub_openid, string sxid, string memberno, string membername, bool isretry);

        /// <summary>
        /// Returns the SendCashRecord itself for a trade id rather than an APIResult. That record
        /// type is exactly what SubCashAmount and UpdateSendCash accept, so it can be passed on to
        /// them.
        /// </summary>
        SendCashRecord GetSendCashTradeInfoForSuccess(string tradeid);

        /// <summary>
        /// Takes a whole SendCashRecord, such as the one returned for a trade id above.
        /// </summary>
        APIResult SubCashAmount(SendCashRecord tradeinfo);

        /// <summary>
        /// Accepts the same SendCashRecord type as SubCashAmount and returns an APIResult.
        /// </summary>
        APIResult UpdateSendCash(SendCashRecord tradeinfo);


        /// <summary>
        /// 扫码点餐员工红包功能
        /// </summary>
        /// <returns> </returns>
        List<EmployeeRedPackage> GetEmployeeRedPackage();

        /// <summary>
        /// 扫码点餐未抢员工红包计数更新
        /// </summary>
        void RedPagageCntUpdate(string redpagno);


        /// <summary>
        /// 扫码点餐已抢完员工红包计数更新
        /// </summary>
        void EmpRedPagageUpdate(string result, string reason, string redpagno, string orderno);

        /// <summary>
        /// 扫码点餐微信红包功能
        /// </summary>
        /// <returns> </returns>
        List<WXRedPackage> GetWXRedPackage();

        /// <summary>
        /// 扫码点餐未抢订单红包计数更新
        /// </summary>
        void WXRedPagageCntUpdate(string branchno, string payno);

        /// <summary>
        /// 扫码点餐已抢完订单红包计数更新
        /// </summary>
        void WXRedPagageFlag(string branchno, string payno);

        /// <summary>
        /// 扫码点餐微信红包明细计数更新
        /// </summary>
        void WXRedPagageDetailFlag(string branchno, string payno, string orderno, int intorder, decimal amount, string status, string openid);
    }
}
