/*
 * Plain data holders for one payment exchange, with no logic, defaults or checks, so every string
 * starts as null, every int as 0 and every bool as false until set. Six request shapes begin with
 * merchantCode and terminalCode. Six result shapes begin with errCode and errInfo. Four more
 * result shapes (ReturnPayInfo327, queryPayInfo327, cancelPayInfo327, refPayInfo327) carry code,
 * msg and sign around a nested data object. The using directive serves the List in datapayinfo327.
 */
using System.Collections.Generic;

namespace EVMETOR.UnionPay
{
    public class ReturnPayInfo327
    {
        public string sign { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// data1327 is a nested type, named from outside as ReturnPayInfo327.data1327. Creating the
        /// outer object leaves data at null, so it must be checked before tradeNo or payTime is
        /// read.
        /// </summary>
        public data1327 data { get; set; }
        public class data1327
        {
            public string tradeNo { get; set; }
            public string payTime { get; set; }
        }
    }   

    public class queryPayInfo327
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string subCode { get; set; }
        public string sign { get; set; }
        /// <summary>
        /// status, ordAmt and payTime under data are all strings, so a status match or any amount
        /// arithmetic needs explicit text comparison or parsing by the caller.
        /// </summary>
        public data2327 data { get; set; }
        public class data2327
        {
            public string status { get; set; }
            public string msg { get; set; }
            public string ordAmt { get; set; }
            public string prdOrdNo { get; set; }
            public string payTime { get; set; }

        }
    }
    public class cancelPayInfo327
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string subCode { get; set; }
        public string sign { get; set; }
        /// <summary>
        /// data3327 carries reverseTime, prdOrdNo and revNo, while refPayInfo327.data4327 carries
        /// refTime, amt, prdOrdNo and refNo; prdOrdNo is the only name the two share.
        /// </summary>
        public data3327 data { get; set; }
        public class data3327
        {
            public string reverseTime { get; set; }
            public string prdOrdNo { get; set; }
            public string revNo { get; set; }
        }
    }
    public class refPayInfo327
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string subCode { get; set; }
        public string sign { get; set; }
        public data4327 data { get; set; }
        public class data4327
        {
            public string refTime { get; set; }
            public string amt { get; set; }
            public string prdOrdNo { get; set; }
            public string refNo { get; set; }
        }
    }
    public class datagettokeninfo327
    {
        public string appId { get; set; }
        public string timestamp { get; set; }
        public string nonce { get; set; }
        public string signature { get; set; }
    }
    public class retgettokeninfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }
        public string accessToken { get; set; }
        /// <summary>
        /// expiresIn is the only numeric field in this result, and when absent it reads 0, which
        /// cannot be told apart from a real zero.
        /// </summary>
        public int expiresIn { get; set; }

    }

    /// <summary>
    /// Holds only the merchantCode and terminalCode pair that each of the other five request shapes
    /// in this file also starts with.
    /// </summary>
    public class dataupinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
    }

    public class datapayinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
        /// <summary>
        /// transactionAmount is an int, so it holds whole numbers only and reads 0 when unset; for
        /// example 100 stays 100 with no fractional part, and any scaling from a currency amount
        /// happens before this object is filled.
        /// </summary>
        public int transactionAmount { get; set; }
        public string transactionCurrencyCode { get; set; }
        public string merchantOrderId { get; set; }
        public string merchantRemark { get; set; }
        public string payMode { get; set; }
        public string payCode { get; set; }
        /// <summary>
        /// goods is null until a list is assigned. Its element type keeps quantity and price as
        /// strings but discount as an int, whereas goodsinfo327 keeps all three as ints, so the two
        /// goods types cannot stand in for each other without converting each field.
        /// </summary>
        public List<ali_goods_detail_new327> goods { get; set; }
        public string srcReserved { get; set; }
        public string storeId { get; set; }
        /// <summary>
        /// A non-nullable bool, so an unset value and an explicit false look the same.
        /// </summary>
        public bool limitCreditCard { get; set; }
        public string operatorId { get; set; }
    }

    public class ali_goods_detail_new327
    {
        public string goodsId { get; set; }
        public string goodsName { get; set; }
        public string quantity { get; set; }
        public string price { get; set; }
        public string goodsCategory { get; set; }
        public string body { get; set; }
        public int discount { get; set; }
    }
    public class datapayretinfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }

        public string transactionTime { get; set; }
        public string transactionDate { get; set; }
        public string settlementDate { get; set; }
        public string retrievalRefNum { get; set; }
        /// <summary>
        /// These two amounts are ints here, but dataqueryretinfo327 keeps originalTransactionAmount
        /// and actualTransactionAmount as strings, so moving an amount between the two shapes means
        /// parsing or formatting it.
        /// </summary>
        public int transactionAmount { get; set; }
        public int actualTransactionAmount { get; set; }
        public string amount { get; set; }
        public string orderId { get; set; }
        public string marketingAllianceDiscountInstruction { get; set; }
        public string thirdPartyDiscountInstruction { get; set; }
        public string thirdPartyName { get; set; }
        public string thirdPartyBuyerId { get; set; }
        public string thirdPartyBuyerUserName { get; set; }
        public string thirdPartyOrderId { get; set; }
        public string thirdPartyPayInformation { get; set; }
    }

    public class dataqueryinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
        public string merchantOrderId { get; set; }
        public string originalOrderId { get; set; }
    }

    /// <summary>
    /// Every field here is a string, so the codes listed for queryResCode are matched as text, for
    /// example "20001", not as numbers. queryResInfo stays raw text, and any JSON inside it is only
    /// usable once parsed separately. origialRetrievalRefNum keeps that spelling, and any mapping
    /// by name must use it exactly.
    /// </summary>
    public class dataqueryretinfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }

        /// <summary>
        /// 交易请求时间 yyyyMMddHHmmss
        /// </summary>
        public string originalTransactionTime { get; set; }
        /// <summary>
        /// 查询结果的状态码。<br/>为20000，表示原交易失败。<br/>为20001，表示原交易成功。<br/>为20002，表示原交易待支付。<br/>
        /// </summary>
        public string queryResCode { get; set; }
        /// <summary>
        /// 查询结果的描述。
        /// </summary>
        public string queryResDesc { get; set; }
        /// <summary>
        /// 额外信息，原交易失败时，返回支付结果查询失败的错误原因；原交易成功时，返回包括交易成功时间、订单号、退款金额在内的 JSON 数据串。
        /// </summary>
        public string queryResInfo { get; set; }
        /// <summary>
        /// 原交易收单机构给付款码编码，payCode 固定 15 位数字，条码支付时使用。
        /// </summary>
        public string originalPayCode { get; set; }
        /// <summary>
        /// 原交易收单机构给出的 15 位流水号 BatchNo。
        /// </summary>
        public string originalBatchNo { get; set; }
        /// <summary>
        /// 原交易收单机构给出的 6 位系统跟踪号 6 位 SystemTraceNum
        /// </summary>
        public string originalSystemTraceNum { get; set; }
        /// <summary>
        /// 原交易收单机构给出的 12 位系统检索号 RetrievalRefNum，条码支付时使用。
        /// </summary>
        public string origialRetrievalRefNum { get; set; }
        /// <summary>
        /// 原交易金额。
        /// </summary>
        public string originalTransactionAmount { get; set; }
        #region  账户查询信息
        /// <summary>
        /// 支付平台提供的订单号。
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 退款总金额。
        /// </summary>
        public string refundedAmount { get; set; }
        /// <summary>
        /// 实际付款金额。
        /// </summary>
        public string actualTransactionAmount { get; set; }
        /// <summary>
        /// 用户在支付平台上的账户金额。
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 用券冲减金额（有值返回时才需要解析，该字段只在交易完成时返回）
        /// </summary>
        public string marketingAllianceDiscountInstruction { get; set; }
        /// <summary>
        /// 商铺优惠冲减金额（有值返回时才需要解析，该字段只在交易完成时返回）
        /// </summary>
        public string thirdPartyDiscountInstruction { get; set; }
        /// <summary>
        /// 如果是支付宝业务，固定为 ALIPAY，如果是微信业务，固定为 WEIXIN。（有值返回时才需要解析，该字段只在交易完成时返回）
        /// </summary>
        public string thirdPartyName { get; set; }
        /// <summary>
        /// 支付宝的 userId 或微信的 openId。（有值返回时才需要解析，该字段只在交易完成时返回）
        /// </summary>
        public string thirdPartyBuyerId { get; set; }
        /// <summary>
        /// 用户在三方平台上的账户，如微信账号，支付宝账号。（有值返回时才需要解析，条码付交易成功的返回该字段）
        /// </summary>
        public string thirdPartyBuyerUserName { get; set; }
        /// <summary>
        /// 三方平台订单号（有值返回时才需要解析，条码付交易成功的返回该字段）
        /// </summary>
        public string thirdPartyOrderId { get; set; }
        /// <summary>
        /// 三方平台优惠信息（有值返回时才需要解析，条码支付交易成功且用户使用了优惠时才返回）
        /// </summary>
        public string thirdPartyPayInformation { get; set; }
        #endregion
    }
    public class datacancelinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
        public string originalOrderId { get; set; }
        /// <summary>
        /// limitCrossDevice is a string on this type but a bool on datarefundinfo327, so the same
        /// setting is typed differently on the two requests.
        /// </summary>
        public string limitCrossDevice { get; set; }
    }
    public class datacancelretinfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }
        public string transactionTime { get; set; }
        public string transactionDate { get; set; }
        public string settlementDate { get; set; }
        public string retrievalRefNum { get; set; }
        public int transactionAmount { get; set; }
        public int actualTransactionAmount { get; set; }
        public string thirdPartyName { get; set; }
    }

    public class datarefundinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
        public string merchantOrderId { get; set; }
        public string originalOrderId { get; set; }
        public string refundRequestId { get; set; }
        public int transactionAmount { get; set; }
        public bool limitCrossDevice { get; set; }
        public string srcReserved { get; set; }
        /// <summary>
        /// goods here is a single goodsinfo327 object rather than a list, and it stays null until
        /// assigned.
        /// </summary>
        public goodsinfo327 goods { get; set; }

        public string storeId { get; set; }
        public string operatorId { get; set; }

        /// <summary>
        /// Nested, so outside code names it datarefundinfo327.goodsinfo327; quantity, price and
        /// discount are ints that read 0 when unset.
        /// </summary>
        public class goodsinfo327
        {
            public string goodsId { get; set; }
            public string goodsName { get; set; }
            public int quantity { get; set; }
            public int price { get; set; }
            public string goodsCategory { get; set; }
            public string body { get; set; }
            public int discount { get; set; }

        }
    }
    /// <summary>
    /// Unlike datacancelretinfo327, this result has no amount fields; only the times,
    /// retrievalRefNum and thirdPartyName come back beside the error pair.
    /// </summary>
    public class datarefundretinfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }
        public string transactionTime { get; set; }
        public string transactionDate { get; set; }
        public string settlementDate { get; set; }
        public string retrievalRefNum { get; set; }
        public string thirdPartyName { get; set; }
    }

    public class datareverseinfo327
    {
        public string merchantCode { get; set; }
        public string terminalCode { get; set; }
        public string merchantOrderId { get; set; }
        /// <summary>
        /// Carries an amount and currency code, but of the order fields it holds only
        /// merchantOrderId, with no originalOrderId.
        /// </summary>
        public int transactionAmount { get; set; }
        public string transactionCurrencyCode { get; set; }
    }

    public class datareverseretinfo327
    {
        public string errCode { get; set; }
        public string errInfo { get; set; }
    }
}
