using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// One name and value row from the parameter table; IsNew marks whether the row has to be
    /// inserted rather than updated.
    /// </summary>
    [Serializable]
    public class VipParameterModel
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
