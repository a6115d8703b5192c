/*
 * Holds two reply shapes. ParmResult carries a string code and message, a payment amount, balance
 * text and a start and end timestamp. ShakehandsResponse extends ApiResponse with the handshake
 * value, host names, the operator Id as hex text, an activation flag, a register type, a push
 * server address and a tenant Id.
 */
using System;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class ParmResult
    {
        /// <summary>
        /// 调式返回码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 调式返回码描述
        /// </summary>
        public string Msg { get; set; }


        /// <summary>
        /// 支付金额
        /// </summary>
        public string PayAmt { get; set; }

        public string Displayer { get; set; }

        public string Va25 { get; set; }

        public string Bl { get; set; }

        /// <summary>
        /// 储值支付返回失真原因
        /// </summary>
        public string BlMsg { get; set; }

        public string no { get; set; }

        /// <summary>
        /// 是否返回余额不足  Y马上充值 N弹窗报错
        /// </summary>
        public string FullPay { get; set; }

        /// <summary>
        /// timestamp and timestampEnd are non-nullable DateTime values, so they stay
        /// DateTime.MinValue when they are not set.
        /// </summary>
        public DateTime timestamp { get; set; }

        public DateTime timestampEnd { get; set; }
    }

    public class ShakehandsResponse : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiResponse
    {
        public string Shakehands { get; set; }

        public string HostName { get; set; }

        public string HexOperatorId { get; set; }

        public bool IsNeedActivated { get; set; }

        /// <summary>
        /// Nullable, so a missing register type stays null rather than becoming 0.
        /// </summary>
        public short? RegisterType { get; set; }

        public string RabbitPushServer { get; set; }

        public long TenantId { get; set; }

        public string LoginHostName { get; set; }

        /// <summary>
        /// Untyped payload that the reader must cast or convert before use.
        /// </summary>
        public object Data { get; set; }

    }
}
