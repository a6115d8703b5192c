/*
 * Serializable holder for a code and a name, begin and end times stored as strings, and an untyped
 * ArrayList of time ranges.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class ShibieTimeRangeModel
    {
        public string shibie_code { get; set; }
        public string shibie_name { get; set; }
        public string shibie_begin_time { get; set; }
        public string shibie_end_time { get; set; }
        public System.Collections.ArrayList shibie_time_range { get; set; }
    }
}
