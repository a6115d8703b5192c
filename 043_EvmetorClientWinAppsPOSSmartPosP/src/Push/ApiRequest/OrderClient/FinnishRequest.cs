/*
 * Carries the completion details for a bill: the delivery address, person, phone and time, two
 * payment codes, an outside bill number, a day sequence and a memo.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class FinnishRequest:BaseApiRequest
    {
        public FinnishRequest()
        { }

        public string billno { get; set; }
        public string vch_address { get; set; }
        public string vch_person { get; set; }
        public string vch_tel { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a bill without a delivery time still carries
        /// DateTime.MinValue.
        /// </summary>
        public DateTime dt_deliver { get; set; }
        public string payno { get; set; }
        public string ch_wxpayno { get; set; }
        public string vch_wbillno { get; set; }
        public string dayseq { get; set; }
        public string vch_memo { get; set; }
    }
}
