using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 物料信息
    /// </summary>
    [Serializable]
    public class MaterialModel
    {
        /// <summary>
        /// 物料编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public virtual string Subno { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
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
        /// 物料系列
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }

        /// <summary>
        /// 物料类型
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }

        /// <summary>
        /// 配送单位
        /// </summary>
        public virtual string DistributionUnitNo { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }

        /// <summary>
        /// 采购配送转换率
        /// </summary>
        public virtual decimal? SendRate { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public virtual string MaterialStockUnitNo { get; set; }

        /// <summary>
        /// 采购库存转换率
        /// </summary>
        public virtual decimal? MaterialUnitRate { get; set; }

        /// <summary>
        /// 最小单位
        /// </summary>
        public virtual string MinUnitNo { get; set; }

        /// <summary>
        /// 最小单位与库存单位转换率（标准转换率）
        /// </summary>
        public virtual decimal? MinRate { get; set; }

        /// <summary>
        /// 保质期转换率
        /// </summary>
        public virtual decimal? ShelflifeRate { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public virtual string MaterialSalesUnitNo { get; set; }

        /// <summary>
        /// 库存最高
        /// </summary>
        public virtual decimal? Max { get; set; }

        /// <summary>
        /// 库存最低
        /// </summary>
        public virtual decimal? Min { get; set; }

        /// <summary>
        /// 是否二级库存
        /// </summary>
        public virtual string Store2Flag { get; set; }

        /// <summary>
        /// 是否自动扣减
        /// </summary>
        public virtual string AutoSubtract { get; set; }

        /// <summary>
        /// 可拆半
        /// </summary>
        public virtual string Half { get; set; }

        /// <summary>
        /// 是否停用物料
        /// </summary>
        public virtual string StopFlag { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 触摸屏下传标志
        /// </summary>
        public virtual string DownFlag { get; set; }

        /// <summary>
        /// 进货标准
        /// </summary>
        public virtual string Stock { get; set; }

        /// <summary>
        /// 是否退回物料
        /// </summary>
        public virtual string Backnum { get; set; }

        /// <summary>
        /// 是否越库配货物料
        /// </summary>
        public virtual string Ygyh { get; set; }

        /// <summary>
        /// 是否计划物料
        /// </summary>
        public virtual string PlanFlag { get; set; }

        /// <summary>
        /// 是否公斤物料
        /// </summary>
        public virtual string KiloFlag { get; set; }

        /// <summary>
        /// 是否展会配送物料
        /// </summary>
        public virtual string TransFlag { get; set; }

        /// <summary>
        /// 是否本部自用品
        /// </summary>
        public virtual string BranchSelfFlag { get; set; }

        /// <summary>
        /// 物料所发部门
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// Display name that pairs with DeptNo.
        /// </summary>
        public virtual string DeptName { get; set; }

        /// <summary>
        /// 期初价格
        /// </summary>
        public virtual decimal? StockPrice { get; set; }

        /// <summary>
        /// 是否默认
        /// </summary>
        public virtual string DefaultDept { get; set; }

        /// <summary>
        /// 可加工标示
        /// </summary>
        public virtual string BranchProcessable { get; set; }

        /// <summary>
        /// Not virtual, unlike most of the neighbouring persisted fields.
        /// </summary>
        public decimal? TaxRate { get; set; }
        /// <summary>
        /// 期初数量
        /// </summary>
        public virtual decimal? qtyTotal { get; set; }

        /// <summary>
        /// 期初金额
        /// </summary>
        public virtual decimal? amountTotal { get; set; }

        /// <summary>
        /// 平均单价
        /// </summary>
        public virtual decimal? AvgPrice { get; set; }

        /// <summary>
        /// 物料有效期警示
        /// </summary>
        public virtual decimal? LabelValidWarn { get; set; }

        /// <summary>
        /// 物料有效期
        /// </summary>
        public virtual decimal? LabelValidValue { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        public string MaterialUnitName { get; set; }

        /// <summary>
        /// Unit name for whole counts in PurchaseStock. MaterialUnitName names the remainder.
        /// </summary>
        public string PurUnitName { get; set; }

        /// <summary>
        /// 配送单位
        /// </summary>
        public string DistributionUnitName { get; set; }

        /// <summary>
        /// 物料类别
        /// </summary>
        public string MaterialSeriesName { get; set; }

        /// <summary>
        /// 物料类型
        /// </summary>
        public string MaterialTypeName { get; set; }

        /// <summary>
        /// 库存数量(从库房拿回来的结果，是以库存单位计算)
        /// </summary>
        public decimal StockQty
        {
            // The backing fields are public, so writes can bypass this property.
            get { return _stockQty; }
            set { _stockQty = value; }
        }
        /// <summary>
        /// 成本价(从库房拿回来的结果，是以库存单位计算)
        /// </summary>
        public decimal CostPrice
        {
            get { return _costPrice; }
            set { _costPrice = value; }
        }

        /// <summary>
        /// 已申购数量
        /// </summary>
        public decimal Already { get; set; }

        /// <summary>
        /// 上次进价
        /// </summary>
        public decimal BackPrice { get; set; }

        /// <summary>
        /// 最高限价1
        /// </summary>
        public decimal MaxPrice1 { get; set; }

        /// <summary>
        /// 最低限价1
        /// </summary>
        public decimal MinPrice1 { get; set; }

        /// <summary>
        /// 最高限价2
        /// </summary>
        public decimal MaxPrice2 { get; set; }

        /// <summary>
        /// 最低限价2
        /// </summary>
        public decimal MinPrice2 { get; set; }

        /// <summary>
        /// 使用引入价
        /// </summary>
        public bool useImportPrice { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal CostAmt { get; set; }

        /// <summary>
        /// 是否有有效期
        /// </summary>
        public string IsValidity { get; set; }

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

        /// <summary>
        /// Public backing fields for StockQty and CostPrice, both starting at zero.
        /// </summary>
        public decimal _stockQty = 0;
        public decimal _costPrice = 0;

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty = 0;

        /// <summary>
        /// 库存单位转换率(库存明细去成本)
        /// </summary>
        public decimal outUnitQty = 0;
    }
}
