/*
 * Dish request that adds a decimal return quantity and a reason.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
    public class OrderRetuenDish : OrderActionDish
    {
        public decimal ReturnQty { get; set; }
        public string Reason { get; set; }
    }
}
