/*
 * Describes a payment check for a bill: table, bill number, kind, pay type, member price and
 * rounding amount. It also carries a list of sold items, each with an item id and a decimal
 * quantity.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckPayRequest : BaseApiRequest
    {
        private string m_tableno;
        public string tableno { get { return this.m_tableno; } set { this.m_tableno = value; } }
        public string billno { get; set; }
        public string kind { get; set; }
        public string PayType { get; set; }//2挂账5扫码6微信
        /// <summary>
        /// Null until it is assigned, because the constructor does not create the list.
        /// </summary>
        public List<SaleInfo> saleInfos { get; set; }


        /// <summary>
        /// 会员价
        /// </summary>
        public decimal memamt { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal allowance { get; set; }

        public CheckPayRequest()
        { }
    }

    /// <summary>
    /// One sold line, made of an item id and a decimal quantity, so fractional amounts such as 0.5
    /// fit.
    /// </summary>
    public class SaleInfo
    { 
        public long ItemId { get; set; }

        public decimal SaleQuantity { get; set; }
    }
}
