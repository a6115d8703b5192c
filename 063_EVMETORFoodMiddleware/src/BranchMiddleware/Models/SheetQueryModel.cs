using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// 单据查询实体
    /// </summary>
    [Serializable]
    public class SheetQueryModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SheetQueryModel()
        {
            // Every new query starts with branch type "B". Callers wanting "C" or "A" must set it
            // explicitly.
            BranchType = "B";
        }

        /// <summary>
        /// 日期类型
        /// </summary>
        public string DateType { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// 截止日期
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public SheetStatus SheetStatus { get; set; }
        
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 请求分发单时使用
        /// </summary>
        public int DistributionSheetStaus { get; set; }

        /// <summary>
        /// 小型配送中心 BM、大型配送中心 ZB、物流配送中心 PS、商品申请单 PO
        /// </summary>
        public string BM { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 单据类型  B-BM  C-Store  A-ALL
        /// </summary>
        public string BranchType { get; set; }

        /// <summary>
        /// 取部门单据时赋值
        /// </summary>
        public string DeptNo { get; set; }

        /// <summary>
        /// 多分店单据
        /// </summary>
        public List<string> ListBranchNos { get; set; }
    }
}
