/*
 * Plain data holders for an order's settlement figures: MTOrderSettlementInfo carries order-level
 * totals and a list of MTActOrderSettlement entries, one per store-borne activity subsidy; neither
 * class has logic.
 */
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models
{
    /// <summary>
    /// actOrderChargeByPoi is never initialized here, so it stays null until a caller assigns it.
    /// </summary>
    public class MTOrderSettlementInfo
    {
        /// <summary>
        /// 商家活动补贴详情列表
        /// </summary>
        public List<MTActOrderSettlement> actOrderChargeByPoi { get; set; }

        //门店承担部分活动总金额
        public decimal foodShareFeeChargeByPoi { get; set; }

        //配送单号
        public string logisticsCode { get; set; }

        //配送费
        public decimal logisticsFee { get; set; }

         //美团订单ID
        public string orderId { get; set; }

         //商品原价总价
        public decimal originalPrice { get; set; }

        //美团支付金额+平台服务费
        public decimal wmPoiReceiveCent { get; set; }

    }


    public class MTActOrderSettlement
    {   
        //备注，可以为空
        public string comment { get; set; }

        //活动类型
        public string feeTypeDesc { get; set; }

        //活动类型代码
        public decimal feeTypeId { get; set; }

        //承担补贴金额
        public decimal moneyCent { get; set; }
    }
}
