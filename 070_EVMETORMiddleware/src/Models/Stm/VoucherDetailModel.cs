/*
 * Serializable line of a voucher sheet, the item type in VoucherMasterModel.Details. It records
 * one material's quantities, prices, amounts with and without tax, units, transfer department and
 * shelf-life data. The constructor sets most numbers to 0, UnitRate to 1 and Stockflag to "N".
 * MaterialNameAndSpec builds a display name from the name and spec.
 */
using System;
namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class VoucherDetailModel
    {
        public VoucherDetailModel()
        {

            Brno = string.Empty;
            Stockflag = "N";
            Num = 0M;
            Price = 0M;
            NumPresent = 0M;
            NumSale = 0M;
            NumInventory = 0M;
            CostAmount = 0M;
            NumFetch = 0M;
            // UnitRate alone starts at 1 rather than 0. NumStock, PriceStock, PriceStockNoTax,
            // AmountNoTax, Amount2NoTax, Apply and StoreNum are not set here and stay null.
            UnitRate = 1M;
            Amount = 0M;
            Amount2 = 0M;
            TaxRate = 0.00m;
        }

        public virtual string Brno { get; set; }
        public virtual string Voucherno { get; set; }
        public virtual int Id { get; set; }
        public virtual string Materialno { get; set; }
        public virtual decimal? Num { get; set; }
        /// <summary>
        /// Price is the only non-nullable decimal in this class, so it can never be null, while the
        /// other amounts may be.
        /// </summary>
        public virtual decimal Price { get; set; }
        public virtual decimal? NumPresent { get; set; }
        public virtual decimal? NumSale { get; set; }
        public virtual decimal? NumStock { get; set; }
        public virtual decimal? PriceStock { get; set; }
        public virtual decimal? PriceStockNoTax { get; set; }
        public virtual decimal? NumInventory { get; set; }
        public virtual decimal? CostAmount { get; set; }
        public virtual decimal? NumFetch { get; set; }
        public virtual string Stockflag { get; set; }
        public virtual decimal? Apply { get; set; }
        public virtual string Presentunit { get; set; }
        public virtual decimal? UnitRate { get; set; }
        public virtual string TransDeptno { get; set; }
        public virtual string TransDeptname { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Subno { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? AmountNoTax { get; set; }
        public virtual decimal? Amount2 { get; set; }
        public virtual decimal? Amount2NoTax { get; set; }
        public virtual decimal? StoreNum { get; set; }
        public virtual string UnitNo { get; set; }
        public virtual string StockUnit { get; set; }
        public virtual string PresentUnitName { get; set; }
        public virtual string MaterialName { get; set; }
        public virtual string MaterialSpec { get; set; }
        public virtual string MaterialNameAndSpec
        {
            get
            {
                string r = this.MaterialName;
                // The spec is appended in parentheses only if it has non-whitespace text, so name
                // "Milk" with spec "1L" gives "Milk(1L)". A blank spec returns MaterialName as it
                // is, null included.
                if (!string.IsNullOrWhiteSpace(this.MaterialSpec))
                {
                    r = string.Format("{0}({1})", this.MaterialName, this.MaterialSpec);
                }

                return r;
            }
        }
        public string BillType { get; set; }
        public string PurUnitName { get; set; }

        /// <summary>
        /// 商品库中采购单位
        /// </summary>
        public string MaterialPurUnitName { get; set; }

        /// <summary>
        /// 商品库采购单位对应编码 
        /// </summary>
        public string MaterialPurUnitNo { get; set; }

        /// <summary>
        /// 商品库存储单位
        /// </summary>
        public string MaterialStockUnitName { get; set; }

        /// <summary>
        /// 商品库存储单位对应编码 
        /// </summary>
        public string MaterialStockUnitNo { get; set; }

        /// <summary>
        /// 商品的税率
        /// </summary>
        public decimal? TaxRate { get; set; }

        /// <summary>
        /// 商品的保质期标识
        /// </summary>
        public string IsValidity { get; set; }

        /// <summary>
        /// 保质期
        /// </summary>
        public decimal? ShelfLife { get; set; }

        /// <summary>
        /// 保质单位
        /// </summary>
        public string ValidityUnit { get; set; }

        public DateTime? PurValidity { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? ProductionDate { get; set; }
    }
}
