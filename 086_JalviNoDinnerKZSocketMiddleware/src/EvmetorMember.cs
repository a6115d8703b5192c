/*
 * Mutable data holder for a member account, with login fields, contact data, a shop id and a token
 * pair; it performs no checks.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class EvmetorMember
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string PhoneNo { get; set; }
        public string Email { get; set; }
        public string Shopid { get; set; }
        /// <summary>
        /// Remember is an int, not a bool, and operdate below is nullable, so an unset date stays
        /// null.
        /// </summary>
        public int Remember { get; set; }
        public DateTime? operdate { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }
}
