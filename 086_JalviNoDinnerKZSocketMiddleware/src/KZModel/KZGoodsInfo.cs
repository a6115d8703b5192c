/*
 * Describes one goods item with its type, unit, size and status. fSalePrice and fCurrentPrice are
 * integers in fen, so 1250 stands for 12.50 yuan. In integer arithmetic 1250/100 gives 12, so
 * convert to decimal before dividing.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZGoodsInfo
    {
        public string fGoodsNum { get; set; }
        public string fGoodsName { get; set; }
        public string fGoodsSname { get; set; }
        public string fGoodsTypeNum { get; set; }
        public string fGoodsTypeName { get; set; }
        public string fUnit { get; set; }
        public string fSizeId { get; set; }
        public string fSizeName { get; set; }

        /// <summary>
        /// 单位为分
        /// </summary>
        public int fSalePrice { get; set; }
        public string fStatus { get; set; }
        public string fRemark { get; set; }

        public int fWeight { get; set; }

        /// <summary>
        /// 单位为分
        /// </summary>
        public int fCurrentPrice { get; set; }


        public int fFixed { get; set; }
    }
}
