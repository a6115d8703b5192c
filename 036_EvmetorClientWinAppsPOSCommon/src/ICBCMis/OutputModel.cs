using System;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    public class OutputModel {

        /// <summary>
        /// 交易返回码，0-交易成功，其它-交易失败。交易失败时，pos可根据resp_code（非零）与resp_chin进行交易失败处理。
        /// </summary>
        public string resp_code { get; set; }
        /// <summary>
        /// 发卡银行代码，交易成功会返回
        /// </summary>
        public string bank_code { get; set; }
        /// <summary>
        /// 银行卡号，如果是聚合支付要输出
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 交易有效期
        /// </summary>
        public string expr { get; set; }
        /// <summary>
        /// 系统参考号，交易成功会返回
        /// </summary>
        public string reference { get; set; }
        /// <summary>
        /// 交易流水号，交易成功会返回
        /// </summary>
        public string trace { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal? amount { get; set; }
        /// <summary>
        /// 交易返回中文
        /// </summary>
        public string resp_chin { get; set; }
        /// <summary>
        /// 用户二维码交易成功返回终端的标识（0和0以及空格不是真实的流水号）
        /// </summary>
        public string QRTradeNo { get; set; }
        /// <summary>
        /// 工行返回用户账户
        /// </summary>
        public string UserNo { get; set; }
        public string TerNo { get; set; }
        /// <summary>
        /// 工行定义返回交易编号
        /// </summary>
        public string TransType { get; set; }
        /// <summary>
        /// 授权代码
        /// </summary>
        public string szAuthNo { get; set; }
        /// <summary>
        /// 授权日期时间，如果设备进行日结操作或时间有错乱的话，这个可能为空
        /// </summary>
        public DateTime? szDateTime { get; set; }
        /// <summary>
        /// 实际扣款金额
        /// </summary>
        public decimal? realAmount { get; set; }
    }
}
