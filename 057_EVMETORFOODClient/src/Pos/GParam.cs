/*
 * Holds the POS client's process-wide settings as static members of one class, so every form and
 * helper reads and writes the same values without passing them around. Most members are plain
 * get/set wrappers over private static fields, or bare public fields, that carry a default and do
 * no validation, conversion or change notification. The parameter dictionaries start null, and the
 * other settings keep their initializer values until some other code assigns them. WxFunc reads
 * HqSysParm by upper-cased key to find its shop identifier. DefaultScaleComPort forwards to a
 * static on the scale factory instead of storing a value here.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// Static, so the values live for the whole process and are shared by every caller; there is no
    /// reset member, so a value changed once stays changed until it is assigned again.
    /// </summary>
    public static class GParam
    {
        /// <summary>
        /// _WCFIP, _UserPID and _MD5Key all start as empty strings, so a read before assignment
        /// yields empty text rather than null.
        /// </summary>
        private static string _WCFIP = "";
        private static string _UserPID = string.Empty;
        private static string _MD5Key = string.Empty;
        /// <summary>
        /// These three properties store whatever is assigned, including null, with no trimming or
        /// format check.
        /// </summary>
        public static string WCFIP { get { return _WCFIP; } set { _WCFIP = value; } }//WCFIP
        public static string UserPID { get { return _UserPID; } set { _UserPID = value; } }//企业PID
        public static string MD5Key { get { return _MD5Key; } set { _MD5Key = value; } }//MD5Key
        /// <summary>
        /// Null until assigned. The property hands out the dictionary instance itself, so indexing
        /// it before assignment throws NullReferenceException, and indexing with a key it lacks
        /// throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> _posParm = null;
        /// <summary>
        /// POS参数信息
        /// </summary>
        public static Dictionary<string, string> PosParm { get { return _posParm; } set { _posParm = value; } }
        /// <summary>
        /// Same null-until-assigned rule as PosParm; SysParm and HqSysParm are separate
        /// dictionaries, so a key present in one is not visible through the other.
        /// </summary>
        private static Dictionary<string, string> _sysParm = null;
        /// <summary>
        /// 系统参数
        /// </summary>
        public static Dictionary<string, string> SysParm { get { return _sysParm; } set { _sysParm = value; } }
        /// <summary>
        /// WxFunc.GetHqDicValue indexes this dictionary with key.ToUpper() and turns any exception
        /// into its default, so entries need upper-case keys to be found; while the dictionary is
        /// still null, WxFunc.ShopID resolves to "N".
        /// </summary>
        private static Dictionary<string, string> _hqSysParm = null;
        /// <summary>
        /// 总部系统参数
        /// </summary>
        public static Dictionary<string, string> HqSysParm { get { return _hqSysParm; } set { _hqSysParm = value; } }
        /// <summary>
        /// FunKeys and FunKeys2 are two independent dictionaries of the same element type, both
        /// null until assigned; filling one leaves the other untouched.
        /// </summary>
        private static Dictionary<string, EVMETOR.FOOD.Base.t_rm_function> _FunKeys = null;
        /// <summary>
        /// 功能键定义
        /// </summary>
        public static Dictionary<string, EVMETOR.FOOD.Base.t_rm_function> FunKeys { get { return _FunKeys; } set { _FunKeys = value; } }
        private static Dictionary<string, EVMETOR.FOOD.Base.t_rm_function> _FunKeys2 = null;
        /// <summary>
        /// 功能键定义
        /// </summary>
        public static Dictionary<string, EVMETOR.FOOD.Base.t_rm_function> FunKeys2 { get { return _FunKeys2; } set { _FunKeys2 = value; } }
        /// <summary>
        /// 赠品编辑时是否将转成负数
        /// </summary>
        public static bool DZSwapGdj { get; set; }
        /// <summary>
        /// Defaults to 1, so a gift quantity read before configuration is 1.
        /// </summary>
        private static decimal _gift_num = 1m;
        /// <summary>
        /// 赠送的数量
        /// </summary>
        public static decimal gift_num { get { return _gift_num; } set { _gift_num = value; } }
        /// <summary>
        /// 对盒装和非盒装的乘法特殊处理
        /// </summary>
        public static bool IsNotPosCxMaMultiple { get; set; }
        /// <summary>
        /// 不可现金找零 不可开钱箱
        /// </summary>
        public static bool NoCash_NoOpen { get; set; }
        /// <summary>
        /// 需要显示优惠结算情况
        /// </summary>
        public static bool IsShow_Save_Amt { get; set; }
        ///是否显示银联支付方式
        public static bool IsShow_UnionPay { get; set; }
        private static string _specTitle = string.Empty;
        /// <summary>
        /// 特殊栏位提示信息
        /// </summary>
        public static string SpecTitel { get { return _specTitle; } set { _specTitle = value; } }
        /// <summary>
        /// ISPOSTendZero through IsSavSmallPay are public fields rather than properties, assigned
        /// directly by any caller; all of them start false.
        /// </summary>
        public static bool ISPOSTendZero = false;//pos找零是否允许进位
        public static bool ISPOSTendCount = false;//pos找零是否计算张数
        ///读写卡相关
        public static bool ISPosRecSaleMan = false;
        //格式化信息
        public static bool IsVipSmallPay = false;
        public static bool IsSavSmallPay = false;

        private static bool _isStudyFlag = false; //是否为pos服务端
        public static bool IsStudyFlag { get { return _isStudyFlag; } set { _isStudyFlag = value; } }//是否为pos服务端
        /// <summary>
        /// No initializer, so the field takes the bool default false, the same as the explicitly
        /// initialized fields around it.
        /// </summary>
        private static bool _isExitHangBill;//离开时是否提示挂单
        public static bool IsExitHangBill { get { return _isExitHangBill; } set { _isExitHangBill = value; } }//离开时是否提示挂单
        private static bool _isDelItemType = false;//删除柜组是否生成营业单
        public static bool IsDelItemType { get { return _isDelItemType; } set { _isDelItemType = value; } }//删除柜组是否生成营业单
        public static bool IsSumItem = false;// 拆分结算显示的品种数
        /// <summary>
        /// Defaults to 99; the setter accepts any int, including zero or negatives, so no range is
        /// enforced here.
        /// </summary>
        private static int _hungBillMaxNo = 99;//最大挂单数量
        public static int HungBillMaxNo { get { return _hungBillMaxNo; } set { _hungBillMaxNo = value; } }//最大挂单数量

        //金额显示方式
        private static bool _moneyDispWay = false;
        public static bool MoneyDispWay { get { return _moneyDispWay; } set { _moneyDispWay = value; } }
        private static bool _isNoDisplayRetMemo = false;
        //退货不需要录入备注
        public static bool IsNoDiaplayRetMemo { get { return _isNoDisplayRetMemo; } set { _isNoDisplayRetMemo = value; } }

        //payinfo支付完成打开钱箱
        private static bool _isOpenDrawerAfterPay = false;
        public static bool IsOpenDrawerAfterPay { get { return _isOpenDrawerAfterPay; } set { _isOpenDrawerAfterPay = value; } }

        //自动关屏时间
        private static long _screenTime;
        /// <summary>
        /// _screenTime has no initializer, so ScreenTime starts at 0; the unit of the value is not
        /// fixed by this class.
        /// </summary>
        public static long ScreenTime { get { return _screenTime; } set { _screenTime = value; } }
        /// <summary>
        /// Written out in full but behaves like an auto-property: the getter and setter only read
        /// and write _waitTime, which starts at 0.
        /// </summary>
        private static int _waitTime = 0;
        public static int WaitTime
        {
            get
            {
                return _waitTime;
            }
            set { _waitTime = value; }
        }
        /// <summary>
        /// Public fields with no initializer, so both start false.
        /// </summary>
        public static bool IsPrtFreshAfterPay;
        public static bool IsShowFreshItem;
        //开启双屏显示
        private static bool _isDouble;
        public static bool IsDouble { get { return _isDouble; } set { _isDouble = value; } }
        //新建订单显示窗口的时间
        private static int _AlertMsgSpan = 5;
        public static int AlertMsgSpan { get { return _AlertMsgSpan; } set { _AlertMsgSpan = value; } }
        //自动刷新时间
        private static string _AutoRefresh;
        public static string AutoRefresh { get { return _AutoRefresh; } set { _AutoRefresh = value; } }
        public static bool pos_itemset_check { get; set; }
        /// <summary>
        /// The three gift-control flags start false and pos_Gift_use_days starts at 60; all four
        /// are public fields.
        /// </summary>
        public static bool pos_Gift_exctrl = false;
        public static bool pos_Gift_exctrl_branch = false;
        public static bool pos_Gift_exctrl_itemcls = false;
        public static int pos_Gift_use_days = 60;
        /// <summary>
        /// Auto-properties with no initializer, so itemX and itemY start at 0 and itemFontSize at
        /// 0f until assigned.
        /// </summary>
        public static int itemX { get; set; }
        public static int itemY { get; set; }
        public static float itemFontSize { get; set; }

        /// <summary>
        /// 付款完毕后自动清空接受金额
        /// </summary>
        public static bool IsRemainAmtEmpty { get; set; }

        /// <summary>
        /// 在线支付定时刷新时间
        /// </summary>
        public static int WddNumTimer { get; set; }

        /// <summary>
        /// A string auto-property, so WddNumSet starts null, while the neighbouring WddNumTimer
        /// starts at 0.
        /// </summary>
        public static string WddNumSet { get; set; }

        #region 秤重后是否舍入
        /// <summary>
        /// 秤重后是否舍入
        /// </summary>
        public static bool IsWeighRounding { get; set; }
        /// <summary>
        /// 舍入方式（2入1舍/4舍5入）
        /// </summary>
        public static string WeighRoundingType { get; set; }
        #endregion

        /// <summary>
        /// PayRemark through IsAutoPrintAfterRecharge are auto-properties with no initializer: the
        /// bools start false and ItemSort starts null.
        /// </summary>
        public static bool PayRemark { get; set; }
        public static bool ItemDisplayPrice { get; set; }
        public static string ItemSort { get; set; }
        public static bool ItemDisplayUnit { get; set; }
        public static bool ItemNoComponent { get; set; }
        public static bool IsPosButtonShowQuick { get; set; }
        public static bool IsPosItemRalvibexGroup { get; set; }
        public static bool IsAutoRelateVipInfoToWS { get; set; }
        public static bool IsOnlyShowPluKey { get; set; }
        public static bool IsAutoPrintAfterRecharge { get; set; }

        /// <summary>
        /// Bare public fields with no initializer, so every flag from IsSaleZeroPrice to
        /// IsZbDctNotPrc starts false.
        /// </summary>
        public static bool IsSaleZeroPrice;
        public static bool IsNegPrcAlert;
        public static bool IsNonStockAlert;
        public static bool IsNonStockSale;
        public static bool IsSaleBasePrice;
        public static bool IsZjmSale;
        public static bool IsZjmSaleLike;
        public static bool IsZjmPLU;
        public static bool IsModifyRalvibexTime;
        public static bool IsNotSmKeyInput;
        public static bool IsSalesCtrl;
        public static bool IsSalesMore;
        public static bool IsNoAddWeight;
        public static bool IsReturnOpenMust;
        public static bool IsReturnPay;
        public static bool IsRiOpenWindow;
        public static bool IsReturnMore;
        public static bool IsRetInSales;
        public static bool IsRetProjectNum;
        public static bool IsPriceDctSpecItem;
        public static bool IsPriceDctVip;
        public static bool IsZbDctDicBySpeItem;
        public static bool IsZbDctItem;
        public static bool IsZbPrcItem;
        public static bool IsZbDctNotPrc;

        /// <summary>
        /// _formatPrice, _formatQty and _formatMoney have no initializer, so all three format
        /// settings are null until assigned.
        /// </summary>
        private static string _formatPrice;
        /// <summary>
        /// 价格格式化
        /// </summary>
        public static string FormatPrice { get { return _formatPrice; } set { _formatPrice = value; } }
        private static string _formatQty;
        /// <summary>
        /// 数量格式化
        /// </summary>
        public static string FormatQty { get { return _formatQty; } set { _formatQty = value; } }
        private static string _formatMoney;
        /// <summary>
        /// 金额格式化
        /// </summary>
        public static string FormatMoney { get { return _formatMoney; } set { _formatMoney = value; } }

        /// <summary>
        /// Print settings as public fields: the bools start false and the counts BillPrtNum through
        /// WsPrtNum start at 0 until assigned.
        /// </summary>
        public static bool IsPrtHangBil;
        public static bool IsPrtAfterPay;
        public static int BillPrtNum;
        public static bool IsNotPrtCanBill;
        public static bool IsPrtShpSumAmt;
        public static int SaveCardPrnNum;
        public static int AliPayPrnNum;
        public static int WXPayPrnNum;
        public static int WsPrtNum;

        /// <summary>
        /// Defaults to 9999; the setter takes any decimal, so no ceiling is enforced by this class.
        /// </summary>
        private static decimal _posDealMaxAmt = 9999;//收取的最大金额
        public static decimal PosDealMaxAmt { get { return _posDealMaxAmt; } set { _posDealMaxAmt = value; } }//收取的最大金额
        /// <summary>
        /// Automatic download starts off with a time of 0, while automatic transfer starts on with
        /// a time of 1, so only the transfer flag is true by default.
        /// </summary>
        private static bool _isAutoDown = false;
        public static bool IsAutoDown { get { return _isAutoDown; } set { _isAutoDown = value; } }
        private static decimal _autoDownTime = 0;
        public static decimal AutoDownTime { get { return _autoDownTime; } set { _autoDownTime = value; } }
        private static bool _isAutoTransfer = true;
        public static bool IsAutoTransfer { get { return _isAutoTransfer; } set { _isAutoTransfer = value; } }
        private static decimal _autoTransferTime = 1;
        public static decimal AutoTransferTime { get { return _autoTransferTime; } set { _autoTransferTime = value; } }
        public static bool IsPosJsNsNz = false;
        private static bool _isMinusNum = false;
        public static bool IsMinusNum { get { return _isMinusNum; } set { _isMinusNum = value; } }
        /// <summary>
        /// Defaults are MaxSaleQty 100, PosDctMax 0 and GivChgMaxAmt 100; the setters accept any
        /// decimal, including negatives.
        /// </summary>
        private static decimal _maxSaleQty = 100;
        public static decimal MaxSaleQty { get { return _maxSaleQty; } set { _maxSaleQty = value; } }
        private static decimal _posDctMax = 0;
        public static decimal PosDctMax { get { return _posDctMax; } set { _posDctMax = value; } }
        private static decimal _givChgMaxAmt = 100;
        public static decimal GivChgMaxAmt { get { return _givChgMaxAmt; } set { _givChgMaxAmt = value; } }
        // 敏感字段记录
        private static bool _isScalQtyModify = false;
        public static bool IsScalQtyModify { get { return _isScalQtyModify; } set { _isScalQtyModify = value; } }
        private static bool _isIntQuantity = false;
        public static bool IsIntQuantity { get { return _isIntQuantity; } set { _isIntQuantity = value; } }
        private static bool _isGiftNumModify = false;
        public static bool IsGiftNumModify { get { return _isGiftNumModify; } set { _isGiftNumModify = value; } }
        private static bool _recordGivChg = false;
        public static bool RecordGivChg { get { return _recordGivChg; } set { _recordGivChg = value; } }
        private static bool _isShpPayChg = false;
        public static bool IsShpPayChg { get { return _isShpPayChg; } set { _isShpPayChg = value; } }
        /// <summary>
        /// IsChgAmtNotLimit, IsGshShowDetail and IsCertUse are public fields that start false, next
        /// to the property-backed flags.
        /// </summary>
        public static bool IsChgAmtNotLimit = false;
        public static bool IsGshShowDetail = false;
        public static bool IsCertUse = false;
        /// <summary>
        /// No initializer, so _realPay, _isSelectKeyboard and _isShowItemFullName all start false.
        /// </summary>
        private static bool _realPay;
        public static bool RealPay { get { return _realPay; } set { _realPay = value; } }
        private static bool _isSelectKeyboard;
        public static bool IsSelectKeyboard { get { return _isSelectKeyboard; } set { _isSelectKeyboard = value; } }
        private static bool _isShowItemFullName;
        public static bool IsShowItemFullName { get { return _isShowItemFullName; } set { _isShowItemFullName = value; } }
        /// <summary>
        /// Auto-properties with no initializer, so DisplayItemPic and UsePicBox start false.
        /// </summary>
        public static bool DisplayItemPic { get; set; }
        public static bool UsePicBox { get; set; }
        /// <summary>
        /// 刷码枪设置 0，枪关闭 1，枪对准商品 2，枪对准收银台应用场景 
        /// </summary>
        private static string _procodeType = "0";
        /// <summary>
        /// Stored as text, so a test of the mode compares against the strings "0", "1" or "2"
        /// listed above; the setter accepts any other string too.
        /// </summary>
        public static string ProcodeType { get { return _procodeType; } set { _procodeType = value; } }

        /// <summary>
        /// 是否进行新打印模版
        /// </summary>
        private static bool _IsPosTmplPrt = false;
        public static bool IsPosTmplPrt { get { return _IsPosTmplPrt; } set { _IsPosTmplPrt = value; } }

        public static bool IsPosPayEnterForRMB { get; set; }//现金支付关联回车键”功能。

        /// <summary>
        /// 当收款方式有支付宝或微信时，现金支付设置开启后，可以免确认直接点击现金支付，小额支付设置
        /// </summary>
        public static int SmallPayNormSet { get; set; }
        /// <summary>
        /// _isSendActivePack starts false and _sendActivePackInterval starts at 0; the unit of the
        /// interval is not fixed here.
        /// </summary>
        private static bool _isSendActivePack;
        private static double _sendActivePackInterval;
        public static bool IsSendActivePack { get { return _isSendActivePack; } set { _isSendActivePack = value; } }
        public static double SendActivePackInterval { get { return _sendActivePackInterval; } set { _sendActivePackInterval = value; } }
        /// <summary>
        /// Starts as the enum value produced by casting the integer 99; the setter replaces it with
        /// any value of the enum type.
        /// </summary>
        private static EVMETOR.FOOD.Device.Balance.PCScalesTypeEnum _defaultScalesType = (EVMETOR.FOOD.Device.Balance.PCScalesTypeEnum)99;
        public static EVMETOR.FOOD.Device.Balance.PCScalesTypeEnum DefaultScalesType { get { return _defaultScalesType; } set { _defaultScalesType = value; } }
        /// <summary>
        /// The port of the PC scale's printer (device setting scale_port, read by GInit into BalanceFatory.PrinterPort)
        /// </summary>
        public static string DefaultScaleComPort { get { return EVMETOR.FOOD.Device.Balance.BalanceFatory.PrinterPort; } }
        /// <summary>
        /// _isPCSacleWeighing, _isPCConfirmWgt, _isDisplayModel and _isDS982 all start false.
        /// </summary>
        private static bool _isPCSacleWeighing = false; //是否是强制重量
        public static bool IsPCSacleWeighing { get { return _isPCSacleWeighing; } set { _isPCSacleWeighing = value; } }
        private static bool _isPCConfirmWgt = false; //确认重量
        public static bool IsPCConfirmWgt { get { return _isPCConfirmWgt; } set { _isPCConfirmWgt = value; } }
        private static bool _isDisplayModel = false; //强制显示单位
        public static bool IsDisplayModel { get { return _isDisplayModel; } set { _isDisplayModel = value; } }
        private static bool _isDS982 = false;
        public static bool IsDS982 { get { return _isDS982; } set { _isDS982 = value; } }
        /// <summary>
        /// A public field holding text, defaulting to "22"; comparisons against it with == are
        /// string comparisons.
        /// </summary>
        public static string PluFreshNo = "22";
        /// <summary>
        /// 参加PLU生鲜的最大金额
        /// </summary>
        public static decimal PluFreshAmt = 0;
        /// <summary>
        /// pos打印小票是否打印优惠金额
        /// </summary>
        public static bool Ispos_PrintAmt { get; set; }
        /// <summary>
        /// 固定挡位
        /// </summary>
        private static decimal _globalTare = 0.0m;
        /// <summary>
        /// _globalTare and _globalZero both start at 0.0m and accept any decimal.
        /// </summary>
        public static decimal GlobalTare { get { return _globalTare; } set { _globalTare = value; } }
        /// <summary>
        /// 置零方式
        /// </summary>
        private static decimal _globalZero = 0.0m;
        public static decimal GlobalZero { get { return _globalZero; } set { _globalZero = value; } }
        /// <summary>
        /// 生鲜条码解析方式是否为品种条码解析
        /// </summary>
        public static bool IsPluBarWght;
        /// <summary>
        /// Bare public fields for barcode weight parsing and the second display: the ints and
        /// decimals start at 0 and the bools start false until assigned.
        /// </summary>
        public static int WeightLen;
        public static decimal WeightDec;
        public static decimal NumberDec;
        public static bool PluFreshEan13Chk;
        public static bool IsQtyMultiply;
        public static bool IsDoubleSetwh;
        public static int DoubleSetheight;
        public static int DoubleSetwidth;
        public static bool IsFullScreen;
        /// <summary>
        /// The three colour components are shorts starting at 0; no range is enforced on them here.
        /// </summary>
        public static short DoubleColorRed;
        public static short DoubleColorGreen;
        public static short DoubleColorBlue;
        public static bool IsShowCardidAndName;
        private static bool _isFreshWay = false;
        public static bool IsFreshWay { get { return _isFreshWay; } set { _isFreshWay = value; } }
        /// <summary>
        /// _isFreshWay, _enRandomNum, _autoSwe and _addZero start false, and _freshTime and
        /// _adcutTime start at 0.
        /// </summary>
        private static int _freshTime = 0;
        public static int FreshTime { get { return _freshTime; } set { _freshTime = value; } }
        private static bool _enRandomNum = false;
        public static bool EnRandomNum { get { return _enRandomNum; } set { _enRandomNum = value; } }
        private static int _adcutTime = 0;
        public static int AdcutTime { get { return _adcutTime; } set { _adcutTime = value; } }
        private static bool _autoSwe = false;
        /// <summary>
        /// 是否进行自增自减
        /// </summary>
        public static bool AutoSwe { get { return _autoSwe; } set { _autoSwe = value; } }
        private static bool _addZero = false;
        /// <summary>
        /// 是否进行自动补零
        /// </summary>
        public static bool AddZero { get { return _addZero; } set { _addZero = value; } }
        /// <summary>
        /// 是否默认品种编码作为助记码
        /// </summary>
        private static bool _defaultZjm = false;
        public static bool DefaultZjm { get { return _defaultZjm; } set { _defaultZjm = value; } }

        public static bool Isps1xdCom = false;
        public static bool IsMulitSaveCard = false;
        /// <summary>
        /// 是否启用客织支付
        /// </summary>
        private static bool _enablePayKeZhi = false;
        /// <summary>
        /// The original and the new KeZhi flags both start false and are independent; setting one
        /// does not change the other.
        /// </summary>
        public static bool EnablePayKeZhi { get { return _enablePayKeZhi; } set { _enablePayKeZhi = value; } }

        /// <summary>
        /// 是否启用客织支付新接口
        /// </summary>
        private static bool _enableNewPayKeZhi = false;
        public static bool EnableNewPayKeZhi { get { return _enableNewPayKeZhi; } set { _enableNewPayKeZhi = value; } }
        /// <summary>
        /// 客织商户编码
        /// </summary>
        private static string _keZhimerchantId = "";
        /// <summary>
        /// The KeZhi merchant id and key start as empty strings and are stored exactly as assigned.
        /// </summary>
        public static string KeZhiMerchantId { get { return _keZhimerchantId; } set { _keZhimerchantId = value; } }
        /// <summary>
        /// 客织秘钥
        /// </summary>
        private static string _keZhiKeyt = "";
        public static string KeZhiKeyt { get { return _keZhiKeyt; } set { _keZhiKeyt = value; } }
        public static bool preload_prom = false;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so preload_prom_time compares earlier than any
        /// real timestamp until assigned.
        /// </summary>
        public static DateTime preload_prom_time = new DateTime();
        /// <summary>
        /// CodeDeny is one of the few flags here that starts true.
        /// </summary>
        public static bool CodeDeny = true;
        /// <summary>
        /// 支付宝支付：版本号
        /// </summary>
        private static string _alipay_version = string.Empty;
        /// <summary>
        /// The Alipay string settings all start as empty strings and _alipay_authorize starts
        /// false; each property stores its value as given.
        /// </summary>
        public static string Alipay_version { get { return _alipay_version; } set { _alipay_version = value; } }
        /// <summary>
        /// 支付宝支付：应用私匙
        /// </summary>
        private static string _alipay_private_key = string.Empty;
        public static string Alipay_private_key { get { return _alipay_private_key; } set { _alipay_private_key = value; } }
         /// <summary>
        /// 支付宝支付：支付宝公匙
        /// </summary>
        private static string _alipay_public_key = string.Empty;
        public static string Alipay_public_key { get { return _alipay_public_key; } set { _alipay_public_key = value; } }
        /// <summary>
        /// 支付宝支付：授权应用appid
        /// </summary>
        private static string _alipay_appid = string.Empty;
        public static string Alipay_appid { get { return _alipay_appid; } set { _alipay_appid = value; } }
        /// <summary>
        /// 支付宝支付：商户号
        /// </summary>
        private static string _alipay_storeid = string.Empty;
        public static string Alipay_storeid { get { return _alipay_storeid; } set { _alipay_storeid = value; } }
        /// <summary>
        /// 支付宝支付：优惠模式
        /// </summary>
        private static string _alipay_discount_mode = string.Empty;
        public static string Alipay_discount_mode { get { return _alipay_discount_mode; } set { _alipay_discount_mode = value; } }
        /// <summary>
        /// 支付宝支持：是否授权
        /// </summary>
        private static bool _alipay_authorize = false;
        public static bool Alipay_authorize { get { return _alipay_authorize; } set { _alipay_authorize = value; } }

        /// <summary>
        /// 判断当前是否使用电子秤API
        /// </summary>
        private static bool _isUseScaleAPI = false;
        public static bool IsUseScaleAPI { get { return _isUseScaleAPI; } set { _isUseScaleAPI = value; } }


        /// <summary>
        /// IsMobilePaySetByBranch, IsPosFuzzySearch and WxPrintCode are auto-properties that start
        /// false.
        /// </summary>
        public static bool IsMobilePaySetByBranch { get; set; }

        /// <summary>
        /// 商品模糊查询（pos_fuzzy_search_flag）
        /// </summary>
        public static bool IsPosFuzzySearch { get; set; }

        /// <summary>
        /// 打印微信支付码（wx_print_code）
        /// </summary>
        public static bool WxPrintCode { get; set; }
        

    }
}
