using System;
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 请领单明细表
    /// </summary>
    [Serializable]
    public class StockDetailModel : BaseViewModel
    {
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int xh { get; set; }

        /// <summary>
        /// 请领单号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 物资规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 随机物资号
        /// </summary>
        public virtual string Subno { get; set; }

        /// <summary>
        /// 现有库存
        /// </summary>
        public virtual decimal? Stock { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? NumStock { get; set; }


        /// <summary>
        /// 请领单位
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 零售价
        /// </summary>
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// setPrice is kept apart from Price, the retail price, so the two can differ on one line.
        /// </summary>
        public virtual decimal? setPrice { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount { get; set; }


        /// <summary>
        ///备注 
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// BranchNo on a detail line lets lines from several branches sit in one list.
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 库存量
        /// </summary>
        public virtual decimal? Num { get; set; }


        // 6. 增加有效期设定  
               /// <summary>
               /// 有效设定
               /// </summary>
        public virtual string IsValidity { get; set; }
        /// <summary>
        /// 效期
        /// </summary>
        public virtual decimal? ShelfLife { get; set; }
        /// <summary>
        /// 有效期单位
        /// </summary>
        public virtual string ValidityUnit { get; set; }


        /// <summary>
        /// 序号  --超市领用--明细增改删辨识
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// 物资名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 请领单位名称
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 库存单位编号
        /// </summary>
        public virtual string StockUnitNo { get; set; }

        /// <summary>
        /// 库存单位名称
        /// </summary>
        public virtual string StockUnitName { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }

        /// <summary>
        /// 单位换算系数
        /// </summary>
        public virtual decimal? UnitRate { get; set; }

        /// <summary>
        /// 申请数量
        /// </summary>
        public virtual decimal? NumApply { get; set; }


        /// <summary>
        /// 供应商编号（用于前端同采购申请数据联动）
        /// </summary>
        public virtual string ProviderNo { get; set; }

        //3-9  区分采购申请单中是转直配还是仓库
        public virtual int SeparateType { get; set; }

        /// <summary>
        ///    税率 
        /// </summary>
        public decimal? TaxRate { get; set; }

        /// <summary>
        ///未税价 
        /// </summary>
        public decimal? UnTaxPrice { get; set; }

        /// <summary>
        ///未税金额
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
        /// spBM, spR and spSJ are carried on each line. spSJ is nullable, so an unset line has no
        /// time.
        /// </summary>
        public virtual string spBM { get; set; }
        /// <summary>
        /// spR is kept with spBM and spSJ on the same line.
        /// </summary>
        public virtual string spR { get; set; }
        /// <summary>
        /// The names match the fields at the end of VoucherDetailModel, so both line types carry
        /// the same three values.
        /// </summary>
        public virtual DateTime? spSJ { get; set; }
        
    }
}
