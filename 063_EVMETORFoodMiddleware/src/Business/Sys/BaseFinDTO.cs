/*
 * Settable string fields for a reply: return and result codes, a message, openid and raw data
 * text.
 */
namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class BaseFinDTO
    {
        public string openid { get; set; }
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string data { get; set; }
    }
}
