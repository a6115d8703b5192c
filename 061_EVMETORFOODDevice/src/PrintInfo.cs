/*
 * Holds receipt-printing settings in one static class: ticket titles and footers, blank-line
 * counts, number formats, column widths, which sale, staff and time fields to print, and which
 * member and stored-value card details to print. Every property only reads or writes its backing
 * field, with no checks, no derived values and no side effects. The state is process-wide, so a
 * value written by one caller is what every later reader gets. Several property names differ from
 * their backing fields, so trace by property name rather than field name.
 */
namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// Being static, there is exactly one copy of each setting; the initializers below run once
    /// before first use, and nothing in this class resets a value after that.
    /// </summary>
    public static class PrintInfo
    {
        /// <summary>
        /// The title fields have no initializer, so Title and TitleAlpha1 to TitleAlpha4 read null
        /// until set; string concatenation treats null as empty, but calling a method on the value
        /// throws NullReferenceException.
        /// </summary>
        private static string _title;//小票标题
        private static string _titleAlpha1;//小票字母标题1
        private static string _titleAlpha2;//小票字母标题2
        private static string _titleAlpha3;//小票字母标题3
        private static string _titleAlpha4;//小票字母标题4
        /// <summary>
        /// This field backs PrtBigFont, not a property named after it, so search for PrtBigFont
        /// when tracing where the large font is switched on.
        /// </summary>
        private static bool _prtOption = false;//是否放大字号
        /// <summary>
        /// Both blank-line counts start at 0 and the setters take any int, including negative
        /// values; no clamping happens here.
        /// </summary>
        private static int _headEmptyLine = 0;//小票上方空行数量
        private static int _footEmptyLine = 0;//小票下方空行数量
        /// <summary>
        /// Footer through Footer6 map one to one onto _footer through _footer6, and all six start
        /// null.
        /// </summary>
        private static string _footer;//小票尾部信息1
        private static string _footer2;//小票尾部信息2
        private static string _footer3;//小票尾部信息3
        private static string _footer4;//小票尾部信息4
        private static string _footer5;//小票尾部信息5
        private static string _footer6;//小票尾部信息6
        private static bool _prtAllAmt = false;//小票是否打印全价
        private static bool _prtNoSpec = false;//小票是否打印商品规格信息
        private static bool _prtDisAmt = false;//小票是否打印折扣
        /// <summary>
        /// _posPrtChange backs PosPrtChange, while the similarly named _posPrtChg backs PrtPayChg;
        /// the two flags are independent, so setting one leaves the other unchanged.
        /// </summary>
        private static bool _posPrtChange = false;//是否打印每个货款对应的找零金额
        private static bool _posPrtChg = false;//是否打印找零
        private static bool _otherPayZh = false;//是否打印其他货款找零金额
        /// <summary>
        /// Backs PrtEVMETOR and stays false until that setter is called.
        /// </summary>
        private static bool _prtEVMETOR = false;//是否打印NCR小票尾部信息
        private static string _prtSoftTel;//收银软件供应商联系电话
        /// <summary>
        /// The three formats default to "0.00"; as a .NET custom numeric format that renders 3.456m
        /// as "3.46" and 2m as "2.00". The setters store any string without checking that it is a
        /// valid format.
        /// </summary>
        private static string _prtQtyFormat = "0.00";//打印用数量格式
        private static string _prtPriceFormat = "0.00";//打印用单价格式
        private static string _prtTotalFormat = "0.00";//打印用总额格式
        /// <summary>
        /// Read through PrtWinFontSize; 10 holds only until a caller assigns another value, and any
        /// int is accepted.
        /// </summary>
        private static int _prtWinFontSize = 10;//电脑打印机使用,默认10
        /// <summary>
        /// The branch, store, salesman, counter, POS, operator, time and sheet-number flags all
        /// start false, so none of these fields is marked for printing until its setter turns it
        /// on.
        /// </summary>
        private static bool _printBranchNo = false;//小票是否打印营业部号
        private static bool _printBranchName = false;//小票是否打印营业部名称
        private static bool _printStoreNo = false;//小票是否打印店铺号
        private static bool _printStoreName = false;//小票是否打印店铺名称
        private static bool _printSaleManNo = false;//小票是否打印营业员号
        private static bool _printSaleManName = false;//小票是否打印营业员名称
        private static bool _printCounterNo = false;//小票是否打印柜组号
        private static bool _printCounterName = false;//小票是否打印柜组名称
        private static bool _printPosNo = false;//小票是否打印POS号
        private static bool _printPosName = false;//小票是否打印POS名称
        private static bool _printOperNo = false;//小票是否打印收银员号
        private static bool _printOperName = false;//小票是否打印收银员名称
        private static bool _printTime = false;//小票是否打印时间
        private static bool _printTimeSecond = false;//小票是否打印时间秒
        private static bool _printSheetNo = false;//小票是否打印小票单号
        /// <summary>
        /// Capitalized unlike the other fields; it backs PrtRandomNum.
        /// </summary>
        private static bool _PrtRandomNum = false;//小票是否打印销售单随机验证码
        /// <summary>
        /// Backs IsStudyFlag; IsPrintStudy is backed by the separate _isPrintStudy, and nothing
        /// here links the two.
        /// </summary>
        private static bool _isStudyFlag = false;//是否纪录打印完成后的小票
        private static bool _prtSaleManInDetail = false;//先按收银员再按营业员打印小票
        /// <summary>
        /// No initializer, so QytDecDigts is 0 until set; it is stored apart from _prtQtyFormat, so
        /// changing the digit count does not change the quantity format string, or the reverse.
        /// </summary>
        private static int _qytDecDigts;//数量小数位数
        private static bool _isPromotionFlag = false;//是否打印单行折扣
        private static bool _prtRowDicount = false;//是否打赠送的小计
        private static bool _prtItemSubNo = false;//是否打印商品子码
        private static bool _prtItemSubName = false;//是否只打印商品子名称
        /// <summary>
        /// A string rather than a number, so any "0" or "1" test compares text; it starts null and
        /// so matches neither until set.
        /// </summary>
        private static string _prtItemType;//打印商品名称类型（0为全称，1为大类）
        private static bool _prtCnLineFlag = false;//是否在会员卡信息之后添加一行横线
        private static bool _prtGifItemFlag = false;//是否打印赠送商品
        private static bool _prtSource = false;//是否打印促销文件来源
        /// <summary>
        /// Both logo paths start null, and the IsPrnHeadLogo and IsPrnFootLogo flags are stored
        /// separately (auto-properties, default false), so a path can be set while its flag is off
        /// and the other way round.
        /// </summary>
        private static string _headLogoPath;//头部LOGO路径
        private static string _footLogoPath;//尾部LOGO路径
        /// <summary>
        /// Backs IsPrnTypeTotal and starts false.
        /// </summary>
        private static bool _isPrnTypeTotal = false;//是否有大中小类别汇总(拆分12，13汇总)
        private static bool _isPrnPayRemark = false;//是否打印备注信息
        /// <summary>
        /// Every width starts at 0. If one is passed as intLen to PrintString.PrintStrAlign before
        /// it is set, that method turns the text into an empty string, so the column prints
        /// nothing.
        /// </summary>
        private static int _prtLen = 0;
        private static int _itemLen = 0;
        private static int _qtyLen = 0;
        private static int _prcLen = 0;
        private static int _cntLen = 0;
        private static int _payWayLen = 0;
        private static int _coinLen = 0;
        /// <summary>
        /// Backs PayAmtLen; no property is named after this field.
        /// </summary>
        private static int _payLen = 0;
        private static int _infoLen = 0;
        //会员卡打印
        private static bool _prtSavCardNo = false;//是否打印储值卡卡号
        /// <summary>
        /// The stored-value card flags all start false, so none of these details is printed until
        /// enabled.
        /// </summary>
        private static bool _prtSavMan = false;//是否打印储值卡持卡人
        private static bool _prtSavRemainAmt = false;//是否打印储值卡余额
        private static bool _prtVipNo = false;//是否打印会员卡卡号
        /// <summary>
        /// The only field in this class initialized to true, so IsVipNoVisible reads true until a
        /// caller sets it to false.
        /// </summary>
        private static bool _isVipNoVisible = true;//是否显示会员卡卡号
        /// <summary>
        /// The remaining member-card flags start false like the stored-value flags above.
        /// </summary>
        private static bool _prtVipName = false;//是否打印会员卡持卡人姓名
        private static bool _prtVipUseNum = false;//是否打印会员卡使用次数
        private static bool _prtVipValiadDate = false;//是否打印会员卡使用有效期
        private static bool _prtVipAddress = false;//是否打印会员卡联系地址
        private static bool _prtVipTel = false;//是否打印会员卡联系电话
        private static bool _prtVipMemo = false;//是否打印会员卡备注
        private static bool _prtVipConsumePoints = false;//是否打印会员卡消费积分
        private static bool _prtVipCurPoints = false;//是否打印会员卡可用积分
        /// <summary>
        /// Backs PrtVipSavBranchName, whose name carries a "Vip" prefix the field lacks.
        /// </summary>
        private static bool _prtSavBranchName = false; //是否打印购卡的营业部名称
        /// <summary>
        /// Backs IsPrintStudy; it is separate from _isStudyFlag.
        /// </summary>
        private static bool _isPrintStudy = false;
        /// <summary>
        /// Backs AutoNewLine and starts false.
        /// </summary>
        private static bool _autoNewLine = false;
        /// <summary>
        /// 打印小票每2000张营业额
        /// </summary>
        public static bool IsPrtSalesMore;
        /// <summary>
        /// 打印商品汇总金额
        /// </summary>
        public static bool IsPrtShpSumAmt;
        /// <summary>
        /// 是否打印商品子码
        /// </summary>
        public static bool PrtItemSubNo { get { return _prtItemSubNo; } set { _prtItemSubNo = value; } }
        /// <summary>
        /// 是否打印商品子名称
        /// </summary>
        public static bool PrtItemSubName { get { return _prtItemSubName; } set { _prtItemSubName = value; } }
        /// <summary>
        /// 打印商品名称类型（0为全称，1为大类）
        /// </summary>
        public static string PrtItemType { get { return _prtItemType; } set { _prtItemType = value; } }
        /// <summary>
        /// 是否在会员卡信息之后添加一行横线
        /// </summary>
        public static bool PrtCnLineFlag { get { return _prtCnLineFlag; } set { _prtCnLineFlag = value; } }
        /// <summary>
        /// 是否打印赠送商品
        /// </summary>
        public static bool PrtGifItemFlag { get { return _prtGifItemFlag; } set { _prtGifItemFlag = value; } }
        /// <summary>
        /// 是否打印促销文件来源
        /// </summary>
        public static bool PrtSource { get { return _prtSource; } set { _prtSource = value; } }

        /// <summary>
        /// Backs IsPrint_savcount; it is independent of _isPrint_savcount_detail, so either can be
        /// on without the other.
        /// </summary>
        private static bool _isPrint_savcount = false;//定额储值卡存袋
        private static bool _isPrint_savcount_detail = false;//定额储值卡明细

        /// <summary>
        /// A plain pass-through to _isPrint_savcount with no checks.
        /// </summary>
        public static bool IsPrint_savcount
        {
            get { return _isPrint_savcount; }
            set { _isPrint_savcount = value; }
        }
        /// <summary>
        /// A plain pass-through to _isPrint_savcount_detail with no checks.
        /// </summary>
        public static bool IsPrint_savcount_detail
        {
            get { return _isPrint_savcount_detail; }
            set { _isPrint_savcount_detail = value; }
        }

        /// <summary>
        /// Auto-property with no backing field declared here; it starts null, and this class only
        /// stores it and never reads it.
        /// </summary>
        public static string WhoCallPrint { get; set; }
        /// <summary>
        /// 是否打印头部LOGO
        /// </summary>
        public static bool IsPrnHeadLogo { get; set; }
        /// <summary>
        /// 是否打印尾部LOGO
        /// </summary>
        public static bool IsPrnFootLogo { get; set; }

        #region 属性
        /// <summary>
        /// 小票标题
        /// </summary>
        public static string Title
        {
            // The PrintInfo. prefix is only explicit qualification; it reads the same static field
            // as an unqualified name would.
            get { return PrintInfo._title; }
            set { PrintInfo._title = value; }
        }
        /// <summary>
        /// 小票字母标题1
        /// </summary>
        public static string TitleAlpha1
        {
            get { return PrintInfo._titleAlpha1; }
            set { PrintInfo._titleAlpha1 = value; }
        }
        /// <summary>
        /// TitleAlpha2 to TitleAlpha4 follow TitleAlpha1 exactly, each reading and writing its own
        /// numbered field and starting null.
        /// </summary>
        public static string TitleAlpha2
        {
            get { return PrintInfo._titleAlpha2; }
            set { PrintInfo._titleAlpha2 = value; }
        }
        public static string TitleAlpha3
        {
            get { return PrintInfo._titleAlpha3; }
            set { PrintInfo._titleAlpha3 = value; }
        }
        public static string TitleAlpha4
        {
            get { return PrintInfo._titleAlpha4; }
            set { PrintInfo._titleAlpha4 = value; }
        }
        /// <summary>
        /// 打印用数量格式
        /// </summary>
        public static string PrtQtyFormat
        {
            // The setter stores the string as given, with no format validation.
            get { return PrintInfo._prtQtyFormat; }
            set { PrintInfo._prtQtyFormat = value; }
        }
        /// <summary>
        /// 打印用单价格式
        /// </summary>
        public static string PrtPriceFormat
        {
            // Starts as "0.00" like the quantity and total formats, but the three are stored
            // separately.
            get { return PrintInfo._prtPriceFormat; }
            set { PrintInfo._prtPriceFormat = value; }
        }
        /// <summary>
        /// 打印用总额格式
        /// </summary>
        public static string PrtTotalFormat
        {
            get { return PrintInfo._prtTotalFormat; }
            set { PrintInfo._prtTotalFormat = value; }
        }
        /// <summary>
        /// WIN打印机打印字体大小
        /// </summary>
        public static int PrtWinFontSize
        {
            // Returns 10 until set.
            get { return PrintInfo._prtWinFontSize; }
            set { PrintInfo._prtWinFontSize = value; }
        }
        /// <summary>
        /// 是否放大字号
        /// </summary>
        public static bool PrtBigFont
        {
            // Reads and writes _prtOption; PrtBigFont is the only access to that field.
            get { return PrintInfo._prtOption; }
            set { PrintInfo._prtOption = value; }
        }
        /// <summary>
        /// 打印营业部号
        /// </summary>
        public static bool PrintBranchNo
        {
            get { return _printBranchNo; }
            set { _printBranchNo = value; }
        }
        /// <summary>
        /// 打印营业部名称
        /// </summary>
        public static bool PrintBranchName
        {
            get { return _printBranchName; }
            set { _printBranchName = value; }
        }
        /// <summary>
        /// 打印店铺编号
        /// </summary>
        public static bool PrintStoreNo
        {
            get { return _printStoreNo; }
            set { _printStoreNo = value; }
        }
        /// <summary>
        /// 打印店铺名称
        /// </summary>
        public static bool PrintStoreName
        {
            get { return _printStoreName; }
            set { _printStoreName = value; }
        }
        /// <summary>
        /// 打印营业员号
        /// </summary>
        public static bool PrintSaleManNo
        {
            get { return _printSaleManNo; }
            set { _printSaleManNo = value; }
        }
        /// <summary>
        /// 打印营业员名称
        /// </summary>
        public static bool PrintSaleManName
        {
            get { return _printSaleManName; }
            set { _printSaleManName = value; }
        }
        /// <summary>
        /// 打印柜组号
        /// </summary>
        public static bool PrintCounterNo
        {
            get { return _printCounterNo; }
            set { _printCounterNo = value; }
        }
        /// <summary>
        /// 打印柜组名称
        /// </summary>
        public static bool PrintCounterName
        {
            get { return _printCounterName; }
            set { _printCounterName = value; }
        }
        /// <summary>
        /// 打印机号
        /// </summary>
        public static bool PrintPosNo
        {
            get { return _printPosNo; }
            set { _printPosNo = value; }
        }
        /// <summary>
        /// 打印机名称
        /// </summary>
        public static bool PrintPosName
        {
            get { return _printPosName; }
            set { _printPosName = value; }
        }
        /// <summary>
        /// 打印收银员工号
        /// </summary>
        public static bool PrintOperNo
        {
            get { return _printOperNo; }
            set { _printOperNo = value; }
        }
        /// <summary>
        /// 打印收银员姓名
        /// </summary>
        public static bool PrintOperName
        {
            get { return _printOperName; }
            set { _printOperName = value; }
        }
        /// <summary>
        /// 打印时间
        /// </summary>
        public static bool PrintTime
        {
            get { return _printTime; }
            set { _printTime = value; }
        }
        /// <summary>
        /// 打印时间秒
        /// </summary>
        public static bool PrintTimeSecond
        {
            get { return _printTimeSecond; }
            set { _printTimeSecond = value; }
        }
        /// <summary>
        /// 打印小票单号
        /// </summary>
        public static bool PrintSheetNo
        {
            get { return _printSheetNo; }
            set { _printSheetNo = value; }
        }
        /// <summary>
        /// 是否打印销售单随机验证码
        /// </summary>
        public static bool PrtRandomNum
        {
            // Reads and writes _PrtRandomNum, which starts false.
            get { return PrintInfo._PrtRandomNum; }
            set { PrintInfo._PrtRandomNum = value; }
        }
        /// <summary>
        /// 是否记录每一张打印完成的小票内容
        /// </summary>
        public static bool IsStudyFlag
        {
            // Reads and writes _isStudyFlag; it has no effect on IsPrintStudy.
            get { return PrintInfo._isStudyFlag; }
            set { PrintInfo._isStudyFlag = value; }
        }
        /// <summary>
        /// 头部LOGO路径
        /// </summary>
        public static string HeadLogoPath
        {
            get { return _headLogoPath; }
            set { _headLogoPath = value; }
        }
        /// <summary>
        /// 尾部LOGO路径
        /// </summary>
        public static string FootLogoPath
        {
            get { return _footLogoPath; }
            set { _footLogoPath = value; }
        }
        /// <summary>
        /// 小票上方空行数
        /// </summary>
        public static int HeadEmptyLine
        {
            // Any int is stored, negatives included, and the default is 0.
            get { return PrintInfo._headEmptyLine; }
            set { PrintInfo._headEmptyLine = value; }
        }
        /// <summary>
        /// 小票下方空行数
        /// </summary>
        public static int FootEmptyLine
        {
            // Any int is stored, negatives included, and the default is 0.
            get { return PrintInfo._footEmptyLine; }
            set { PrintInfo._footEmptyLine = value; }
        }
        /// <summary>
        /// 小票尾部信息1
        /// </summary>
        public static string Footer
        {
            get { return PrintInfo._footer; }
            set { PrintInfo._footer = value; }
        }
        /// <summary>
        /// 小票尾部信息2
        /// </summary>
        public static string Footer2
        {
            get { return PrintInfo._footer2; }
            set { PrintInfo._footer2 = value; }
        }
        /// <summary>
        /// 小票尾部信息3
        /// </summary>
        public static string Footer3
        {
            get { return PrintInfo._footer3; }
            set { PrintInfo._footer3 = value; }
        }
        /// <summary>
        /// 小票尾部信息4
        /// </summary>
        public static string Footer4
        {
            get { return PrintInfo._footer4; }
            set { PrintInfo._footer4 = value; }
        }
        /// <summary>
        /// 小票尾部信息5
        /// </summary>
        public static string Footer5
        {
            get { return PrintInfo._footer5; }
            set { PrintInfo._footer5 = value; }
        }
        /// <summary>
        /// 小票尾部信息6
        /// </summary>
        public static string Footer6
        {
            get { return PrintInfo._footer6; }
            set { PrintInfo._footer6 = value; }
        }
        /// <summary>
        /// 是否打印全价
        /// </summary>
        public static bool PrtAllAmt
        {
            get { return PrintInfo._prtAllAmt; }
            set { PrintInfo._prtAllAmt = value; }
        }
        /// <summary>
        /// 是否打印商品规格信息
        /// </summary>
        public static bool PrtNoSpec
        {
            get { return PrintInfo._prtNoSpec; }
            set { PrintInfo._prtNoSpec = value; }
        }
        /// <summary>
        /// 是否打印折扣
        /// </summary>
        public static bool PrtDisAmt
        {
            get { return PrintInfo._prtDisAmt; }
            set { PrintInfo._prtDisAmt = value; }
        }
        /// <summary>
        /// 是否打印每个货款对应的找零金额
        /// </summary>
        public static bool PosPrtChange
        {
            get { return PrintInfo._posPrtChange; }
            set { PrintInfo._posPrtChange = value; }
        }
        /// <summary>
        /// 是否打印找零
        /// </summary>
        public static bool PrtPayChg
        {
            // Reads and writes _posPrtChg, not _posPrtChange; PosPrtChange is the property for the
            // latter.
            get { return PrintInfo._posPrtChg; }
            set { PrintInfo._posPrtChg = value; }
        }
        /// <summary>
        /// 是否打印其他货款对应的找零金额
        /// </summary>
        public static bool OtherPayZh
        {
            get { return PrintInfo._otherPayZh; }
            set { PrintInfo._otherPayZh = value; }
        }
        /// <summary>
        /// 是否打印NCR小票尾部信息
        /// </summary>
        public static bool PrtEVMETOR
        {
            // Reads and writes _prtEVMETOR, starting false.
            get { return PrintInfo._prtEVMETOR; }
            set { PrintInfo._prtEVMETOR = value; }
        }
        /// <summary>
        /// 收银软件供应商联系电话
        /// </summary>
        public static string PrtSoftTel
        {
            get { return PrintInfo._prtSoftTel; }
            set { PrintInfo._prtSoftTel = value; }
        }
        /// <summary>
        /// 是否有大中小类别汇总
        /// </summary>
        public static bool IsPrnTypeTotal
        {
            get { return _isPrnTypeTotal; }
            set { _isPrnTypeTotal = value; }
        }
        /// <summary>
        /// 是否打印备注信息
        /// </summary>
        public static bool IsPrnPayRemark
        {
            get { return _isPrnPayRemark; }
            set { _isPrnPayRemark = value; }
        }
        /// <summary>
        /// 打印长度
        /// </summary>
        public static int PrtLen
        {
            // Starts at 0 and accepts any int, with no check against the other widths.
            get { return PrintInfo._prtLen; }
            set { PrintInfo._prtLen = value; }
        }
        /// <summary>
        /// 商品项长度
        /// </summary>
        public static int ItemLen
        {
            // The column widths are stored independently; nothing here checks that item, quantity,
            // price and total widths add up to PrtLen.
            get { return PrintInfo._itemLen; }
            set { PrintInfo._itemLen = value; }
        }
        /// <summary>
        /// 商品数量长度
        /// </summary>
        public static int QtyLen
        {
            get { return PrintInfo._qtyLen; }
            set { PrintInfo._qtyLen = value; }
        }
        /// <summary>
        /// 商品价格长度
        /// </summary>
        public static int PrcLen
        {
            get { return PrintInfo._prcLen; }
            set { PrintInfo._prcLen = value; }
        }
        /// <summary>
        /// 合计金额长度
        /// </summary>
        public static int CntLen
        {
            get { return PrintInfo._cntLen; }
            set { PrintInfo._cntLen = value; }
        }
        /// <summary>
        /// 支付方式长度
        /// </summary>
        public static int PayWayLen
        {
            get { return PrintInfo._payWayLen; }
            set { PrintInfo._payWayLen = value; }
        }
        /// <summary>
        /// 找零长度
        /// </summary>
        public static int CoinLen
        {
            get { return PrintInfo._coinLen; }
            set { PrintInfo._coinLen = value; }
        }
        /// <summary>
        /// 支付金额长度
        /// </summary>
        public static int PayAmtLen
        {
            // Reads and writes _payLen; the property name differs from the field name.
            get { return PrintInfo._payLen; }
            set { PrintInfo._payLen = value; }
        }
        /// <summary>
        /// 备注长度
        /// </summary>
        public static int InfoLen
        {
            get { return PrintInfo._infoLen; }
            set { PrintInfo._infoLen = value; }
        }

        /// <summary>
        /// 是否打印储值卡卡号
        /// </summary>
        public static bool PrtSavCardNo
        {
            get { return _prtSavCardNo; }
            set { _prtSavCardNo = value; }
        }
        /// <summary>
        /// 是否打印储值卡持卡人
        /// </summary>
        public static bool PrtSavMan
        {
            get { return _prtSavMan; }
            set { _prtSavMan = value; }
        }
        /// <summary>
        /// 是否打印储值卡余额
        /// </summary>
        public static bool PrtSavRemainAmt
        {
            get { return _prtSavRemainAmt; }
            set { _prtSavRemainAmt = value; }
        }
        /// <summary>
        /// 是否打印会员卡卡号
        /// </summary>
        public static bool PrtVipNo
        {
            get { return _prtVipNo; }
            set { _prtVipNo = value; }
        }
        /// <summary>
        /// 是否显示会员卡卡号
        /// </summary>
        public static bool IsVipNoVisible
        {
            // Defaults to true, unlike every other flag here.
            get { return _isVipNoVisible; }
            set { _isVipNoVisible = value; }
        }
        /// <summary>
        /// 是否打印会员卡持卡人姓名
        /// </summary>
        public static bool PrtVipName
        {
            get { return _prtVipName; }
            set { _prtVipName = value; }
        }
        /// <summary>
        /// 是否打印会员卡使用次数
        /// </summary>
        public static bool PrtVipUseNum
        {
            get { return _prtVipUseNum; }
            set { _prtVipUseNum = value; }
        }
        /// <summary>
        /// 是否打印会员卡使用有效期
        /// </summary>
        public static bool PrtVipValiadDate
        {
            get { return _prtVipValiadDate; }
            set { _prtVipValiadDate = value; }
        }
        /// <summary>
        /// 是否打印会员卡联系地址
        /// </summary>
        public static bool PrtVipAddress
        {
            get { return _prtVipAddress; }
            set { _prtVipAddress = value; }
        }
        /// <summary>
        /// 是否打印会员卡联系电话
        /// </summary>
        public static bool PrtVipTel
        {
            get { return _prtVipTel; }
            set { _prtVipTel = value; }
        }
        /// <summary>
        /// 是否打印会员卡备注
        /// </summary>
        public static bool PrtVipMemo
        {
            get { return _prtVipMemo; }
            set { _prtVipMemo = value; }
        }
        /// <summary>
        /// 是否打印会员卡消费积分
        /// </summary>
        public static bool PrtVipConsumePoints
        {
            get { return _prtVipConsumePoints; }
            set { _prtVipConsumePoints = value; }
        }
        /// <summary>
        /// 是否打印会员卡可用积分
        /// </summary>
        public static bool PrtVipCurPoints
        {
            get { return _prtVipCurPoints; }
            set { _prtVipCurPoints = value; }
        }
        /// <summary>
        /// 是否打印购卡的营业部名称
        /// </summary>
        public static bool PrtVipSavBranchName
        {
            // Reads and writes _prtSavBranchName.
            get { return _prtSavBranchName; }
            set { _prtSavBranchName = value; }
        }
        /// <summary>
        /// 是否打印营业员明细
        /// </summary>
        public static bool PrtSaleManInDetail
        {
            get { return PrintInfo._prtSaleManInDetail; }
            set { PrintInfo._prtSaleManInDetail = value; }
        }

        /// <summary>
        /// 数量小数位数
        /// </summary>
        public static int QytDecDigts
        {
            // 0 until set; it is not derived from PrtQtyFormat.
            get { return PrintInfo._qytDecDigts; }
            set { PrintInfo._qytDecDigts = value; }
        }
        /// <summary>
        /// 是否打印单行折扣
        /// </summary>
        public static bool IsPromotionFlag
        {
            get { return PrintInfo._isPromotionFlag; }
            set { PrintInfo._isPromotionFlag = value; }
        }
        /// <summary>
        /// 是否打赠送的小计
        /// </summary>
        public static bool PrtRowDicount
        {
            get { return PrintInfo._prtRowDicount; }
            set { PrintInfo._prtRowDicount = value; }
        }
        /// <summary>
        /// Reads and writes _isPrintStudy; IsStudyFlag is a separate flag.
        /// </summary>
        public static bool IsPrintStudy
        {
            get { return _isPrintStudy; }
            set { _isPrintStudy = value; }
        }

        /// <summary>
        /// 是否自动换行
        /// </summary>
        public static bool AutoNewLine
        {
            // Reads and writes _autoNewLine, which starts false.
            get { return _autoNewLine; }
            set { _autoNewLine = value; }
        }


        #endregion
    }
}
