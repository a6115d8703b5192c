using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// Has the same shape as VipParameterModel, but the rows it holds come from the server
    /// parameter set.
    /// </summary>
    [Serializable]
    public class VipServerParameterModel
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public virtual string VchParameter { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public virtual string VchValue { get; set; }
        /// <summary>
        /// 参数备注
        /// </summary>
        public virtual string VchExplain { get; set; }
        /// <summary>
        /// 是否为新增
        /// </summary>
        public virtual string IsNew { get; set; }
    }
}
