/*
 * Amount paid, amount deposited, points and a memo; MemberQueryDepositPresent has the same four
 * members.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class MemberQueryDepositOther
    {
        public decimal realamount { get; set; } 
        public decimal deposit { get; set; }
        public decimal point { get; set; }
        public string memo { get; set; }
    }
}
