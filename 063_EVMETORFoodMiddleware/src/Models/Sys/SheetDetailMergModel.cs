/*
 * Serializable record holding two integer column spans, ColSpan and SetColSpan, both 0 by default,
 * and a parent title.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class SheetDetailMergModel : BaseViewModel {
        public virtual Int32 ColSpan { get; set; }
        public virtual Int32 SetColSpan { get; set; }
        public virtual string ParentTitle { get; set; }
    }
}
