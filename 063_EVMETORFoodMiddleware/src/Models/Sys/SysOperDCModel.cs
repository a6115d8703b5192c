/*
 * Serializable record linking an OperId to a DcNo with a Type string; it holds no logic.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SysOperDCModel : BaseViewModel {
        public virtual string OperId { get; set; }
        public virtual string DcNo { get; set; }
        public virtual string Type { get; set; }
    }
}
