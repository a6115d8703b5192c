/*
 * Plain property bags nested one level each, with IpApi holding a status, a message and an
 * IpApiResult, which holds an ip, an IpApiLocation and an IpApiAd_info.
 */
using System;
using System.ServiceModel;

namespace demo.Models
{
    public class IpApi
    {
        public int status { get; set; }
        public String message { get; set; }
        public IpApiResult result { get; set; }
    }

    public class IpApiResult
    {
        public String ip { get; set; }
        public IpApiLocation location { get; set; }
        public IpApiAd_info ad_info { get; set; }
    }

    public class IpApiLocation
    {
        /// <summary>
        /// Coordinates use decimal rather than double, so digits are kept exactly.
        /// </summary>
        public decimal lat { get; set; }
        public decimal lng { get; set; }
    }
    public class IpApiAd_info
    {
        public String nation { get; set; }
        public String province { get; set; }
        public String city { get; set; }
        public String district { get; set; }
        public String adcode { get; set; }
    }
}
