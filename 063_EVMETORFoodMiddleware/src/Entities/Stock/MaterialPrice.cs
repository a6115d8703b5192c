/*
 * Holds one department's stock quantity, cost price and amount for one material, along with an
 * optional outbound quantity and upload markers. MaterialPriceMap maps it to t_st_material_price,
 * keyed by DeptNo and MaterialNo.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// Keyed in the database by the DeptNo and MaterialNo pair, so each department has at most one
    /// row per material.
    /// </summary>
    [Serializable]
    public class MaterialPrice : BaseEntity
    {
        /// <summary>
        /// 部门编号
        /// </summary>
        public virtual string DeptNo
        {
            get;
            set;
        }

        /// <summary>
        /// 物料号
        /// </summary>
        public virtual string MaterialNo
        {
            get;
            set;
        }

        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual decimal Num
        {
            get;
            set;
        }

        /// <summary>
        /// 成本价
        /// </summary>
        public virtual decimal CostPrice
        {
            get;
            set;
        }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate
        {
            get;
            set;
        }

        /// <summary>
        /// 出库数量
        /// </summary>
        public virtual decimal? Sale
        {
            // Sale is the only nullable decimal here, so an outbound quantity can be absent while
            // Num, CostPrice and Amount always hold a number, 0 when never set.
            get;
            set;
        }

        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string UpFlag
        {
            get;
            set;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public virtual DateTime? UpdateTime
        {
            get;
            set;
        }
    }
}
