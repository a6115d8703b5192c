// Stand-in for the payment authorization library (MellaFen.AuthorizePay), a payment gateway client
// that cannot be had here. It keeps the payment keys that the till stores in its parameter table
// reversibly encoded (Base64 of UTF-8; the library's own protection is not available), and writes
// its log lines to the trace.
using System;
using System.Diagnostics;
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
}
