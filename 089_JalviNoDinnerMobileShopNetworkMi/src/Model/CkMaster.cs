using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 门店盘点单据主档
    /// </summary>
    [Serializable]
    public class CkMaster
    {
        /// <summary>
        /// 单据号 
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 备注 
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 点检人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 部门代码
        /// </summary>
        public string Deptno { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string BM { get; set; }

        /// <summary>
        /// 盘点种类
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 月份 YYYYMM
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<CkDetail> Details { get; set; }
    }

    /// <summary>
    /// 门店盘点单据明细
    /// </summary>
    public class CkDetail
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 盘点流水号
        /// </summary>
        public string Checkno { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string Materialno { get; set; }

        /// <summary>
        /// 系统库存
        /// </summary>
        public decimal? SysNum { get; set; }

        /// <summary>
        /// 点检量
        /// </summary>
        public decimal? CheckNum { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 差异金额差额
        /// </summary>
        public decimal? Amount { get; set; }
    }
}
