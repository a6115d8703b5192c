namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 物料信息表
    /// </summary>
    [Serializable]
    public class MaterialNum : BaseEntity
    {
        /// <summary>
        /// 部门编码
        /// </summary>
        public virtual string Deptno
        {
            get;
            set;
        }

        /// <summary>
        /// 物料编号
        /// </summary>
        public virtual string Materialno
        {
            get;
            set;
        }

        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual decimal QtyStock
        {
            // The current stock quantity for one department and material.
            get;
            set;
        }

        /// <summary>
        /// 当前出库数量(日结后复位为0)
        /// </summary>
        public virtual decimal QtySale
        {
            // Reset to 0 after the daily closing, so it only counts outflow since the last
            // closing.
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
        public virtual DateTime? UpDatetime
        {
            // Nullable, while OperDate is always set.
            get;
            set;
        }
    }
}
