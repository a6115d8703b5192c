using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 套菜明细
    /// </summary>
    [Serializable]
    public class DishSuitSetModel {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual int FlowID { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Suitno { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal Num { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string DishnoChange { get; set; }
        /// <summary>
        /// 规格变更
        /// </summary>
        public virtual string SpecChange { get; set; }
        /// <summary>
        /// 数量变更
        /// </summary>
        public virtual decimal? NumChange { get; set; }
        /// <summary>
        /// 加价
        /// </summary>
        public virtual decimal? PriceAdd { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public virtual int Suititem { get; set; }
        /// <summary>
        /// 套餐分组
        /// </summary>
        public virtual int SuitGroupId { get; set; }
        /// <summary>
        /// 默认标记
        /// </summary>
        public virtual string Default { get; set; }

        /// <summary>
        /// 菜品实体信息
        /// </summary>
        public DishModel Dish { get; set; }

        /// <summary>
        /// groupInfo and Group_info are separate properties; setting one does not change the other.
        /// </summary>
        public string groupInfo { get; set; }

        public string Group_info { get; set; }
        /// <summary>
        /// This is a stored value, not built from Dishno and Spec like the other models'
        /// DishNoAndSpec, so it must be set explicitly.
        /// </summary>
        public virtual string DishnoAndSpec { get; set; }
    }
}
