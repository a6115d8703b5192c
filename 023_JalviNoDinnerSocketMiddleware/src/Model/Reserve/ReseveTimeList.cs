using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Model.Reserve
{
    /// <summary>
    /// Reservation times grouped by business type. TimeList is a list of strings and may be null
    /// when the object is deserialised without it.
    /// </summary>
    public class ReseveTimeList
    {
        /// <summary>
        /// 业态
        /// </summary>
        public string Bustype { get; set; }
        /// <summary>
        /// 业态名称
        /// </summary>
        public string BustypeName { get; set; }
        /// <summary>
        /// 时间列表
        /// </summary>
        public List<string> TimeList { get; set; }
    }
}
