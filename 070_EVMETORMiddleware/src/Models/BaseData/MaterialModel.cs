using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 物资信息
    /// </summary>
    [Serializable]
    public class MaterialModel {
        /// <summary>
        /// Every price, limit and tax field starts at zero, not null, so sums and comparisons on a
        /// new material need no null handling.
        /// </summary>
        public MaterialModel() {
            TaxRate = 0;
            Max = 0;
            Min = 0;
            BackPrice = 0;
            CostPrice = 0;
            StockPrice = 0;
            MaxPrice1 = 0;
            MaxPrice2 = 0;
            MinPrice1 = 0;
            MinPrice2 = 0;
            Price = 0;
        }
        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 物资副编码
        /// </summary>
        public virtual string Subno { get; set; }
        /// <summary>
        /// 物资名称
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 物资规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 物资类别编号
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }
        /// <summary>
        /// 物资类型
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }
        /// <summary>
        /// 配送单位
        /// </summary>
        public virtual string DistributionUnitNo { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }
        /// <summary>
        /// 配送系数
        /// </summary>
        public virtual decimal? SendRate { get; set; }
        /// <summary>
        /// 库存单位
        /// </summary>
        public virtual string MaterialStockUnitNo { get; set; }
        /// <summary>
        /// 库存单位名称
        /// </summary>
        public virtual string MaterialStockUnitName { get; set; }
        /// <summary>
        /// 物资系数
        /// </summary>
        public virtual decimal? MaterialUnitRate { get; set; }
        /// <summary>
        /// 最小单位
        /// </summary>
        public virtual string MinUnitNo { get; set; }
        /// <summary>
        /// 最小配送单位名称
        /// </summary>
        public virtual string MinUnitName { get; set; }
        /// <summary>
        /// 最小配送单位系数
        /// </summary>
        public virtual decimal? MinRate { get; set; }
        /// <summary>
        /// 加工系数
        /// </summary>
        public virtual decimal? ShelflifeRate { get; set; }
        /// <summary>
        /// 销售单位
        /// </summary>
        public virtual string MaterialSalesUnitNo { get; set; }
        /// <summary>
        /// 上限
        /// </summary>       
        public virtual decimal? Max { get; set; }
        /// <summary>
        /// 下限
        /// </summary>     
        public virtual decimal? Min { get; set; }
        /// <summary>
        /// 库存权控制
        /// </summary>
        public virtual string Store2Flag { get; set; }
        /// <summary>
        /// 移动平均加权价
        /// </summary>
        public virtual string AutoSubtract { get; set; }
        /// <summary>
        /// 是否是半成品
        /// </summary>
        public virtual string Half { get; set; }
        /// <summary>
        /// 开业盘点之前是否已经输入库存
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 是否已经下载
        /// </summary>
        public virtual string DownFlag { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual string Stock { get; set; }
        /// <summary>
        /// 原始库存
        /// </summary>
        public virtual string Backnum { get; set; }
        /// <summary>
        /// 最大上架库存
        /// </summary>
        public virtual string Ygyh { get; set; }
        /// <summary>
        /// 安心零库存物资是否提交计划单
        /// </summary>
        public virtual string PlanFlag { get; set; }

        /// <summary>
        /// 是否过磅
        /// </summary>
        public virtual string KiloFlag { get; set; }

        /// <summary>
        /// 是否调拨物资
        /// </summary>
        public virtual string TransFlag { get; set; }

        /// <summary>
        /// 门店自采
        /// </summary>
        public virtual string BranchSelfFlag { get; set; }


        /// <summary>
        /// 物资所属部门(此处是当前库存部门编号)
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 物资所属部门名称(此处是当前库存的名称)
        /// </summary>
        public virtual string DeptName { get; set; }
        /// <summary>
        /// 直采单价
        /// </summary>
        public virtual decimal? StockPrice { get; set; }
        /// <summary>
        /// 默认部门
        /// </summary>
        public virtual string DefaultDept { get; set; }

        /// <summary>
        /// 配送物资是否可以进行加工
        /// </summary>
        public virtual string BranchProcessable { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal? TaxRate { get; set; }
        /// <summary>
        /// 加权总额
        /// </summary>
        public virtual decimal? qtyTotal { get; set; }
        /// <summary>
        /// 加权数量
        /// </summary>
        public virtual decimal? amountTotal { get; set; }

        /// <summary>
        /// 物资均价（计算得出）
        /// </summary>
        public virtual decimal? AvgPrice { get; set; }

        /// <summary>
        /// 是否已选中
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 物资单位名称
        /// </summary>
        public string MaterialUnitName { get; set; }
        /// <summary>
        /// 物资采购(默认)单位
        /// </summary>
        public string PurUnitName { get; set; }



        /// <summary>
        /// 物资配送单位
        /// </summary>
        public string DistributionUnitName { get; set; }
        /// <summary>
        /// 物资系列名称
        /// </summary>
        public string MaterialSeriesName { get; set; }
        /// <summary>
        /// 物资类型名称
        /// </summary>
        public string MaterialTypeName { get; set; }

        /// <summary>
        /// 销售后需要扣减的库存数量
        /// </summary>
        public decimal NeedSubstractQty { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        private decimal _stockQty = 0;

        /// <summary>
        /// 可用库存
        /// </summary>
        public decimal StockQty {
            // StockQty is plain storage starting at 0; NeedSubstractQty is held separately and is
            // not taken off here.
            get { return _stockQty; }
            set { _stockQty = value; }
        }

        private decimal _costPrice;
        public decimal CostPrice {
            get { return _costPrice; }
            set { _costPrice = value; }
        }
        /// <summary>
        /// Qty and outUnitQty are public fields rather than properties, so data binding and
        /// reflection over properties do not see them.
        /// </summary>
        public decimal Qty = 0;
        public decimal outUnitQty;

        public decimal Already { get; set; }
        /// <summary>
        /// 标准进价
        /// </summary>
        public decimal BackPrice { get; set; }
        /// <summary>
        /// 采购价
        /// </summary>
        public decimal MaxPrice1 { get; set; }
        /// <summary>
        /// 博采价
        /// </summary>
        public decimal MinPrice1 { get; set; }
        /// <summary>
        /// 加权价
        /// </summary>
        public decimal MaxPrice2 { get; set; }
        /// <summary>
        /// 全价
        /// </summary>
        public decimal MinPrice2 { get; set; }
        /// <summary>
        /// 货单助手出库使用此货单物资里的均价
        /// </summary>
        public bool useImportPrice { get; set; }

        public decimal CostAmt { get; set; }


        /// <summary>
        /// 是否有有效期
        /// </summary>
        public string IsValidity { get; set; }


        /// <summary>
        /// 物料有效期
        /// </summary>
        public virtual decimal? LabelValidValue { get; set; }


        /// <summary>
        /// 物料有效期警示
        /// </summary>
        public virtual decimal? LabelValidWarn { get; set; }

        /// <summary>
        /// Appends the trimmed spec in brackets, e.g. "Flour" and "25kg" give "Flour(25kg)". The
        /// name itself is not trimmed and can be null.
        /// </summary>
        public string MaterialNameSp
        {
            get
            {
                string materialNameSp = MaterialName;
                if (!string.IsNullOrWhiteSpace(Spec))
                {
                    materialNameSp = materialNameSp + "(" + Spec.Trim() + ")";
                }

                return materialNameSp;
            }
        }


        /// <summary>
        /// 库存(采购单位1箱2瓶3斤4两) 
        /// </summary>
        public string PurchaseStock
        {
            get
            {
                // Shows the plain quantity when there is nothing to split: zero stock, no rate, a
                // rate of 0 or 1, or stock below one whole unit. This check also keeps the
                // division below from dividing by zero.
                if (StockQty == 0 || !SendRate.HasValue || SendRate.Value == 0 || SendRate.Value == 1 || StockQty < SendRate.Value)
                {
                    // Formats to four decimals and then strips trailing zeros and the dot, e.g.
                    // 2.5000 becomes "2.5" and 3.0000 becomes "3".
                    return string.Format("{0}{1}", StockQty.ToString("0.0000").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' }), MaterialUnitName);
                }

                // Splits the stock into whole units and a remainder. For example, with a stock of
                // 26 and a SendRate of 12, you get 2 whole units and a remainder of 2.
                decimal drCount = StockQty / SendRate.Value;
                // The cast to int overflows if StockQty / SendRate is larger than int.MaxValue.
                int intCount = (int)System.Math.Floor(drCount);
                decimal drCount2 = StockQty - intCount * SendRate.Value;

                return string.Format("{0}{1}{2}{3}", intCount, PurUnitName, drCount2.ToString("0.0000").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' }), MaterialUnitName);
            }
        }


        /// <summary>
        /// 系统金额
        /// </summary>
        public decimal SysAmt
        {
            get
            {
                // Stock value in stock units, e.g. 26 × 3.5 = 91.
                return StockQty * CostPrice;
            }
        }

    }
}
