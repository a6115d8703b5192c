using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.DataTransfer;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 订单主档服务接口
    /// </summary>
    public interface IOrderMasterService
    {
        /// <summary>
        /// 保存订单和结账
        /// </summary>
        /// <param name="status">订单状态</param>
        /// <param name="order">订单内容</param>
        /// <param name="checkout">结账内容</param>
        /// <returns>保存结果</returns>
        bool SaveOrderAndCheckout(string status, ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg);

        /// <summary>
        /// 取得营业单数据
        /// </summary>
        /// <param name="begin">开始时段</param>
        /// <param name="end">结束时段</param>
        /// <param name="isDaySum">是否日账单，如果是则不返回当日未日结的数据</param>
        /// <returns>对应的营业单数据</returns>
        IList<BusinessSheetModel> GetBusinessSheets(DateTime begin, DateTime end, bool isDaySum);

        /// <summary>
        /// 读取挂账收款人的收款历史记录
        /// </summary>
        /// <param name="OperID">收款的操作人</param>
        /// <returns></returns>
        IList<HandoverModel> GetAccountHistory(string OperID);

        
        /// <summary>
        /// 是否已经生成支付账单
        /// </summary>
        /// <param name="payNo">支付流水号</param>
        /// <param name="billNo">支付账单号</param>
        /// <returns>是否已经生成支付账单</returns>
        bool HasBusinessSheet(string payNo, string billNo);
        
        /// <summary>
        /// 根据账单号获取订单信息
        /// </summary>
        /// <param name="billNo">订单ID</param>
        /// <returns>订单信息</returns>
        OrderMasterModel GetOrderMasterModelByBillNo(string billNo);

        /// <summary>
        /// 根据账单号获取结账信息
        /// </summary>
        /// <param name="billNo">订单ID</param>
        /// <returns>订单信息</returns>
        CheckoutMasterModel GetCheckOutMaster(string billNo);

        /// <summary>
        /// 保存桌台返还预结账
        /// </summary>
        /// <param name="order">订单内容</param>
        /// <param name="checkout">结账内容</param>
        /// <returns>保存结果</returns>
        bool SaveTableReturnCheckout(ref OrderMasterModel order, ref CheckoutMasterModel checkout, ref string errMsg);
        
        /// <summary>
        /// 根据订单ID获取订单信息
        /// </summary>
        /// <param name="billNo">订单ID</param>
        /// <param name="payNo">订单付款ID</param>
        /// <returns>订单信息</returns>
        OrderMasterModel GetOrderMasterModelByPayNo(string billNo, string payNo);

        /// <summary>
        /// 根据订单号查询多笔支付记录
        /// </summary>
        /// <param name="billNo">订单ID</param>
        /// <returns></returns>
        List<CheckoutMasterModel> GetAllCheckOutMaster(string billNo);

        /// <summary>
        /// 取得备注
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        List<OrderDishMemoModel> GetMemo(string billNo);

        /// <summary>
        /// 判断是否已经存在的流水号
        /// </summary>
        /// <param name="payway"></param>
        /// <param name="trade_no"></param>
        /// <returns></returns>
        bool IsExistMobilePayFlowNo(PayModeModel payway, string trade_no);

        /// <summary>
        /// 获取预结账的支付的营业账单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        IList<BusinessSheetModel> GetPrePaySheets(string billno, string tableno);

        /// <summary>
        /// 积分计算
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="checkout">结帐信息</param>
        /// <param name="memberCalc">会员信息</param>
        /// <returns>计算出的积分</returns>
        decimal CalcuateMemberPoint(OrderMasterModel order, CheckoutMasterModel checkout, VipMemberCalcModel memberCalc);

        /// <summary>
        /// 获取全部会员结账的账单编号
        /// </summary>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>账单编号</returns>
        string GetAllMemberCheckoutPayno(string beginDate, string endDate);

        /// <summary>
        /// 检查是否取消操作员的退菜权限
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        bool HasReturnOrder(string payno);

        /// <summary>
        /// 检查是否存在营业日
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        bool HasBusinessDaysAgo(int day);

        /// <summary>
        /// 是否存在在交易
        /// </summary>
        /// <param name="payModeNoList"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        bool CheckDataByPayMode(List<string> payModeNoList, int day);
        
        /// <summary>
        /// Returns the time the first dish was ordered on the bill, as a DateTime. The return type
        /// is not nullable, so callers cannot tell "no dishes" from the signature alone.
        /// </summary>
        DateTime GetFristOrderDishDateTime(string Billno);
        /// <summary>
        /// 查询某段时间内的订单
        /// </summary>
        /// <param name="dtOperdateBegin">订单开始日期</param>
        /// <param name="dtOperdateEnd">订单结束日期</param>
        /// <param name="isExceptionUpload">是否异常上传</param>
        /// <returns></returns>
        List<DataItem> GetOrderMasterModelByBussinessDay(DateTime dtOperdateBegin, DateTime dtOperdateEnd, bool isExceptionUpload);

        /// <summary>
        /// 是否存在部分退货结账
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        bool HasPartReturnOrder(string billno, string payno = "");
        /// <summary>
        /// 取得单笔账单支付方式存在的部分退款金额
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="paymodeno"></param>
        /// <returns></returns>
        decimal GetPartReturnAmountByPayMode(string payno, string paymodeno);

        /// <summary>
        /// 是否存在部分退货结账，批量查询
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        bool HasPartReturnOrderForList(string billnos);

        /// <summary>
        /// Returns the time of the most recent daily summary as a string. Callers must parse it
        /// before comparing it with times.
        /// </summary>
        string GetLatestDaySumupTime();

        /// <summary>
        /// 判断payno是否已经存在
        /// </summary>
        /// <param name="zalreNoCode"></param>
        /// <returns></returns>
        bool IsExistCheckoutInfo(string zalreNoCode);
        /// <summary>
        /// Stores the membership trade number and mobile number against a pay number. The names are
        /// kept exactly as they appear in the signature.
        /// </summary>
        bool UpdateKZY_VIPTradeInfo(string kzTradeNo, string kzMoblie, string payNo);
        /// <summary>
        /// 查询账单的结账合计 用于方便云回传金额的比较
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        decimal GetCheckOutTotalAmt(string billno);

        /// <summary>
        /// Looks up a single business sheet by pay number. billno and payno are distinct keys
        /// throughout this interface.
        /// </summary>
        BusinessSheetModel GetBusinessSheetByPayno(string payno);
        /// <summary>
        /// 根据开始日期，结束日期来查询该期间的会员充值记录
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        List<CheckoutDetail> QueryVipCheck(string beginDate, string endDate);

       /// <summary>
        /// 根据重复扫码条码判断是否存在
       /// </summary>
       /// <param name="payway"></param>
       /// <param name="barcode"></param>
       /// <returns></returns>
        bool IsExistMTCFlowNo(string payway ,string barcode);

        /// <summary>
        /// Rebuilds partial refund data for one payment from the refunded dish list. On a false
        /// result, the error is returned through the ref string.
        /// </summary>
        bool RefreshPartRefundData(string billno, string payno, List<OrderDishModel> dishList, ref string error);

        /// <summary>
        /// Alternative to RefreshPartRefundData with the same parameters. Callers choose which one
        /// to call, so the two must be kept consistent.
        /// </summary>
        bool RefreshPartRefundDataNew(string billno, string payno, List<OrderDishModel> dishList, ref string error);
        /// <summary>
        /// 正餐整单退款
        /// </summary>
        /// <returns></returns>
        bool RefreshPartRefundWholeOrderDishes(string billno, string payno, ref string error);

        /// <summary>
        /// 根据账单号，获取结账记录，包括全退的。
        /// </summary>
        /// <param name="billNo">账单号</param>
        /// <returns>结账记录</returns>
        List<CheckoutMasterModel> GetCheckOutMasterByBillNo(string billNo);

        /// <summary>
        /// 保存反馈星级信息
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="service_star"></param>
        /// <param name="environment_star"></param>
        /// <param name="flavor_star"></param>
        /// <param name="feedback_content"></param>
        /// <returns></returns>
        bool SaveFeedbackInfo(string payno, decimal service_star, decimal environment_star, decimal flavor_star, string feedback_content);

        /// <summary>
        /// 外卖接单：按菜品和服务费算出外卖单的菜品金额、应收与找零
        /// </summary>
        UTogoModel GetPayModelForAmount(UTogoModel togo, List<OrderDishModel> orderDishes, List<CheckoutDetailModel> chargeDetails);
    }
}
