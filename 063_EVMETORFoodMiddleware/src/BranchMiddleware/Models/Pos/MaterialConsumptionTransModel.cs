using System;
using EVMETOR.Core;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// Query parameters for material consumption. Dates and business day are passed as strings, so
    /// their format is set by the caller.
    /// </summary>
    [Serializable]
    public class MaterialConsumptionTransModel 
    {
        /// <summary>
        /// 分店代码
        /// </summary>
        public virtual string branchNO { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual string startDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual string endDate { get; set; }
        /// <summary>
        /// 营业日
        /// </summary>
        public virtual string businessDay { get; set; }
    }
}
