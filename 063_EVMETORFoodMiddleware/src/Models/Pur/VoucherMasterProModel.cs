/*
 * Represents the header of a supplier receipt or return voucher. It holds two storages, the
 * supplier, principal and stocker, a stock number, state and audit, a settlement number, several
 * flags, a month, the store, the sheet amount and a print count, with VoucherDetailModel lines in
 * Details. The constructor gives each instance an empty Details list, a fresh ScopData for option
 * slots, and State "N". TypeName and ShowName derive display text from the one-letter Type code.
 * ShowName chooses between the storage name and the store name, and both properties ignore any
 * assigned value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商收货退货单模型
    /// </summary>
    [Serializable]
    public class VoucherMasterProModel : BaseViewModel
    {
        /// <summary>
        /// A new voucher therefore starts with State "N" instead of null. Details and Scopedata are
        /// created here, so on a fresh instance neither is null before lines or option lists are
        /// added.
        /// </summary>
        public VoucherMasterProModel()
        {
            Details = new List<VoucherDetailModel>();
            Scopedata = new ScopData();
            State = "N";
        }

        public virtual string VoucherNo { get; set; }
        public virtual string StorageNo { get; set; }
        public virtual string StorageNo2 { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual string Principal { get; set; }
        public virtual string StockNo { get; set; }
        public virtual string State { get; set; }
        public virtual string Audit { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Type { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual decimal? LessAmt { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string FetchFlag { get; set; }
        public virtual string UpFlag { get; set; }
        public virtual string PayFlag { get; set; }
        public virtual DateTime? Month { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual decimal? SheetAmt { get; set; }
        public virtual string Stocker { get; set; }
        public virtual int? PrintNum { get; set; }

        public virtual string OperName { get; set; }
        public virtual string reason { get; set; }
        public virtual string AuditName { get; set; }
        public virtual string PrincipalName { get; set; }
        public virtual string StorageName { get; set; }
        public virtual string StorageName2 { get; set; }
        public virtual string SheetFlag { get; set; }
        public virtual string BranchName { get; set; }
        public virtual string StockerName { get; set; }
        public virtual string VoucherNoB { get; set; }
        public virtual string StateB { get; set; }

        public virtual string TypeName
        {
            get
            {
                switch (Type)
                {
                    case "M":
                        return "配送收货";
                    case "E":
                        return "采购收货(仓库)";
                    case "I":
                        return "采购收货(门店)";
                    default:
                        return string.Empty;
                }
            }
            // The empty setter accepts and discards any value. Assignments, including those from
            // serializers that write every read/write property, have no effect, and the label
            // always follows Type.
            set { }
        }

        public virtual string ShowName
        {
            get
            {
                switch (Type)
                {
                    case "E":
                        return StorageName;
                    case "I":
                        return BranchName;
                    default:
                        return string.Empty;
                }
            }
            // Like TypeName's setter, this one ignores its value, so ShowName can only change
            // through Type, StorageName or BranchName.
            set { }
        }

        public virtual string ProviderName { get; set; }
        #region  数据权限相关的属性
        public virtual string DcenterNo { get; set; }
        public virtual string DcenterName { get; set; }
        #endregion
        /// <summary>
        /// Details and Scopedata keep public setters, so the constructor's non-null values can be
        /// replaced with null.
        /// </summary>
        public virtual IList<VoucherDetailModel> Details { get; set; }
        public virtual ScopData Scopedata { get; set; }

        /// <summary>
        /// Every slot is typed object and starts as null. It holds more slots than the purchase
        /// request's ScopeData, among them MaterialList, ProviderList and the two reason lists
        /// ReasonListLL and ReasonListTL.
        /// </summary>
        public class ScopData
        {
            public virtual Object BranchLst { get; set; }
            public virtual Object StockLst { get; set; }
            public virtual Object ProviderLst { get; set; }
            public virtual Object OperLst { get; set; }
            public virtual Object DeptLst { get; set; }
            public virtual Object UnitLst { get; set; }
            public virtual Object PurOperLst { get; set; }
            public virtual Object StockOperLst { get; set; }
            public virtual Object SendOperLst { get; set; }
            public virtual Object EmpList { get; set; }
            public virtual Object DcenterList { get; set; }
            public virtual Object MaterialList { get; set; }
            public virtual Object ProviderList { get; set; }
            public virtual Object ReasonListLL { get; set; }
            public virtual Object ReasonListTL { get; set; }
        }
    }
}
