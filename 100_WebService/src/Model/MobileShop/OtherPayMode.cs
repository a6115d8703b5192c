/*
 * One extra payment entry on an order: its mode number, name, amount charged and a memo.
 */
namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class OtherPayMode
    {
        public OtherPayMode()
        {

        }


        public string payModeNo { get; set; }
        public string payModeName { get; set; }
        public decimal payCostAmount { get; set; }
        public string payMemo { get; set; }
    }
}
