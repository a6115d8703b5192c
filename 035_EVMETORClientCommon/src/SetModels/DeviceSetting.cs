/*
 * Holds device configuration for receipt printing, bill QR-code printing, set-meal QR-code
 * printing, the cash drawer and the customer display, each value a get/set pair over a private
 * field or an auto-property. The bill-QR group (S prefix) and set-meal group (T prefix) mirror
 * each other field for field: an enable flag, device name, port, a Windows-printing switch with
 * printer name, font name and font size, and an IP address. The receipt group has the same fields
 * except the enable flag. Every private string field starts as string.Empty, while the three IP
 * properties stay null until assigned, and no setter checks its value.
 */
using EVMETOR.Middleware.Models;
namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 设备设置
    /// </summary>
    public class DeviceSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// Field initializers run before this body, so the font name set here replaces the empty
        /// initial value of _winPrintFontName; only the receipt group's font gets a default, and
        /// SWinPrintFontName and TWinPrintFontName stay empty.
        /// </summary>
        public DeviceSetting()
        {
            this.WinPrintFontName = "宋体";
        }

        #region 小票打印设备
        /// <summary>
        /// 打印机名称
        /// </summary>
        private string _printName = string.Empty;
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrintName
        {
            // Returns whatever was last assigned; the setter accepts null and empty alike, so
            // string.Empty is only the starting value and callers cannot rely on a non-null
            // result.
            get { return _printName; }
            set { _printName = value; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        private string _printPort = string.Empty;
        /// <summary>
        /// 端口
        /// </summary>
        public string PrintPort
        {
            // Name and port are stored independently; nothing here checks that they refer to the
            // same device or that the port text is well formed.
            get { return _printPort; }
            set { _printPort = value; }
        }
        /// <summary>
        /// 是否中文打印
        /// </summary>
        private bool _ifChinesePrint = true;
        /// <summary>
        /// 是否中文打印
        /// </summary>
        public bool IfChinesePrint
        {
            // The only flag in this class that starts true; every other bool field starts false.
            get { return _ifChinesePrint; }
            set { _ifChinesePrint = value; }
        }

        /// <summary> 
        /// 新加Win打印机设置
        /// </summary>
        private bool _selectWinPrint = false;
        /// <summary>
        /// Receipt-group counterpart of SelectSWinPrint and SelectTWinPrint; it starts false, and
        /// changing it leaves PrintName, PrintPort and the WinPrint fields untouched.
        /// </summary>
        public bool SelectWinPrint
        {
            get { return _selectWinPrint; }
            set { _selectWinPrint = value; }
        }

        /// <summary>
        /// 打印通升钱柜(钱箱)
        /// </summary>
        private bool _printCashBox = false;
        /// <summary>
        /// 打印通升钱柜(钱箱)
        /// </summary>
        public bool PrintCashBox
        {
            // Stored apart from the DrawerPort, DrawerOrd and DrawerOrdFile strings; setting one
            // does not change the others.
            get { return _printCashBox; }
            set { _printCashBox = value; }
        }

        /// <summary>
        /// windows系统打印机名称
        /// </summary>
        private string _winPrintName = string.Empty;
        /// <summary>
        /// windows系统打印机名称
        /// </summary>
        public string WinPrintName
        {
            // Can hold a value alongside PrintName; both are kept whichever way SelectWinPrint
            // points.
            get { return _winPrintName; }
            set { _winPrintName = value; }
        }

        /// <summary>
        /// 打印机字体名称
        /// </summary>
        private string _winPrintFontName = string.Empty;
        /// <summary>
        /// 打印机字体名称 
        /// </summary>
        public string WinPrintFontName
        {
            get { return _winPrintFontName; }
            set { _winPrintFontName = value; }
        }

        /// <summary>
        /// 打印机字体大小
        /// </summary>
        private string _winPrintFontSize = string.Empty;
        /// <summary>
        /// 打印机字体大小
        /// </summary>
        public string WinPrintFontSize
        {
            // The size is held as text and starts empty, the same as SWinPrintFontSize and
            // TWinPrintFontSize.
            get { return _winPrintFontSize; }
            set { _winPrintFontSize = value; }
        }
        #endregion

        #region 帐单二维码
        /// <summary>
        /// 是否打印帐单二维码
        /// </summary>
        private bool _sweepCodePrint = false;
        /// <summary>
        /// 是否打印帐单二维码
        /// </summary>
        public bool SweepCodePrint
        {
            // Starts false, so bill QR-code printing is off by default.
            get { return _sweepCodePrint; }
            set { _sweepCodePrint = value; }
        }

        /// <summary>
        /// 二维码打印机名称
        /// </summary>
        private string _sPrintName = string.Empty;
        /// <summary>
        /// 二维码打印机名称
        /// </summary>
        public string SPrintName
        {
            // From here on the S prefix marks the bill-QR copy of the matching receipt field.
            get { return _sPrintName; }
            set { _sPrintName = value; }
        }

        /// <summary>
        /// 二维码打印端口
        /// </summary>
        private string _sPrintPort = string.Empty;
        /// <summary>
        /// 二维码打印端口
        /// </summary>
        public string SPrintPort
        {
            get { return _sPrintPort; }
            set { _sPrintPort = value; }
        }

        /// <summary>
        /// 打印帐单二维码是否启用使用win打印
        /// </summary>
        private bool _selectSWinPrint = false;
        /// <summary>
        /// 打印帐单二维码是否启用使用win打印
        /// </summary>
        public bool SelectSWinPrint
        {
            get { return _selectSWinPrint; }
            set { _selectSWinPrint = value; }
        }

        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机名称
        /// </summary>
        private string _sWinPrintName = string.Empty;
        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机名称
        /// </summary>
        public string SWinPrintName
        {
            // Kept alongside SPrintName; both values survive a change of SelectSWinPrint.
            get { return _sWinPrintName; }
            set { _sWinPrintName = value; }
        }

        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机字体名称
        /// </summary>
        private string _sWinPrintFontName = string.Empty;
        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机字体名称
        /// </summary>
        public string SWinPrintFontName
        {
            get { return _sWinPrintFontName; }
            set { _sWinPrintFontName = value; }
        }

        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机字体大小
        /// </summary>
        private string _sWinPrintFontSize = string.Empty;
        /// <summary>
        /// 打印帐单二维码使用win打印的时候打印机字体大小
        /// </summary>
        public string SWinPrintFontSize
        {
            // Text, empty by default; no default font name or size is set for this group.
            get { return _sWinPrintFontSize; }
            set { _sWinPrintFontSize = value; }
        }
        /// <summary>
        /// 帐单二维码打印机IP设置(如果有IP设置这个属性，那先取这个IP值，没有再取端口；不能影响现有逻辑，同时考虑到小票打印机因为参数未设置，这3个参数有可能为空)
        /// </summary>
        public string SPrintIPAddress { get; set; }
        #endregion

        #region 套餐二维码
        /// <summary>
        /// 是否打印套餐二维码
        /// </summary>
        private bool _tweepCodePrint = false;
        /// <summary>
        /// 是否打印套餐二维码
        /// </summary>
        public bool TweepCodePrint
        {
            // Starts false; the T-prefixed fields below form the set-meal copy of the bill-QR
            // group.
            get { return _tweepCodePrint; }
            set { _tweepCodePrint = value; }
        }

        /// <summary>
        /// 套餐二维码打印机名称
        /// </summary>
        private string _tPrintName = string.Empty;
        /// <summary>
        /// 套餐二维码打印机名称
        /// </summary>
        public string TPrintName
        {
            get { return _tPrintName; }
            set { _tPrintName = value; }
        }

        /// <summary>
        /// 套餐二维码打印端口
        /// </summary>
        private string _tPrintPort = string.Empty;
        /// <summary>
        /// 套餐二维码打印端口
        /// </summary>
        public string TPrintPort
        {
            get { return _tPrintPort; }
            set { _tPrintPort = value; }
        }

        /// <summary>
        /// 打印套餐二维码是否启用使用win打印
        /// </summary>
        private bool _selectTWinPrint = false;
        /// <summary>
        /// 打印套餐二维码是否启用使用win打印
        /// </summary>
        public bool SelectTWinPrint
        {
            get { return _selectTWinPrint; }
            set { _selectTWinPrint = value; }
        }

        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机名称
        /// </summary>
        private string _tWinPrintName = string.Empty;
        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机名称
        /// </summary>
        public string TWinPrintName
        {
            get { return _tWinPrintName; }
            set { _tWinPrintName = value; }
        }

        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机字体名称
        /// </summary>
        private string _tWinPrintFontName = string.Empty;
        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机字体名称
        /// </summary>
        public string TWinPrintFontName
        {
            get { return _tWinPrintFontName; }
            set { _tWinPrintFontName = value; }
        }

        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机字体大小
        /// </summary>
        private string _tWinPrintFontSize = string.Empty;
        /// <summary>
        /// 打印套餐二维码使用win打印的时候打印机字体大小
        /// </summary>
        public string TWinPrintFontSize
        {
            get { return _tWinPrintFontSize; }
            set { _tWinPrintFontSize = value; }
        }
        /// <summary>
        /// 套餐打印机IP设置(如果有IP设置这个属性，那先取这个IP值，没有再取端口；不能影响现有逻辑，同时考虑到小票打印机因为参数未设置，这3个参数有可能为空)
        /// </summary>
        public string TPrintIPAddress { get; set; }
        #endregion

        #region 钱箱打印机
        /// <summary>
        /// 钱箱指令打印机
        /// </summary>
        private string _drawer = string.Empty;
        /// <summary>
        /// 钱箱指令打印机
        /// </summary>
        public string DrawerPort
        {
            // Backed by a field named _drawer; the property and field names differ but hold one
            // value.
            get { return _drawer; }
            set { _drawer = value; }
        }

        /// <summary>
        /// 通用USB端口T1、T2钱箱开启指令
        /// </summary>
        private string _drawerOrd = string.Empty;
        /// <summary>
        /// 通用USB端口T1、T2钱箱开启指令
        /// </summary>
        public string DrawerOrd
        {
            // Kept as raw text; no parsing or checking of the command happens here.
            get { return _drawerOrd; }
            set { _drawerOrd = value; }
        }

        /// <summary>
        /// 存放通用USB端口T1、T2钱箱指令行编译文件json
        /// </summary>
        private string _drawerOrdFile = string.Empty;
        /// <summary>
        /// 存放通用USB端口T1、T2钱箱指令行编译文件json
        /// </summary>
        public string DrawerOrdFile
        {
            // Holds only the file name or path as text; this class never opens or reads the file.
            get { return _drawerOrdFile; }
            set { _drawerOrdFile = value; }
        }

        #endregion

        #region 客显设备
        /// <summary>
        /// 端口
        /// </summary>
        private string _custdisPort = string.Empty;
        /// <summary>
        /// 端口
        /// </summary>
        public string CustdisPort
        {
            // Independent of every printer port above; nothing links the two.
            get { return _custdisPort; }
            set { _custdisPort = value; }
        }

        /// <summary>
        /// 客显设备名称
        /// </summary>
        private string _custdispName = string.Empty;
        /// <summary>
        /// 客显设备名称
        /// </summary>
        public string CustdispName
        {
            get { return _custdispName; }
            set { _custdispName = value; }
        }



        #endregion

        /// <summary>
        /// Read-only and fixed; the literal differs from those of AutoSetting, ScaleSetting,
        /// PhoneSetting and the other setting classes beside it, so no two share a name.
        /// </summary>
        public string LocalSettingName
        {
            get { return "DeviceSetting"; }
        }

        /// <summary>
        /// 小票打印机IP设置
        /// </summary>
        public string PrintIPAddress { get; set; }
    }
}
