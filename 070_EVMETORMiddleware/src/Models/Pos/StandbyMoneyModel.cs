/*
 * One petty-cash record for an operator: amount, date and a handover flag, plus a display name and
 * a status text derived from the flag. Money and Operdate are nullable, so a record can leave them
 * unset.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class StandbyMoneyModel
    {
        /// <summary>
        /// 备用金标识ID
        /// </summary>
        public virtual Int64 FlowID { get; set; }

        /// <summary>
        /// 操作者（pd_PrefOper的主键ID）
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 备用金金额
        /// </summary>
        public virtual decimal? Money { get; set; }

        /// <summary>
        /// 备用金已交班标志（默认N）
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 操作的人名称（不是数据库字段）
        /// </summary>
        public string OperName { get; set; }

        public string FlagMean {
            get {
                // Only an exact "N" reads as not handed over; any other value, including null or
                // empty, shows as handed over.
                if (this.Flag == "N")
                {
                    return "未交班";
                }
                return "已交班";
            }
        }
    }
}
