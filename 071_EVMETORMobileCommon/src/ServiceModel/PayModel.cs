/*
 * Adds discount type and pay type strings to the inherited table fields.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class PayModel : TableManageTable
    {
        public string DiscountsType { get; set; }
        public string PayType { get; set; }
    }
}
