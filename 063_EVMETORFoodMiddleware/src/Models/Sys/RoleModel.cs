/*
 * Serializable record holding RoleNo, RoleName and System strings; it has properties only.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class RoleModel : BaseViewModel {
        public virtual string RoleNo { get; set; }
        public virtual string RoleName { get; set; }
        public virtual string System { get; set; }
    }
}
