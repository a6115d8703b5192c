using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// One row of a name/value system parameter. Value is always a string, so callers parse it
    /// themselves.
    /// </summary>
    [Serializable]
    public class SysParameterModel : BaseViewModel
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public virtual string Parameter { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// 参数说明
        /// </summary>
        public virtual string Explain { get; set; }
    }
}
