using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Permission.
    /// </summary>
    [Serializable]
    public class Permission : BaseEntity
    {
        /// <summary>
        /// UserId.
        /// </summary>
        public virtual string UserId { get; set; }

        /// <summary>
        /// MenuId.
        /// </summary>
        public virtual int MenuId { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public virtual string Type { get; set; }
    }
}
