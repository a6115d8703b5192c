/*
 * Serializable record pairing an OperId with a BranchNo, plus branch name, big and small area
 * names, type, type name and a typeOrder string; only OperId and BranchNo are virtual.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SysOperBranchModel : BaseViewModel {
        public virtual string OperId { get; set; }
        public virtual string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BigAreaName { get; set; }
        public string SmallAreaName { get; set; }
        public string TypeName { get; set; }
        public string Type { get; set; }
        public string typeOrder { get; set; }
    }
}
