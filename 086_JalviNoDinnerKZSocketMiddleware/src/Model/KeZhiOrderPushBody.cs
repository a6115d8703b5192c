/*
 * Object graph mirroring an order JSON document. KeZhiOrderPushBody holds one KeZhiTableInfo, a
 * list of KeZhiOrderSubItem lines, each with its own KeZhiCookItem list, and one KeZhiPayInfo with
 * a KeZhiPaySubInfo list. fInsertTime carries JsonIgnore on all six of these classes, so Json.NET
 * neither writes nor reads it. The remaining classes carry replies and notices: KeZhiResult and
 * its subclass, KeZhiOffLineResult, BasePlatformResponseOffData wrapping BaseMapResponse, and
 * KeZhiTaiKuangNoticeBody with its KeZhiTableCode list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// 科之原始单json对象
    /// </summary>
    public class KeZhiOrderPushBody
    {
        /// <summary>
        /// fOrderNumber is serialized here, but the copies on KeZhiOrderSubItem, KeZhiCookItem,
        /// KeZhiPayInfo and KeZhiPaySubInfo are JsonIgnore, so after parsing they stay null unless
        /// code copies this value down.
        /// </summary>
        public string fOrderNumber { get; set; }
        public string fExtOrderNumber { get; set; }
        public string fOrderOperType { get; set; }
        /// <summary>
        /// fOrderType and fOrderResource are ints, so a value missing from the JSON becomes 0 and
        /// cannot be told apart from an explicit 0.
        /// </summary>
        public int fOrderType { get; set; }
        public int fOrderResource { get; set; }
        public string fNewOrderNumber { get; set; }
        public string fBuildMemberCode { get; set; }
        /// <summary>
        /// Times such as fBuildTime, fOrderPayTime and fScheduledTime are strings, so
        /// deserialization does no date parsing and accepts any format.
        /// </summary>
        public string fBuildTime { get; set; }
        public string fBuildMemberName { get; set; }
        public string fCusPhone { get; set; }
        public string fOrderPayTime { get; set; }
        /// <summary>
        /// The money and integral fields on the order are ints, so they hold whole numbers only, up
        /// to 2,147,483,647; the unit is whatever the JSON producer uses.
        /// </summary>
        public int fOrderOriMoney { get; set; }
        public int fDiscountOrderMoney { get; set; }
        public int fOrderMoney { get; set; }
        public int fServiceFee { get; set; }
        public int fOrderIntegral { get; set; }
        public string fRemark { get; set; }
        /// <summary>
        /// JsonIgnore keeps fInsertTime out of the JSON in both directions, so a parsed order holds
        /// DateTime.MinValue here until code sets it.
        /// </summary>
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }
        public KeZhiTableInfo fTableInfo { get; set; }
        /// <summary>
        /// fOrderSubList and fPayMainInfo, like fTableInfo, stay null when the JSON omits them; no
        /// empty defaults are created.
        /// </summary>
        public IList<KeZhiOrderSubItem> fOrderSubList { get; set; }
        public KeZhiPayInfo fPayMainInfo { get; set; }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string fSettlementMode { get; set; }
        public string fIsNeedFoodCode { get; set; }
        public string fTakeFoodCode { get; set; }
        public string fBusinessModel { get; set; }
        /// <summary>
        /// fTablId is a separate string from fTableInfo.fTableId, and nothing here keeps the two in
        /// step.
        /// </summary>
        public string fTablId { get; set; }
        public string fOperId { get; set; }
        /// <summary>
        /// 用餐模式(来源)
        /// </summary>
        public string fEatModel { get; set; }
        /// <summary>
        /// 预点时间
        /// </summary>
        public string fScheduledTime { get; set; }
        /// <summary>
        /// 平台订单号
        /// </summary>
        public string fExtOrderNum { get; set; }
    }
    /// <summary>
    /// 科之台桌信息
    /// </summary>
    public class KeZhiTableInfo
    {
        public string fTableId { get; set; }
        public string fTableName { get; set; }
        public int fTablePeopleCount { get; set; }
        public string fUserCode { get; set; }
        public string fUserName { get; set; }
        public int fTableConsumptionAmount { get; set; }
        public string fOpenTableCode { get; set; }
        public string fOpenTableName { get; set; }
        public string fOpenTableTime { get; set; }
        /// <summary>
        /// Unlike the child classes below, this class serializes fOrderNumber and fExtOrderNumber
        /// and ignores only fInsertTime.
        /// </summary>
        public string fOrderNumber { get; set; }
        public string fExtOrderNumber { get; set; }
        public string fBz { get; set; }
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }
    }
    /// <summary>
    /// 科之订单菜信息
    /// </summary>
    public class KeZhiOrderSubItem
    {
        [JsonIgnore]
        public string fOrderNumber { get; set; }
        /// <summary>
        /// 订单菜数量（非口味的数量， 类型菜不需要传）
        /// </summary>
        public string fGoodsNum { get; set; }
        /// <summary>
        /// 是否POS赠菜 0/1
        /// </summary>
        public string fIsPosGift { get; set; }
        /// <summary>
        /// 是否允许调整时价(线上下单能否调价位, 0-否, 1-是) 
        /// </summary>
        public string fIsOnlineCanMofifyPrice { get; set; }
        /// <summary>
        /// 是否最后一次线上调价（0-最后一次线上调价且未经收银端确认,1-未用于线上调价或线上调价经收银端确认过） 
        /// </summary>
        public string fIsOnlineModifyPrice { get; set; }
        /// <summary>
        /// POS套菜大类ID，用于POS系统判断套菜项目属于哪个大类
        /// </summary>
        public string fPOSId { get; set; }
        public string fGoodsName { get; set; }
        public string fGoodsCls { get; set; }
        public string fGoodsClsName { get; set; }
        /// <summary>
        /// 点菜方案
        /// 1、点菜或称重点菜
        /// 2、点菜口味
        /// 3、套菜
        /// 4、时价菜
        /// 5、加菜
        /// 6、素菜
        /// 7、商品
        /// 8、订金
        /// 9、其它
        /// 10、积分兑换 SET 
        /// </summary>
        public int fGoodsType { get; set; }
        public int fGoodsPrice { get; set; }
        public int fOtherMoney { get; set; }
        public int fOtherBefore { get; set; }
        public int fGoodsAddPrice { get; set; }
        public int fGoodsIntegral { get; set; }
        /// <summary>
        /// fGoodsCount is the only decimal among a line's numbers, so the count may be fractional
        /// while prices and totals stay whole ints.
        /// </summary>
        public decimal fGoodsCount { get; set; }
        /// <summary>
        /// fGoodsSumAmount is stored as received and not computed here; a line with fGoodsPrice
        /// 1200 and fGoodsCount 2 keeps whatever sum the JSON gave rather than getting 2400 by
        /// calculation.
        /// </summary>
        public int fGoodsSumAmount { get; set; }
        public int fGoodsSumIntegral { get; set; }
        public int fPromoMoney { get; set; }
        public string fAssistant { get; set; }
        public string fOperTime { get; set; }
        public string fOrderSubNum { get; set; }
        public string fSizeName { get; set; }
        public int fGoodsOriPrice { get; set; }
        /// <summary>
        /// Each line owns its own fCookList, which is null when the JSON has no cook entries for
        /// that line.
        /// </summary>
        public IList<KeZhiCookItem> fCookList { get; set; }
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }

        public string fIsPostGift { get; set; }
        /// <summary>
        /// Split ticket amounts are int here but decimal in selrofen_u_tmp_orderdish.
        /// </summary>
        public int fTicketSplitMoney {get;set;}
        public int fTicketSplitMoneyOfPos {get;set;}
        /// <summary>
        /// 同时加入套餐菜标识
        ///（end-最后一套餐菜，A或B-套餐菜）
        /// </summary>
        public string fLineSuitFlag {get;set;}
    }
    /// <summary>
    /// 科之口味
    /// </summary>
    public class KeZhiCookItem
    {
        [JsonIgnore]
        public string fOrderNumber { get; set; }
        public string fCookCode { get; set; }
        public string fCookName { get; set; }
        /// <summary>
        /// fPrice and fCookCount are ints, so a cook entry's count is whole, unlike the decimal
        /// fGoodsCount of its line.
        /// </summary>
        public int fPrice { get; set; }
        public int fCookCount { get; set; }
        public string fType { get; set; }
        public string fRemark { get; set; }
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }
    }
    /// <summary>
    /// 科之订单收款信息
    /// </summary>
    public class KeZhiPayInfo
    {
        [JsonIgnore]
        public string fOrderNumber { get; set; }
        /// <summary>
        /// fPayNum appears here and on every KeZhiPaySubInfo; nothing here checks that they match.
        /// </summary>
        public string fPayNum { get; set; }
        public string fOrderNum { get; set; }
        public string fOptType { get; set; }
        public string fPayTime { get; set; }
        public string fCusCode { get; set; }
        /// <summary>
        /// fFeeAll is taken as given and is not summed from the fFee values in fPaySubInfoList.
        /// </summary>
        public int fFeeAll { get; set; }
        public int fIntegral { get; set; }
        public int fState { get; set; }
        public IList<KeZhiPaySubInfo> fPaySubInfoList { get; set; }
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }

        public string fPaySource { get; set; }
    }
    public class KeZhiPaySubInfo
    {
        [JsonIgnore]
        public string fOrderNumber { get; set; }
        public string fPayNum { get; set; }
        public string fPaySubNum { get; set; }
        public int fFee { get; set; }
        public string fPayType { get; set; }
        public int fPayState { get; set; }
        public string fPayTime { get; set; }
        public string fCardCode { get; set; }
        public string fDarkCode { get; set; }
        public string fRemark { get; set; }
        [JsonIgnore]
        public DateTime fInsertTime { get; set; }
    }
    /// <summary>
    /// 通用返回
    /// </summary>
    public class KeZhiResult
    {
        /// <summary>
        /// resultCode is a string, so any success test on it is a text comparison.
        /// </summary>
        public string resultCode { get; set; }
        public string resultMsg { get; set; }
        /// <summary>
        /// 字符串对象
        /// </summary>
        public object resultBody { get; set; }
    }
    /// <summary>
    /// Inherits resultCode, resultMsg and resultBody and adds fOrderState, so one reply carries
    /// both the common fields and the state.
    /// </summary>
    public class KeZhiOdderStateResult : KeZhiResult
    {
        public string fOrderState { get; set; }
    }
    /// <summary>
    /// 线上线下播报返回
    /// </summary>
    public class KeZhiOffLineResult
    {
        /// <summary>
        /// Has the same resultCode and resultMsg as KeZhiResult but does not inherit from it, so
        /// the two cannot be handled through one type.
        /// </summary>
        public string resultCode { get; set; }

        public string resultMsg { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET fills it with a raw JSON token; reading it as
        /// BasePlatformResponseOffData needs a second conversion.
        /// </summary>
        public object basePlatformResponseData { get; set; }
    }

    public class BaseMapResponse
    {
        public string fTaskNum { get; set; }
    }

    public class BasePlatformResponseOffData
    {
        public BaseMapResponse baseMapResponse { get; set; }
    }

    /// <summary>
    /// 桌台状态通知
    /// </summary>
    public class KeZhiTableCode
    {
        /// <summary>
        /// Each table code is wrapped in its own object, so the list serializes as objects with an
        /// fTableCode member rather than as bare strings.
        /// </summary>
        public string fTableCode { get; set; }
    }
    /// <summary>
    /// 桌位状态通知
    /// </summary>
    public class KeZhiTaiKuangNoticeBody
    {
        /// <summary>
        /// 桌台列表
        /// </summary>
        public IList<KeZhiTableCode> fTableCodeList { get; set; }
        /// <summary>
        /// One fTableState and one fTableOperTime apply to all tables in fTableCodeList.
        /// </summary>
        public string fTableState { get; set; }
        public string fTableOperTime { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int fTablePeopleCount { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public int fTableMoney { get; set; }
        public string fRemark { get; set; }
    }
}
