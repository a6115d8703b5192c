/*
 * YZF1PayInfo puts pay, cancel and refund fields in one class, so fields an operation does not use
 * stay null for strings and 0 for decimal amounts. YZF1ReturnPayInfo1 is the result shape, with
 * its payload in a nested class named data under result.
 */
namespace EVMETOR.UnionPay
{
    public class YZF1PayInfo
    {
        public string merchantId { get; set; }
        public string subMerchantId { get; set; }
        public string barcode { get; set; }
        public string orderNo { get; set; }
        public string orderReqNo { get; set; }
        public string channel { get; set; }
        public string busiType { get; set; }
        public string orderDate { get; set; }
        /// <summary>
        /// orderAmt, productAmt and attachAmt are decimals that default to 0 when not set, and they
        /// hold exact fractional values such as 0.01.
        /// </summary>
        public decimal orderAmt { get; set; }
        public decimal productAmt { get; set; }
        public decimal attachAmt { get; set; }
        public string goodsName { get; set; }
        public string storeId { get; set; }
        public string backUrl { get; set; }
        public string ledgerDetail { get; set; }
        public string attach { get; set; }
        public string mac { get; set; }
        public string merchantPwd { get; set; }

        //撤销
        public string oldOrderNo { get; set; }
        public string oldOrderReqNo { get; set; }

        //退款
        public string refundReqNo { get; set; }
        public string refundReqDate { get; set; }
        /// <summary>
        /// transAmt is a decimal here but a string in YZF1ReturnPayInfo1.data, so comparing the two
        /// needs parsing.
        /// </summary>
        public decimal transAmt { get; set; }
        public string bgUrl { get; set; }

    }

    //交易
    public class YZF1ReturnPayInfo1
    {
        /// <summary>
        /// success is a string, not a bool, so it is checked as text; result is null unless set.
        /// </summary>
        public string success { get; set; }
        public data result { get; set; }
        public string errorCode { get; set; }
        public string errorMsg { get; set; }
        public class data
        {
            public string merchantId { get; set; }
            public string orderNo { get; set; }
            public string orderReqNo { get; set; }
            public string orderDate { get; set; }
            public string ourTransNo { get; set; }
            public string transAmt { get; set; }
            public string transStatus { get; set; }
            public string encodeType { get; set; }
            public string sign { get; set; }
            public string coupon { get; set; }
            public string scValue { get; set; }
        }
    }
}
