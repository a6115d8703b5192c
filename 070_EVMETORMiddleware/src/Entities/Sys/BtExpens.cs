/*
 * Entity with two string properties, No and Expens, that BtExpensMap binds to selrofen_bt_expens.
 */
namespace EVMETOR.Middleware.Entities.Sys
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    
    [Serializable]
    public class BtExpens : BaseEntity
    {
        public virtual string No { get; set; }

        public virtual string Expens { get; set; }
    }
}
