/*
 * Models for a member trade request and its reply. KzYMemberTrad is the request shape: serializing
 * it writes the full nested KzYMemberInfo under memberInfo and every KzYMemberTradGoods line under
 * goodsList. KzYMemberTradResult is the reply, carrying a pay sequence, a pay key and a CardTicket
 * list of usable cards and coupons. Non-nullable decimal and int fields are always written, as 0
 * when unset. Null references are written as JSON null under Newtonsoft's default settings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip.KzYMember
{
    /// <summary>
    /// 会员交易
    /// </summary>
    public class KzYMemberTrad
    {
        /// <summary>
        /// 1.积分消费非普通商品2.金额消费
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// 订单总金额
        /// </summary>
        [JsonProperty("orderPrice")]
        public decimal OrderPrice { get; set; }
        /// <summary>
        /// 优惠前提
        /// </summary>
        [JsonProperty("discountPrice")]
        public decimal DiscountPrice { get; set; }
        /// <summary>
        /// PayFee is a non-nullable decimal, so it is always sent, as 0 if never set.
        /// </summary>
        [JsonProperty("payFee")]
        public decimal PayFee { get; set; }
        /// <summary>
        /// 会员参与促销优惠的商品notNull: false
        /// </summary>
        [JsonProperty("vipPrice")]
        public decimal VipPrice { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        [JsonProperty("memberInfo")]
        public KzYMemberInfo MemberInfo { get; set; }
        /// <summary>
        /// 商品
        /// </summary>
        [JsonProperty("goodsList")]
        public List<KzYMemberTradGoods> GoodsList { get; set; }
        /// <summary>
        /// 会员参与促销优惠
        /// null: false
        /// </summary>
        [JsonProperty("salesProgramsList")]
        public object SalesProgramsList { get; set; }
        /// <summary>
        /// POS机号
        /// </summary>
        [JsonProperty("terminalNo")]
        public string TerminalNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        [JsonProperty("shopId")]
        public string ShopId { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        [JsonProperty("merchantId")]
        public string MerchantId { get; set; }
        /// <summary>
        /// 验证
        /// </summary>
        [JsonProperty("keyt")]
        public string Keyt { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        [JsonProperty("operId")]
        public string OperId { get; set; }
        /// <summary>
        /// 消费者电脑mac地址
        /// </summary>
        [JsonProperty("iPc")]
        public string IPc { get; set; }
        /// <summary>
        /// Time is free text, and the caller decides its format; the model neither checks nor fills
        /// it.
        /// </summary>
        [JsonProperty("time")]
        public string Time { get; set; }
        /// <summary>
        /// 是否是redis余额处理
        /// </summary>
        [JsonProperty("isFafa")]
        public string IsFafa { get; set; }
    }
    /// <summary>
    /// 会员交易商品
    /// </summary>
    public class KzYMemberTradGoods
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("goodsId")]
        public string GoodsId { get; set; }
        /// <summary>
        /// 商品助记码
        /// </summary>
        [JsonProperty("assistant")]
        public string Assistant { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goodsName")]
        public string GoodsName { get; set; }
        /// <summary>
        /// 商品折扣ID
        /// </summary>
        [JsonProperty("grandId")]
        public string GrandId { get; set; }
        /// <summary>
        /// 商品类型ID
        /// </summary>
        [JsonProperty("classsId")]
        public string ClasssId { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        [JsonProperty("num")]
        public int Num { get; set; }
        /// <summary>
        /// 商品金额
        /// </summary>
        [JsonProperty("allPrice")]
        public decimal AllPrice { get; set; }
        /// <summary>
        /// 商品原价
        /// </summary>
        [JsonProperty("discountPrice")]
        public decimal DiscountPrice { get; set; }
        /// <summary>
        /// 商品售价
        /// </summary>
        [JsonProperty("vipPrice")]
        public decimal VipPrice { get; set; }
        /// <summary>
        /// GPrice sits beside AllPrice, DiscountPrice and VipPrice, but nothing here computes one
        /// from another or keeps them consistent.
        /// </summary>
        [JsonProperty("gPrice")]
        public decimal GPrice { get; set; }
        /// <summary>
        /// 是否打折商品 0=否 1=是
        /// </summary>
        [JsonProperty("discountflag")]
        public string Discountflag { get; set; }
    }
    /// <summary>
    /// 会员交易-会员
    /// </summary>
    public class KzYMemberTradResult
    {
        /// <summary>
        /// Kept as text exactly as the reply sends it.
        /// </summary>
        [JsonProperty("accountRedPackageModelFlag")]
        public string AccountRedPackageModelFlag { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        [JsonProperty("cardTicketList")]
        public List<CardTicket> CardTicketList { get; set; }
        /// <summary>
        /// The same key also appears on KzYMemberPayConfirmResult, so the value read here can be
        /// matched against a later confirmation.
        /// </summary>
        [JsonProperty("kzPaySeq")]
        public string KzPaySeq { get; set; }
        /// <summary>
        /// Shares its key with KzYMemberReturnResult.PayKey, but the two are separate properties on
        /// different replies.
        /// </summary>
        [JsonProperty("payKey")]
        public string PayKey { get; set; }
    }
    /// <summary>
    /// One card or coupon offered in a trade reply. It repeats the KzUsePayModel keys and adds card
    /// codes, the customer code, a password-check flag, the package type and the use type.
    /// </summary>
    public class CardTicket
    {
        [JsonProperty("capitalMoney")]
        public decimal CapitalMoney { get; set; }
        [JsonProperty("cardCode")]
        public string CardCode { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("currentUse")]
        public decimal CurrentUse { get; set; }
        [JsonProperty("darkCode")]
        public string DarkCode { get; set; }
        [JsonProperty("discount")]
        public decimal Discount { get; set; }
        [JsonProperty("fCusCode")]
        public string FCusCode { get; set; }
        [JsonProperty("fIntegrationMoney")]
        public string FIntegrationMoney { get; set; }
        /// <summary>
        /// Same key as KzYMemberCheckPwd.IsCheckPayPwd, documented there as 0 for no check and 1
        /// for a check; here it is plain text with no validation.
        /// </summary>
        [JsonProperty("isCheckPayPwd")]
        public string IsCheckPayPwd { get; set; }
        [JsonProperty("packageType")]
        public string PackageType { get; set; }
        [JsonProperty("payMoney")]
        public decimal PayMoney { get; set; }
        [JsonProperty("payName")]
        public string PayName { get; set; }
        [JsonProperty("payType")]
        public string PayType { get; set; }
        [JsonProperty("remainMoney")]
        public decimal RemainMoney { get; set; }
        /// <summary>
        /// Text like FIntegrationMoney, so any integration total must be parsed before arithmetic.
        /// </summary>
        [JsonProperty("fTotalIntegration")]
        public string FTotalIntegration { get; set; }
        /// <summary>
        /// 0储值卡2-电子券
        /// </summary>
        [JsonProperty("useType")]
        public string UseType { get; set; }
    }
}
