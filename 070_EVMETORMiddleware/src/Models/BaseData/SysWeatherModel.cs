using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 气候设置
    /// </summary>
    [Serializable]
    public class SysWeatherModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Weatherno { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Weathername { get; set; }
    }
}
