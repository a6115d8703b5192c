/*
 * Serializable record, not derived from BaseViewModel, linking a UserId to an integer MenuId, with
 * Type and Permissions strings and a nullable decimal SelCount that is null until set.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class PermissionModel {
        public virtual string UserId { get; set; }
        public virtual Int32 MenuId { get; set; }
        public virtual string Type { get; set; }
        public string Permissions { get; set; }
        public decimal? SelCount { get; set; }
    }
}
