using System;
using System.Collections.Generic;

namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class ReturnPayOrder
    {
        public ReturnPayOrder()
        {

        }
        /// <summary>
        /// 营销活动抵扣金额
        /// </summary>
        public decimal intducamt { get; set; }
        /// <summary>
        /// 营销活动抵扣项目ID
        /// </summary>
        public string intducid { get; set; }
        /// <summary>
        /// 营销活动使用方案号
        /// </summary>
        public string sk { get; set; }
        /// <summary>
        /// 付款合计
        /// </summary>
        public decimal num_buyprice { get; set; }
        /// <summary>
        /// 门店配送减免金额
        /// </summary>
        public decimal mlje { get; set; }
        //
        // 摘要:
        //     订单地址
        public OrderAddRess orderAddRess { get; set; }
        //
        // 摘要:
        //     配送时间
        public string dt_deliver { get; set; }
        //
        // 摘要:
        //     外卖接口-订单地址
        public int address_id { get; set; }
        //
        // 摘要:
        //     发票金额
        public decimal ticketamt { get; set; }
        //
        // 摘要:
        //     発票Begin
        public string ticketno { get; set; }
        //
        // 摘要:
        //     订单明细
        public List<ReturnOrderDetailInfo> Details { get; set; }
        //
        // 摘要:
        //     可用积分
        public decimal num_point_remain { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string payno { get; set; }
        //
        // 摘要:
        //     流水号
        public string billno { get; set; }
        //
        // 摘要:
        //     积分使用营销活动抵扣金额
        public decimal intducpoint { get; set; }
        //
        // 摘要:
        //     外部单号
        public string on_linepayno { get; set; }
        //
        // 摘要:
        //     会员卡余额
        public decimal card_remain { get; set; }
        //
        // 摘要:
        //     会员卡号
        public string card_id { get; set; }
        //
        // 摘要:
        //     单据类型
        public string paymode { get; set; }
        //
        // 摘要:
        //     付款状态
        public string payflag { get; set; }
        //
        // 摘要:
        //     台位号
        public string tableno { get; set; }
        //
        // 摘要:
        //     操作时间
        public System.DateTime operdate { get; set; }
        //
        // 摘要:
        //     合计金额
        public decimal total_cost { get; set; }
        /// <summary>
        /// Kept beside openid as a separate value.
        /// </summary>
        public string wx_sub_openid { get; set; }
        //
        // 摘要:
        //     微信openid
        public string openid { get; set; }
        //
        // 摘要:
        //     门店号
        public string branchno { get; set; }
        //
        // 摘要:
        //     门店id
        public string shopid { get; set; }
        //
        // 摘要:
        //     人数
        public int personnum { get; set; }

        /// <summary>
        /// 来源单号（订单号）
        /// </summary>
        public string orderno { get; set; }
        //
        // 摘要:
        //     order Key
        public string memo { get; set; }
        //
        // 摘要:
        //     会员卡可用金额
        public decimal card_realremain { get; set; }

        //
        // 摘要:
        //     其它营销活动信息
        public List<OtherPayMode> otherPayInfo { get; set; }
    }
}
