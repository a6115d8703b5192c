using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Common.Invoice {
    public class InvoiceParam {

        public string cardid { get; set; }

        public string openid { get; set; }

        /// <summary>
        /// kptype
        /// </summary>
        public string kptype { get; set; } = "1";
        /// <summary>
        /// orderno 订单号
        /// </summary>
        [InvoiceCheck(true, "string", int.MaxValue, "订单号")]
        public string orderno { get; set; }

        /// <summary>
        /// saletaxnum 销方账号信息
        /// </summary>
        [InvoiceCheck(true, "string", int.MaxValue, "税号")]
        public string saletaxnum { get; set; }

        /// <summary>
        /// saleaddress 销方地址
        /// </summary>
        [InvoiceCheck(true, "string", int.MaxValue, "地址")]
        public string saleaddress { get; set; }

        /// <summary>
        /// salephone 销方电话
        /// </summary>
        [InvoiceCheck(true, "string", int.MaxValue, "电话")]
        public string salephone { get; set; }

        /// <summary>
        /// saleaccount 销方账号
        /// </summary>
        [InvoiceCheck(true, "string", int.MaxValue, "银行帐号")]
        public string saleaccount { get; set; }

        /// <summary>
        /// clerk 收银员
        /// </summary>
        public string clerk { get; set; }

        /// <summary>
        /// ordertotal 订单总价
        /// </summary>
        /// <remarks>包含税费</remarks>
        [InvoiceCheck(true, "string", int.MaxValue, "订单总价")]
        public string ordertotal { get; set; }

        /// <summary>
        /// invoicedate 开票时间
        /// </summary>
        public string invoicedate { get; set; }

        /// <summary>
        /// payee 开票人
        /// </summary>
        public string payee { get; set; }
        /// <summary>
        /// checker  复选人
        /// </summary>
        public string checker { get; set; }

        /// <summary>
        /// remark 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 买方名称
        /// </summary>
        public string buyername { get; set; }

        /// <summary>
        /// 买方税号
        /// </summary>
        public string taxnum { get; set; }

        /// <summary>
        /// 买方银行账户
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// 买方邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 买方电话
        /// </summary>
        public string telephone { get; set; }

        /// <summary>
        /// 买方地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 买方手机号
        /// </summary>
        public string phone { get; set; }

        /// <summary>
        /// 是否允许买方修改发票信息
        /// </summary>
        public string buyerinfoEditable { get; set; }

        /// <summary>
        /// 冲红备注
        /// </summary>
        public string cpybz { get; set; }

        /// <summary>
        /// detail商品清单
        /// </summary>
        public List<InvoiceDetail> detail { get; set; }
}
}
