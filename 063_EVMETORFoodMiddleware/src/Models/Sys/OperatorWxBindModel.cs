/*
 * Holds one operator binding row with an integer id, operator number and name, nick name,
 * wx_openid, push-message flag, note and operation date, all as strings except the id.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    [Serializable]
   public class OperatorWxBindModel
    {
       public int id { get; set; }
       public string operator_no { get; set; }
       public string operator_name { get; set; }
       public string nick_name { get; set; }
       public string wx_openid { get; set; }
       public string is_receive_pushmsg { get; set; }
       public string note { get; set; }
       public string oper_date { get; set; }
       public string provider_memo { get; set; }
    }
}
