/*
 * Keeps receipt-printing settings as process-wide static state: header and footer texts, flags for
 * which sale, store, staff and member details to print, number formats, column widths and logo
 * options. Each property only reads or writes one static field, with no validation or locking, so
 * a value set anywhere is seen by every reader until it is set again. Fields without an
 * initializer start at null, false or 0. WinPrinter reads WhoCallPrint, the two logo flags and the
 * two logo paths. It draws logos only when WhoCallPrint is "结算", then sets WhoCallPrint back to
 * string.Empty.
 */
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// As a static class it holds one copy of every setting per application domain, and
    /// initializers such as "0.00" and 10 take effect before the first member is used.
    /// </summary>
    public static class PrintInfo
    {
        #region FIELDS

        /// <summary>
        /// Title and the four TitleAlpha fields have no initializer, so they read null until
        /// assigned. Code that concatenates or measures them must allow for that.
        /// </summary>
        private static string _title;
        private static string _titleAlpha1;
        private static string _titleAlpha2;
        private static string _titleAlpha3;
        private static string _titleAlpha4;
        /// <summary>
        /// Exposed as PrtBigFont, not under a name matching this field.
        /// </summary>
        private static bool _prtOption;//是否打印机大字体打印
        /// <summary>
        /// Footer to Footer6 each back the property of the same name, and all start as null.
        /// </summary>
        private static string _footer;
        private static string _footer2;
        private static string _footer3;
        private static string _footer4;
        private static string _footer5;
        private static string _footer6;
        /// <summary>
        /// These three back PrtAllAmt, PrtNoSpec and PrtDisAmt, and all start false.
        /// </summary>
        private static bool _prtAllAmt;
        private static bool _prtNoSpec;
        private static bool _prtDisAmt;

        /// <summary>
        /// _posPrtChange backs PosPrtChange, while _posPrtChg backs PrtPayChg. The names are close,
        /// so check which one a change touches.
        /// </summary>
        private static bool _posPrtChange;
        private static bool _posPrtChg;
        private static bool _otherPayZh;
        private static bool _prtEVMETOR;
        /// <summary>
        /// Backs PrtSoftTel and starts null.
        /// </summary>
        private static string _prtSoftTel;
        /// <summary>
        /// Both empty-line counts start at 0, and their setters accept any int, negative values
        /// included.
        /// </summary>
        private static int _headEmptyLine = 0;
        private static int _footEmptyLine = 0;

        /// <summary>
        /// Each flag from here to _printSheetNo backs the Print property with the matching name and
        /// starts false.
        /// </summary>
        private static bool _printBranchNo;
        private static bool _printBranchName;
        private static bool _printStoreNo;
        private static bool _printStoreName;
        private static bool _printSaleManNo;
        private static bool _printSaleManName;
        private static bool _printCounterNo;
        private static bool _printCounterName;
        private static bool _printPosNo;
        private static bool _printPosName;
        private static bool _printOperNo;
        private static bool _printOperName;
        private static bool _printTime;
        /// <summary>
        /// Kept apart from _printTime, so either flag can be set without the other.
        /// </summary>
        private static bool _printTimeSecond;
        private static bool _printSheetNo;
      
        /// <summary>
        /// 是否有养生项目
        /// </summary>
        private static bool _isStudyFlag;
        /// <summary>
        /// 是否在明细中打印销售员项目
        /// </summary>
        private static bool _prtSaleManInDetail;
        
        /// <summary>
        /// 数量打印几位小数
        /// </summary>
        private static int _qytDecDigts;

        /// <summary>
        /// These four back IsPromotionFlag, PrtRowDicount, PrtItemSubNo and PrtItemSubName, and all
        /// start false.
        /// </summary>
        private static bool _isPromotionFlag;
        private static bool _prtRowDicount;
        private static bool _prtItemSubNo;
        private static bool _prtItemSubName;

        /// <summary>
        /// Unlike its neighbours this is a string, so it starts null rather than false.
        /// </summary>
        private static string _prtItemType;

        /// <summary>
        /// These back PrtCnLineFlag, PrtGifItemFlag and PrtSource, and all start false.
        /// </summary>
        private static bool _prtCnLineFlag;
        private static bool _prtGifItemFlag;
        private static bool _prtSource;

        /// <summary>
        /// The three formats start as "0.00", a .NET custom numeric format that gives two decimals.
        /// For example, 1.5 becomes "1.50" and 3 becomes "3.00".
        /// </summary>
        private static string _qtyFormat = "0.00";
        private static string _priceFormat = "0.00";
        private static string _totalFormat = "0.00";

        /// <summary>
        /// Starts at 10 and is exposed as PrtWinFontSize.
        /// </summary>
        private static int _prtWinFontSize = 10;
        /// <summary>
        /// Starts false. Its capital P differs from the other backing fields, but it is used the
        /// same way.
        /// </summary>
        private static bool _PrtRandomNum = false;

        /// <summary>
        /// WinPrinter draws the head logo only when this flag is true, HeadLogoPath is non-empty,
        /// that file exists and WhoCallPrint is "结算". IsPrnFootLogo works the same way with
        /// FootLogoPath.
        /// </summary>
        public static bool IsPrnHeadLogo { get; set; }
        public static bool IsPrnFootLogo { get; set; }
        /// <summary>
        /// The paths go to File.Exists and Image.FromFile, so a relative path is resolved against
        /// the process's current directory.
        /// </summary>
        private static string _headLogoPath;
        /// <summary>
        /// Both logo paths start null, which WinPrinter's IsNullOrEmpty check treats the same as an
        /// empty path.
        /// </summary>
        private static string _footLogoPath;

        /// <summary>
        /// 是否打印临时顾客备注
        /// </summary>
        public static bool IsPrnTmpCusMemo { get; set; }
        /// <summary>
        /// 是否打印临时顾客姓名
        /// </summary>
        public static bool IsPrnTmpCusName { get; set; }
        /// <summary>
        /// 是否打印临时顾客地址
        /// </summary>
        public static bool IsPrnTmpCusAddr { get; set; }

        #endregion

        #region 小票长度配置信息

        /// <summary>
        /// All width settings start at 0. PayAmtLen stores into _payLen, and nothing here checks
        /// that the column widths fit inside PrtLen.
        /// </summary>
        private static int _prtLen;
        private static int _itemLen;
        private static int _qtyLen;
        private static int _prcLen;
        private static int _cntLen;
        private static int _payWayLen;
        private static int _coinLen;
        private static int _payLen;
        private static int _infoLen;

        #endregion


        #region 会员信息

        /// <summary>
        /// These back PrtSavCardNo, PrtSavMan and PrtSavRemainAmt, and all start false.
        /// </summary>
        private static bool _prtSavCardNo;
        private static bool _prtSavMan;
        private static bool _prtSavRemainAmt;

        /// <summary>
        /// The flags from here to _prtSavBranchName start false. _prtSavBranchName is exposed as
        /// PrtVipSavBranchName.
        /// </summary>
        private static bool _prtVipNo;
        private static bool _prtVipName;
        private static bool _prtVipUseNum;
        private static bool _prtVipValiadDate;
        private static bool _prtVipAddress;
        private static bool _prtVipTel;
        private static bool _prtVipMemo;
        private static bool _prtVipConsumePoints;
        private static bool _prtVipCurPoints;
        private static bool _prtSavBranchName;

        /// <summary>
        /// _prnBankLast is an int starting at 5, while IsPrnBankLast is a separate bool
        /// auto-property. Setting one never changes the other.
        /// </summary>
        private static int _prnBankLast = 5;
        /// <summary>
        /// The only member setting here that starts true.
        /// </summary>
        private static bool _isVipNoVisible = true;
        public static bool IsPrnBankLast { get; set; }

        #endregion

        #region 打印单据
        /// <summary>
        /// IsPrtSalesMore and IsPrtShpSumAmt are public static fields rather than properties. They
        /// are read and written directly and start false.
        /// </summary>
        public static bool IsPrtSalesMore;

        public static bool IsPrtShpSumAmt;
        #endregion

        /// <summary>
        /// These back IsPrint_savcount, IsPrint_savcount_detail and IsPrintStudy. The explicit
        /// false on _isPrintStudy is the value it would have by default anyway.
        /// </summary>
        private static bool _isPrint_savcount;
        private static bool _isPrint_savcount_detail;
        private static bool _isPrintStudy = false;

        #region PROPERTIES

        /// <summary>
        /// Each property below forwards to its static field. The PrintInfo. prefix names this same
        /// class and changes nothing.
        /// </summary>
        public static string Title
        {
            get { return PrintInfo._title; }
            set { PrintInfo._title = value; }
        }

        public static string TitleAlpha1
        {
            get { return PrintInfo._titleAlpha1; }
            set { PrintInfo._titleAlpha1 = value; }
        }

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

        public static bool PrtBigFont
        {
            get { return PrintInfo._prtOption; }
            set { PrintInfo._prtOption = value; }
        }

        public static string Footer
        {
            get { return PrintInfo._footer; }
            set { PrintInfo._footer = value; }
        }

        public static string Footer2
        {
            get { return PrintInfo._footer2; }
            set { PrintInfo._footer2 = value; }
        }

        public static string Footer3
        {
            get { return PrintInfo._footer3; }
            set { PrintInfo._footer3 = value; }
        }

        public static string Footer4
        {
            get { return PrintInfo._footer4; }
            set { PrintInfo._footer4 = value; }
        }

        public static string Footer5
        {
            get { return PrintInfo._footer5; }
            set { PrintInfo._footer5 = value; }
        }

        public static string Footer6
        {
            get { return PrintInfo._footer6; }
            set { PrintInfo._footer6 = value; }
        }

        public static bool PrtAllAmt
        {
            get { return PrintInfo._prtAllAmt; }
            set { PrintInfo._prtAllAmt = value; }
        }

        public static bool PrtNoSpec
        {
            get { return PrintInfo._prtNoSpec; }
            set { PrintInfo._prtNoSpec = value; }
        }

        public static bool PrtDisAmt
        {
            get { return PrintInfo._prtDisAmt; }
            set { PrintInfo._prtDisAmt = value; }
        }

        public static bool PosPrtChange
        {
            get { return PrintInfo._posPrtChange; }
            set { PrintInfo._posPrtChange = value; }
        }

        public static bool PrtPayChg
        {
            get { return PrintInfo._posPrtChg; }
            set { PrintInfo._posPrtChg = value; }
        }

        public static bool OtherPayZh
        {
            get { return PrintInfo._otherPayZh; }
            set { PrintInfo._otherPayZh = value; }
        }
        public static bool PrtEVMETOR
        {
            get { return PrintInfo._prtEVMETOR; }
            set { PrintInfo._prtEVMETOR = value; }
        }
        public static string PrtSoftTel
        {
            get { return PrintInfo._prtSoftTel; }
            set { PrintInfo._prtSoftTel = value; }
        }
        /// <summary>
        /// 顶行空行行数
        /// </summary>
        public static int HeadEmptyLine
        {
            get { return PrintInfo._headEmptyLine; }
            set { PrintInfo._headEmptyLine = value; }
        }
        /// <summary>
        /// 底行空行行数
        /// </summary>
        public static int FootEmptyLine
        {
            get { return PrintInfo._footEmptyLine; }
            set { PrintInfo._footEmptyLine = value; }
        }
        public static bool PrintBranchNo
        {
            get { return PrintInfo._printBranchNo; }
            set { PrintInfo._printBranchNo = value; }
        }
        public static bool PrintBranchName
        {
            get { return PrintInfo._printBranchName; }
            set { PrintInfo._printBranchName = value; }
        }
        public static bool PrintStoreNo
        {
            get { return PrintInfo._printStoreNo; }
            set { PrintInfo._printStoreNo = value; }
        }
        public static bool PrintStoreName
        {
            get { return PrintInfo._printStoreName; }
            set { PrintInfo._printStoreName = value; }
        }
        public static bool PrintSaleManNo
        {
            get { return PrintInfo._printSaleManNo; }
            set { PrintInfo._printSaleManNo = value; }
        }
        public static bool PrintSaleManName
        {
            get { return PrintInfo._printSaleManName; }
            set { PrintInfo._printSaleManName = value; }
        }
        public static bool PrintCounterNo
        {
            get { return PrintInfo._printCounterNo; }
            set { PrintInfo._printCounterNo = value; }
        }
        public static bool PrintCounterName
        {
            get { return PrintInfo._printCounterName; }
            set { PrintInfo._printCounterName = value; }
        }
        public static bool PrintPosNo
        {
            get { return PrintInfo._printPosNo; }
            set { PrintInfo._printPosNo = value; }
        }
        public static bool PrintPosName
        {
            get { return PrintInfo._printPosName; }
            set { PrintInfo._printPosName = value; }
        }
        public static bool PrintOperNo
        {
            get { return PrintInfo._printOperNo; }
            set { PrintInfo._printOperNo = value; }
        }
        public static bool PrintOperName
        {
            get { return PrintInfo._printOperName; }
            set { PrintInfo._printOperName = value; }
        }
        public static bool PrintTime
        {
            // PrintTime and PrintTimeSecond are stored separately, so turning on seconds does not
            // turn on the time flag.
            get { return PrintInfo._printTime; }
            set { PrintInfo._printTime = value; }
        }
        public static bool PrintTimeSecond
        {
            get { return PrintInfo._printTimeSecond; }
            set { PrintInfo._printTimeSecond = value; }
        }
        public static bool PrintSheetNo
        {
            get { return PrintInfo._printSheetNo; }
            set { PrintInfo._printSheetNo = value; }
        }
    

        /// <summary>
        /// 是否有养生项目
        /// </summary>
        public static bool IsStudyFlag
        {
            // Has its own field, separate from IsPrintStudy, so setting one leaves the other
            // unchanged.
            get { return PrintInfo._isStudyFlag; }
            set { PrintInfo._isStudyFlag = value; }
        }

        /// <summary>
        /// 是否在明细中打印销售员项目
        /// </summary>
        public static bool PrtSaleManInDetail
        {
            get { return PrintInfo._prtSaleManInDetail; }
            set { PrintInfo._prtSaleManInDetail = value; }
        }
        
        /// <summary>
        ///数量打印几位小数
        /// </summary>
        public static int QytDecDigts
        {
            // Starts at 0 and is independent of PrtQtyFormat: changing the digit count does not
            // change that format string.
            get { return PrintInfo._qytDecDigts; }
            set { PrintInfo._qytDecDigts = value; }
        }

        public static bool IsPromotionFlag
        {
            get { return PrintInfo._isPromotionFlag; }
            set { PrintInfo._isPromotionFlag = value; }
        }

        public static bool PrtRowDicount
        {
            get { return PrintInfo._prtRowDicount; }
            set { PrintInfo._prtRowDicount = value; }
        }

        public static bool PrtItemSubNo
        {
            get { return PrintInfo._prtItemSubNo; }
            set { PrintInfo._prtItemSubNo = value; }
        }

        public static bool PrtItemSubName
        {
            get { return PrintInfo._prtItemSubName; }
            set { PrintInfo._prtItemSubName = value; }
        }

        public static string PrtItemType
        {
            get { return PrintInfo._prtItemType; }
            set { PrintInfo._prtItemType = value; }
        }

        public static bool PrtCnLineFlag
        {
            get { return PrintInfo._prtCnLineFlag; }
            set { PrintInfo._prtCnLineFlag = value; }
        }

        public static bool PrtGifItemFlag
        {
            get { return PrintInfo._prtGifItemFlag; }
            set { PrintInfo._prtGifItemFlag = value; }
        }

        public static bool PrtSource
        {
            get { return PrintInfo._prtSource; }
            set { PrintInfo._prtSource = value; }
        }

        /// <summary>
        /// Any string is stored as given, null and empty included. Its effect depends entirely on
        /// the code that formats numbers with it.
        /// </summary>
        public static string PrtQtyFormat
        {
            get { return _qtyFormat; }
            set { _qtyFormat = value; }
        }

        public static string PrtPriceFormat
        {
            get { return _priceFormat; }
            set { _priceFormat = value; }
        }

        public static string PrtTotalFormat
        {
            get { return _totalFormat; }
            set { _totalFormat = value; }
        }

        /// <summary>
        /// 窗口打印机打印字体大小
        /// </summary>
        public static int PrtWinFontSize
        {
            // The setter accepts any int, including 0 or negative values, and nothing here clamps
            // the size.
            get
            {
                return _prtWinFontSize;
            }
            set
            {
                _prtWinFontSize = value;
            }
            
        }

        /// <summary>
        /// 是否需要打印随机数
        /// </summary>
        public static bool PrtRandomNum
        {
            get { return _PrtRandomNum;  }
            set { _PrtRandomNum = value;  }
        }

        public static string HeadLogoPath
        {
            // No existence check happens on assignment; WinPrinter calls File.Exists each time it
            // prints.
            get { return PrintInfo._headLogoPath; }
            set { PrintInfo._headLogoPath = value; }
        }

        public static string FootLogoPath
        {
            get { return PrintInfo._footLogoPath; }
            set { PrintInfo._footLogoPath = value; }
        }
        #endregion


        #region 标签打印

        /// <summary>
        /// 标签打印改为窗口模式
        /// </summary>
        public static string WhoCallPrint { get; set; }

        #endregion


        #region 会员资料

        public static bool PrtSavCardNo
        {
            get { return PrintInfo._prtSavCardNo; }
            set { PrintInfo._prtSavCardNo = value; }
        }
        public static bool PrtSavMan
        {
            get { return PrintInfo._prtSavMan; }
            set { PrintInfo._prtSavMan = value; }
        }
        public static bool PrtSavRemainAmt
        {
            get { return PrintInfo._prtSavRemainAmt; }
            set { PrintInfo._prtSavRemainAmt = value; }
        }
        public static bool PrtVipNo
        {
            // PrtVipNo and IsVipNoVisible are separate settings: the first starts false and the
            // second true.
            get { return PrintInfo._prtVipNo; }
            set { PrintInfo._prtVipNo = value; }
        }
         
        public static bool IsVipNoVisible
        {
            get { return PrintInfo._isVipNoVisible; }
            set { PrintInfo._isVipNoVisible = value; }
        }

        public static bool PrtVipName
        {
            get { return PrintInfo._prtVipName; }
            set { PrintInfo._prtVipName = value; }
        }
        public static bool PrtVipUseNum
        {
            get { return PrintInfo._prtVipUseNum; }
            set { PrintInfo._prtVipUseNum = value; }
        }
        public static bool PrtVipValiadDate
        {
            get { return PrintInfo._prtVipValiadDate; }
            set { PrintInfo._prtVipValiadDate = value; }
        }
        public static bool PrtVipAddress
        {
            get { return PrintInfo._prtVipAddress; }
            set { PrintInfo._prtVipAddress = value; }
        }
        public static bool PrtVipTel
        {
            get { return PrintInfo._prtVipTel; }
            set { PrintInfo._prtVipTel = value; }
        }
        public static bool PrtVipMemo
        {
            get { return PrintInfo._prtVipMemo; }
            set { PrintInfo._prtVipMemo = value; }
        }
        public static bool PrtVipConsumePoints
        {
            get { return PrintInfo._prtVipConsumePoints; }
            set { PrintInfo._prtVipConsumePoints = value; }
        }
        public static bool PrtVipCurPoints
        {
            get { return PrintInfo._prtVipCurPoints; }
            set { PrintInfo._prtVipCurPoints = value; }
        }
        public static bool PrtVipSavBranchName
        {
            get { return PrintInfo._prtSavBranchName; }
            set { PrintInfo._prtSavBranchName = value; }
        }
        public static int PrnBankLast
        {
            get { return _prnBankLast; }
            set { _prnBankLast = value; }
        }

        #region  小票长度配置信息

        public static int PrtLen
        {
            get { return _prtLen; }
            set { _prtLen = value; }
        }

        public static int ItemLen
        {
            get { return _itemLen; }
            set { _itemLen = value; }
        }

        public static int QtyLen
        {
            get { return _qtyLen; }
            set { _qtyLen = value; }
        }

        public static int PrcLen
        {
            get { return _prcLen; }
            set { _prcLen = value; }
        }

        public static int CntLen
        {
            get { return _cntLen; }
            set { _cntLen = value; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public static int PayWayLen
        {
            get { return _payWayLen; }
            set { _payWayLen = value; }
        }
        /// <summary>
        /// 折扣类型
        /// </summary>
        public static int CoinLen
        {
            get { return _coinLen; }
            set { _coinLen = value; }
        }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public static int PayAmtLen
        {
            // Stores into _payLen, so search for that field name when tracing this width.
            get { return _payLen; }
            set { _payLen = value; }
        }
        /// <summary>
        /// 会员信息
        /// </summary>
        public static int InfoLen
        {
            get { return _infoLen; }
            set { _infoLen = value; }
        }

 
        #endregion

        #endregion

        #region 养生打印内容
        /// <summary>
        /// The count and detail flags are independent, so enabling the detail flag does not enable
        /// IsPrint_savcount.
        /// </summary>
        public static bool IsPrint_savcount
        {
            get { return PrintInfo._isPrint_savcount; }
            set { PrintInfo._isPrint_savcount = value; }
        }
        public static bool IsPrint_savcount_detail
        {
            get { return PrintInfo._isPrint_savcount_detail; }
            set { PrintInfo._isPrint_savcount_detail = value; }
        }
        #endregion

        #region 发票打印内容
        public static bool IsPrintStudy
        {
            get { return PrintInfo._isPrintStudy; }
            set { PrintInfo._isPrintStudy = value; }
        }
        #endregion
    }
}
