/*
 * Represents the header of a supplier material purchase request sheet. It holds document numbers,
 * the department and applicant, the required date, the state and audit, the supplier and store,
 * order totals and contact fields. The constructor gives every instance an empty Details list of
 * ProviderStockDetailModel lines and a fresh ScopeData, so callers can add lines and fill option
 * slots without null checks. ScopeData groups object-typed slots for option lists such as stores,
 * operators, departments, suppliers, units, storages and distribution centres. TypeName maps the
 * one-letter Type code to a Chinese display label.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商采购原料申请单模型 模型
    /// </summary>
    [Serializable]
    public class ProviderStockMasterModel : BaseViewModel
    {
        /// <summary>
        /// Only Details and Scopedata are initialised here. approvalOpinions, which has the same
        /// list type as Details, is left null.
        /// </summary>
        public ProviderStockMasterModel()
        {
            Details = new List<ProviderStockDetailModel>();
            Scopedata = new ScopeData();
        }
        /// <summary>
        /// Marked serializable like the enclosing sheet, so the ScopeData instance held in
        /// Scopedata can be serialized along with it. Each slot is typed object, can take whatever
        /// list a caller supplies, and starts as null.
        /// </summary>
        [Serializable]
        public class ScopeData
        {
            public virtual Object BranchLst { get; set; }
            public virtual Object OperLst { get; set; }
            public virtual Object DeptLst { get; set; }
            public virtual Object ProviderLst { get; set; }
            public virtual Object UnitLst { get; set; }
            public virtual Object PurOperLst { get; set; }
            public virtual Object StockOperLst { get; set; }
            public virtual Object SendOperLst { get; set; }
            public virtual Object EmpList { get; set; }
            public virtual Object DcenterList { get; set; }
            public virtual Object StorageList { get; set; }
        }
        public virtual string VoucherNo { get; set; }
        public virtual string StockNo { get; set; }
        public virtual string SheetNo { get; set; }
        public virtual IList<ProviderStockDetailModel> approvalOpinions { get; set; }
        public virtual string DeptNo { get; set; }
        public virtual string DeptName { get; set; }
        public virtual string DeptNoB { get; set; }
        public virtual string Applicant { get; set; }
        public virtual string ApplicantName { get; set; }
        public virtual DateTime? Require { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string State { get; set; }
        public virtual string StateTxt { get; set; }
        public virtual string Audit { get; set; }
        public virtual string AuditName { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Deal { get; set; }
        public virtual string Type { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual string ProviderName { get; set; }
        public virtual string ApplyNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string BranchName { get; set; }
        /// <summary>
        /// OverdueDays and DeptName2 are not virtual, unlike most members. OverdueDays is an int
        /// and reads 0 until set.
        /// </summary>
        public int OverdueDays { get; set; }
        public string DeptName2 { get; set; }
        public virtual string zwNow { get; set; }
        public virtual string zwNowNO { get; set; }
        public virtual string printTitleDC { get; set; }
        #region  数据权限的相关
        public virtual string DcenterNo { get; set; }
        public virtual string DcenterName { get; set; }
        /// <summary>
        /// OrderAmt, OrderQty, HandTel and Address are also non-virtual. The two decimals are
        /// non-nullable and read 0 on a new sheet.
        /// </summary>
        public decimal OrderAmt { get; set; }
        public decimal OrderQty { get; set; }
        public string HandTel { get; set; }
        public string Address { get; set; }
        #endregion
        /// <summary>
        /// Details and Scopedata keep public setters, so the non-null values the constructor gives
        /// them can still be replaced with null.
        /// </summary>
        public virtual IList<ProviderStockDetailModel> Details { get; set; }
        public virtual ScopeData Scopedata { get; set; }
        #region 前端界面交互
        public virtual string zwLast { get; set; }
        public virtual string spOperLast { get; set; }
        public virtual string spTimeLast { get; set; }
        public virtual string option { get; set; }
        public virtual string OperName { get; set; }
        public virtual string BrachName { get; set; }
        public virtual string sgyy { get; set; }
        #endregion
        /// <summary>
        /// Maps F to "分店要货" (branch requisition), S to "部门要货" (department requisition), A to "采购申请"
        /// (purchase application), T to "退货申请" (return application) and E to "申购单" (purchase
        /// request form).
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                // Starting from string.Empty means that a null or unknown Type, which matches no
                // case, falls through the switch and returns an empty label without a default
                // branch.
                string typeName = string.Empty;
                switch (Type)
                {
                    case "F":
                        typeName = "分店要货";
                        break;
                    case "S":
                        typeName = "部门要货";
                        break;
                    case "A":
                        typeName = "采购申请";
                        break;
                    case "T":
                        typeName = "退货申请";
                        break;
                    case "E":
                        typeName = "申购单";
                        break;

                }
                return typeName;
            }
        }
    }
}
