/*
 * Holds the text printed on one price tag. Every member is a string, including price, weight and
 * total, so numbers must be formatted before PrintPriceTagLabel lays them out.
 */
namespace EVMETOR.Client.Common
{
    public class PriceTagData
    {
        /// <summary>
        /// Fills the five captions with default Chinese text, which PrintPriceTagLabel measures in
        /// bytes to pad its columns. Every other member starts as null and must be set before
        /// printing.
        /// </summary>
        public PriceTagData()
        {
            this.PackageDateTitle = "包装日期";
            this.ValidDaysTitle = "保质日期";
            this.PriceTitle = "单价";
            this.WeightTitle = "重量";
            this.SaleAmtTitle = "总价";
        }


        public string CommodityName { get; set; }
        public string PackageDateTitle { get; set; }
        public string ValidDaysTitle { get; set; }
        public string PriceTitle { get; set; }
        public string WeightTitle { get; set; }
        public string PackageDate { get; set; }
        public string PackageTime { get; set; }

        public string ValidDate { get; set; }
        public string Price { get; set; }
        public string Weight { get; set; }
        public string BarCode { get; set; }
        public string SaleAmtTitle { get; set; }
        public string SaleAmt { get; set; }
        public string ShopName { get; set; }
        public string Note { get; set; }
    }
}
