/*
 * Property classes shaped like a reply from an IP-location lookup. A status code and message wrap
 * a result that holds the IP, its latitude and longitude as decimals, and region names from nation
 * down to district, plus an adcode.
 */
namespace demo.Models
{
    public class IpApi
    {
        public int status { get; set; }
        public string message { get; set; }
        public IpApiResult result { get; set; }
    }
    public class IpApiResult
    {
        public string ip { get; set; }
        public IpApiLocation location { get; set; }
        public IpApiAd_info ad_info { get; set; }
    }
    public class IpApiLocation
    {
        public decimal lat { get; set; }
        public decimal lng { get; set; }
    }
    public class IpApiAd_info
    {
        public string nation { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string district { get; set; }
        public string adcode { get; set; }
    }
}
