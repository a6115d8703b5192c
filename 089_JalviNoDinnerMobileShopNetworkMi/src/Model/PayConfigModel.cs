/*
 * Holds the pay and display settings for one shop or device, plus a few plain types for plan
 * discounts, pay modes and vouchers. The constructor sets defaults for most options. When
 * Newtonsoft.Json deserializes a config into this type, it calls that constructor first and then
 * overwrites only the keys present in the JSON, so a missing key keeps its default. Properties
 * with JsonProperty use the given key, such as "port" or "paymode". The rest use their C# names.
 * The JsonIgnore properties are never written or read by the serializer.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 支付配置
    /// </summary>
    public class PayConfigModel
    {
        /// <summary>
        /// The constructor fills most bool and string options and three of the lists. Properties it
        /// skips keep the language defaults: false for bools, 0 for ints, null for strings, lists
        /// and arrays. Among these are IsTest, UnneceTypes, PlanDiscountList, ICKey and the time
        /// stamps.
        /// </summary>
        public PayConfigModel()
        {
            Port = "5504";
            // "0" picks the first mode in the ScanCodePayWay list, 先厅后厨.
            ScanCodePayWay = "0";
            ScanCodeFastFoodMode = "1";
            // "1" means tables are assigned (分配台号) rather than scan ordering.
            ShopMode = "1";
            EnableZalreNo = true;
            UUID = "";
            VersionCheck = true;
            IsEmpCheck = false;
            IsCanWxPay = true;
            IsCanMemberPay = true;
            IsOnlyPay = false;
            DefaultPayWay = "WM";
            IsShowFav = true;
            IsShowRec = true;
            IsShowUnit = false;
            IsForcedAttention = false;
            IsShowTotalAmt = true;
            UIVersion = "0";
            ShowItemType = "0";
            IsPack = true;
            IsWxPayNoDiscount = false;
            // "1" means order first, then pay, as listed on ZalreNoType.
            ZalreNoType = "1";
            DefaultDishImg = "";
            // Unlike the bool switches, this one is an int, and it starts at 1.
            IsBirthdayChoice = 1;
            IsEnableWebSocket = false;
            IsMustLoginForOrder = false;
            SpecPriceCount = 0;
            DishCategoryLayout = "0";
            DishLayout = "0";
            // Both image settings start as the string "0", not as an empty or null string.
            DianCanTopImg = "0";
            DianCanLogo = "0";

            IntDucIsOpen = true;
            CbxMealboxSuit = false; //多份也组成一套
            EnableMPlus = true; //可以用附加费
            DianCanChongZhiZalreNoType = "0";

            DianCanCanChongZhi = "1";//可以充值
            ZalreNoWxIsOpen = false;
            DianCanIsRecOrder = true;
            showMPrie = true;

            DianCanRemarkOptions = ""; // 点餐备注选项

            //菜牌界面底部显示去结算按钮
            ShowGotoCheckOutBtn = false;
            IsShowPublicBehavior = false;
            // Starting these lists empty lets callers add items or loop over them without a null
            // check. With the default Auto object creation, Json.NET fills such an existing list
            // from the JSON rather than replacing it.
            PayModelList = new List<MobilePayModel>();
            VoucherList = new List<VoucherInfo>();
            OpenAfterWeight = false;
            IsOpenFastCheckout = false;
            IsCanOrderLSC = false;
            IsNotShowNetMode = false;
            // ReturnDishReasonList starts empty. UnneceTypes and PlanDiscountList get no value
            // here and stay null.
            ReturnDishReasonList = new List<string>();
            DefaultUseNFC = false;
            VipQuickPay = false;
        }

        /// <summary>
        /// 是否测试服
        /// </summary>
        public string IsTest { get; set; }

        /// <summary>
        /// 是否隐藏报表tab
        /// </summary>
        public string IsHideReportTab { get; set; }

        /// <summary>
        /// 是否隐藏会员tab
        /// </summary>
        public string IsHideMemberTab { get; set; }

        /// <summary>
        /// 是否隐藏库存tab
        /// </summary>
        public string IsHideStockTab { get; set; }

        /// <summary>
        /// The constructor leaves this string null. Like IsTest and the tab flags above, it is a
        /// string, not a bool.
        /// </summary>
        public string IsOpenTC { get; set; }

        /// <summary>
        /// 是否使用 KC60读卡器
        /// </summary>
        public string IsUseKC60Device { get; set; }

        /// <summary>
        /// 服务端口
        /// </summary>
        [JsonProperty("port")]
        public string Port { get; set; }

        /// <summary>
        /// The attribute attaches to the property below even though the summary comes between them.
        /// The merchant code is kept out of JSON in both directions.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 子商户编码
        /// </summary>
        public string ZalreNoMerchantCode { get; set; }

        /// <summary>
        /// The secret is also excluded from JSON. It is set only by code that assigns it directly
        /// and stays null otherwise.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 签名密钥
        /// </summary>
        public string ZalreNoMerchantSecret { get; set; }

        /// <summary>
        /// 扫码点菜支付方式
        /// 0为先厅后厨，1先厨后厅，2先交款后下单
        /// </summary>
        [JsonProperty("paymode")]
        public string ScanCodePayWay { get; set; }

        /// <summary>
        /// This value is also JsonIgnore and gets no default, so it stays null unless code assigns
        /// it.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 扫码点菜方式，小票还是菜谱
        /// 1：小票 2：菜谱
        /// </summary>
        public string ScanCodeShowType { get; set; }
        /// <summary>
        /// 扫码点菜
        /// </summary>
        [JsonProperty("fastmode")]
        public string ScanCodeFastFoodMode { get; set; }


        /// <summary>
        /// 门店模式
        /// 1：分配台号 2：扫码点菜
        /// </summary>
        [JsonProperty("shopmode")]
        public string ShopMode { get; set; }

        /// <summary>
        /// 是否启用ZalreNo
        /// </summary>
        [JsonProperty("enablezalreno")]
        public bool EnableZalreNo { get; set; }

        /// <summary>
        /// 设备唯一ID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// 心跳中使用，监测版本变更
        /// </summary>
        [JsonProperty("versioncheck")]
        public bool VersionCheck { get; set; }

        /// <summary>
        /// 心跳中使用，检测到版本变更后的提示消息
        /// </summary>
        [JsonProperty("versionmsg")]
        public string VersionMessage { get; set; }

        /// <summary>
        /// 轻餐提示语
        /// </summary>
        [JsonProperty("qucantip")]
        public string QucanTip { get; set; }

        /// <summary>
        /// 是否工号和密码双重验证
        /// </summary>
        [JsonProperty("isempcheck")]
        public bool IsEmpCheck { get; set; }

        /// <summary>
        /// 是否智能点餐类别
        /// </summary>
        public List<string> UnneceTypes { get; set; }

        /// <summary>
        /// 是否可以使用微信扫码
        /// </summary>
        [JsonProperty("IsCanWxPay")]
        public bool IsCanWxPay { get; set; }

        /// <summary>
        /// 是否可以使用会员卡扫码
        /// </summary>
        [JsonProperty("IsCanMemberPay")]
        public bool IsCanMemberPay { get; set; }

        /// <summary>
        /// 是否只显示微信扫码支付
        /// </summary>
        public bool IsOnlyPay { get; set; }

        /// <summary>
        /// 默认选中的支付方式
        /// </summary>
        public String DefaultPayWay { get; set; }

        /// <summary>
        /// 是否显示收藏
        /// </summary>
        public bool IsShowFav { get; set; }

        /// <summary>
        /// 是否显示推荐
        /// </summary>
        public bool IsShowRec { get; set; }

        /// <summary>
        /// 是否显示计价单位
        /// </summary>
        public bool IsShowUnit { get; set; }

        /// <summary>
        /// 是否强制关注公众号
        /// </summary>
        public bool IsForcedAttention { get; set; }

        /// <summary>
        /// 是否显示合计金额
        /// </summary>
        public bool IsShowTotalAmt { get; set; }

        /// <summary>
        /// UI版本 0原版  1优化版
        /// </summary>
        public String UIVersion { get; set; }

        /// <summary>
        /// 菜单类型是否显示图片
        /// </summary>
        public String ShowItemType { get; set; }

        /// <summary>
        /// PAD端是否启用打包
        /// </summary>
        public bool IsPack { get; set; }

        /// <summary>
        /// 微信扫码支付是否不享受会员优惠
        /// </summary>
        public bool IsWxPayNoDiscount { get; set; }

        /// <summary>
        /// 微信扫码
        /// </summary>
        public String sub_mch_id { get; set; }

        /// <summary>
        /// 支付方式
        /// 1，先下单后支付
        /// 0：先支付后下单
        /// </summary>
        public string ZalreNoType { get; set; }

        /// <summary>
        /// 默认菜品图片
        /// </summary>
        public string DefaultDishImg { get; set; }

        /// <summary>
        /// 开启扫码点菜生日券自动选中
        /// </summary>
        public int IsBirthdayChoice { get; set; }

        /// <summary>
        /// 开启扫码点菜服务器推送
        /// </summary>
        public bool IsEnableWebSocket { get; set; }

        /// <summary>
        /// 是否需要顾客登陆后才可点菜，未登陆顾客无法点菜并弹出登陆窗口
        /// </summary>
        public bool IsMustLoginForOrder { get; set; }

        /// <summary>
        /// 会员卡充值优惠描述
        /// </summary>
        public string RechangeDesc { get; set; }

        /// <summary>
        /// 规格菜显示价格
        /// </summary>
        public int SpecPriceCount { get; set; }

        //菜品类别显示布局
        public string DishCategoryLayout { get; set; }
        //菜品显示布局
        public string DishLayout { get; set; }

        public string DianCanTopImg { get; set; }
        public string DianCanLogo { get; set; }

        #region 扩展配置
        /// <summary>
        /// Defaults set in the constructor for this region: IntDucIsOpen true, CbxMealboxSuit
        /// false, EnableMPlus true, DianCanChongZhiZalreNoType "0", DianCanCanChongZhi "1",
        /// ZalreNoWxIsOpen false, DianCanIsRecOrder true and showMPrie true.
        /// </summary>
        public bool IntDucIsOpen { get; set; }

        public bool CbxMealboxSuit { get; set; }
        public bool EnableMPlus { get; set; }

        public string DianCanChongZhiZalreNoType { get; set; }
        public string DianCanCanChongZhi { get; set; }
        public bool ZalreNoWxIsOpen { get; set; }
        public bool DianCanIsRecOrder { get; set; }
        public bool showMPrie { get; set; }

        #endregion

        /// <summary>
        /// Starts as an empty string, not null, so string operations work on it without a check.
        /// </summary>
        public string DianCanRemarkOptions { get; set; }

        /// <summary>
        /// 手机点菜界面底部显示【去结算】按钮
        /// </summary>
        public bool ShowGotoCheckOutBtn { get; set; }

        /// <summary>
        /// 是否显示公共做法
        /// </summary>
        public bool IsShowPublicBehavior { get; set; }

        /// <summary>
        /// The constructor does not set this flag, so it is false unless the JSON or a caller turns
        /// it on.
        /// </summary>
        public bool IsAllowInputMemberCard { get; set; }

        /// <summary>
        /// The array stays null until assigned, so check for null before indexing or measuring it.
        /// </summary>
        public int[] ICKey { get; set; }

        public string CardMode { get; set; }

        /// <summary>
        /// None of the four Must*Reason flags is set in the constructor, so all four start false.
        /// </summary>
        public bool MustDiscountReason { get; set; }

        public bool MustMianDanReason { get; set; }
        public bool MustPresentDishReason { get; set; }
        public bool MustReturnDishReason { get; set; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public List<string> ReturnDishReasonList { get; set; }

        /// <summary>
        /// 方案折扣
        /// </summary>
        public List<PlanDiscountModel> PlanDiscountList { get; set; }

        /// <summary>
        /// pad支付方式
        /// </summary>
        public List<MobilePayModel> PayModelList { get; set; }

        /// <summary>
        /// pad优惠券短信券
        /// </summary>
        public List<VoucherInfo> VoucherList { get; set; }

        /// <summary>
        /// Set to false explicitly in the constructor. The three flags below are not set there, so
        /// they are false by language default.
        /// </summary>
        public bool OpenAfterWeight { get; set; }

        public bool IsOpenBlindHandover { get; set; }

        public bool IsAllowInputCash { get; set; }

        public bool HandoverAutoPrint { get; set; }

        /// <summary>
        /// Set to false in the constructor.
        /// </summary>
        public bool IsOpenFastCheckout { get; set; }

        /// <summary>
        /// 是否可以点外卖
        /// </summary>
        public bool IsCanOrderLSC { get; set; }

        /// <summary>
        /// Starts false, as do DefaultUseNFC and VipQuickPay after it. The string options from
        /// IsAllowPartRefund down to CallAlias and the four time stamps are not set in the
        /// constructor, so they start null.
        /// </summary>
        public bool IsNotShowNetMode { set; get; }

        /// <summary>
        /// 默认使用NFC读卡器
        /// </summary>
        public bool DefaultUseNFC { set; get; }

        /// <summary>
        /// 上传下单支付后快速结算
        /// 支付完成不打印小票并清台
        /// </summary>
        public bool VipQuickPay { set; get; }

        /// <summary>
        /// 是否允许部分退款
        /// </summary>
        public string IsAllowPartRefund { set; get; }

        /// <summary>
        /// pad启动画面Logo
        /// </summary>
        public string PadStartupLogoUrl { set; get; }

        /// <summary>
        /// 确认称重时是否允许修改价格
        /// </summary>
        public string IsAllowUpdatePriceForConfirmWeigh { set; get; }
        
        /// <summary>
        /// 是否允许二次称重
        /// </summary>
        public string IsAllowMultipleWeigh { set; get; }

        /// <summary>
        /// 挂单别名
        /// </summary>
        public string HangAlias { set; get; }

        /// <summary>
        /// 叫单别名
        /// </summary>
        public string CallAlias { set; get; }

        #region 同步信息到平板时间戳
        /// <summary>
        /// tabletype时间戳
        /// </summary>
        public string tabletype_time_stamp { set; get; }
        /// <summary>
        /// tableinfo时间戳
        /// </summary>
        public string tableinfo_time_stamp { set; get; }
        /// <summary>
        /// dishtype时间戳
        /// </summary>
        public string dishtype_time_stamp { set; get; }
        /// <summary>
        /// dishinfo时间戳
        /// </summary>
        public string dishinfo_time_stamp { set; get; }

       
        #endregion
    }

    /// <summary>
    /// pad方案折扣
    /// </summary>
    public class PlanDiscountModel
    {
        /// <summary>
        /// One entry of PlanDiscountList: a project number and its name. Both are plain strings
        /// with no defaults.
        /// </summary>
        public string ProjectNo { get; set; }

        public string ProjectName { get; set; }
    }

    /// <summary>
    /// pad支付方式
    /// </summary>
    public class MobilePayModel
    {
        /// <summary>
        /// One entry of PayModelList. All four values are strings, including the Flag and
        /// EnableChargePay switches.
        /// </summary>
        public string PayModeNo { get; set; }

        public string PayModeName { get; set; }

        /// <summary>
        /// Flag is a string with no default, so it is null unless the config supplies it.
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// 是否允许收取找零手续费
        /// </summary>
        public string EnableChargePay { get; set; }
    }
    /// <summary>
    /// 优惠券短信券
    /// </summary>
    public class VoucherInfo
    {
        /// <summary>
        /// 抵扣金额
        /// </summary>
        public virtual decimal Faceamt { get; set; }

        /// <summary>
        /// 券名称
        /// </summary>
        public virtual string TicketName { get; set; }

        /// <summary>
        /// 券编号
        /// </summary>
        public virtual string Genticketno { get; set; }

        /// <summary>
        /// 控制标志 1不可拆分
        /// </summary>
        public virtual string ControlFlag { get; set; }

        /// <summary>
        /// 短信券前缀码
        /// </summary>
        public virtual string PrefixCode { get; set; }
    }
}
