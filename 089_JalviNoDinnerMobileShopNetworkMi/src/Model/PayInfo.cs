using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 支付信息
    /// </summary>
    public class PayInfo
    {
        //原交易流水号
        public String tno { get; set; }

        //电话订单号
        public String tablewayno { get; set; }

        //反结账标志
        public String afterpay { get; set; }

        /// <summary>
        /// 抵扣券编号不可与短信券编号一起使用
        /// </summary>
        public String ticketno { get; set; }

        /// <summary>
        /// Ticket deduction amount; 0 when no ticket is set.
        /// </summary>
        public decimal ticketamt { get; set; }

        /// <summary>
        /// Zero unless set.
        /// </summary>
        public decimal num_buyprice { get; set; }

        /// <summary>
        /// String stored verbatim.
        /// </summary>
        public String sk { get; set; }

        /// <summary>
        /// 使用的券ID
        /// </summary>
        public String intducid { get; set; }

        /// <summary>
        /// 使用金额
        /// </summary>
        public decimal intducamt { get; set; }

        //使用类型 1为充值 2为消费
        public int intductype { get; set; }

        //使用的数量
        public int intducnum { get; set; }

        /// <summary>
        /// 支付信息
        /// </summary>
        public ReturnPayOrder Data { get; set; }

        /// <summary>
        /// 传入加密数据
        /// </summary>
        public string sxid { get; set; }

        /// <summary> 
        /// 传入加密手机数据
        /// </summary>
        public string phoneno { get; set; }

        /// <summary>
        /// 顾客扫得的付款码
        /// </summary>
        public string payCode { get; set; }

        /// <summary>
        /// 扫码支付实际总金额
        /// </summary>
        public decimal total_cost { get; set; }

        /// <summary>
        /// Decimal amount, 0 unless set.
        /// </summary>
        public decimal mlje { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 操作人员ID
        /// </summary>
        public string operId { get; set; }


        /// <summary>
        /// PAD免单金额
        /// </summary>
        public decimal miandanAmount { get; set; }

        /// <summary>
        /// PAD免单原因
        /// </summary>
        public string miandanReason { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal voucherTicketAmount { get; set; }

        /// <summary>
        /// 优惠券编号（多个逗号拼接）
        /// </summary>
        public string voucherTicketNo { get; set; }

        /// <summary>
        /// 其他支付方式
        /// </summary>
        public List<OtherPayMode> otherPayInfo { get; set; }

        /// <summary>
        /// 预支付
        /// </summary>
        public bool isPrePay { get; set; }
    }
}
