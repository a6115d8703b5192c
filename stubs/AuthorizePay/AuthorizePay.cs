// Stand-in for the payment authorization library (MellaFen.AuthorizePay), a payment gateway client
// that cannot be had here. It keeps the payment keys that the till stores in its parameter table
// reversibly encoded (Base64 of UTF-8; the library's own protection is not available), and writes
// its log lines to the trace. It names the pay modes the till maps its pay codes to (SupportedPayment).
// Run, the library's pay/refund dialog, always refuses: there is no payment gateway here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;

namespace MellaFen.AuthorizePay
{
    /// <summary>
    /// 支付授权（替身）
    /// </summary>
    public static class AuthorizePay
    {
        /// <summary>
        /// 保存前编码支付参数
        /// </summary>
        public static string Encrypt(string _value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(_value ?? string.Empty));
        }

        /// <summary>
        /// 读取时还原支付参数
        /// </summary>
        public static string Decrypt(string _value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(_value ?? string.Empty));
        }

        /// <summary>
        /// 发起授权支付/退款（替身：没有支付网关，一律拒绝）
        /// </summary>
        public static CurrentPayResultViewModel Run(CurrentPayViewModel _model)
        {
            Trace.WriteLine("Run refused: " + _model?.OrderNo, "AuthorizePay");
            throw new NotSupportedException("授权支付不可用：本机没有支付网关");
        }
    }

    /// <summary>
    /// 售卖方式
    /// </summary>
    public enum PosSaleWay
    {
        Barcode,
        WriteOff
    }

    /// <summary>
    /// 授权支付请求
    /// </summary>
    public class CurrentPayViewModel
    {
        public string AppName { get; set; }
        public SupportedPayment CurrentPayment { get; set; }
        public string OrderNo { get; set; }
        public string TenantCode { get; set; }
        public string TenantName { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public long OperatorId { get; set; }
        public string OperatorName { get; set; }
        public PosSaleWay SaleWay { get; set; }
        public string GoodName { get; set; }
        public decimal PayAmount { get; set; }
        public bool AllowModifyPayAmount { get; set; }
        public bool WriteOffEnabled { get; set; }
        public Dictionary<string, string> CommunicationIdentityParams { get; set; }
        public string Barcode { get; set; }
        public bool ShowOnHoverBox { get; set; }
        public DateTime OrgTradeTime { get; set; }
        public string OrgPayWay { get; set; }
        public decimal OrgPayAmount { get; set; }
        public string OrgBillNo { get; set; }
        public bool SelfClosing { get; set; }
    }

    /// <summary>
    /// 授权支付结果
    /// </summary>
    public class CurrentPayResultViewModel
    {
        public DialogResult DialogResult { get; set; }
    }

    /// <summary>
    /// 日志
    /// </summary>
    public static class Logger
    {
        public static void Error(string _message)
        {
            Trace.WriteLine(_message, "AuthorizePay");
        }

        public static void Error(string _source, string _message)
        {
            Trace.WriteLine(_source + ": " + _message, "AuthorizePay");
        }
    }

    /// <summary>
    /// 授权支付的支付方式（调用方所用的代码：SXP 聚合、WX 微信、ZFB 支付宝、CCB 建行、CITICIB 中信、EYEF、SXYLP 银联）
    /// </summary>
    public enum SupportedPayment
    {
        SXP,
        WX,
        ZFB,
        CCB,
        CITICIB,
        EYEF,
        SXYLP,
        WeChat = WX
    }
}
