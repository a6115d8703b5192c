/*
 * Gathers the filters for a sheet query: a date range, a SheetStatus, branch and department
 * numbers, a sheet number, type strings and an optional list of branch numbers for queries over
 * several branches.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class SheetQueryModel
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public SheetStatus SheetStatus { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// Unlike SheetStatus, this distribution status is a plain int, and it defaults to 0 when
        /// unset.
        /// </summary>
        public int DistributionSheetStaus { get; set; }
        public string BM { get; set; }
        public string Type { get; set; }


        /// <summary>
        /// 单据类型  B-BM  C-Store  A-ALL
        /// </summary>
        public string BranchType { get; set; }


        /// <summary>
        /// 日期类型
        /// </summary>
        public string DateType { get; set; }


        /// <summary>
        /// 取部门单据时赋值
        /// </summary>
        public string DeptNo { get; set; }


        /// <summary>
        /// 多分店单据
        /// </summary>
        public List<string> ListBranchNos { get; set; }


        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
