/*
 * Plain data class that adds an integer id, a group string and two decimal quantities starting at
 * zero to ItemInfo.
 */
using JalviNo.Dinner.SocketMiddleware;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public class SuitItemInfo : ItemInfo
    {
        public int id { get; set; }
        public string group_info { get; set; }
        public decimal change_num { get; set; } = 0;
        public decimal order_num { get; set; } = 0;
    }
}
