/*
 * Serializable header of a stocktake or loss sheet, with its rows in Details. Type tells a
 * stocktake ("1") from a loss ("2"). Details is an IList that starts null, so a caller must assign
 * it before adding rows.
 */
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 一般指损耗，盘点,出库(盘亏单)
    /// </summary>
    [Serializable]
    public class PdMaster
    {
        // 单号
        public string SheetNo { get; set; }

        // 摘要
        public string Memo { get; set; }

        // 操作员
        public string OperId { get; set; }

        // 部门
        public string Deptno { get; set; }

        // 表名
        public string BM { get; set; }

        // 类型1:盘点 2：损耗 
        public string Type { get; set; }

        // 月份
        public string Month { get; set; }

        // 明细
        public IList<PdDetail> Details { get; set; }
    }

    /// <summary>
    /// One material row of the sheet. It repeats SheetNo to link back to its header. SysNum and
    /// CheckNum are nullable, so a row may lack either quantity. CostPrice is never null.
    /// </summary>
    public class PdDetail
    {
        // 单号
        public string SheetNo { get; set; }

        // 盘点标记 0盘点 1计划损耗
        public string Checkno { get; set; }

        // 物料编码
        public string Materialno { get; set; }

        // 账面量
        public decimal? SysNum { get; set; }

        // 盘点量
        public decimal? CheckNum { get; set; }

        // 成本价
        public decimal CostPrice { get; set; }
    }
}
