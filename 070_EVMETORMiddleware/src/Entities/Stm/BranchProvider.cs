/*
 * Holds one provider record as settable properties of a serializable BaseEntity, which
 * BranchProviderMap binds to table columns with ProviderNo as the sole key.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Stm
{
    [Serializable]
    public class BranchProvider : BaseEntity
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
        /// <summary>
        /// Nullable, so a row with no record date still fits this property, and the map marks the
        /// column optional.
        /// </summary>
        public virtual DateTime? RecordDate { get; set; }
        public virtual string Memo { get; set; }


    }
}
