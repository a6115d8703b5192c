using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// A branch's own price for one dish and spec.
    /// </summary>
    [Serializable]
    public class DishPrice : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 分店号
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
        /// 价1(餐厅)
        /// </summary>
        public virtual decimal? Price1 { get; set; }
        /// <summary>
        /// 会员价(餐厅)
        /// </summary>
        public virtual decimal? Mprice1 { get; set; }
        /// <summary>
        /// 可传输
        /// </summary>
        public virtual string Trans { get; set; }
        /// <summary>
        /// 外卖价(外卖)
        /// </summary>
        public virtual decimal? OutPrice { get; set; }
        #endregion
    }
}
