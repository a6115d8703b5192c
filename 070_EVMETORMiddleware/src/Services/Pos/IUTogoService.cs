using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// 功能描述：外卖信息-自提信息  服务
    /// </summary>
    public interface IUTogoService
    {
        /// <summary>
        /// 判断编号是否已存在
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool ExistsBillNo(string billNo);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="order"></param>
        /// <param name="guestModel"></param>
        /// <param name="togoModel"></param>
        /// <returns></returns>
        bool Save(OrderMasterModel order, GuestModel guestModel, ref UTogoModel togoModel);

        /// <summary>
        /// 获取外卖单 自提单服务
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        IList<UTogoModel> GetListTogo(string status);

        /// <summary>
        /// 根据订单来源获取外卖单信息
        /// </summary>
        /// <param name="status">0表示未送、1表示已送、9表示取消</param>
        /// <param name="source">来源</param>
        /// <param name="filter">查询条件值</param>
        /// <param name="isDesc">是否降序查询</param>
        /// <param name="wmHours">微盟接单时效性</param>
        /// <returns></returns>
        IList<UTogoModel> FilterSourceListTogo(string status, string source, string filter, bool isDesc, int wmHours = -1);

        /// <summary>
        /// 获取订单备注
        /// </summary>
        /// <param name="ChBillno"></param>
        /// <returns></returns>
        IList<OrderDishMemoModel> GetOrderDishMemo(string ChBillno);

        /// <summary>
        /// 获取指定时间点未确认的待送或餐厅外卖订单列表
        /// </summary>
        /// <param name="endDate"></param>
        /// <returns></returns>
        IList<UTogoModel> GetUnCheckoutTogoOrderCount(DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="listModel"></param>
        /// <param name="sendId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Send(IList<UTogoModel> listModel, string sendId, out string errMsg);

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        bool Cancel(IList<UTogoModel> listModel);

        /// <summary>
        /// 取消订单总单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool CancelOrder(string billNo);

        /// <summary>
        /// 回单
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        bool ReturnSheet(IList<UTogoModel> listModel, OperatorModel oper);

        /// <summary>
        /// 订单结账
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        bool CheckOut(IList<UTogoModel> listModel, string paymodeno, string memo, ref string msg);

        /// <summary>
        /// 获取自提对象
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        UTogoModel GetTogoModel(string billNo);

        /// <summary>
        /// 根据payno获取UTogoModel信息
        /// </summary>
        /// <param name="payNo"></param>
        /// <returns></returns>
        UTogoModel GetTogoModelByPayNo(string payNo);

        /// <summary>
        /// 存入外卖信息表 支付信息表 支付映射表
        ///  已接单 待发送服务
        /// </summary>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="togoModel"></param>
        /// <returns></returns>
        bool CheckWS(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null);

        /// <summary>
        /// 发出外卖 245
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="order"></param>
        /// <param name="emp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool SendWSForPay(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel check, string emp, ref string msg, OrderDishModel model = null);

        /// <summary>
        /// 仅发送出外卖单
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="emp"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SendWS(UTogoModel togoModel, string emp, out string errMsg);


        /// <summary>
        /// 将外卖、自提订单写入待审核队列
        /// </summary>
        /// <param name="quModel"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <returns></returns>
        bool SaveTmpTableOrder(UTmpOrderdishQuModel quModel, OrderMasterModel order, CheckoutMasterModel checkout, ref string errMsg, string orderType = "");

        /// <summary>
        /// 下单并结账
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="msg"></param>
        /// <param name="saleMode">特色类型</param>
        /// <returns></returns>
        bool SaveTableOrderForPay(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel checkout, ref string msg, string saleMode = "", string MicroTypeStr = "");

        /// <summary>
        /// 调用会员接口查询结账信息与会员信息相差情况
        /// </summary>
        /// <param name="memberModel"></param>
        /// <param name="togoModel"></param>
        /// <returns></returns>
        bool VipMemberQuery(VipMemberModel memberModel, UTogoModel togoModel, out string memberNo, out string msg);

        /// <summary>
        /// 调用结账接口进行餐厅结账：主要用于收银结账对象与订单结账对象结账数据保持一样
        /// </summary>
        /// <param name="checkoutList"></param>
        /// <returns></returns>
        bool ExcuteCheckout(List<CheckoutMasterModel> checkoutList, out string msg);

        /// <summary>
        /// 获取待配送
        /// </summary>
        /// <param name="wmHours">微盟接单时效性</param>
        /// <returns></returns>
        int GetTogoWaitForSend(int wmHours);

        /// <summary>
        /// 获取子母单集合
        /// </summary>
        /// <param name="wmHours"></param>
        /// <returns></returns>
        int GetTakeMealOrder(int wmHours);

        /// <summary>
        /// 获取门店订单推送公司的第三方Id 然后在photo字符串拼接订单号 用于拨打还原电话
        /// </summary>
        /// <returns></returns>
        string Getfoodno(string billno);

        /// <summary>
        /// 判断订单是否已接单
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        bool IsExistsPayedOrder(string billnos);

        /// <summary>
        /// 第二版本（更新统一处理订单，免去2个服务转换）
        /// </summary>
        /// <param name="togoListModel"></param>
        /// <param name="emp"></param>
        /// <returns></returns>
        bool TakeMealNew(List<UTogoModel> togoListModel, string emp);

        /// <summary>
        /// 饿了么部分退菜退餐
        /// </summary>
        /// <returns></returns>
        bool PartRefund(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null);

        /// <summary>
        /// 查询组合线上单的母单
        /// </summary>
        /// <param name="billnoOnline"></param>
        /// <returns></returns>
        UTogoModel QueryPartRefundOriginalModel(string billnoOnline);

        /// <summary>
        /// 判断是否存在已经出单的订单
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        bool IsExistSendedOder(string billnos);

        /// <summary>
        /// 线上单拒绝接单后，本地订单需作废
        /// </summary>
        bool CancelOrderByOnlineOrderNo(string orderno);

        /// <summary>
        /// 更新已打印标识
        /// </summary> 
        bool UpdateYdWaimaiPrintFlag(string billno, string is_print);
    }
}
