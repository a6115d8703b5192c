/*
 * Serializable series entry with a number, a name, and an IsChoose value held as a string.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class DCBDishSeries
    {
        public string SeriesNo { get; set; }

        public string SeriesName { get; set; }

        public string IsChoose { get; set; }
    }
}
