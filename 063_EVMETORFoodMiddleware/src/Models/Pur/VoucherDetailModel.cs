using System;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 验收单明细
    /// </summary>
    [Serializable]
    public class VoucherDetailModel : BaseViewModel
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 随机号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 物资批号
        /// </summary>
        public virtual string Subno { get; set; }
        /// <summary>
        /// _spec is a public field as well as the backing store for Spec, so code can write it
        /// directly and skip the setter.
        /// </summary>
        public string _spec = "";

        /// <summary>
        /// 物资规格
        /// </summary>
        public virtual string Spec
        {
            // Spec never returns null. Null, empty and whitespace-only values all read back as "".
            get
            {
                // Spec is normalized when read, not when set, so _spec may still hold whitespace.
                if (string.IsNullOrWhiteSpace(_spec))
                {
                    // For example, a Spec set to "  " reads back as "".
                    return "";
                }
                return _spec;
            }
            set
            {
                // The value is stored exactly as given.
                _spec = value;
            }
        }

        /// <summary>
        /// 小计数量
        /// </summary>
        public virtual decimal? SubtotalNum { get; set; }

        /// <summary>
        /// 物资单价
        /// </summary>
        public virtual decimal Price { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal? NumPresent { get; set; }

        /// <summary>
        /// 请领数量
        /// </summary>
        public virtual decimal? NumSale { get; set; }

        /// <summary>
        /// 验收数量
        /// </summary>
        public virtual decimal? NumInStock { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public virtual decimal? PriceStock { get; set; }

        /// <summary>
        /// 盘点数量
        /// </summary>
        public virtual decimal? NumInventory { get; set; }

        /// <summary>
        /// 成本金额
        /// </summary>
        public virtual decimal? CostAmount { get; set; }

        /// <summary>
        /// 请领量(索要请领单中明细用的NumFetch字段代表请领量【但是这里为了和采购单据的复用性还是使用NumApply字段名】鉴于之前代码没有替换成NumFetch所以这里还是保留索要这个字段但是它在验收单中替代NumApply【采购申请获取】)
        /// </summary>
        public virtual decimal? NumFetch { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public virtual string StockFlag { get; set; }

        /// <summary>
        /// 申请量【它】
        /// </summary>
        public virtual decimal? NumApply { get; set; }

        /// <summary>
        /// 申购所用单位
        /// </summary>
        public virtual string PresentUnit { get; set; }
        /// <summary>
        /// 单据物资计量单位
        /// </summary>
        public virtual string VoucherUnitNo { get; set; }

        /// <summary>
        /// 单位换算系数（与库存单位做关联）
        /// </summary> 
        public virtual decimal? UnitRate { get; set; }

        /// <summary>
        /// 领用部门编号
        /// </summary>
        public virtual string TransDeptNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal? SubtotalAmount { get; set; }

        /// <summary>
        /// 成本数量--库存数量
        /// </summary>
        public virtual decimal? NumStock { get; set; }

        /// <summary>
        /// 序号  --超市领用--明细增改删辨识
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime? PurValidity { get; set; }

        // 6. 增加有效期设定  
        /// <summary>
        /// 效期
        /// </summary>
        public virtual decimal? ShelfLife { get; set; }
        /// <summary>
        /// 出厂日期
        /// </summary>
        public virtual DateTime? ProductionDate { get; set; }
        /// <summary>
        /// 有效期单位
        /// </summary>
        public virtual string ValidityUnit { get; set; }
        /// <summary>
        /// 有效设定
        /// </summary>
        public virtual string IsValidity { get; set; }

        /// <summary>
        /// 物资名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 物资规格
        /// </summary>
        public virtual string MaterialSpec { get; set; }

        /// <summary>
        /// 请领单中的申领单位名称
        /// </summary>
        public virtual string PresentUnitName { get; set; }

        /// <summary>
        /// 库存单位编号
        /// </summary>
        public virtual string StockUnitNo { get; set; }

        /// <summary>
        /// 库存单位名称
        /// </summary>
        public virtual string StockUnitName { get; set; }

        /// <summary>
        /// 配送出库中转仓库的库存单位编号
        /// </summary>
        public virtual string SendStockUnitNo { get; set; }
        /// <summary>
        /// 配送出库中转仓库的库存单位名称
        /// </summary>
        public virtual string SendStockUnitName { get; set; }

        /// <summary>
        /// 销售出库仓库的库存单位编号
        /// </summary>
        public virtual string SaleStockUnitNo { get; set; }
        /// <summary>
        /// 销售出库仓库的库存单位名称
        /// </summary>
        public virtual string SaleStockUnitName { get; set; }

        /// <summary>
        /// RealTimeStockNum, StorageStockPrice and StockUnitAmt are nullable, so a line can have no
        /// live stock data.
        /// </summary>
        public decimal? RealTimeStockNum { get; set; }
        /// <summary>
        /// StorageStockPrice is the storage-side price and is kept apart from Price and PriceStock.
        /// </summary>
        public decimal? StorageStockPrice { get; set; }
        /// <summary>
        /// StockUnitAmt is an amount in stock units, kept apart from SubtotalAmount.
        /// </summary>
        public decimal? StockUnitAmt { get; set; }

        /// <summary>
        /// 单据物资计量单位
        /// </summary>
        public string VoucherUnitName { get; set; }


        /// <summary>
        /// TaxRate, UnTaxPrice and UnTaxAmt are each stored on their own. Nothing in this class
        /// derives one from another.
        /// </summary>
        public decimal? TaxRate { get; set; }

        /// <summary>
        /// 未税价格
        /// </summary>
        public decimal? UnTaxPrice { get; set; }

        /// <summary>
        /// 未税金额
        /// </summary>
        public decimal? UnTaxAmt { get; set; }

        /// <summary>
        ///定价库最高进价 
        /// </summary>
        public decimal MaxPrice1 { get; set; }

        /// <summary>
        ///定价库最低进价 
        /// </summary>
        public decimal MinPrice1 { get; set; }
        /// <summary>
        /// spBM, spR and spSJ use the same names as on StockDetailModel.
        /// </summary>
        public virtual string spBM { get; set; }
        /// <summary>
        /// spR is kept with spBM and spSJ on the line.
        /// </summary>
        public virtual string spR { get; set; }
        /// <summary>
        /// spSJ is nullable, so a line may have no time set.
        /// </summary>
        public virtual DateTime? spSJ { get; set; }
    }
}
