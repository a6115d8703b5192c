/*
 * Pairs a bill confirmation request, identified by a Guid string with Loop and IsLocal flags, with
 * a parameter holder for an action and notice texts.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class ConfirmBillRequest:BaseApiRequest
    {
        public ConfirmBillRequest()
        { }

        /// <summary>
        /// A plain string, not a System.Guid, so any text is accepted.
        /// </summary>
        public string Guid { get; set; }
        public  bool Loop { get; set; }
        public bool IsLocal { get; set; }
    }

    /// <summary>
    /// Starts with the same defaults as CheckOutSumParam. Action starts null.
    /// </summary>
    public class ConfirmParam
    {
        public ConfirmParam()
        {
            NoticeMsg = "";
            VoiceMsg = "";
            NoticeType = "1";
        }
        public string Action { get; set; }
        public string NoticeMsg { get; set; }
        public string VoiceMsg { get; set; }
        public string NoticeType { get; set; }
    }
}
