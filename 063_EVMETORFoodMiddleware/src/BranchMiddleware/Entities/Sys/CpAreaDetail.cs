/*
 * Serializable BaseEntity holding an integer IntAreaid, the same type as CpArea's key, plus a
 * string AreaNo and an integer IntId.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
namespace  EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    [Serializable]
    public   class CpAreaDetail : BaseEntity
    {
        public virtual int IntAreaid { get; set; }
        public virtual string AreaNo { get; set; }
        public virtual int IntId { get; set; }

        public CpAreaDetail()
        {

        }
    }
}
