/*
 * Two models for a sub-warehouse transfer sheet. SubWarehouseMasterModel holds the header, with in
 * and out departments, status and audit fields, and owns its lines in Details; each line is a
 * SubWarehouseDetailModel with quantity, price, amount and unit. Both add read-only display text:
 * the name-with-spec string and the status name.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    public class SubWarehouseDetailModel: BaseViewModel
    {
        public virtual string sheetNO { get; set; }
        public virtual string vch_materialNO { get; set; }
        public virtual decimal num { get; set; }
        public virtual string MaterialName { get; set; }
        public virtual string MaterialSpec { get; set; }

        public string MaterialNameAndSpec
        {
            get
            {
                // The spec is trimmed and put in brackets after the name only when it is not
                // blank. For example, "Beef" with " 500g " gives "Beef(500g)", and a null name
                // with that spec gives "(500g)". A blank spec leaves the name unchanged, null
                // included.
                string nameAndSpec = MaterialName;
                if (!string.IsNullOrWhiteSpace(MaterialSpec))
                    nameAndSpec = nameAndSpec + "("+MaterialSpec.Trim()+")";
                return nameAndSpec;
            }
        }
        public virtual decimal StockPrice { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual string StockUnitName { get; set; }
        public virtual string StockUnit { get; set; }
        public virtual decimal stockNum { get; set; }
    }

    [Serializable]
    public class SubWarehouseMasterModel : BaseViewModel
    {
        /// <summary>
        /// Details starts as an empty list and auditID as an empty string; every other string
        /// starts null.
        /// </summary>
        public SubWarehouseMasterModel()
        {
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
        public virtual string cgy { get; set; }

        public string StateName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.status))
                {
                    // Matching is case-sensitive, so lower-case "y" falls through to 未知, the same
                    // as null, blank or unknown codes.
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
                return "未知";
            }
        }
    }
}
