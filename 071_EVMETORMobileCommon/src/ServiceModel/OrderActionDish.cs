/*
 * Adds a dish number to the inherited table number and operator id.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OrderActionDish : TableManageTable
    {
        public string DishNo { get; set; }
    }

    

    
}
