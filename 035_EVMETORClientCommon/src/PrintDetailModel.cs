/*
 * Holds receipt print settings for item lines: a column header string, .NET numeric format strings
 * for the summary values and integer widths for the detail columns. The constructor sets every
 * property to a default, and callers may overwrite any of them afterwards.
 */
namespace EVMETOR.Client.Common
{
    public class PrintDetailModel
    {
        public PrintDetailModel()
        {



            // The default header labels four columns: item name, quantity, price and amount.
            DetailHeaderInfo = "品名           数量    价格     金额";

            // All five format defaults are the custom format "0.00", which gives two decimals and
            // at least one integer digit, so 3.5 becomes "3.50" and 2.456 becomes "2.46".
            PrtQtyFormat = "0.00";

            PrtPriceFormat = "0.00";

            PrtAmtFormat = "0.00";

            PrtOrgAmtFormat = "0.00";

            DiscountAmtFormat = "0.00";

            // Widths are plain integers with no range check, so zero or negative values are kept
            // as set.
            DishNameLen = 10;

            QtyLen = 6;

            UnitLen = 4;

            PriceLen = 6;

            AmtLen = 6;
        }


        /// <summary>
        /// 明细头信息
        /// </summary>        
        public string DetailHeaderInfo
        { get; set; }

        #region 汇总

        /// <summary>
        /// 数量格式化
        /// </summary>        
        public string PrtQtyFormat
        { get; set; }

        /// <summary>
        /// 单价格式
        /// </summary>      
        public string PrtPriceFormat
        { get; set; }

        /// <summary>
        /// 金额格式
        /// </summary>      
        public string PrtAmtFormat
        { get; set; }

        /// <summary>
        /// 单原金额
        /// </summary>      
        public string PrtOrgAmtFormat
        { get; set; }

        /// <summary>
        /// 折扣金额格式
        /// </summary>      
        public string DiscountAmtFormat
        { get; set; }

        #endregion

        #region 明细

        /// <summary>
        /// 菜名长度
        /// </summary>        
        public int DishNameLen
        { get; set; }

        /// <summary>
        /// 数量长度
        /// </summary>        
        public int QtyLen
        { get; set; }

        /// <summary>
        /// 单位长度
        /// </summary>        
        public int UnitLen
        { get; set; }

        /// <summary>
        /// 价格长度
        /// </summary>
        public int PriceLen
        { get; set; }

        /// <summary>
        /// 金额长度
        /// </summary>        
        public int AmtLen
        { get; set; }
        #endregion


    }
}
