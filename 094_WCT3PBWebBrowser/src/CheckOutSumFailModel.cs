/*
 * Holds one failed checkout record from the list that GetErrorBills returns. Its Key is the value
 * that method's optional filter matches exactly. The other fields carry the bill, payment, member,
 * ticket and amount data of that checkout as the server sends them.
 */
using System;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// Lets the record be used with .NET's runtime serialization in addition to the JSON parsing
    /// done by the proxy.
    /// </summary>
    [Serializable]
    public class CheckOutSumFailModel
    {
        public string Key { get; set; }
        public string billno { get; set; }
        public string payno { get; set; }
        public string tableno { get; set; }
        public string afterPay { get; set; }
        public decimal total_amount { get; set; }
        public decimal present { get; set; }
        public decimal discount { get; set; }
        public string memberNo { get; set; }
        public string out_trade_no { get; set; }
        public string vip_name { get; set; }
        public string memberCard { get; set; }
        public string pay_way { get; set; }
        public decimal amount { get; set; }
        public decimal point { get; set; }
        public int personnum { get; set; }
        public decimal mjje { get; set; }
        public string dishticket { get; set; }
        public string ticketno { get; set; }
        public decimal ticketamt { get; set; }
        public decimal num_payrealamount { get; set; }
        public string FailReason { get; set; }
    }
}
