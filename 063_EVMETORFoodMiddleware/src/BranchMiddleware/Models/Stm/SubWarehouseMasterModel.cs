/*
 * Serializable header of a sub-warehouse transfer sheet between an inbound and an outbound
 * department of a branch, with status, type, operator, timestamps, auditor and its lines in
 * Details. The constructor creates an empty Details list and a blank auditID. StateName maps
 * status to a label, and the name properties carry display text.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class SubWarehouseMasterModel : BaseViewModel
    {
        public SubWarehouseMasterModel()
        {
            // Details starts as an empty list rather than null, so lines can be added right after
            // construction.
            Details = new List<SubWarehouseDetailModel>();
            auditID = "";
        }
        public virtual string sheetNO { get; set; }
        public virtual string branchNO { get; set; }
        public virtual string deptNO_IN { get; set; }
        public virtual string deptNO_OUT { get; set; }
        public virtual string status { get; set; }
        public virtual string type { get; set; }
        public virtual string operID { get; set; }
        public virtual DateTime? cdt { get; set; }
        public virtual DateTime? adt { get; set; }
        public virtual string auditID { get; set; }
        public virtual string memo { get; set; }

        public virtual IList<SubWarehouseDetailModel> Details { get; set; }
        /// <summary>
        /// 信用码
        /// </summary>
        public virtual string cgy { get; set; }
        public string StateName
        {
            get
            {
                // A null or whitespace status skips the switch. Matching is case-sensitive, so "Y"
                // gives 已审核 (audited), "N" gives 未审核 (not audited) and "O" gives 作废 (voided),
                // while "y" or any other code falls through.
                if (!string.IsNullOrWhiteSpace(this.status))
                {
                    switch (this.status)
                    {
                        case "Y":
                            return "已审核";
                        case "N":
                            return "未审核";
                        case "O":
                            return "作废";
                    }
                }

                // This is the fallback label 未知 (unknown) for a missing or unrecognized status.
                return "未知";
            }
        }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 经办人
        /// </summary>
        public string PrincipalName { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public string CheckerName { get; set; }
        /// <summary>
        /// 申请部门
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 转入部门
        /// </summary>
        public string DeptName2 { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchName { get; set; }
    }
}
