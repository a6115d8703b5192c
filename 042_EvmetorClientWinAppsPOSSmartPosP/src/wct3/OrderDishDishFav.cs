using Evmetor.ShopERP.Server.ModelData.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    /// <summary>
    /// 菜品优惠数据，POS收银
    /// </summary>
    public class OrderDishDishFav
    {

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string billno { get; set; }
        /// <summary>
        /// 桌台号
        /// </summary>
        public string tableno { get; set; }
        /// <summary>
        /// 菜品ID
        /// </summary>
        public int int_id { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public string fav_type { get; set; }
        /// <summary>
        /// 礼劵金额
        /// </summary>
        public decimal ticket_amt { get; set; }
        /// <summary>
        /// 优惠编号
        /// </summary>
        public string ch_dishfavno { get; set; }
        /// <summary>
        /// 优惠条目ID
        /// </summary>
        public int int_id_fav { get; set; }

    }
}
