/*
 * Token response parsed from JSON, plus the local time it arrived.
 */
using System;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    public class OauthToken
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }

        //自定义属性
        public DateTime effect_time { get; set; }

        //true表示Token失效，requet要求一个新的Access Token
        public bool expires_state
        {
            get
            {
                // Received at 10:00:00 with expires_in 3600, it counts as expired after 11:00:00.
                return this.effect_time.AddSeconds(this.expires_in) < DateTime.Now;
            }
        }
    }
}
