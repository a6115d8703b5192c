using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// One row per branch, dish and spec, recording whether that branch downloads the dish.
    /// </summary>
    [Serializable]
    public class DishDownload : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 分店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 菜号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 分店停用
        /// </summary>
        public virtual string BranchStopFlag { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public virtual int Order { get; set; }
        /// <summary>
        /// 菜品配方
        /// </summary>
        public virtual string RecipeCode { get; set; }
        #endregion
    }
}
