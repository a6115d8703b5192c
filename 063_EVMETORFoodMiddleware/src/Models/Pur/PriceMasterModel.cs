/*
 * Represents the header of a supplier price-adjustment sheet: its number, operator, auditor, audit
 * and operation times, state and memo. Its PriceDetailModel lines are carried in Details.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商调价单模型
    /// </summary>
    [Serializable]
    public class PriceMasterModel : BaseViewModel
    {
        /// <summary>
        /// Creates an empty Details list, so lines can be added without a null check, and sets
        /// Scopedata to a bare object. Both keep public setters and can be replaced later.
        /// </summary>
        public PriceMasterModel()
        {
            Details = new List<PriceDetailModel>();
            Scopedata = new object();
        }
        public virtual string Sheetno { get; set; }
        public virtual string Operid { get; set; }
        public virtual string OperName { get; set; }
        public virtual DateTime? AuditTime { get; set; }
        public virtual string Audit { get; set; }
        public virtual string AuditorName { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string State { get; set; }
        public virtual string Memo { get; set; }
        public virtual IList<PriceDetailModel> Details { get; set; }
        public virtual Object Scopedata { get; set; }
    }
}
