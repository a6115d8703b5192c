/*
 * Entity for one row of cyhq_bt_table_way, whose columns are set by TableWay_BranchBackendMap: a
 * branch, a way code and name, and a timestamp. Its members are virtual, and the class is marked
 * Serializable.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class TableWay_BranchBackend : BaseEntity
    {
        /// <summary>
        /// 机构编码
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 类型编码
        /// </summary>
        public virtual string WayNo { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string WayName { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }
    }
}
