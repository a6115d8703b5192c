/*
 * Holds the values for one receipt label as settable properties plus the ZFDetail list, with no
 * logic of its own.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// String properties start as null and numbers start at zero unless a caller sets them. Only
    /// ZFDetail starts as an empty list, so items can be added to it without a null check.
    /// </summary>
    public class LabelData
    {
        /// <summary>
        /// 产地
        /// </summary>
        public string Origin { get; set; }

        public string BillNo { get; set; }

        public string LabelCode { get; set; }

        public string ItemNo { get; set; }

        public string DishName { get; set; }

        /// <summary>
        /// Weight, Price and Amount are decimal, so they keep exact base-10 digits, while Date is
        /// kept as text.
        /// </summary>
        public Decimal Weight { get; set; }

        public Decimal Price { get; set; }

        public string Remark { get; set; }

        public Decimal Amount { get; set; }

        public string TableNo { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string Date { get; set; }

        public string BranchName { get; set; }

        /// <summary>
        /// TotalPC and PCNo are plain ints with no range check, so either one can be zero or
        /// negative.
        /// </summary>
        public int TotalPC { get; set; }

        public int PCNo { get; set; }

        public bool IsSpit { get; set; }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyTel { get; set; }
        
        /// <summary>
        /// 公司地址
        /// </summary>
        public string CompanyAdd { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 客户电话
        /// </summary>
        public string CustTel { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustAdd { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string BillMemo { get; set; }

        /// <summary>
        /// 外带
        /// </summary>
        public string Takeaway { get; set; }

        /// <summary>
        /// 分单单据
        /// </summary>
        public string Fraction { get; set; }

        /// <summary>
        /// 做法
        /// </summary>
        public List<string> ZFDetail = new List<string>();
    }
}
