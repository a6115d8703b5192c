/*
 * Carries one row linking a main item to a detail item, with quantities, price, flags and stock
 * figures, as plain get/set properties. Every string field starts as string.Empty and every
 * decimal as 0, so a new instance returns no null until a caller assigns one. No property
 * validates or converts its value.
 */
namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Unlike several model classes here, it is not marked serializable and has no Clone method.
    /// </summary>
    public class t_bd_main_item
    {
        private string _main_item = string.Empty;
        private string _detail_item = string.Empty;
        /// <summary>
        /// Decimal fields default to 0, so an unset quantity or price reads as zero rather than as
        /// missing.
        /// </summary>
        private decimal _total_qty;
        private decimal _sale_price;
        private string _sale_flag = string.Empty;
        /// <summary>
        /// Backs the combine_sta property; the property name and the field name differ in spelling.
        /// </summary>
        private string _comine_sta = string.Empty;
        private string _item_stock = string.Empty;
        private decimal _stock_qty;

        public string main_item
        {
            get
            {
                return this._main_item;
            }
            set
            {
                this._main_item = value;
            }
        }

        public string detail_item
        {
            get
            {
                return this._detail_item;
            }
            set
            {
                this._detail_item = value;
            }
        }

        public decimal total_qty
        {
            get
            {
                return this._total_qty;
            }
            set
            {
                this._total_qty = value;
            }
        }

        public decimal sale_price
        {
            get
            {
                return this._sale_price;
            }
            set
            {
                this._sale_price = value;
            }
        }

        public string sale_flag
        {
            get
            {
                return this._sale_flag;
            }
            set
            {
                this._sale_flag = value;
            }
        }

        public string combine_sta
        {
            get
            {
                return this._comine_sta;
            }
            set
            {
                this._comine_sta = value;
            }
        }

        public string item_stock
        {
            get
            {
                return this._item_stock;
            }
            set
            {
                this._item_stock = value;
            }
        }

        public decimal stock_qty
        {
            get
            {
                return this._stock_qty;
            }
            set
            {
                this._stock_qty = value;
            }
        }
    }
}
