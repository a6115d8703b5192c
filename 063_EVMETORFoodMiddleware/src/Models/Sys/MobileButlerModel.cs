/*
 * Serializable holder of four string settings: lock number, product code, server API URL and
 * client name.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    [Serializable]
    public class MobileButlerModel
    {
        public string LockNo { get; set; }

        public string ProductCode { get; set; }

        public string ServerAPIUrl { get; set; }

        public string ClientName { get; set; }
    }
}
