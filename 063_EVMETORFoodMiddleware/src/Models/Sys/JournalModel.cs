/*
 * Serializable, property-only record extending BaseViewModel: an integer FlowId, module, function,
 * description, business type and key, operator and power ids and names, client text, and an
 * OperDate that is DateTime.MinValue until set.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class JournalModel : BaseViewModel {
        public JournalModel() {}

        public virtual Int32 FlowId { get; set; }
        public virtual string Module { get; set; }
        public virtual string Function { get; set; }
        public virtual string Description { get; set; }
        public virtual string BusinessType { get; set; }
        public virtual string BusinessKey { get; set; }
        public virtual string OperId { get; set; }
        public virtual string PowerId { get; set; }
        public virtual DateTime OperDate { get; set; }
        public virtual string Client { get; set; }
        public virtual string OperName { get; set; }
        public virtual string PowerName { get; set; }
    }
}
