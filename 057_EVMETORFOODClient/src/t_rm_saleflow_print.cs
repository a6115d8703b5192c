/*
 * Carries one sold item of a receipt through the IPrintSale interface: item codes and names,
 * quantity, prices, money, seller and unit data. Every member is an auto-property with no
 * validation and no values worked out from the others. sale_money is stored as given and not
 * computed from sale_qnty and sale_price, so the caller must keep them consistent. An unset
 * instance holds null strings, zero decimals and false.
 */
namespace EVMETOR.FOOD.Client
{
    /// <summary>
    /// The property names, including the mixed-case SaleManName and Change_name styles, must match
    /// IPrintSale exactly, or the class no longer implements it.
    /// </summary>
    public class t_rm_saleflow_print : EVMETOR.Renbenor.Model.Pos.Device.IPrintSale
    {
        #region IPrintSale 成员

        public string item_no
        {
            get;
            set;
        }

        public string item_subno
        {
            get;
            set;
        }

        public string item_name
        {
            get;
            set;
        }

        public string item_subname
        {
            get;
            set;
        }

        public decimal sale_qnty
        {
            get;
            set;
        }

        public decimal sale_price
        {
            get;
            set;
        }

        public decimal source_price
        {
            get;
            set;
        }

        public decimal sale_money
        {
            get;
            set;
        }

        public string sale_man
        {
            get;
            set;
        }

        public string sell_way
        {
            get;
            set;
        }

        public string sale_name
        {
            get;
            set;
        }

        /// <summary>
        /// The only bool member. A line that never sets it reports false, and the unit fields below
        /// may then stay unset.
        /// </summary>
        public bool is_muchunit
        {
            get;
            set;
        }

        public string unit_no2
        {
            get;
            set;
        }

        public string item_unitcode
        {
            get;
            set;
        }

        public decimal unit_qty
        {
            get;
            set;
        }

        public decimal unit_spec
        {
            get;
            set;
        }

        public string unit_no
        {
            get;
            set;
        }

        public string SaleManName
        {
            get;
            set;
        }

        public string serials_no
        {
            get;
            set;
        }

        public string memo
        {
            get;
            set;
        }

        /// <summary>
        /// Like the other decimals it is not derived from the prices above and stays 0 unless set.
        /// </summary>
        public decimal maf_add_price
        {
            get;
            set;
        }
        #endregion
    }
}
