/*
 * Newtonsoft.Json models for member data. KzYMemberInfo holds a member profile.
 * KzYMemberPayConfirmResult holds a pay-confirmation reply that nests goods lines, a receipt-print
 * block and a list of KzUsePayModel payment lines. Every property carries JsonProperty, so the
 * JSON key decides the match rather than the C# name, and renaming a key changes both reading and
 * writing. Fields typed object keep whatever JSON shape arrives as Newtonsoft tokens. Non-nullable
 * decimals stay 0 when their key is missing, while an explicit JSON null for them fails
 * deserialization under Newtonsoft's default settings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip.KzYMember
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class KzYMemberInfo
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        [JsonProperty("memberId")]
        public string MemberId { get; set; }
        /// <summary>
        /// 会员名
        /// </summary>
        [JsonProperty("memberName")]
        public string MemberName { get; set; }
        /// <summary>
        /// 会员等级编码
        /// </summary>
        [JsonProperty("levelCode")]
        public string LevelCode { get; set; }
        /// <summary>
        /// 当前金额
        /// </summary>
        [JsonProperty("payAccountMoney")]
        public decimal PayAccountMoney { get; set; }
        /// <summary>
        /// 当前积分
        /// </summary>
        [JsonProperty("payIntegral")]
        public decimal PayIntegral { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        [JsonProperty("mobileNo")]
        public string MobileNo { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        [JsonProperty("sex")]
        public string Sex { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        [JsonProperty("birthday")]
        public string Birthday { get; set; }
        /// <summary>
        /// Integral is a string, while PayIntegral is a decimal, and each reads its own key. A JSON
        /// number sent under "integral" is kept in its text form here.
        /// </summary>
        [JsonProperty("integral")]
        public string Integral { get; set; }
        /// <summary>
        /// Level is read from its own key and is not tied to LevelCode or LevelId; nothing keeps
        /// the three consistent.
        /// </summary>
        [JsonProperty("level")]
        public string Level { get; set; }
        /// <summary>
        /// The only snake_case key in this class; the attribute maps it to the PascalCase property.
        /// </summary>
        [JsonProperty("member_qr_code")]
        public string MemberQrCode { get; set; }
        [JsonProperty("initTicket")]
        public string InitTicket { get; set; }
        /// <summary>
        /// Typed object, so Newtonsoft stores a JArray, JObject or JValue, or null if the key is
        /// null or missing. Callers must inspect the token at runtime before using it.
        /// </summary>
        [JsonProperty("saleProjectList")]
        public object SaleProjectList { get; set; }
        /// <summary>
        /// Like Birthday, this is plain text, so no date format is parsed or enforced.
        /// </summary>
        [JsonProperty("babyBirthday")]
        public string BabyBirthday { get; set; }
        /// <summary>
        /// Kept as text under this key, separate from the decimal PayAccountMoney.
        /// PrintKzCusTicketInfoModel reads the same key, also as a string.
        /// </summary>
        [JsonProperty("fCusAccountBalance")]
        public string FCusAccountBalance { get; set; }
        [JsonProperty("fCusResource")]
        public string FCusResource { get; set; }
        /// <summary>
        /// 注册门店
        /// </summary>
        [JsonProperty("fRegisterShopCode")]
        public string FRegisterShopCode { get; set; }
        /// <summary>
        /// 注册门店
        /// </summary>
        [JsonProperty("fRegisterShopName")]
        public string FRegisterShopName { get; set; }
        /// <summary>
        /// 等级ID
        /// </summary>
        [JsonProperty("levelId")]
        public string LevelId { get; set; }
        /// <summary>
        /// 0正常1作废
        /// </summary>
        [JsonProperty("state")]
        public string State { get; set; }
        /// <summary>
        /// The key is all lower case and the type is object, whereas KzYMemberTradGoods reads the
        /// same key into a string documented as 0 or 1.
        /// </summary>
        [JsonProperty("discountflag")]
        public object DiscountFlag { get; set; }
        /// <summary>
        /// Here the key is kept as a raw object, but KzYMemberPayConfirmResult deserializes the
        /// same key into PrintKzCusTicketInfoModel. The same JSON is therefore typed in one class
        /// and untyped in the other.
        /// </summary>
        [JsonProperty("printKzCusTicketInfo")]
        public object PrintKzCusTicketInfo { get; set; }
        /// <summary>
        /// Read from "name", a different key from "memberName"; both may be filled, and neither is
        /// derived from the other.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }
    /// <summary>
    /// 会员支付确认
    /// </summary>
    public class KzYMemberPayConfirmResult
    {
        /// <summary>
        /// 会员商品
        /// </summary>
        [JsonProperty("goodsList")]
        public List<KzYMemberTradGoods> GoodsList { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("kzDiscountMoney")]
        public string KzDiscountMoney { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("kzPayMoney")]
        public string KzPayMoney { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("kzPaySeq")]
        public string KzPaySeq { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("memberId")]
        public string MemberId { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("memberName")]
        public string MemberName { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("mobileNo")]
        public string MobileNo { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("myPhone")]
        public string MyPhone { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("printKzCusTicketInfo")]
        public PrintKzCusTicketInfoModel PrintKzCusTicketInfo { get; set; }
        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("kzUsePay")]
        public List<KzUsePayModel> KzUsePay { get; set; }
    }
    /// <summary>
    /// One payment line inside a pay confirmation. Most of its keys also appear on CardTicket, but
    /// the two classes are separate, so a change to one does not carry over to the other.
    /// </summary>
    public class KzUsePayModel
    {
        [JsonProperty("capitalMoney")]
        public decimal CapitalMoney { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        /// Money fields here are non-nullable decimals. If one is missing it stays 0, which cannot
        /// be told apart from a real zero amount.
        /// </summary>
        [JsonProperty("currentUse")]
        public decimal CurrentUse { get; set; }
        [JsonProperty("discount")]
        public decimal Discount { get; set; }
        /// <summary>
        /// This key holds text even though nearby amounts are decimals, so any arithmetic with it
        /// needs an explicit parse.
        /// </summary>
        [JsonProperty("fIntegrationMoney")]
        public string FIntegrationMoney { get; set; }
        [JsonProperty("fPackageMainIdForElectronPos")]
        public string FPackageMainIdForElectronPos { get; set; }
        [JsonProperty("giveMoney")]
        public decimal GiveMoney { get; set; }
        [JsonProperty("payMoney")]
        public decimal PayMoney { get; set; }
        [JsonProperty("payName")]
        public string PayName { get; set; }
        [JsonProperty("payType")]
        public string PayType { get; set; }
        [JsonProperty("remainMoney")]
        public decimal RemainMoney { get; set; }
    }
    /// <summary>
    /// Receipt-print block made only of strings: three free-text content slots plus two balance
    /// texts, all passed through without parsing.
    /// </summary>
    public class PrintKzCusTicketInfoModel
    {
        [JsonProperty("content_1")]
        public string Content_1 { get; set; }
        [JsonProperty("content_2")]
        public string Content_2 { get; set; }
        [JsonProperty("content_3")]
        public string Content_3 { get; set; }
        [JsonProperty("fCusAccountBalance")]
        public string FCusAccountBalance { get; set; }
        [JsonProperty("fCusIntegralBalance")]
        public string FCusIntegralBalance { get; set; }
    }
}
