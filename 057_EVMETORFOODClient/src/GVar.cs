/*
 * Holds client-wide settings as static fields behind static get/set properties: the login branch
 * and its parent, stock location, trade and property modes, regional branch, customer details,
 * display format strings and a few UI and printing switches. Each value starts from its field
 * initializer and changes only through its setter or, for the public fields, by direct assignment.
 * One copy is shared by every caller, with no locking, so a write is seen by every later read. The
 * format setters replace an empty or whitespace value with their own default.
 */
using System;
namespace EVMETOR.FOOD.Client
{
    /// <summary>
    /// 描述系统全局变量
    /// </summary>
    public static class GVar
    {
        private static string _sysVerNo = "0";
        /// <summary>
        /// The default of 50 is returned until a caller sets it; the setter accepts any int,
        /// including zero or negative values, without checking.
        /// </summary>
        private static int _maxQueryNum = 50;
        public static int MaxQueryNum
        {
            get { return _maxQueryNum; }
            set { _maxQueryNum = value; }
        }
        /// <summary>
        /// 当前程序的版本号
        /// </summary>
        public static string SysVerNo
        {
            get { return _sysVerNo; }
            set { _sysVerNo = value; }
        }
        private static string _branchUp = "";
        private static string _stockNo = "000001";
        private static string _tradeType = "0";
        private static string _property = "0";
        /// <summary>
        /// BranchNo and BranchName read and write these two fields, so the public names differ from
        /// the backing field names; the "000" default and the literal name apply until a branch is
        /// assigned.
        /// </summary>
        private static string _LoginBranchNo = "000";
        private static string _LoginBranchName = "总部";
        /// <summary>
        /// 加解密值
        /// </summary>
        private static string _CryptKeyValue = "CRYPT_KEY_PLACEHOLDER";
        /// <summary>
        /// 当前登录门店号
        /// </summary>
        public static string BranchNo
        {
            get { return _LoginBranchNo; }
            set { _LoginBranchNo = value; }
        }
        /// <summary>
        /// 当前登录门店名称
        /// </summary>
        public static string BranchName
        {
            get { return _LoginBranchName; }
            set { _LoginBranchName = value; }
        }
        /// <summary>
        /// 当前登录门店上级门店
        /// </summary>
        public static string BranchUp
        {
            get { return _branchUp; }
            set { _branchUp = value; }
        }
        /// <summary>
        /// 当前门店使用的库存地点编号
        /// </summary>
        public static string StockNo
        {
            get { return _stockNo; }
            set { _stockNo = value; }
        }
        /// <summary>
        /// 当前门店运营模式
        /// </summary>
        public static string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }
        /// <summary>
        /// 当前门店物业模式
        /// </summary>
        public static string Property
        {
            get { return _property; }
            set { _property = value; }
        }
        //当前门店类型（是否具备统计配送权限的门店）
        private static bool _is_tg_branch = false;

        /// <summary>
        /// Backed by _is_tg_branch; the GVar prefix names the same static field as an unqualified
        /// name would, and the flag stays false until set.
        /// </summary>
        public static bool Is_Tg_Branch
        {
            get { return GVar._is_tg_branch; }
            set { GVar._is_tg_branch = value; }
        }
        /// <summary>
        /// 加解密值
        /// </summary>
        public static string CryptKeyValue
        {
            get { return _CryptKeyValue; }
            set { _CryptKeyValue = value; }
        }

        private static string _CBranchAearNo = "";
        private static string _CBranchAearName = "";
        /// <summary>
        /// 当前区域中心辖区门店地址
        /// </summary>
        public static string CBranchAearNo
        {
            // CBranchAearNo and CBranchAearName both start empty and are set independently;
            // nothing here keeps the number and the name in step.
            get { return _CBranchAearNo; }
            set { _CBranchAearNo = value; }
        }
        
        /// <summary>
        /// 当前区域中心辖区门店名称
        /// </summary>
        public static string CBranchAearName
        {
            get { return _CBranchAearName; }
            set { _CBranchAearName = value; }
        }

        private static string _cusName = "";
        private static string _cusAddress = "";
        private static string _lockUserMessage = "";
        private static string _lockKey = "";
        private static string _serverIP = "127.0.0.1";
        private static string _localMac = "0";
        /// <summary>
        /// 客户名称
        /// </summary>
        public static string Cus_Name
        {
            get { return _cusName; }
            set { _cusName = value; }
        }
        /// <summary>
        /// 客户地址
        /// </summary>
        public static string Cus_Address
        {
            get { return _cusAddress; }
            set { _cusAddress = value; }
        }
        /// <summary>
        /// 日期格式
        /// </summary>
        private static string _dateFormat = "yyyy-MM-dd";
        public static string DateFormat
        {
            get { return _dateFormat; }
            set
            {
                // The value is stored first and checked second, so "" or "  " ends up as
                // "yyyy-MM-dd"; a null value reaches Trim after the field has been assigned, and
                // Trim on null throws NullReferenceException.
                _dateFormat = value;
                if (_dateFormat.Trim().Length == 0) _dateFormat = "yyyy-MM-dd";
            }
        }
        /// <summary>
        /// 日期时间格式
        /// </summary>
        private static string _dateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static string DateTimeFormat
        {
            get { return _dateTimeFormat; }
            set
            {
                // The same store-then-fallback rule as DateFormat, restoring "yyyy-MM-dd HH:mm:ss"
                // when the value trims to empty.
                _dateTimeFormat = value;
                if (_dateTimeFormat.Trim().Length == 0) _dateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            }
        }
        /// <summary>
        /// 数量显示格式
        /// </summary>
        private static string _numberFormat = "N2";
        /// <summary>
        /// N2 is the standard .NET numeric format with group separators and two decimals, so 1234.5
        /// shows as 1,234.50 under an English culture; a blank value falls back to N2 here, as it
        /// does for the price, amount and rate formats below.
        /// </summary>
        public static string NumberFormat
        {
            get { return _numberFormat; }
            set
            {
                _numberFormat = value;
                if (_numberFormat.Trim().Length == 0) _numberFormat = "N2";
            }
        }
        /// <summary>
        /// 价格显示格式
        /// </summary>
        private static string _priceFormat = "N2";
        public static string PriceFormat
        {
            get { return _priceFormat; }
            set
            {
                _priceFormat = value;
                if (_priceFormat.Trim().Length == 0) _priceFormat = "N2";
            }
        }
        /// <summary>
        /// 金额显示格式
        /// </summary>
        private static string _amountFormat = "N2";
        public static string AmountFormat
        {
            get { return _amountFormat; }
            set
            {
                _amountFormat = value;
                if (_amountFormat.Trim().Length == 0) _amountFormat = "N2";
            }
        }
        /// <summary>
        /// 比率显示格式
        /// </summary>
        private static string _rateFormat = "N2";
        public static string RateFormat
        {
            get { return _rateFormat; }
            set
            {
                _rateFormat = value;
                if (_rateFormat.Trim().Length == 0) _rateFormat = "N2";
            }
        }
        /// <summary>
        /// 客户联系电话
        /// </summary>
        public static string tel = "";
        /// <summary>
        /// Public field rather than property, so it is assigned directly with no setter logic; as a
        /// static bool it starts false.
        /// </summary>
        public static bool EnterToNextCell;
        private static bool _sheetPrintSelectPaperSize = false;
        /// <summary>
        /// It has no initializer, so Grant_amt_below returns null until set, while the other string
        /// settings here start as an empty string or a fixed default.
        /// </summary>
        private static string _grant_amt_below;
        public static bool SheetPrintSelectPaperSize
        {
            get { return _sheetPrintSelectPaperSize; }
            set { _sheetPrintSelectPaperSize = value; }
        }
        public static string Grant_amt_below
        {
            get { return _grant_amt_below; }
            set { _grant_amt_below= value; }
        }
    }
}
