using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 物资系类
    /// </summary>
    [Serializable]
    public class MaterialSeriesModel {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 父系列
        /// </summary>
        public string ParentNo { get; set; }
    }
}
