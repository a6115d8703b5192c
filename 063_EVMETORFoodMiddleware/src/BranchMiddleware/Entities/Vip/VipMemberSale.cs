/*
 * A serializable entity holding two strings, No and Sale; no table mapping for it is declared
 * here.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// 现场传递数据
    /// </summary>
    [Serializable]
    public class VipMemberSale : BaseEntity
    {
        public virtual string No { get; set; }
        public virtual string Sale { get; set; }
    }
}
