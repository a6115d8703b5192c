/*
 * Holds the point-of-sale client's process-wide runtime settings as static members: connection and
 * key strings, three string-to-string parameter dictionaries, two function-key dictionaries, and a
 * long list of business, printing, display and device options. Nothing here loads or checks
 * values; other code assigns them, and every reader sees the last assignment because all members
 * are static. Most entries are a public property over a private static field, some are plain
 * public fields and some are auto-properties. Each starts at its declared default, such as false,
 * zero, an empty string, null or a stated number, until something sets it.
 */
using System.Collections.Generic;

using EVMETOR.Renbenor.Model;
namespace EVMETOR.Renbenor.Common.Global
{
    public static class GParam
    {
        /// <summary>
        /// This starts as an empty string, not null, so string calls on it before assignment do not
        /// throw; the setter still accepts null.
        /// </summary>
        public static string WCFIP { get { return _WCFIP; } set { _WCFIP = value; } }
        static string _WCFIP = "";


        /// <summary>
        /// UserPID and MD5Key also start empty, and nothing in this class derives or fills them.
        /// </summary>
        public static string UserPID { get { return _UserPID; } set { _UserPID = value; } }
        static string _UserPID = string.Empty;



        public static string MD5Key { get { return _MD5Key; } set { _MD5Key = value; } }
        static string _MD5Key = string.Empty;


        /// <summary>
        /// The three parameter dictionaries start null and are only replaced whole through their
        /// setters. Readers must check for null first, and indexing a missing key throws
        /// KeyNotFoundException, so TryGetValue suits optional entries.
        /// </summary>
        private static Dictionary<string, string> _posParm;
        public static Dictionary<string, string> PosParm { get { return _posParm; } set { _posParm = value; } }

        private static Dictionary<string, string> _sysParm;
        public static Dictionary<string, string> SysParm { get { return _sysParm; } set { _sysParm = value; } }

        private static Dictionary<string, string> _hqSysParm;
        public static Dictionary<string, string> HqSysParm { get { return _hqSysParm; } set { _hqSysParm = value; } }

        /// <summary>
        /// Both function-key maps are null until assigned and share the same key and value types;
        /// nothing here keeps them in step with each other.
        /// </summary>
        public static Dictionary<string, t_rm_function> FunKeys {get { return _FunKeys; }set { _FunKeys = value; }}
        static Dictionary<string, t_rm_function> _FunKeys = null;

        public static Dictionary<string, t_rm_function> FunKeys2 {get { return _FunKeys2;}set {_FunKeys2 = value;}}
        static Dictionary<string, t_rm_function> _FunKeys2 = null;
        #region 业务功能参数
        /// <summary>
        /// This defaults to 99 until a loader sets it.
        /// </summary>
        public static int HungBillMaxNo { get { return _hungBillMaxNo; } set { _hungBillMaxNo = value; } }
        static int _hungBillMaxNo = 99;

        public static bool IsDisplayCXItem { get { return _isDisplayCXItem; } set { _isDisplayCXItem = value; } }
        static bool _isDisplayCXItem = false;

        public static bool NonDisplayStock { get { return _nonDisplayStock; } set { _nonDisplayStock = value; } }
        static bool _nonDisplayStock = false;

        /// <summary>
        /// Plain public fields like this one have no accessor and can be passed by ref, unlike the
        /// property-backed options around them. Turning one into a property would break any ref use
        /// of it.
        /// </summary>
        public static bool MustReturnByOrder = false;

        /// <summary>
        /// As a decimal, the nine-digit default is held exactly.
        /// </summary>
        public static decimal PosDealMaxAmt = 999999999;//收银机交易最大金额限制

        public static bool Label_wgprint_enable { get { return _label_wgprint_enable; } set { _label_wgprint_enable = value; } }
        static bool _label_wgprint_enable;


        /// <summary>
        /// Auto-properties such as this one start false and have no backing field to initialise.
        /// </summary>
        public static bool UsePicBox { get; set; }

        public static bool IsStudyFlag { get { return _isStudyFlag; } set { _isStudyFlag = value; } }
        static bool _isStudyFlag;

        public static bool IsExitHangBill { get { return _isExitHangBill; } set { _isExitHangBill = value; } }
        static bool _isExitHangBill = false;

        public static bool IsDelItemType { get { return _isDelItemType; } set { _isDelItemType = value; } }
        static bool _isDelItemType = false;

        public static bool IsSumItem = false;

        public static bool MoneyDispWay { get { return _moneyDispWay; } set { _moneyDispWay = value; } }
        static bool _moneyDispWay;

        public static bool IsMultTGQ { get { return _isMultTGQ; } set { _isMultTGQ = value; } }
        static bool _isMultTGQ = false;

        public static bool IsOpenDrawerAfterPay {
            get { return _isOpenDrawerAfterPay; }
            set { _isOpenDrawerAfterPay = value; }
        }
        static bool _isOpenDrawerAfterPay;

        public static bool IsNoCashNoOpen { get; set; } //现金类打开钱箱/非现金其它打开

        /// <summary>
        /// ScreenTime is a long and WaitTime an int, and both start at zero.
        /// </summary>
        public static long ScreenTime { get { return _screenTime; } set { _screenTime = value; } }
        static long _screenTime;

        public static int WaitTime { get { return _waitTime; } set { _waitTime = value; } }
        static int _waitTime = 0;

        public static bool IsDouble { get { return _isDouble; } set { _isDouble = value; } }
        static bool _isDouble;//参考 必买带头副线DualLine

        public static bool DisplayItemPic { get; set; }//显示商品图片

        public static bool EnRandomNum { get { return _enRandomNum; } set { _enRandomNum = value; } }
        static bool _enRandomNum = false;//	是否启用随机数码称 是/否

        public static bool NoEnWgtPmt { get { return _NoEnWgtPmt; } set { _NoEnWgtPmt = value; } }
        static bool _NoEnWgtPmt = false;//	是否启用随机数码称提示有效期 是/否

        /// <summary>
        /// The deposit item code starts empty, the deposit amount starts at 1, and BottleQtyLimit
        /// is the only flag in this class that starts true.
        /// </summary>
        public static string BottleItemNo = string.Empty;//	商品押金编码			POSB0008      1613666
        public static decimal BottleDeposit = 1;//	押金金额			3	
        public static bool BottleQtyLimit = true; //	退货及廋货是否受押金限制			是
        //打印参数
        public static bool ISPOSTendZero = false;//清机时结出0数是否打印
        public static bool ISPOSTendCount = false;//清机时总金额与按张数累加金额不一致是否打印
        public static bool ISPosRecSaleMan = false;//	是否使用导购员

        public static bool IsVipSmallPay = false;//	是否vip折价把金额冲到一分钱

        public static bool IsNoDiaplayRetMemo { get { return _isNoDisplayRetMemo; } set { _isNoDisplayRetMemo = value; } }
        static bool _isNoDisplayRetMemo = false;//POS原单退货后退货单是否显示备注

        public static string SpecTitel { get { return _specTitle; } set { _specTitle = value; } }
        static string _specTitle = string.Empty;

        public static bool IsMinusNum { get { return _isMinusNum; } set { _isMinusNum = value; } }
        static bool _isMinusNum = false;//发卡输入负值

        public static bool PayRemark { get; set; } //售货支付时允许录入备注

        public static int SpVaildDay { get { return _spVaildDay; } set { _spVaildDay = value; } }
        static int _spVaildDay = 0;//厂家不允许退货天数

        public static bool IsAutoCombSale { get { return _isAutoCombSale; } set { _isAutoCombSale = value; } }
        static bool _isAutoCombSale = false;//【是】自动判断组合促销价格 【否】相应的商品价格显示为促销价。exec_discount()

        public static bool ItemDisplayPrice { get; set; }//是否显示商品清单价格 exec_item_query

        /// <summary>
        /// Both sort flags below are independent booleans, and nothing here stops both being true
        /// at once.
        /// </summary>
        public static bool ItemSortByName { get; set; }//是否以商品名称排序清单 empInputItem

        public static bool ItemSortByPrice { get; set; }//是否以商品金额排序清单

        public static bool IsPosGwjAmout { get { return _isPosGwjAmout; } set { _isPosGwjAmout = value; } }
        static bool _isPosGwjAmout = false;//输入的金额是否必须与柜员机金额相同	否

        public static bool IsPosCheckGwjXj { get { return _isPosCheckGwjXj; } set { _isPosCheckGwjXj = value; } }
        static bool _isPosCheckGwjXj = false;//是否检查柜员现金	检查现金与卖场中相应的金额相同才能下班

        public static bool IsPosKeyPromotion { get { return _isPosKeyPromotion; } set { _isPosKeyPromotion = value; } }
        static bool _isPosKeyPromotion = false;//是否输入促销编号

        public static bool IsPosSaleFilter { get { return _isPosSaleFilter; } set { _isPosSaleFilter = value; } }
        static bool _isPosSaleFilter = false;//下班是否过滤此柜员未支付的交易

        public static bool IsMafPrice { get { return _isMafPrice; } set { _isMafPrice = value; } }
        static bool _isMafPrice = false;//是否启用多级价(分等级计价)

        public static bool WgtSwapGdj { get; set; }//启动重量交换改等价

        public static bool IsPdformat { get { return _isPdformat; } set { _isPdformat = value; } }
        static bool _isPdformat = false;//格式化磅单为POS接口格式

        public static bool IsPosDctSpecPrc { get { return _isPosDctSpecPrc; } set { _isPosDctSpecPrc = value; } }
        static bool _isPosDctSpecPrc = false;//是否影响特价

        public static bool IsPosKeyPresent { get { return _isPosKeyPresent; } set { _isPosKeyPresent = value; } }
        static bool _isPosKeyPresent = false;//是否输入赠品金额为

        public static bool IsJbdzCtr { get { return _isJbdzCtr; } set { _isJbdzCtr = value; } }
        static bool _isJbdzCtr = false;//交班对帐/交班对账是否控制权限

        public static bool IsPosGiftItem { get { return _isPosGiftItem; } set { _isPosGiftItem = value; } }
        static bool _isPosGiftItem = false;//是否启用POS赠品促销

        public static bool IsRebateNoSavProm { get { return _isRebateNoSavProm; } set { _isRebateNoSavProm = value; } }
        static bool _isRebateNoSavProm = false;//是否退货不保存促销

        public static bool IsPosAutoGetWgt { get { return _isPosAutoGetWgt; } set { _isPosAutoGetWgt = value; } }
        static bool _isPosAutoGetWgt = false;//是否手功输入电子称重量,自动同步

        public static bool IsRetOld { get { return _isRetOld; } set { _isRetOld = value; } }
        static bool _isRetOld = false;//是否退老除以1.17

        public static bool IsPrintItemNo { get { return _isPrintItemNo; } set { _isPrintItemNo = value; } }
        static bool _isPrintItemNo = false;//是否打打印编码，1:打印编码	2:不打印编码

        public static bool IsPosCxRate { get { return _isPosCxRate; } set { _isPosCxRate = value; } }
        static bool _isPosCxRate = false;//折扣商品参加累加

        /// <summary>
        /// These two permission values are decimals that start at zero, not booleans.
        /// </summary>
        public static decimal PosOrderModify { get { return _posOrderModify; } set { _posOrderModify = value; } }
        static decimal _posOrderModify = 0;//POS的结算修改权限

        public static decimal PosOrderDestroy { get { return _posOrderDestroy; } set { _posOrderDestroy = value; } }
        static decimal _posOrderDestroy = 0;//POS消单删除权限

        public static bool IsItemNoFoundPrompt { get { return _isItemNoFoundPrompt; } set { _isItemNoFoundPrompt = value; } }
        static bool _isItemNoFoundPrompt = false;//POS是否未找到商品给出提示

        public static bool IsPosRetVip { get { return _isPosRetVip; } set { _isPosRetVip = value; } }
        static bool _isPosRetVip = false;//POS退货会员允许打折

        public static bool IsRmb_SK { get { return _isRmb_SK; } set { _isRmb_SK = value; } }
        static bool _isRmb_SK = false;//退货找零是否记录收款

        public static bool IsItemInfoNoVisble { get { return _isItemInfoNoVisble; } set { _isItemInfoNoVisble = value; } }
        static bool _isItemInfoNoVisble = false;//POS是否禁止录入商品编码和数量

        public static bool IsStartPos { get { return _isStartPos; } set { _isStartPos = value; } }
        static bool _isStartPos = false;//是否启动POS用于控制

        /// <summary>
        /// The default keeps width and height in one string joined by '*', as in 1024*768.
        /// </summary>
        public static string Pos_screen_size { get { return _pos_screen_size; } set { _pos_screen_size = value; } }
        static string _pos_screen_size = "1024*768";//屏幕大小

        public static bool IsDeaflutPayamount { get { return _isDeaflutPayamount; } set { _isDeaflutPayamount = value; } }
        static bool _isDeaflutPayamount = false;//是否默认付款输入金额

        public static bool IsNoJbdzTime { get { return _isNoJbdzTime; } set { _isNoJbdzTime = value; } }
        static bool _isNoJbdzTime = false;//交班对账不输入时间

        public static bool IsPosRankingNo { get { return _isPosRankingNo; } set { _isPosRankingNo = value; } }
        static bool _isPosRankingNo = false;//【是】POS销售小票是否打印排序号

        public static decimal PluFreshAmt = 0;//	是否复秤保鲜金额

        /// <summary>
        /// This is held as text, so a leading zero or the exact digits are kept as given.
        /// </summary>
        public static string PluFreshNo = "22";//第一位数字对应于手工输入保鲜码

        public static bool IsScalQtyModify { get { return _isScalQtyModify; } set { _isScalQtyModify = value; } }
        static bool _isScalQtyModify = false;//POS商品是否允许修改数量

        public static bool IsIntQuantity { get { return _isIntQuantity; } set { _isIntQuantity = value; } }
        static bool _isIntQuantity = false;//POS商品是否只允许输入整数

        /// <summary>
        /// WeightLen is an int and WeightDec a decimal, and both start at zero alongside this false
        /// flag.
        /// </summary>
        public static bool IsPluBarWght = false;//是否称编码重量码格式

        public static int WeightLen = 0;//重量位数

        public static decimal WeightDec = 0; //其中小数位数

        public static bool IsGiftNumModify { get { return _isGiftNumModify; } set { _isGiftNumModify = value; } }
        static bool _isGiftNumModify = false;//POS赠品是否允许修改数量

        /// <summary>
        /// This defaults to 99999. PosDctMax below starts at zero and GivChgMaxAmt at 100.
        /// </summary>
        public static decimal MaxSaleQty { get { return _maxSaleQty; } set { _maxSaleQty = value; } }
        static decimal _maxSaleQty = 99999;//POS商品数量限制

        public static decimal PosDctMax { get { return _posDctMax; } set { _posDctMax = value; } }
        static decimal _posDctMax = 0;//POS商品折扣限制

        public static decimal GivChgMaxAmt { get { return _givChgMaxAmt; } set { _givChgMaxAmt = value; } }
        static decimal _givChgMaxAmt = 100; //POS每次找零不超过金额

        public static bool RecordGivChg { get { return _recordGivChg; } set { _recordGivChg = value; } }
        static bool _recordGivChg = false;//POS退货如有找零,是否记录交易记录

        public static bool IsShpPayChg { get { return _isShpPayChg; } set { _isShpPayChg = value; } }
        static bool _isShpPayChg = false;//输入金额大于应付金额是否自动归还为应付金额

        public static bool PluFreshEan13Chk = false;//生成称编码时是否做13位检测码				0-不做，1-做


        /// <summary>
        /// This and the following plain fields all start false and are read and written directly,
        /// with no property between caller and field.
        /// </summary>
        public static bool IsChgAmtNotLimit = false;
        public static bool IsQtyMultiply = false;
        public static bool IsGshShowDetail = false;

        public static bool IsCertUse = false;//启用验证配货进销存单用于盘点操作
        public static bool IsSaleZeroPrice = false;
        public static bool IsNegPrcAlert = false;
        public static bool IsNonStockAlert = false;
        public static bool IsNonStockSale = false;
        public static bool IsSaleBasePrice = false;
        public static bool IsZjmSale = false;
        public static bool IsZjmSaleLike = false;
        public static bool IsZjmSaleEqualFirst = false;
        public static bool Ispos_PrintAmt = false;
        public static bool IsNotSaveAcctime = false;
        public static bool IsModifyRalvibexTime = false;
        public static bool IsNotSmKeyInput = false;
        public static bool IsSalesCtrl = false;
        public static bool IsSalesMore = false;
        public static bool IsNoAddWeight = false;
        public static bool IsShowCardidAndName = false;
        public static bool IsReturnPay = false;

        public static bool IsRiOpenWindow = false;//日结后启动日结窗体
        public static bool IsReturnMore = false;//原单退货 退多件
        public static bool IsRetInSales = false;//商品为0 库存量不足 负库存量的 允许退货
        public static bool IsKeepTaskbar = false;//启动POS窗口后隐藏任务栏
        public static bool IsPriceDctSpecItem = false;//是否用会员价影响到特价商品 不影响:0
        public static bool IsPriceDctVip = false;//影响 不影响":

        /// <summary>
        /// The five discount-control flags below are separate fields, and nothing here ties their
        /// values together.
        /// </summary>
        public static bool IsZbDctDicBySpeItem = false;//根据特价控制 根据商品控制
        public static bool IsZbDctItem = false;//根据折扣控制 是否影响商品控制
        public static bool IsZbPrcItem = false; //根据价格控制 根据商品控制
        public static bool IsZbDctNotPrc = false;//打折后订价不变 商品允许打折
        public static bool IsZbBanDiscount = false; //禁止根据折扣和会员折扣统一打折

        public static bool IsPosTmplPrt { get { return _IsPosTmplPrt; } set { _IsPosTmplPrt = value; } }
        static bool _IsPosTmplPrt = false;//是否启用打印模块             

        /// <summary>
        /// This is a string default "0", not a number, so comparisons against it are textual.
        /// </summary>
        public static string ProcodeType { get { return _procodeType; } set { _procodeType = value; } }
        static string _procodeType = "0";

        /// <summary>
        /// The three format strings start null. Passing null as the format to decimal.ToString
        /// gives the general format, so values print unrounded until these are set.
        /// </summary>
        public static string FormatPrice {get { return _formatPrice; }set { _formatPrice = value; }}
        static string _formatPrice;//价格保留小数位

        public static string FormatQty { get { return _formatQty; } set { _formatQty = value; } }
        static string _formatQty;//数量保留小数位

        public static string FormatMoney { get { return _formatMoney; } set { _formatMoney = value; } }
        static string _formatMoney;//金额保留小数位

        public static bool IsPrtHangBil = false;//挂单时是否打印出单
        public static bool IsPrtAfterPay = false;//POS结算后是否自动打印出单
        /// <summary>
        /// This has no initializer, so it starts at zero. JcPrnNum starts at 1 and SaveCardPrnNum
        /// at zero.
        /// </summary>
        public static int BillPrtNum;//销售小票打印份数
        public static bool IsNotPrtCanBill = false;//销售小票为取消单时，不打印
        public static bool IsPrtShpSumAmt = false;//配送验收打印是否显示商品总金额
        public static bool IsShowItemFullName {get { return _isShowItemFullName; }set { _isShowItemFullName = value; }}
        static bool _isShowItemFullName;//是否显示商品全名    false:只显示商品第1个@字符前商品名部分 true:显示商品全名

        public static bool IsItem_usage { get; set; }//启用消耗品功能

        public static bool IsSelectKeyboard {get { return _isSelectKeyboard; }set { _isSelectKeyboard = value; }}
        static bool _isSelectKeyboard = false;//使用选屏键来选择商品 若启用，『在+号键区输入条件』时是选择第一个商品，启用该参数后将选择当前选定的第一个商品；

        public static int SaveCardPrnNum = 0;//保存次卡打印小票份数
        public static int JcPrnNum {get { return _jcPrnNum; }set { _jcPrnNum = value; }}
        static int _jcPrnNum = 1;//交班/交接班打印小票份数

        /// <summary>
        /// Both window dimensions below start at zero until set.
        /// </summary>
        public static bool IsDoubleSetwh = false;//启用双屏窗口大小定义
        public static int DoubleSetheight = 0;//双屏窗口大小高
        public static int DoubleSetwidth = 0;//双屏窗口大小长

        public static bool IsFullScreen = false;//WPF是否开启全屏

        /// <summary>
        /// The three colour channels are short fields that start at zero.
        /// </summary>
        public static short DoubleColorRed; //第二屏背景色Red
        public static short DoubleColorGreen;//第二屏背景色Green
        public static short DoubleColorBlue;//第二屏背景色Blue

        public static bool IsSendActivePack { get { return _isSendActivePack; } set { _isSendActivePack = value; } }
        static bool _isSendActivePack = false;//是否主动发送数据包
        /// <summary>
        /// This starts at zero, in milliseconds according to the field comment.
        /// </summary>
        public static double SendActivePackInterval { get { return _sendActivePackInterval; } set { _sendActivePackInterval = value; } }
        static double _sendActivePackInterval = 0;//发送数据包间隔时间  单位毫秒


        /// <summary>
        /// 默认电子称选项
        /// </summary>
        public static string DefaultScalesTypeName { get { return _defaultScalesTypeName; } set { _defaultScalesTypeName = value; } }
        /// <summary>
        /// The three default device names start as the literal "NONE" rather than null or empty.
        /// </summary>
        static string _defaultScalesTypeName = "NONE";

        /// <summary>
        /// 默认打印机选项
        /// </summary>
        public static string DefaultPrinterName { get { return _defaultPrinterName; } set { _defaultPrinterName = value; } }
        static string _defaultPrinterName = "NONE";

        /// <summary>
        /// 默认客显选项
        /// </summary>
        public static string DefaultPosDisplay { get { return _defaultPosDisplay; } set { _defaultPosDisplay = value; } }
        static string _defaultPosDisplay = "NONE";





        /// <summary>
        /// 柜组交班幕卡收银机不计算payCount记录数值
        /// </summary>
        public static bool IsNotRecordPayCount { get { return _isNotRecordPayCount; } set { _isNotRecordPayCount = value; } }
        static bool _isNotRecordPayCount = false;

        /// <summary>
        /// 指定的网络默认打印机
        /// </summary>
        public static string DefaultRawBranch { get { return _defaultRawBranch; } set { _defaultRawBranch = value; } }
        /// <summary>
        /// This starts empty rather than null.
        /// </summary>
        static string _defaultRawBranch = string.Empty;



        public static bool IsItemQLocal { get { return _isItemQLocal; } set { _isItemQLocal = value; } }
        static bool _isItemQLocal = false;

        /// <summary>
        /// 是否以表格方式显示颜色尺码
        /// </summary>
        public static bool IsShowColorSize { get { return _isShowColorSize; } set { _isShowColorSize = value; } }
        static bool _isShowColorSize = false;

        /// <summary>
        /// 支付宝支付（储值卡充值用，线 B 的 GParam 同名参数）：版本号、应用私匙、支付宝公匙、授权应用appid、商户号、是否授权
        /// </summary>
        public static string Alipay_version { get; set; }
        /// <summary>
        /// The Alipay key, appid and store strings are null until assigned, and the authorise flag
        /// starts false.
        /// </summary>
        public static string Alipay_private_key { get; set; }
        public static string Alipay_public_key { get; set; }
        public static string Alipay_appid { get; set; }
        public static string Alipay_storeid { get; set; }
        public static bool Alipay_authorize { get; set; }

        /// <summary>
        /// 判断当前是否使用电子秤API
        /// </summary>
        public static bool IsUseScaleAPI { get; set; }

        /// <summary>
        /// This auto-property starts false.
        /// </summary>
        public static bool IsMobilePaySetByBranch { get; set; }

        /// <summary>
        /// 充值后自动打印（pos_auto_print_after_recharge）
        /// </summary>
        public static bool IsAutoPrintAfterRecharge { get; set; }

        #endregion
    }
}
