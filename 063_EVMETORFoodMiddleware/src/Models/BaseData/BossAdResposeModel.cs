/*
 * Flat response with a success flag, a message, shopid and dogno, two QR URLs, a version and a set
 * of ad settings.
 */
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class BossAdResposeModel
    {
        public bool success { get; set; }
        public string message { get; set; }
        public string shopid { get;set; }
        public string dogno { get; set; }
        public string bossqrurl { get; set; }
        public string sygjqrurl { get; set; }
        public string ver { get; set; }
        public string ad_flag { get; set; }
        public string ad_weburl { get; set; }
        /// <summary>
        /// Six numbered flag and URL pairs follow ad_flag and ad_weburl; the flags are strings, not
        /// bools, so any test of them is a text comparison.
        /// </summary>
        public string ad1_flag { get; set; }
        public string ad1_url { get; set; }
        public string ad2_flag { get; set; }
        public string ad2_url { get; set; }
        public string ad3_flag { get; set; }
        public string ad3_url { get; set; }
        public string ad4_flag { get; set; }
        public string ad4_url { get; set; }
        public string ad5_flag { get; set; }
        public string ad5_url { get; set; }
        public string ad6_flag { get; set; }
        public string ad6_url { get; set; }
    }
}
