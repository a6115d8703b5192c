/*
 * The same four members as MemberQueryDepositOther: amount paid, amount deposited, points and a
 * memo.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class MemberQueryDepositPresent
    {
        public decimal realamount { get; set;}
        public decimal deposit { get; set;}
        public decimal point { get; set;}
        public string memo { get; set;}
    }
}
