/*
 * Declares a branch company entity made only of settable properties, mostly strings plus three
 * nullable numbers, with no behaviour of its own.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    [Serializable]
    public class SysCompany : BaseEntity
    {
        public virtual string ChBranchno { get; set; }

        public virtual string VchCompany { get; set; }

        public virtual string VchPrincipal { get; set; }

        public virtual string VchTel { get; set; }

        public virtual string VchHandtel { get; set; }

        public virtual string VchAddress { get; set; }

        public virtual string ChAreano { get; set; }

        public virtual string ChAreaTypeno { get; set; }

        public virtual string ChRegflag { get; set; }

        public virtual string ChTypeno { get; set; }

        public virtual string ChPriceId { get; set; }

        /// <summary>
        /// NumAcreage, IntTablenum and IntSeatnum are nullable, so null means no value was set,
        /// which is distinct from zero.
        /// </summary>
        public virtual decimal? NumAcreage { get; set; }

        public virtual int? IntTablenum { get; set; }

        public virtual int? IntSeatnum { get; set; }

        public virtual string VchEmail { get; set; }

        public virtual string IsAndroid { get; set; }

        public virtual string ChStopflag { get; set; }

        public virtual string ChAutostock { get; set; }

        public virtual string VchDogno { get; set; }

        public virtual string PosPwd { get; set; }

        public virtual string IsCreateFlow { get; set; }

        public virtual string FranchiseesNo { get; set; }

        public virtual string FoodPlazaNo { get; set; }

        public virtual string SaleType { get; set; }

        public virtual string IsNotAllowReturnOrder { get; set; }

        /// <summary>
        /// BranchTypeName and WxDeliveryShopid are declared without virtual, unlike the members
        /// above, so a subclass cannot override them.
        /// </summary>
        public string BranchTypeName { get; set; }

        public string WxDeliveryShopid { get; set; }
    }

}
