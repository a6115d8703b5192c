using System;
using EVMETOR.Core.Data;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 权限
    /// </summary>
    [Serializable]
    public class Purview:BaseEntity
    {
        /// <summary>
        /// 操作员代码
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 权限代号
        /// </summary>
        public virtual string PurviewNo { get; set; }

        /// <summary>
        /// 是否明细权限
        /// </summary>
        public virtual string DetailFlag { get; set; }
    }
}
