/*
 * Serializable holder of three strings: wmshopid, privateSecretKey and privateSecretOffset.
 */
using System;

namespace EVMETOR.Food.Middleware.Models
{
    [Serializable]
    public class WMRegistModel
    {
        public string wmshopid { get; set; }
        public string privateSecretKey { get; set; }
        public string privateSecretOffset { get; set; }
    }
}
