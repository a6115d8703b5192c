/*
 * Serializable unit entry holding a unit number and a name.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class DCBDishUnit
    {
        public string UnitNo { get; set; }
        public string UnitName { get; set; }
    }
}
