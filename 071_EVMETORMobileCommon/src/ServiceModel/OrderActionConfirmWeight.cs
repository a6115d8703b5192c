/*
 * Dish request for a table, extended with a decimal weight.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OrderActionConfirmWeight : OrderActionDish
    {
        public decimal Weight { get; set; }
    }
}
