/*
 * Holds one branch row for a FlowId, with a one-character transfer flag. DishPresentBranchMap keys
 * it on FlowId and BranchNo together.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishPresentBranch : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 流水
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 分号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 可传分店，Y/N
        /// </summary>
        public virtual string Trans { get; set; }
 
        #endregion
    }
}
