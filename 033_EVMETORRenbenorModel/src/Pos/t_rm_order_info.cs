/*
 * Public fields for order payment state, defaulting to pay way "ORD" and zero amount.
 */
namespace EVMETOR.Renbenor.Model.Pos
{
    public class t_rm_order_info
    {
        public string pay_way = "ORD";
        public bool isOrderStatus = false;
        public string order_flow_no=string.Empty;
        public decimal order_amt = 0;
    }
}
