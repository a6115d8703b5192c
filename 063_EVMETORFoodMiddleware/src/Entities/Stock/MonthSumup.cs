namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 物料月进销存存
    /// </summary>
    [Serializable]
    public class MonthSumup : BaseEntity
    {
        /// <summary>
        /// 门店编号/加工中心
        /// </summary>
        public virtual string BranchNo
        {
            // Together with Month, this forms the key. There is one closing per branch per month.
            get;
            set;
        }

        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime Month
        {
            // Non-nullable because it is part of the key.
            get;
            set;
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string OperId
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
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
        /// 删除标志
        /// </summary>
        public virtual string DelFlag
        {
            // A one-character flag stored as a string. Rows carrying it remain in the table.
            get;
            set;
        }

        /// <summary>
        /// 加工中心/门店编号
        /// </summary>
        public virtual string DcenterNo
        {
            // Its column is twice as long as BranchNo's, so not every value here fits in BranchNo.
            get;
            set;
        }
    }
}
