using System.Collections.Generic;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 推送到WebSocket服务的外卖订单消息 (serialized to JSON by its field names)
    /// </summary>
    public class TakeOutListResult
    {
        /// <summary>
        /// 0新单 全单退 1退单 2反结账 3取消24小时未确认
        /// </summary>
        public int flag { get; set; }
        public string cBillno { get; set; }
        public string iContact { get; set; }
        public string iTel { get; set; }
        public string iOperDate { get; set; }
        public decimal? iAmt { get; set; }
        public string iSource { get; set; }
        /// <summary>
        /// 菜品明细
        /// </summary>
        public List<object> details { get; set; }
        public string iAddress { get; set; }
        public string iMemo { get; set; }
        public string Diningtime { get; set; }
        public string iGetfoodno { get; set; }
    }
}
