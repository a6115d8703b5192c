using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    #region 挂单表 
    /// <summary>
    /// 挂单表 
    /// </summary>
    [Serializable]
    public class HangBill : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 自增ID
        /// </summary>
        public virtual int IntId { get; set; }
        /// <summary>
        /// 挂单号
        /// </summary>
        public virtual string Hangbillno { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 挂单桌号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 挂单模式 (0 =自动计算 1=手动恢复)
        /// </summary>
        public virtual string Mode { get; set; }
        #endregion Properties

    }
    #endregion 挂单表  
}
