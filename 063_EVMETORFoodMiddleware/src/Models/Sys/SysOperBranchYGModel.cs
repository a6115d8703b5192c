/*
 * Serializable record pairing an OperId with a BranchNo, with branch name, big and small area
 * names and type name; it matches SysOperBranchModel without Type and typeOrder.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SysOperBranchYGModel : BaseViewModel {
        public virtual string OperId { get; set; }
        public virtual string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BigAreaName { get; set; }
        public string SmallAreaName { get; set; }
        public string TypeName { get; set; }
    }
}
