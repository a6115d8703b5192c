/*
 * Holds one cooking-method option tied to a goods number. Its price is an int, while its sign,
 * single and type fields are strings.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZCook
    {
        public string fGoodsNum { get; set; }
        public string fCookCode { get; set; }
        public string fCookName { get; set; }
        public int fPrice { get; set; }
        public string fRemark { get; set; }
        public int fIfGoodsCount { get; set; }
        public string fCookSign { get; set; }
        public string fCookSingle { get; set; }
        public string fCookType { get; set; }
        public string fCookTypeName { get; set; }

    }
}
