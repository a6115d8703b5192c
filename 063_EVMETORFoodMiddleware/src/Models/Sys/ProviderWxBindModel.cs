/*
 * Holds one provider binding row linking a provider number and name to a nick name and wx_openid,
 * with an integer id and a push-message flag and operation date stored as strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    [Serializable]
    public class ProviderWxBindModel
    {
        public int id { get; set; }
        public string provider_no { get; set; }
        public string provider_name { get; set; }
        public string nick_name { get; set; }
        public string wx_openid { get; set; }
        public string is_receive_pushmsg { get; set; }
        public string note { get; set; }
        public string oper_date { get; set; }
        public string provider_memo { get; set; }
    }
}
