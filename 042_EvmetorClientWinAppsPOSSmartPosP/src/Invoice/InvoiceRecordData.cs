using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice
{
    public class InvoiceRecordData
    {
        public long Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 票据类型 3:二维码
        /// </summary>
        public string InvoiceType { get; set; }

        /// <summary>
        /// 二维码url
        /// </summary>
        public string QrcodeUrl { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public long OperId { get; set; }

        /// <summary>
        /// 二维码base64编码
        /// </summary>
        public string QrcodeBase64 { get; set; }

        /// <summary>
        /// 生成时间
        /// </summary>
        public DateTime CreateTime { get; set; } = DateTime.Now;
    }
}
