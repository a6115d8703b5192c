using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// One line item of a voucher. A line has no key of its own: VoucherNo together with Id
    /// identifies it, so Id only has to be unique within one voucher. Most quantities and amounts
    /// are nullable, so an unfilled value stays null and is not the same as zero. Price, unlike the
    /// other quantities, is a plain decimal, so it always holds a value, zero by default, and its
    /// column is required.
    /// </summary>
    [Serializable]
    public class VoucherDetail : BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 单据内序号
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 物料编号
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 商品小计数量（标准单位）
        /// </summary>
        public virtual decimal? SubtotalNum { get; set; }
        /// <summary>
        /// 总部成本单价（标准单位）
        /// </summary>
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 采购数量（采购部门填写）
        /// </summary>
        public virtual decimal? NumPresent { get; set; }
        /// <summary>
        /// 营业数量
        /// </summary>
        public virtual decimal? NumSale { get; set; }
        /// <summary>
        /// 入库数量（库管员填写）
        /// </summary>
        public virtual decimal? NumInStock { get; set; }
        /// <summary>
        /// 成本单价（入库单价）（标准单位）
        /// </summary>
        public virtual decimal? PriceStock { get; set; }
        /// <summary>
        /// 商品账户移动平均单价（计算结果）
        /// </summary>
        public virtual decimal? NumInventory { get; set; }
        /// <summary>
        /// 成本金额（入库金额）
        /// </summary>
        public virtual decimal? CostAmount { get; set; }
        /// <summary>
        /// 出库数量（分拣员填写）
        /// </summary>
        public virtual decimal? NumFetch { get; set; }
        /// <summary>
        /// 实际外送标志（0/未外送，1/全部外送，2/部分外送）
        /// </summary>
        public virtual string StockFlag { get; set; }
        /// <summary>
        /// 审核时门店采购订货数量
        /// </summary>
        public virtual decimal? NumApply { get; set; }
        /// <summary>
        /// 采购单位
        /// </summary>
        public virtual string PresentUnit { get; set; }
        /// <summary>
        /// 基本单位
        /// </summary>
        public virtual string VoucherUnitNo { get; set; }
        /// <summary>
        /// 单位换算系数
        /// </summary>
        public virtual decimal? UnitRate { get; set; }
        /// <summary>
        /// 调赋部门编码
        /// </summary>
        public virtual string TransDeptNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? SubtotalAmount { get; set; }
        /// <summary>
        /// 实际库存量
        /// </summary>
        public virtual decimal? NumStock { get; set; }
        /// <summary>
        /// PurValidity
        /// </summary>
        public virtual DateTime? PurValidity { get; set; }
        /// <summary>
        /// ProductionDate
        /// </summary>
        public virtual DateTime? ProductionDate { get; set; }
        /// <summary>
        /// 税率 
        /// </summary>
        public virtual decimal? TaxRate { get; set; }
    }
}
