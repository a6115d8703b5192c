/*
 * Exception raised for payment API errors; it carries only a message, passed to the base
 * Exception.
 */
using System;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付API异常类
    /// https://pay.weixin.qq.com/wiki/doc/api/index.html
    /// </summary>
    public class WxPayException : Exception 
    {
        public WxPayException(string msg) : base(msg) 
        {
        }
    }
}
