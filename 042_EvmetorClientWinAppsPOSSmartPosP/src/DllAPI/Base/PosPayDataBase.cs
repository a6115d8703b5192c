using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI.Base
{
    /// <summary>
    /// POS机支付数据基类
    /// </summary>
    public class PosPayDataBase
    {
        /// <summary>
        /// All fields start empty: strings null, PayMoney 0, and TradingDate DateTime.MinValue
        /// until the terminal result fills them.
        /// </summary>
        public PosPayDataBase()
        {
        }

        /// <summary>
        /// POS机参考号
        /// </summary>
        public string ReferenceNum { get; set; }
        /// <summary>
        /// POS机卡号
        /// </summary>
        public string CardNum { get; set; }
        /// <summary>
        /// POS机结算金额
        /// </summary>
        public decimal PayMoney { get; set; }
        /// <summary>
        /// POS机交易日期
        /// </summary>
        public DateTime TradingDate { get; set; }
        /// <summary>
        /// POS机商户号
        /// </summary>
        public string MerchantNum { get; set; }
        /// <summary>
        /// POS机终端号
        /// </summary>
        public string TerminalNum { get; set; }
    }
}
