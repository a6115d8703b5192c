/*
 * Carries one supplier record as seen from a store. It pairs the supplier number, short and full
 * names and contact details with the store number and store name. The class has no logic, every
 * property is virtual and settable, and it is marked serializable so instances can be serialized
 * as a whole.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 门店物资供应商模型
    /// </summary>
    [Serializable]
    public class BranchProviderModel : BaseViewModel
    {
        public virtual string ProviderNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string ShortName { get; set; }
        public virtual string ProviderName { get; set; }
        public virtual string LinkMan { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Fax { get; set; }
        public virtual string Address { get; set; }
        public virtual string PostCode { get; set; }
        public virtual DateTime? RecordDate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string BranchName { get; set; }
    }
}
