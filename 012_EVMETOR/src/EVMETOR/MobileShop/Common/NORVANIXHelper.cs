using Newtonsoft.Json.Linq;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Data;

namespace EVMETOR.MobileShop.Common
{
    /// <summary>
    ///  NORVANIXHelper 的摘要说明，用于xsk的网络服务调用方法
    /// </summary>
    public class NORVANIXHelper
    {
        public NORVANIXHelper()
        {
        }

        #region 暴露给外界的方法

        public static Func<JObject, bool> OpenTable
        {
            get;
            set;
        }

        public static Func<string, string> GetPointChange
        {
            get;
            set;
        }

        /// <summary>
        /// 餐券验证
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="tickets"></param>
        /// <returns></returns>
        public static Func<string, string, string> DishFavTicketsCheck
        {
            get;
            set;
        }

        /// <summary>
        /// 餐券结账
        /// </summary>
        /// <param name="orderID">订单号</param>
        /// <param name="tickets">餐券与张数 餐卷号*张数,餐卷号*张数</param>
        /// <param name="payMark">支付方式</param>
        /// <param name="actNum">实际支付金额</param>
        public static Func<string, string, string, decimal, string, string> CheckOutTicket
        {
            get;
            set;
        }

        /// <summary>
        /// 微进结账
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static Func<decimal, string, string> WPCheckout
        {
            get;
            set;
        }

        public static Func<decimal, string, string> ReturnWPCheckout
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝结账
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static Func<decimal, string, string> AliPayCheckout
        {
            get;
            set;
        }
        public static Func<decimal, string, string> ReturnAliPayCheckout
        {
            get;
            set;
        }
        
        /// <summary>
        /// 银联支付结账
        /// </summary>
        public static Func<decimal, string, string> ZalreNoCheckout
        {
            get;
            set;
        }

        /// <summary>
        /// 银联支付退款
        /// </summary>
        public static Func<decimal, string, string,string,string> ReturnZalreNoCheckout
        {
            get;
            set;
        }

        /// <summary>
        /// 订单退款(收银端退单并退回付款): 参数 payno, refundType, operId; 返回 APIResult 的 JSON
        /// </summary>
        public static Func<JObject, string> RefundOrder { get; set; }

        /// <summary>
        /// 部分退款(收银端按菜品退款): 参数 payno, dishList; 返回 APIResult 的 JSON
        /// </summary>
        public static Func<JObject, string> PartRefundOrder { get; set; }

        /// <summary>
        /// 上传设备离线时已付款的订单(收银端入账): 参数 orderList; 返回 APIResult 的 JSON
        /// </summary>
        public static Func<JObject, string> UploadOfflineOrders { get; set; }

        /// <summary>
        /// 支付历史订单(星食客支付 "Jalvino" / 银商 "UnionPay", 收银端的支付客户端): 参数 payType, uuid; 返回 APIResult 的 JSON
        /// </summary>
        public static Func<JObject, string> GetPayHistoryOrder { get; set; }

        /// <summary>
        /// 团购券(抖音券、团餐菜品券)的查询、核销, 收银端对接券平台: 参数 action 及其数据; 返回 APIResult 的 JSON
        /// </summary>
        public static Func<JObject, string> GroupTicket { get; set; }

        /// <summary>
        /// 现金结账
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="actNum"></param>
        public static Func<decimal,decimal,string> CashCheckout
        {
            get;
            set;
        }

        public static Func<string, string, string> CheckTypeUse
        {
            get;
            set;
        }

        public static Func<string, string> GetIntegraldeDuctions
        {
            get;
            set;
        }
        /// <summary>
        ///  厨房区域打印
        /// </summary>
        /// <returns></returns>
        public static Func<JObject, bool> KitchenPrint
        {
            get;
            set;
        }

        public static Func<JObject, string, string> ChangeTable
        { 
            get; 
            set;
        }

        public static Func<JObject, string> MergeTable
        {
            get;
            set;
        }

        public static Func<JObject, string> SetTableUrgent
        {
            get;
            set;
        }

        public static Func<JObject, string> ReturnDish
        {
            get;
            set;
        }

        public static Func<JObject, string> DishSaveMakeOut
        {
            get;
            set;
        }

        public static Func<JObject, string> ChangeDish
        {
            get;
            set;
        }

        #region 报表相关的方法

        /// <summary>
        /// 收款记录
        /// </summary>
        /// <param name="shopCode">门店编号</param>
        /// <param name="date">时间条件</param>
        /// <param name="index">当前页</param>
        /// <param name="size">每一页数据量</param>
        public static Func<string, string, int, int, string> GetAmountList
        {
            get;
            set;
        }

        /// <summary>
        /// 积分兑换项目
        /// </summary>
        /// <param name="shopCode">门店编号 </param>
        /// <param name="date">时间条件</param>
        /// <param name="index">当前页</param>
        /// <param name="size">每一页数据量</param>
        public static Func<string, string, int, int, string> GetPointList
        {
            get;
            set;
        }

        /// <summary>
        /// 餐券使用
        /// </summary>
        /// <param name="shopCode">门店编号</param>
        /// <param name="date">时间条件</param>
        /// <param name="index">当前页</param>
        /// <param name="size">每一页数据量</param>
        public static Func<string, string, int, int, string> GetTicketList
        {
            get;
            set;
        }

        /// <summary>
        /// 无效订单，优惠
        /// </summary>
        /// <param name="shopCode">门店编号 </param>
        /// <param name="date">时间条件</param>
        /// <param name="index">当前页</param>
        /// <param name="size">每一页数据量</param>
        public static Func<string, string, int, int, string> GetInvalidTicketList
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="shopCode">门店编号</param>
        /// <param name="date">时间条件</param>
        /// <param name="index">当前页</param>
        /// <param name="size">每一页数据量</param>
        public static Func<string, string, int, int, string> GetOperList
        {
            get;
            set;
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public static Func<string, decimal, string, string, string, string> MemberRecharge
        {
            get;
            set;
        }
        /// <summary>
        /// 判断是否进行的Mobile_Pos
        /// </summary>
        /// <returns></returns>
        public static Func<bool> Is_DoMobilePos
        {
            get;
            set;
        }
        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="cardNo"></param>
        public static Func<string, string> MemberQuery
        {
            get;
            set;
        }

        /// <summary>
        /// Wct推送预订单排号至kds
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public static Func<string, string> WctPushPaiHaoInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 获取Wct预点单数
        /// </summary>
        public static Action GetWctReserveOrderCount
        {
            get;
            set;
        }

        /// <summary>
        /// 显示微厅预订单信息
        /// </summary>
        public static Action ShoWctReserveOrderMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 显示微厅异常订单预信息
        /// </summary>
        public static Action ShoWctExceptionOrderMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 获取待确认订单
        /// </summary>
        public static Func<DataTable> GetWaterConfirmOrderData
        {
            get;
            set;
        }
        /// <summary>
        /// 异常退款 退款金额
        /// </summary>
        public static Func<string, DateTime, decimal, bool> ExceptionZalreNoRefund
        {
            get;
            set;
        }

        /// <summary>
        /// 获取单位 门店 订单成本
        /// </summary>
        public static Func<string, string, string, string, decimal> GetOrderCostAmt
        {
            get;
            set;
        }

        /// <summary>
        /// 手机端美团外卖对接
        /// </summary>
        public static Func<string,string,string,string,string, WMResultDataModel> TakeOutOper
        {
            get;
            set;
        }

        /// <summary>
        /// 生成授权码
        /// </summary>
        public static Func<string, WSResultDataModel> WSOrderOper
        {
            get;
            set;
        }


        /// <summary>
        /// RSA加密
        /// </summary>
        public static Func<string,string,string> RsaEncryptStr
        {
            get;
            set;
        }	 

        #endregion


        #endregion
    }
}
