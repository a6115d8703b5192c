using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 菜品单位
    /// </summary>
    [Serializable]
    public class DishUnitModel {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string UnitNo { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public virtual string UnitName { get; set; }
        /// <summary>
        /// 数量类型
        /// </summary>
        public virtual string NumType { get; set; }
        /// <summary>
        /// 默认份数
        /// </summary>
        public virtual decimal Default { get; set; }
    }
}
