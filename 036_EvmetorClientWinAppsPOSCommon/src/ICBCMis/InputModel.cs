/*
 * Holds a payment request in plain .NET types until ICBCMisPInvoke.ToInputData squeezes it into
 * fixed-width char fields.
 */
using System;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    public class InputModel {
        /// <summary>
        /// Sent as 8 chars. Longer values are cut, and blank values leave the field unset.
        /// </summary>
        public string posid { get; set; }

        public string operid { get; set; }

        public TransType trans { get; set; }

        /// <summary>
        /// Sent as whole cents in 12 zero-padded digits, after rounding to two places.
        /// </summary>
        public decimal? amount { get; set; }

        public decimal? TipsAmount { get; set; }

        /// <summary>
        /// Sent as 8 digits in yyyyMMdd form.
        /// </summary>
        public DateTime? old_date { get; set; }

        public string old_reference { get; set; }

        public string PreAuthNo { get; set; }

        public string TerNo { get; set; }

        /// <summary>
        /// 1-8 保留
        /// 9 银联卡
        /// 10 电子钱包
        /// </summary>
        public int? PayNo { get; set; }

        /// <summary>
        /// 抹掉 卡前6位
        /// 刷卡格式为906227****0014=********，扫码格式为628285******3688，插卡/非接格式为528104/906230=
        /// </summary>
        public string trk2 { get; set; }

        /// <summary>
        /// 刷卡格式为 156521128200012062100009006227+5=0+09999140,银联二维码格式为 156514601107+5=00000000，非银联二维码格式为6899198415624499+5=001+000393385，插卡格式为 156519701507=000102+D5=0004026046440000。
        /// </summary>
        public string trk3 { get; set; }

        /// <summary>
        /// 扫码时传入
        /// </summary>
        public string QRCode { get; set; }

        /// <summary>
        /// Sent as 100 space-padded chars.
        /// </summary>
        public string QRTradeNo { get; set; }

        /// <summary>
        /// 我们传农行，保留4位长度。
        /// </summary>
        public string QRCardNo { get; set; }

        /// <summary>
        /// 工行需要
        /// </summary>
        public string Order { get; set; }
    }
}
