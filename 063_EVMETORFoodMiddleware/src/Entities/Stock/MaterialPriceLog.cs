namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 物料调价日志
    /// </summary>
    [Serializable]
    public class MaterialPriceLog : BaseEntity
    {
        /// <summary>
        /// 流水号ID
        /// </summary>
        public virtual int FlowId
        {
            // The database assigns this identity value, so each change gets its own row.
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
        /// 部门编号
        /// </summary>
        public virtual string DeptNo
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
        /// 库存数量
        /// </summary>
        public virtual decimal Num
        {
            get;
            set;
        }

        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal Price
        {
            get;
            set;
        }

        /// <summary>
        /// 原始价格
        /// </summary>
        public virtual decimal PriceOrg
        {
            // Records the price before the change, while Price holds the price after it.
            get;
            set;
        }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type
        {
            // A one-character code with no values defined here.
            get;
            set;
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string No
        {
            // The number of the document that caused the change. Its length allows up to 20
            // characters.
            get;
            set;
        }

        /// <summary>
        /// 出库数量
        /// </summary>
        public virtual decimal? Sale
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
    }
}
