using System;
using EVMETOR.Core.Data;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 角色
    /// </summary>
    [Serializable]
    public class Role:BaseEntity
    {
        /// <summary>
        /// 角色编号
        /// </summary>
        public virtual string RoleNo { get; set; }

        /// <summary>
        /// 角色类别
        /// </summary>
        public virtual string RoleName { get; set; }

        /// <summary>
        /// 权限系统
        /// </summary>
        public virtual string System { get; set; }
    }
}
