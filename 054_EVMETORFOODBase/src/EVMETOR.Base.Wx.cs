using System;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 微信支付交易后台存储类
    /// </summary>
    public class wxpaylog
    {
        /// <summary>
        /// POS端自增标识
        /// </summary>
        public Int32 flowid { get; set; }

        /// <summary>
        /// 扫码付系统流水号
        /// </summary>
        public string transaction_id { get; set; }

        /// <summary>
        /// 内部单号 POS小票号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 临时授权码 用于补录退货交易时兼容授权码模式交易
        /// </summary>
        public string openid { get; set; }

        /// <summary>
        /// 厂商应用ID
        /// </summary>
        public string appid { get; set; }

        /// <summary>
        /// 商户子账户号  商家在微信的账户
        /// </summary>
        public string partner { get; set; }

        /// <summary>
        /// 支付完成时间
        /// </summary>
        public string time_end { get; set; }

        /// <summary>
        ///  交易金额 单位分
        /// </summary>
        public decimal total_fee { get; set; }

        /// <summary>
        /// 店铺号
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 交易状态 成功或者退款
        /// </summary>
        public string trade_state { get; set; }

        /// <summary>
        /// 支付图片链接 用于补录支付无图片扫码的交易
        /// </summary>
        public string pay_info { get; set; }

    }
}
