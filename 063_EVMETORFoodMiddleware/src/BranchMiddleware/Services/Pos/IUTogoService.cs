using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    /// <summary>
    /// Contract for takeaway orders from saving through sending, cancelling, refunding and
    /// checkout; callers reach the order store only through these members.
    /// </summary>
    public interface IUTogoService
    {
        /// <summary>
        /// 判断某个单据是否已经在STM_ORD表中存在（判断外卖单是否同步过）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool ExistsBillNo(string billNo);

        /// <summary>
        /// 保存外卖单  公有方法
        /// </summary>
        /// <returns></returns>
        bool Save(OrderMasterModel order, GuestModel guestModel,ref UTogoModel togoModel);

        /// <summary>
        /// Takes the status as a string, so callers must pass the same status codes the stored
        /// orders use.
        /// </summary>
        IList<UTogoModel> GetListTogo(string status);

        /// <summary>
        /// The default wmHours of -1 is a separate value from any caller-supplied window; callers
        /// that omit it get whatever behaviour the implementation gives -1.
        /// </summary>
        IList<UTogoModel> FilterSourceListTogo(string status, string source, string filter, bool isDesc,int wmHours=-1);

        IList<OrderDishMemoModel> GetOrderDishMemo(string ChBillno);

        /// <summary>
        /// Bounded by both dates, and returns the matching orders themselves even though the name
        /// speaks of a count.
        /// </summary>
        IList<UTogoModel> GetUnCheckoutTogoOrderCount(DateTime beginDate, DateTime endDate);
        /// <summary>
        /// 外卖发送
        /// </summary>
        /// <returns></returns>
        bool Send(IList<UTogoModel> listModel,string sendId);

        /// <summary>
        /// 批量取消外卖
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        bool Cancel(IList<UTogoModel> listModel);

        /// <summary>
        /// Cancels by a single bill number, where Cancel above takes a batch of models.
        /// </summary>
        bool CancelOrder(string billNo);

        bool ReturnSheet(IList<UTogoModel> listModel, OperatorModel oper);

        /// <summary>
        /// CheckOut takes the whole list with one pay mode and memo, and reports any failure text
        /// through msg alongside the false result.
        /// </summary>
        bool CheckOut(IList<UTogoModel> listModel, string paymodeno, string memo, ref string msg);

        /// <summary>
        /// Looks up one order by its bill number.
        /// </summary>
        UTogoModel GetTogoModel(string billNo);

        /// <summary>
        /// Looks up an order by its payment number rather than its bill number.
        /// </summary>
        UTogoModel GetTogoModelByPayNo(string payNo);

        /// <summary>
        /// The checkout argument is optional and defaults to null, so callers without a checkout
        /// record may leave it out.
        /// </summary>
        bool CheckWS(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null);

        /// <summary>
        /// The optional model defaults to null, so callers paying a whole order can omit it; msg
        /// carries the failure text back by reference.
        /// </summary>
        bool SendWSForPay(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel check, string emp, ref string msg, OrderDishModel model = null);
        
        bool SendWS(UTogoModel togoModel, string emp);


        /// <summary>
        /// 外卖点菜时保存订单
        /// </summary>
        /// <param name="quModel"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="errMsg"></param>
        /// <param name="orderType"></param>
        /// <returns></returns>
        bool SaveTmpTableOrder(UTmpOrderdishQuModel quModel, OrderMasterModel order,
            CheckoutMasterModel checkout, ref string errMsg, string orderType = "");

        /// <summary>
        /// 外卖付款时落缓存账单
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="msg"></param>
        /// <param name="saleMode"></param>
        /// <returns></returns>
        bool SaveTableOrderForPay(UTogoModel togoModel, OrderMasterModel order,
             CheckoutMasterModel checkout, ref string msg, string saleMode = "",string MicroTypeStr = "");

        /// <summary>
        /// 云微生活查询会员
        /// </summary>
        /// <param name="memberModel"></param>
        /// <param name="togoModel"></param>
        /// <param name="memberNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool VipMemberQuery(VipMemberModel memberModel, UTogoModel togoModel, out string memberNo, out string msg);

        /// <summary>
        /// 线上结账并付款
        /// </summary>
        /// <param name="checkoutList"></param>
        bool ExcuteCheckout(List<CheckoutMasterModel> checkoutList, out string msg);

        /// <summary>
        /// 外送订单数
        /// </summary>
        /// <param name="wmHours"></param>
        /// <returns></returns>
        int GetTogoWaitForSend(int wmHours);
        /// <summary>
        /// Takes the same hour window as GetTogoWaitForSend and returns a count rather than the
        /// orders.
        /// </summary>
        int GetTakeMealOrder(int wmHours);

        /// <summary>
        /// 上传外卖订单时，同时修改餐厅线上订单单号
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        string Getfoodno(string billno);
        /// <summary>
        /// 查询是否有已结账的外卖订单
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        bool IsExistsPayedOrder(string billnos);
        /// <summary>
        /// Takes a list plus the employee code, so one call covers several orders.
        /// </summary>
        bool TakeMealNew(List<UTogoModel> togoListModel, string emp);
        /// <summary>
        /// 外卖部分退单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="togoModel"></param>
        /// <param name="checkout"></param>
        /// <returns></returns>
        bool PartRefund(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null);
        /// <summary>
        /// 部分退单--查询原始订单信息
        /// </summary>
        /// <param name="billnoOnline"></param>
        /// <returns></returns>
        UTogoModel QueryPartRefundOriginalModel(string billnoOnline);

        /// <summary>
        /// Takes the bill numbers as one string, like IsExistsPayedOrder, rather than as a list.
        /// </summary>
        bool IsExistSendedOder(string billnos);
        /// <summary>
        /// 取消外卖订单
        /// </summary>
        /// <param name="orderno"></param>
        /// <returns></returns>
        bool CancelOrderByOnlineOrderNo(string orderno);
    }
}
