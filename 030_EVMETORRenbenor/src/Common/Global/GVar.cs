/*
 * Keeps the logged-in session's context as static state shared by the whole process: branch number
 * and name, upper branch, stock number, region, customer details, display formats, the query
 * paging size and a print option. Most properties pass straight through to private fields with
 * preset defaults, such as branch "000" and stock "000001". The six format setters differ: each
 * one stores the value and then swaps a blank or whitespace-only string for a fixed default, so a
 * format read after any set is never empty.
 */
using System;

namespace EVMETOR.Renbenor.Common.Global
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GVar
    {


        /// <summary>
        /// Reads "0" until something sets the database version.
        /// </summary>
        static private string _sysVerNo = "0";
        static private string _branchUp = "";
        /// <summary>
        /// 库房
        /// </summary>
        static string _stockNo = "000001";
        static string _tradeType = "0";
        static string _property = "0";
        /// <summary>
        /// 当前登录门店
        /// </summary>
        static string _LoginBranchNo = "000";
        /// <summary>
        /// 当前登录门店
        /// </summary>
        static string _LoginBranchName = "总部";
        /// <summary>
        /// 数据库连接字符串值加密密钥
        /// </summary>
        static string _CryptKeyValue = "CHANGEME";
        /// <summary>
        /// 当前登录门店下的大区
        /// </summary>
        private static string _CBranchAearNo = "";
        /// <summary>
        /// 当前登录门店下的大区名称
        /// </summary>
        private static string _CBranchAearName = "";
        /// <summary>
        /// 默认日期格式
        /// </summary>
        private static string _dateFormat = "";
        /// <summary>
        /// Customer name and address start empty; Cus_Name and Cus_Address return them with no
        /// checks.
        /// </summary>
        private static string _cusName = "";
        private static string _cusAddress = "";
        /// <summary>
        /// This starting pattern is the same one the DateTimeFormat setter falls back to for blank
        /// input.
        /// </summary>
        private static string _dateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// N2 is the standard .NET numeric format with group separators and two decimals; for
        /// example, 1234.5 shows as 1,234.50 under an en-US culture.
        /// </summary>
        private static string _numberFormat = "N2";
        private static string _priceFormat = "N2";
        private static string _amountFormat = "N2";
        private static string _rateFormat = "N2";

        /// <summary>电话</summary>
        public static string tel = "";


    

        /// <summary>
        /// 是否为弹出式打印
        /// </summary>
        static bool _sheetPrintSelectPaperSize = false;

       


        /// <summary>
        /// 报表查询最大的记录数，当记录数大于此数时，分页，否则当作一页
        /// </summary>
        private static int _maxQueryNum = 50;

        /// <summary>
        /// 最大查询数量
        /// </summary>
        public static int MaxQueryNum
        {
            // The value is stored as given; no lower bound is enforced, so zero or a negative
            // value passes through.
            get { return GVar._maxQueryNum; }
            set { GVar._maxQueryNum = value; }
        }
        /// <summary>
        /// database's version
        /// </summary>
        public static string SysVerNo
        {
            get
            {
                return _sysVerNo;
            }
            set
            {
                _sysVerNo = value;
            }
        }

        /// <summary>
        /// 数据库密码加密密钥
        /// </summary>
        public static string CryptKeyValue
        {
            get
            {
                return _CryptKeyValue;
            }
            set
            {
                _CryptKeyValue = value;
            }
        }

        /// <summary>
        /// LOGON IN BRANCH_NO
        /// </summary>
        public static string BranchNo
        {
            get
            {
                return GVar._LoginBranchNo;
            }
            set
            {
                // BranchNo and BranchName use separate fields, so setting one leaves the other
                // unchanged.
                GVar._LoginBranchNo = value;
            }
        }


        /// <summary>
        /// LOGON IN BRANCH_NAME
        /// </summary>
        public static string BranchName
        {
            get
            {
                return GVar._LoginBranchName;
            }
            set
            {
                GVar._LoginBranchName = value;
            }
        }

        /// <summary>
        /// branch's upper branch no
        /// </summary>
        public static string BranchUp
        {
            get
            {
                return _branchUp;
            }
            set
            {
                _branchUp = value;
            }
        }
        /// <summary>
        /// stock no of normal branch
        /// </summary>
        public static string StockNo
        {
            get
            {
                // Starts as "000001" rather than empty, so a read before anything sets it returns
                // that stock number.
                return _stockNo;
            }
            set
            {
                _stockNo = value;
            }
        }


        public static string TradeType
        {
            get
            {
                return _tradeType;
            }
            set
            {
                _tradeType = value;
            }
        }

        public static string Property
        {
            get
            {
                return _property;
            }
            set
            {
                _property = value;
            }
        }
        /// <summary>
        /// 当前登录门店是否为团购门店
        /// </summary>
        static bool _is_tg_branch = false;

        public static bool Is_Tg_Branch
        {
            get
            {
                // Reads false until set.
                return _is_tg_branch;
            }
            set
            {
                _is_tg_branch = value;
            }
        }

        public static string Cus_Name
        {
            get
            {
                return _cusName;
            }
            set
            {
                _cusName = value;
            }
        }

        public static string Cus_Address
        {
            get
            {
                return _cusAddress;
            }
            set
            {
                _cusAddress = value;
            }
        }

        public static string DateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                // Trim is called on the new value, so assigning null throws
                // NullReferenceException. A whitespace-only value such as "  " is replaced by
                // yyyy-MM-dd, while any other value is stored untrimmed.
                if (_dateFormat.Trim().Length == 0)
                {
                    _dateFormat = "yyyy-MM-dd";
                }
            }
        }

        public static string DateTimeFormat
        {
            get
            {
                return _dateTimeFormat;
            }
            set
            {
                _dateTimeFormat = value;
                // Uses the same blank-to-default rule as DateFormat, here falling back to the
                // field's starting pattern.
                if (_dateTimeFormat.Trim().Length == 0)
                {
                    _dateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                }
            }
        }

        public static string NumberFormat
        {
            get
            {
                return _numberFormat;
            }
            set
            {
                _numberFormat = value;
                // Blank input falls back to N2, the same as the starting value; RateFormat,
                // PriceFormat and AmountFormat below repeat this rule with the same default.
                if (_numberFormat.Trim().Length == 0)
                {
                    _numberFormat = "N2";
                }
            }
        }

        public static string RateFormat
        {
            get
            {
                return _rateFormat;
            }
            set
            {
                _rateFormat = value;
                if (_rateFormat.Trim().Length == 0)
                {
                    _rateFormat = "N2";
                }
            }
        }

        public static string PriceFormat
        {
            get
            {
                return _priceFormat;
            }
            set
            {
                _priceFormat = value;
                if (_priceFormat.Trim().Length == 0)
                {
                    _priceFormat = "N2";
                }
            }
        }

        public static string AmountFormat
        {
            get
            {
                return _amountFormat;
            }
            set
            {
                _amountFormat = value;
                if (_amountFormat.Trim().Length == 0)
                {
                    _amountFormat = "N2";
                }
            }
        }

        /// <summary>
        /// 当前登录门店下的大区
        /// </summary>
        public static string CBranchAearNo
        {
            get
            {
                return _CBranchAearNo;
            }
            set
            {
                _CBranchAearNo = value;
            }
        }
        /// <summary>
        /// 当前登录门店下的大区名称
        /// </summary>
        public static string CBranchAearName
        {
            get
            {
                return _CBranchAearName;
            }
            set
            {
                _CBranchAearName = value;
            }
        }

        /// <summary>
        /// 报表打印是否为弹出式打印
        /// </summary>
        public static bool SheetPrintSelectPaperSize
        {
            get
            {
                return _sheetPrintSelectPaperSize;
            }
            set
            {
                _sheetPrintSelectPaperSize = value;
            }
        }

        /// <summary>
        /// Held as a string rather than a number, and null until first set.
        /// </summary>
        static string _grant_amt_below;
        /// <summary>
        /// 代金券面额（以下）
        /// </summary>
        public static string Grant_amt_below
        {
            get { return _grant_amt_below; }
            set { _grant_amt_below = value; }
        }


    }
}
