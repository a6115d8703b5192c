using System;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// One seat row for a branch.
    /// </summary>
    [Serializable]
    public class TableWay_BranchBackendModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 座位编号
        /// </summary>
        public virtual string WayNo { get; set; }
        /// <summary>
        /// 座位名称
        /// </summary>
        public virtual string WayName { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }
    }
}
