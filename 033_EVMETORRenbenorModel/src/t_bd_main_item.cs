/*
 * Holds one pairing of a main barcode and a detail barcode, with the detail's quantity in main
 * units, its sale price, a sale change flag, two barcode-type flags and a stock quantity. All
 * fields start non-null, with strings empty and decimals at 0, so an unfilled object reads empty
 * codes and zero amounts.
 */
namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 商品主辅条码实体
    /// </summary>
	public class t_bd_main_item
	{
        private string _main_item = string.Empty;
        private string _detail_item = string.Empty;
        /// <summary>
        /// Per the total_qty summary, a value of 6 would mean one detail barcode counts as 6 main
        /// units, while the default 0 carries no ratio.
        /// </summary>
        private decimal _total_qty = 0;
        private decimal _sale_price = 0;
        /// <summary>
        /// sale_flag starts empty, which is none of the codes 1 to 4 listed in its summary.
        /// </summary>
        private string _sale_flag = string.Empty;
        /// <summary>
        /// Backs the combine_sta property, although the field and property names differ by one
        /// letter.
        /// </summary>
        private string _comine_sta = string.Empty;
        /// <summary>
        /// item_stock also starts empty, which is outside its listed codes 0 to 2.
        /// </summary>
        private string _item_stock = string.Empty;
        private decimal _stock_qty = 0;

        /// <summary>
        /// 主条码
        /// </summary>
        public string main_item
        {
            set { _main_item = value; }
            get { return _main_item; }
        }
        /// <summary>
        /// 辅助条码
        /// </summary>
        public string detail_item
        {
            set { _detail_item = value; }
            get { return _detail_item; }
        }
        /// <summary>
        /// 子条码的数量相当于主码几个
        /// </summary>
        public decimal total_qty
        {
            set { _total_qty = value; }
            get { return _total_qty; }
		}
        /// <summary>
        /// 辅条码销售价格
        /// </summary>
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        /// <summary>
        /// 单辅条码销售改变主标记
        ///（ 1：单子数改变，2：销售价格改变，3：单子数价格都改变，4：单子数价格都不变 ）
        /// </summary>
        public string sale_flag
        {
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        /// <summary>
        /// 组合条标记
        /// 0： 商品对应的是商品基本信息表中的条码  
        ///  1： 商品对应的是组合条码表（条码拆分表）的主条码
        ///  2： 商品对应的是组合条码表（条码拆分表）的子条码
        /// </summary>
        public string combine_sta
        {
            set { _comine_sta = value; }
            get { return _comine_sta; }
        }
        /// <summary>
        /// 库存对应的条码类型
        ///0：基本条码  
        ///1:组合条码(主码)
        ///2:组合条码(子码)
        /// </summary>
        public string item_stock
        {
            set { _item_stock = value; }
            get { return _item_stock; }
        }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal stock_qty
        {
            set { _stock_qty = value; }
            get { return _stock_qty; }
        }
		
	}
}
