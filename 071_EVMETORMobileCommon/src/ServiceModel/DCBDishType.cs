/*
 * Serializable type entry with a number, a name and a SeriesNo string.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class DCBDishType
    {
        public string TypeNo { get; set; }

        public string TypeName { get; set; }

        public string SeriesNo { get; set; }
    }
}
