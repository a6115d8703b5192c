using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Models.Processing
{
    /// <summary>
    /// ProcessSheetDetail - 加工单明细表
    /// </summary>
    [Serializable]
    public class ProcessSheetDetailModel : BaseViewModel
    {
        /// <summary>
        /// 加工单号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 物料代码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 可用库存数量
        /// </summary>
        public virtual decimal? StockQty { get; set; }
        /// <summary>
        /// 当前进价
        /// </summary>
        public virtual decimal? StockPrice { get; set; }
        /// <summary>
        /// 预转数量
        /// </summary>
        public virtual decimal IncomingQty { get; set; }
        /// <summary>
        /// 预转进价
        /// </summary>
        public virtual decimal IncomingPrice { get; set; }
        /// <summary>
        /// 预转金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 部门编码
        /// </summary>
        public virtual string DeptNo { get; set; }
        /// <summary>
        /// 店号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 可用库存数量
        /// </summary>
        public virtual decimal? StoreNum { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 系列名
        /// </summary>
        public virtual string SeriesName { get; set; }
        /// <summary>
        /// 类别名
        /// </summary>
        public virtual string TypeName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 上级编码
        /// </summary>
        public virtual string Subno { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string DeptName { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public virtual string UnitName { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 库单位名
        /// </summary>
        public virtual string StockunitName { get; set; }
        /// <summary>
        /// 出库单位名
        /// </summary>
        public virtual string SendUnitName { get; set; }
        /// <summary>
        /// 材料成品换算率
        /// </summary>
        public virtual decimal NumMinRate { get; set; }
        /// <summary>
        /// 材料成品换算率
        /// </summary>
        public virtual decimal Num { get; set; }
        /// <summary>
        /// 正抵单价峰价
        /// </summary>
        public virtual decimal MaxPrice1 { get; set; }
        /// <summary>
        /// 正抵单价谷价
        /// </summary>
        public virtual decimal MinPrice1 { get; set; }
    }
}
