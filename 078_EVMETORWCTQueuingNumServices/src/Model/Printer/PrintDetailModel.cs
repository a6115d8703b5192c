/*
 * Holds layout settings for the detail section of a printout: a header text, five numeric format
 * strings and five column widths. Each format defaults to "0.00", so 3 prints as "3.00" and 2.5 as
 * "2.50". The widths default to 10 for the dish name and to 6, 4, 6 and 6 for quantity, unit,
 * price and amount.
 */
namespace EVMETOR.WCTQueuingNumServices.Model.Printer
{
    public class PrintDetailModel
    {
        public PrintDetailModel()
        {
            DetailHeaderInfo = "品名           数量    价格     金额";
            PrtQtyFormat = "0.00";
            PrtPriceFormat = "0.00";
            PrtAmtFormat = "0.00";
            PrtOrgAmtFormat = "0.00";
            DiscountAmtFormat = "0.00";
            DishNameLen = 10;
            QtyLen = 6;
            UnitLen = 4;
            PriceLen = 6;
            AmtLen = 6;
        }

        public string DetailHeaderInfo { get; set; }

        public string PrtQtyFormat { get; set; }

        public string PrtPriceFormat { get; set; }

        public string PrtAmtFormat { get; set; }

        public string PrtOrgAmtFormat { get; set; }

        public string DiscountAmtFormat { get; set; }

        public int DishNameLen { get; set; }

        public int QtyLen { get; set; }

        public int UnitLen { get; set; }

        public int PriceLen { get; set; }

        public int AmtLen { get; set; }
    }
}
