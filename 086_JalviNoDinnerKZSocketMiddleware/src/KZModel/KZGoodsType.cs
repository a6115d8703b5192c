/*
 * Describes one goods category with its code, full and short names, a parent type code and a
 * remark.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZGoodsType
    {
        public string fGoodsTypeNum { get; set; }
        public string fGoodsTypeName { get; set; }
        public string fGoodsTypeSname { get; set; }
        public string fGoodsParTypeNum { get; set; }
        public string fRemark { get; set; }
    }
}
