using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.DataTransfer;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for closed bills, their checkout records, business sheets and member points.
    /// Several methods take the order and checkout by ref, so an implementation may replace either
    /// object and the caller must use the returned references afterwards. Failures come back
    /// through the bool result together with the errMsg ref string, not only as exceptions.
    /// </summary>
    public interface IOrderMasterService
    {
        //收银结算，保存结算账单
        bool SaveOrderAndCheckout(string status, ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg);
        //查询营业单,类型：日总,带班厅细分
        IList<BusinessSheetModel> GetBusinessSheets(DateTime begin, DateTime end,bool isDaySum);
        //查询交账记录
        IList<HandoverModel> GetAccountHistory(string OperID);
        //挂账单重结算是否挂账信息
        bool HasBusinessSheet(string payNo,string billNo);
        /// <summary>
        /// 根据账单号获取账单主表实体信息
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        OrderMasterModel GetOrderMasterModelByBillNo(string billNo);
        /// <summary>
        /// 根据账单号获取结算主表实体信息
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        CheckoutMasterModel GetCheckOutMaster(string billNo);
        /// <summary>
        /// 新增转桌并结算明细账
        /// </summary>
        /// <param name="checkout"></param>
        /// <param name="order"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveTableReturnCheckout(ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg);
        /// <summary>
        /// 根据帐单号和支付号查询帐单主表
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="payNo"></param>
        /// <returns></returns>
        OrderMasterModel GetOrderMasterModelByPayNo(string billNo, string payNo);
        /// <summary>
        /// 根据bilNo单号得到该帐单所有的结算记录
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<CheckoutMasterModel> GetAllCheckOutMaster(string billNo);
        /// <summary>
        /// 根据帐单查询菜品备忘录
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<OrderDishMemoModel> GetMemo(string billNo);
        /// <summary>
        /// 判断是否手机支付流水号已存在
        /// </summary>
        /// <param name="payway"></param>
        /// <param name="trade_no"></param>
        /// <returns></returns>
        bool IsExistMobilePayFlowNo(PayModeModel payway, string trade_no);
        /// <summary>
        /// 根据台号账单查询挂账单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        IList<BusinessSheetModel> GetPrePaySheets(string billno, string tableno);
        /// <summary>
        /// 计算会员结算积分
        /// </summary>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <returns></returns>
        decimal CalcuateMemberPoint(OrderMasterModel order, CheckoutMasterModel checkout, VipMemberCalcModel memberCalc);

        /// <summary>
        /// The range arrives as two strings rather than DateTime values, so the caller must format
        /// them in whatever form the implementation parses. The result is a single string, not a
        /// list, so callers must split it themselves if they need separate pay numbers.
        /// </summary>
        string GetAllMemberCheckoutPayno(string beginDate, string endDate);
        /// <summary>
        /// 是否允许反结账
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        bool HasReturnOrder(string payno);

        /// <summary>
        /// 是否指定营业日之前的数据
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        bool HasBusinessDaysAgo(int day);

        /// <summary>
        /// 根据账户类型-营业日天数，检查是否存在此种数据
        /// </summary>
        /// <param name="payModeNoList">支付方式号集合</param>
        /// <param name="day">营业日天数</param>
        /// <returns>true 有数据 false 无数据</returns>
        bool CheckDataByPayMode(List<string> payModeNoList, int day);

        /// <summary>
        /// Takes a bill number and returns a non-nullable DateTime. A bill with no ordered dishes
        /// cannot come back as null here, so callers must agree on a sentinel value for that case.
        /// </summary>
        DateTime GetFristOrderDishDateTime(string Billno);
        //查询中间件扫描二维码结账手机端
        List<DataItem> GetOrderMasterModelByBussinessDay(DateTime dtOperdateBegin, DateTime dtOperdateEnd, bool isExceptionUpload);
        /// <summary>
        /// Checks one bill number. Compare HasPartReturnOrderForList, which takes its bill numbers
        /// packed into one string.
        /// </summary>
        bool HasPartReturnOrder(string billno);
        /// <summary>
        /// All bill numbers travel in a single string, so the caller and the implementation must
        /// agree on the separator. The answer is one bool for the whole set, not one per bill.
        /// </summary>
        bool HasPartReturnOrderForList(string billnos);
        /// <summary>
        /// Returns the time as a string. Callers parsing it must handle whatever the implementation
        /// returns when no day-end has run yet.
        /// </summary>
        string GetLatestDaySumupTime();
        /// <summary>
        /// Looks up an existing checkout by the given pay code. Callers can use it to avoid
        /// recording the same payment twice.
        /// </summary>
        bool IsExistCheckoutInfo(string zalreNoCode);
        /// <summary>
        /// Updates the trade number, mobile and pay number together. The bool result is the only
        /// failure signal, with no error message.
        /// </summary>
        bool UpdateKZY_VIPTradeInfo(string kzTradeNo, string kzMoblie, string payNo);
        /// <summary>
        /// Returns a decimal total for one bill. A bill with several checkouts, as
        /// GetAllCheckOutMaster can return, may sum more than one record.
        /// </summary>
        decimal GetCheckOutTotalAmt(string billno);
        /// <summary>
        /// Looks up a single sheet by pay number, whereas GetBusinessSheets queries by date range.
        /// </summary>
        BusinessSheetModel GetBusinessSheetByPayno(string payno);
        //VIP领取微信优惠券
        List<CheckoutDetail> QueryVipCheck(string beginDate,string endDate);
    }
}
