/*
 * Carries the settlement data for one bill: the bill, table and payment identifiers, decimal
 * amounts, member and card details, coupon and voucher numbers, the full sale order and a failure
 * reason. Only a few fields get non-null defaults, from the constructor or an initializer. Every
 * other string is null and every other number is zero until it is set.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutSumRequest : BaseApiRequest
    {
        /// <summary>
        /// num_payrealamount is set to zero, which is already the decimal default, isRetry to false
        /// and sxid to an empty string. cancelmemdis is set to "0", so a new request does not allow
        /// member discounts to be cancelled unless this is changed.
        /// </summary>
        public CheckOutSumRequest()
        {
            this.num_payrealamount = 0.00m;
            this.isRetry = false;
            this.sxid = "";
            this.cancelmemdis = "0";//是否允许撤消优惠 1是0否


        }
        
        /// <summary>
        /// The property initializer runs before the constructor body, so shopmode starts as "0".
        /// </summary>
        public string shopmode { get; set; } = "0";
        public string billno { get; set; }//订单Id，ORDER_SALE
        public string payno { get; set; }//支付方式
        public string tableno { get; set; }//餐台
        public string kind { get; set; }//单据类型
        public decimal cost { get; set; }//金额
        public decimal present { get; set; }//赠送金额
        public decimal discount { get; set; }//优惠金额
        public string memberno { get; set; }//会员ID
        public long memberid { get; set; }//vip_member.ID
        public string out_trade_no { get; set; }//微信订单号
        public string membername { get; set; }//会员姓名
        public string cardno { get; set; }//会员卡号
        public string paymode { get; set; }//支付卡号
        public decimal card_remain { get; set; }//会员卡金额
        public decimal card_point { get; set; }//会员卡积分

        private int m_personnum;
        /// <summary>
        /// Backed by an explicit field, and it starts at 0 people.
        /// </summary>
        public int personnum { get { return this.m_personnum; } set { this.m_personnum = value; } }
        public decimal MJJE { get; set; }//满减特价
        public string dish_ticketno { get; set; }//系统菜品赠送券
        public string ticketno { get; set; }//系统赠送券号
        public decimal ticketamt { get; set; }//系统赠送券金额
        public decimal num_payrealamount { get; set; }//扫描赠送券金额
        public bool isRetry { get; set; }//是否是补录
        public string sxid { get; set; }//for 微餐厅点不处理成本
        public string cancelmemdis { get; set; }//是否允许撤消优惠 1是0否
        public string voucherno { get; set; }//优惠券号
        private long m_proId;
        public long ProId { get { return this.m_proId; } set { this.m_proId = value; } }
        private string m_takeNo;
        public string TakeNo { get { return this.m_takeNo; } set { this.m_takeNo = value; } }

        /// <summary>
        /// A non-nullable DateTime, so it stays DateTime.MinValue if it is never set.
        /// </summary>
        public DateTime PushTime { get; set; }
        /// <summary>
        /// The whole order object is serialized as a nested value next to the flat fields, and it
        /// stays null if it is not set.
        /// </summary>
        public SaleOrderData SaleOrder { get; set; }
        public decimal memamt { get; set; }//会员应付
        public decimal allowanceamt { get; set; }//抹零金额
        public string order_type { get; set; }//订单标记 10 表示续菜 11 储值
        public string FailReason { get; set; }

    }


}
