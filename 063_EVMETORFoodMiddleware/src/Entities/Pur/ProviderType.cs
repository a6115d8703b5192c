using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 供应商类型档
    /// </summary>
    [Serializable]
    public class ProviderType : BaseEntity
    {
        /// <summary>
        /// 供应商类型编码
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 供应商类型名称
        /// </summary>
        public virtual string Typename { get; set; }
    }
}
