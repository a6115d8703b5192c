/*
 * Carries an order confirmation: dish details, memos and member data as JSON strings, along with
 * the people count, the employee, user, phone, openid and table number, and the push time.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class ConfirmRequest:BaseApiRequest
    {
        public ConfirmRequest()
        { }

        public string midDishDetailJson { get; set; }
        public string midMemosJson { get; set; }
        public string memberJson { get; set; }
        public int int_people { get; set; }
        public string empno { get; set; }
        public string uid { get; set; }
        public string phoneno { get; set; }
        public string openid { get; set; }

        public string tableNo { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so it stays DateTime.MinValue if it is never set.
        /// </summary>
        public DateTime PushTime { get; set; }
    }
}
