/*
 * Line of a sub-warehouse transfer sheet, held in SubWarehouseMasterModel.Details, with the
 * material, quantities, unit names, prices, tax and send rates. Unlike its master it is not marked
 * Serializable. MaterialNameSp joins the material name and spec for display.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    public class SubWarehouseDetailModel : BaseViewModel
    {
        public virtual string sheetNO { get; set; }
        public virtual string vch_materialNO { get; set; }
        public virtual decimal num { get; set; }
        public virtual decimal num_num_stock { get; set; }//配送转换数量
        public virtual string MaterialName { get; set; }
        public virtual string MaterialSpec { get; set; }
        public string MaterialNameSp
        {
            get
            {
                string r = this.MaterialName;

                // The spec is appended in parentheses only when it has non-whitespace text, so
                // name "Flour" with spec "25kg" gives "Flour(25kg)". A blank spec returns the bare
                // name, which may itself be null.
                if (!string.IsNullOrWhiteSpace(this.MaterialSpec))
                {
                    r = string.Format("{0}({1})", this.MaterialName, this.MaterialSpec);
                }

                return r;
            }
        }
        public virtual decimal StockPrice { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual string StockUnitName { get; set; }
        public virtual string StockUnit { get; set; }
        public virtual decimal stockNum { get; set; }
        public virtual decimal? TaxRate { get; set; }
        public virtual decimal? Sendrate { get; set; }
        /// <summary>
        /// MaterialNo is a separate property from vch_materialNO, and nothing here keeps the two in
        /// step.
        /// </summary>
        public string MaterialNo { get; set; }
        public string Spec { get; set; }

        public string Subno { get; set; }

        public string DistributionUnitName { get; set; }
        public decimal? Already { get; set; }
        public decimal? UnitRate { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// These two prices are non-nullable, so they start at 0 when no value is set.
        /// </summary>
        public decimal MaxPrice2 { get; set; }
        public decimal MinPrice2 { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal? Inventory { get; set; }
    }
}
