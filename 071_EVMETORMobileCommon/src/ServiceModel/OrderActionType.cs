/*
 * Adds a type number to the inherited table number and operator id.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class OrderActionType : TableManageTable
    {
        public string TypeNo { get; set; }
    }
}
