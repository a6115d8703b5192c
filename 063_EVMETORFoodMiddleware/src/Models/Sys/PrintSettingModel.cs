/*
 * Serializable page-setup record extending BaseViewModel: string Id and PageTypeName, then decimal
 * width, height and left, top, right and bottom values, each 0 until assigned.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys {
    [Serializable]
    public class PrintSettingModel : BaseViewModel {
        public virtual string Id { get; set; }
        public virtual string PageTypeName { get; set; }
        public virtual decimal PageWidth { get; set; }
        public virtual decimal PageHeight { get; set; }
        public virtual decimal PageLeft { get; set; }
        public virtual decimal PageTop { get; set; }
        public virtual decimal PageRight { get; set; }
        public virtual decimal PageBottom { get; set; }
    }
}
