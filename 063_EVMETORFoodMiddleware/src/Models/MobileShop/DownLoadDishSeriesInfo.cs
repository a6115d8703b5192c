/*
 * Holds one dish series entry, with its chosen flag and type for a given device, as a serializable
 * set of plain properties.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    [Serializable]
    public class DownLoadDishSeriesInfo
    {
        public string SeriesNo { get; set; }
        public string SeriesName { get; set; }
        public string Choosed { get; set; }
        public int Type { get; set; }
        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
    }
}
