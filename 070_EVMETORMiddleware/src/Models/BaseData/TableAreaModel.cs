using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 台位区域
    /// </summary>
    [Serializable]
    public class TableAreaModel : BaseViewModel
    {
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string Areano { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string Areaname { get; set; }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Selected { get; set; }
    }
}
