/*
 * Carries a notice text and a voice prompt text; the constructor sets both to empty strings, so a
 * new instance starts with neither one null.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutSumParam
    {
        public CheckOutSumParam()
        {
            this.NoticeMsg = "";
            this.VoiceMsg = "";
        }

        /// <summary>
        /// 通知语
        /// </summary>
        public String NoticeMsg { get; set; }

        /// <summary>
        /// 语音提示
        /// </summary>
        public String VoiceMsg { get; set; }
    }
}
