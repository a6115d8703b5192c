/*
 * Holds three string fields returned with a signature; any unset field is null.
 */
namespace GalriNex
{
    public class V3WxXpServerSignRsp
    {
        public string qd_mchid { get; set; }
        public string api_sn { get; set; }
        public string xp_sign { get; set; }
    }
}
