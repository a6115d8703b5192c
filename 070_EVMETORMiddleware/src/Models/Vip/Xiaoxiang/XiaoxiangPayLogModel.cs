using System;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    [Serializable]
    /// <summary>
    /// 小象操作记录信息
    /// </summary>
    public class XiaoxiangPayLogModel
    {
        /// <summary>
        /// 自增id
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 卡券编号
        /// </summary>
        public string ticket_no { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string action_type { get; set; }
        /// <summary>
        /// 使用需要的金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 实际使用金额
        /// </summary>
        public decimal pay_realamt { get; set; }
        /// <summary>
        /// 操作状态
        /// </summary>
        public string action_state { get; set; }
        /// <summary>
        /// 付款编号
        /// </summary>
        public string pay_no { get; set; }
        /// <summary>
        /// 通知单号
        /// </summary>
        public string bill_no { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string note { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string operdate { get; set; }

        /// <summary>
        /// 优惠券编码
        /// </summary>
        public string coupon_code { get; set; }

        /// <summary>
        /// 原始平台
        /// </summary>
        public int platform { get; set; }
        /// <summary>
        /// 小象的合作方订单号
        /// </summary>
        public string hx_id { get; set; }
    }
}
