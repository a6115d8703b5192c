/*
 * Plain data holder with no logic; ExpiredTime is non-nullable, so an unset expiry equals
 * DateTime.MinValue.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    public class UserCookieModel
    {
        public string UserId { get; set; }
        public string EncryptPwd { get; set; }
        public DateTime ExpiredTime { get; set; }
        public string TokenId { get; set; }
        public string SessionId { get; set; }
    }
}
