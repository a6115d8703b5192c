/*
 * Serializable record of OperId, PurviewNo and DetailFlag strings, with no behaviour.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class PurviewModel : BaseViewModel {
        public virtual string OperId { get; set; }
        public virtual string PurviewNo { get; set; }
        public virtual string DetailFlag { get; set; }
    }
}
