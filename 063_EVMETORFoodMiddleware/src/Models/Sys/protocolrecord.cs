/*
 * Ties an operator id to a privacy protocol link and two version values, each held as a plain
 * string.
 */
namespace EVMETOR.Food.Middleware.Models.Sys
{
   public class protocolrecord
    {
        public string OperId { get; set; }

        //隐私协议历史链接
        public string YSLink { get; set; }

        //隐私协议版本
        public string YSVerision { get; set; }

        //隐私协议二维码生成的版本
        public string YSVerision2 { get; set; }
    }
}
