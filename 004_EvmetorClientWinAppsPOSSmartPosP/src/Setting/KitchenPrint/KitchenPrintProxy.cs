/*
 * Holds the kitchen-printing settings and turns sale items into printed kitchen tickets. The
 * settings are properties that read from or write to system parameters on every access. KitPrint
 * either forwards the order to the master register or copies it and runs KitPrint_Do: inline in
 * preview mode, otherwise on a background task. KitPrint_Do filters the items, matches them to
 * print schemes from the local store (or to schemes built from the numbered printer settings) and
 * splits them by scheme and bill type into tickets for AddKitModel. AddKitModel queues each ticket
 * in a static list and starts a worker per printer IP or name, which formats it through PrintHead,
 * PrintRowContent and PrintEnd using the options in KitchenMoreModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.KitchenPrint;
using Evmetor.Client.WinApps.POS.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.LoginIn;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.Common.Pos;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SQLite;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Printer;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintPreView;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.TableType;
using System.Diagnostics;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.WebService;
using Newtonsoft.Json.Linq;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 厨打方案
    /// </summary>
    public class KitchenPrintProxy
    {
        #region 字段
        //1号普通打印机
        private bool _enable;
        /// <summary>
        /// These backing fields are overwritten by their property getters on every read, so each
        /// holds only the last value fetched from system parameters; the methods in this class read
        /// the properties, not these fields, so assigning a field directly has no effect on
        /// printing.
        /// </summary>
        private bool _isPrintTotalDishBill;
        private bool _isOneDishOneBill;
        private bool _isDishDispatch;

        private bool _isPrintAmount;
        //厨打为一下配置
        private bool m_isMergeSameItemKit;
        private bool m_isSameItemKit;
        private bool m_isChangeTableNotPrintItems;
        private bool m_isPrintWaitItems;
        private bool _isOnlyUseIpPrinter;
        private string _kitchenIP1;
        private string _kitchenPort1;

        //2号普通打印机

        private string _kitchenIP2;
        private string _kitchenPort2;

        //3号普通打印机
        private string _kitchenIP3;
        private string _kitchenPort3;

        //4号普通打印机
        private string _kitchenIP4;
        private string _kitchenPort4;

        //总单打印机
        private string _kitListIP;
        private string _kitListPort;

        private string _kitchenPaperWidth1;
        private string _kitchenPrintQty1;
        private string _kitchenPaperWidth2;
        private string _kitchenPrintQty2;
        private string _kitchenPaperWidth3;
        private string _kitchenPrintQty3;
        private string _kitchenPaperWidth4;
        private string _kitchenPrintQty4;
        private string _kitchenPaperWidth5;
        private string _kitchenPrintQty5;
        private string _kitchenPaperWidth6;
        private string _kitchenPrintQty6;
        private string _kitchenPaperWidth7;
        private string _kitchenPrintQty7;
        private string _kitchenPaperWidth8;
        private string _kitchenPrintQty8;
        private string _kitchenPrintModel9;
        private string _kitchenPaperWidth9;
        private string _kitchenPrintQty9;
        private string _kitListPaperWidth;

        private string _kitListPrintQty;
        private string _kitListPrintItemUnit;

        private bool m_isPrintPreView;
        private PrintContentData m_printContentData;

        /// <summary>
        /// Static hook shared by every instance: after a ticket fails to print, PrintTaskFuc calls
        /// it with the failed ticket and prints the ticket again for as long as it returns true;
        /// while it is null a failed ticket is dropped after one attempt.
        /// </summary>
        public static Func<KitPrintModel, bool> ReTryPrintTask;

        /// <summary>
        /// Extra ticket options (which header and tail lines to print, and their font size names);
        /// the constructor fills it from system parameters via GetAll, the formatting methods read
        /// it on every ticket, and SaveBillBaseMore writes it back.
        /// </summary>
        private KitchenMoreModel m_kitchenMoreModell = new KitchenMoreModel();
        private Encoding m_encoding = System.Text.Encoding.GetEncoding("GB2312");
        #endregion

        #region 属性

        /// <summary>
        /// Read once per instance, falling back to "1" when any link in the config chain is null.
        /// With "1", GetItemHead prefixes a waiting-for-call item's row with a marker; with "2",
        /// KitPrint_Do appends a text to that item's memo instead.
        /// </summary>
        string m_printWaitItemType = EasyConfigCy.Instance?.Config?.environmentConfig?.PrintWaitItemType ?? "1";

        public KitchenPrintProxy()
        {
            // GetAll reads the ticket options by the logged-in tenant id, so
            // SysEnvironment.LoginData must already be filled when an instance is created.
            GetAll();
        }

        /// <summary>
        /// 开启厨打
        /// </summary>
        public bool Enable
        {
            get
            {
                // Only the master register reads the stored flag; on any other register the getter
                // reports false whatever is stored, and KitPrint then forwards the order to the
                // master register instead of printing locally.
                if (new SQLiteSyncSaleProxy().IsMasterPos)
                {
                    _enable = SystemParmProxy.GetValue("isKitchenPrint", "0") == "1" ? true : false;
                }
                else//子POS
                {
                    _enable = false;
                }
                return _enable;
            }
            set
            {
                _enable = value;
                // The setter stores "1" or "0" on every register, but on a non-master register the
                // getter keeps returning false.
                SystemParmProxy.SetValue("isKitchenPrint", value ? "1" : "0");
            }
        }
        /// <summary>
        /// 是否打印总单
        /// </summary>
        public bool IsPrintTotalDishBill
        {
            get
            {
                // Each flag is stored as the text "1" or "0"; any stored value other than "1",
                // including an empty one, reads as false, and a missing key reads as the default
                // "0".
                _isPrintTotalDishBill = SystemParmProxy.GetValue("IsPrintTotalDishBill", "0") == "1" ? true : false; ;
                return _isPrintTotalDishBill;
            }
            set { _isPrintTotalDishBill = value; SystemParmProxy.SetValue("IsPrintTotalDishBill", value ? "1" : "0"); }
        }
        /// <summary>
        /// 是否一单一菜
        /// </summary>
        public bool IsOneDishOneBill
        {
            get
            {
                _isOneDishOneBill = SystemParmProxy.GetValue("IsOneDishOneBill", "0") == "1" ? true : false;
                return _isOneDishOneBill;
            }
            set { _isOneDishOneBill = value; SystemParmProxy.SetValue("IsOneDishOneBill", value ? "1" : "0"); }
        }

        /// <summary>
        /// 是否一菜一联派菜单
        /// </summary>
        public bool IsDishDispatch
        {
            get
            {
                _isDishDispatch = SystemParmProxy.GetValue("IsDishDispatch", "0") == "1" ? true : false;
                return _isDishDispatch;
            }
            set { _isDishDispatch = value; SystemParmProxy.SetValue("IsDishDispatch", value ? "1" : "0"); }
        }
        /// <summary>
        /// 是否自动打印菜品价格
        /// </summary>
        public bool IsPrintAmount
        {
            get { _isPrintAmount = SystemParmProxy.GetValue("IsPrintAmount", "0") == "1" ? true : false; ; return _isPrintAmount; }
            set { _isPrintAmount = value; SystemParmProxy.SetValue("IsPrintAmount", value ? "1" : "0"); }
        }
        /// <summary>
        /// 是否打印相同菜品合并厨打
        /// </summary>
        public bool IsMergeSameItemKit
        {
            get { m_isMergeSameItemKit = SystemParmProxy.GetValue("IsMergeSameItemKit", "0") == "1" ? true : false; ; return m_isMergeSameItemKit; }
            set { m_isMergeSameItemKit = value; SystemParmProxy.SetValue("IsMergeSameItemKit", value ? "1" : "0"); }
        }
        /// <summary>
        /// 多菜厨打时是否合并套餐
        /// </summary>
        public bool IsSameItemKit
        {
            get { m_isSameItemKit = SystemParmProxy.GetValue("IsSameItemKit", "0") == "1" ? true : false; ; return m_isSameItemKit; }
            set { m_isSameItemKit = value; SystemParmProxy.SetValue("IsSameItemKit", value ? "1" : "0"); }
        }

        /// <summary>
        /// 是否打印待叫菜品加菜单和催菜单
        /// </summary>
        public bool IsPrintWaitItems
        {
            get { m_isPrintWaitItems = SystemParmProxy.GetValue("IsPrintWaitItems", "0") == "1" ? true : false; ; return m_isPrintWaitItems; }
            set { m_isPrintWaitItems = value; SystemParmProxy.SetValue("IsPrintWaitItems", value ? "1" : "0"); }
        }


        /// <summary>
        /// 转桌是否打印与原桌相同方案后厨菜品
        /// </summary>
        public bool IsChangeTableNotPrintItems
        {
            get { m_isChangeTableNotPrintItems = SystemParmProxy.GetValue("IsChangeTableNotPrintItems", "0") == "1" ? true : false; ; return m_isChangeTableNotPrintItems; }
            set { m_isChangeTableNotPrintItems = value; SystemParmProxy.SetValue("IsChangeTableNotPrintItems", value ? "1" : "0"); }
        }

        public KitchenMoreModel KitchenMoreModel
        {
            get { return m_kitchenMoreModell; }
            set { m_kitchenMoreModell = value; }
        }
      

        /// <summary>
        /// 是否单纯使用ip打印机
        /// </summary>
        public bool IsOnlyUseIpPrinter
        {
            // Unlike the other flags this one defaults to "1", so with no stored value it reads as
            // true.
            get { _isOnlyUseIpPrinter = SystemParmProxy.GetValue("IsOnlyUseIpPrinter", "1") == "1" ? true : false; ; return _isOnlyUseIpPrinter; }
            set { _isOnlyUseIpPrinter = value; SystemParmProxy.SetValue("IsOnlyUseIpPrinter", value ? "1" : "0"); }
        }

        #region 一号打印机

        /// <summary>
        /// 厨房打印机
        /// </summary>
        public string KitchenPrinterName1
        {
            get
            {
                // The default names here and for printers two to nine are the nine names
                // CheckPrinterName treats as defaults; PrintHead adds a scheme's name to the
                // ticket title only after it has been changed from one of them.
                return SystemParmProxy.GetValue("KitchenPrinterName1", "打印机一");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName1", value ?? "");
            }
        }
        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP1
        {
            // Printer one uses the keys without a number ("KitchenIP", "KitchenPort",
            // "KitchenPaperWidth", "KitchenPrintQty"); printers two to nine append their number to
            // the key.
            get { _kitchenIP1 = SystemParmProxy.GetValue("KitchenIP", ""); return _kitchenIP1; }
            set { _kitchenIP1 = value; SystemParmProxy.SetValue("KitchenIP", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort1
        {
            get
            {
                // The port is kept as text and defaults to "9100"; GetChannelInitParam parses the
                // scheme's copy with int.Parse, so a value that is not an integer sends the ticket
                // through its catch block to printer one's settings.
                _kitchenPort1 = SystemParmProxy.GetValue("KitchenPort", "9100");
                return _kitchenPort1;
            }
            set { _kitchenPort1 = value; SystemParmProxy.SetValue("KitchenPort", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth1
        {
            // The paper width is kept as a label; PrinterByte maps "58mm" to 32 characters per
            // line, "76mm" to 38 and any other text to 42.
            get { _kitchenPaperWidth1 = SystemParmProxy.GetValue("KitchenPaperWidth", "58mm"); return _kitchenPaperWidth1; }
            set { _kitchenPaperWidth1 = value; SystemParmProxy.SetValue("KitchenPaperWidth", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty1
        {
            // The copy count is kept as text and turned into a number with Convert.ToInt32 when
            // GetOldKitchenPrintSchemes builds the schemes, so it must hold an integer; the number
            // of copies sets how often PrintKitItemSheet repeats the ticket.
            get { _kitchenPrintQty1 = SystemParmProxy.GetValue("KitchenPrintQty", "1"); return _kitchenPrintQty1; }
            set { _kitchenPrintQty1 = value; SystemParmProxy.SetValue("KitchenPrintQty", value ?? ""); }
        }

        #endregion

        #region 二号打印机
        /// <summary>
        /// Printer two's settings can be read and written like the others, but
        /// GetOldKitchenPrintSchemes builds no scheme from them; its list goes from scheme "1"
        /// straight to "3".
        /// </summary>
        public string KitchenPrinterName2
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName2", "打印机二");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName2", value ?? "");
            }
        }
        /// <summary>
        /// 厨打打印机IP2
        /// </summary>
        public string KitchenIP2
        {
            get { _kitchenIP2 = SystemParmProxy.GetValue("KitchenIP2", ""); return _kitchenIP2; }
            set { _kitchenIP2 = value; SystemParmProxy.SetValue("KitchenIP2", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort2
        {
            get
            {
                _kitchenPort2 = SystemParmProxy.GetValue("KitchenPort2", "9100");
                return _kitchenPort2;
            }
            set { _kitchenPort2 = value; SystemParmProxy.SetValue("KitchenPort2", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth2
        {
            get { _kitchenPaperWidth2 = SystemParmProxy.GetValue("KitchenPaperWidth2", "58mm"); return _kitchenPaperWidth2; }
            set { _kitchenPaperWidth2 = value; SystemParmProxy.SetValue("KitchenPaperWidth2", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty2
        {
            get { _kitchenPrintQty2 = SystemParmProxy.GetValue("KitchenPrintQty2", "1"); return _kitchenPrintQty2; }
        set { _kitchenPrintQty2 = value; SystemParmProxy.SetValue("KitchenPrintQty2", value ?? ""); }
        }
        #endregion

        #region 三号打印机
        /// <summary>
        /// 厨房打印机3
        /// </summary>
        public string KitchenPrinterName3
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName3", "打印机三");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName3", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP3
        {
            get { _kitchenIP3 = SystemParmProxy.GetValue("KitchenIP3", ""); return _kitchenIP3; }
            set { _kitchenIP3 = value; SystemParmProxy.SetValue("KitchenIP3", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort3
        {
            get
            {
                _kitchenPort3 = SystemParmProxy.GetValue("KitchenPort3", "9100");
                return _kitchenPort3;
            }
            set { _kitchenPort3 = value; SystemParmProxy.SetValue("KitchenPort3", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth3
        {
            get { _kitchenPaperWidth3 = SystemParmProxy.GetValue("KitchenPaperWidth3", "58mm"); return _kitchenPaperWidth3; }
            set { _kitchenPaperWidth3 = value; SystemParmProxy.SetValue("KitchenPaperWidth3", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty3
        {
            get { _kitchenPrintQty3 = SystemParmProxy.GetValue("KitchenPrintQty3", "1"); return _kitchenPrintQty3; }
            set { _kitchenPrintQty3 = value; SystemParmProxy.SetValue("KitchenPrintQty3", value ?? ""); }
        }

        #endregion

        #region 四号打印机
        /// <summary>
        /// 厨房打印机4
        /// </summary>
        public string KitchenPrinterName4
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName4", "打印机四");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName4", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP4
        {
            get { _kitchenIP4 = SystemParmProxy.GetValue("KitchenIP4", ""); return _kitchenIP4; }
            set { _kitchenIP4 = value; SystemParmProxy.SetValue("KitchenIP4", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort4
        {
            get
            {
                _kitchenPort4 = SystemParmProxy.GetValue("KitchenPort4", "9100");
                return _kitchenPort4;
            }
            set { _kitchenPort4 = value; SystemParmProxy.SetValue("KitchenPort4", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth4
        {
            get { _kitchenPaperWidth4 = SystemParmProxy.GetValue("KitchenPaperWidth4", "58mm"); return _kitchenPaperWidth4; }
            set { _kitchenPaperWidth4 = value; SystemParmProxy.SetValue("KitchenPaperWidth4", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty4
        {
            get { _kitchenPrintQty4 = SystemParmProxy.GetValue("KitchenPrintQty4", "1"); return _kitchenPrintQty4; }
            set { _kitchenPrintQty4 = value; SystemParmProxy.SetValue("KitchenPrintQty4", value ?? ""); }
        }

        #endregion

        #region 五号打印机

        /// <summary>
        /// 厨房打印机5
        /// </summary>
        public string KitchenPrinterName5
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName5", "打印机五");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName5", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP5
        {
            // Printers five to eight read and write their IP and port straight from system
            // parameters without a backing field; the stored keys and defaults follow the same
            // pattern as printers two to four.
            get { return SystemParmProxy.GetValue("KitchenIP5", ""); }
            set { SystemParmProxy.SetValue("KitchenIP5", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort5
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPort5", "9100");
            }
            set { SystemParmProxy.SetValue("KitchenPort5", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth5
        {
            get { _kitchenPaperWidth5 = SystemParmProxy.GetValue("KitchenPaperWidth5", "58mm"); return _kitchenPaperWidth5; }
            set { _kitchenPaperWidth5 = value; SystemParmProxy.SetValue("KitchenPaperWidth5", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty5
        {
            get { _kitchenPrintQty5 = SystemParmProxy.GetValue("KitchenPrintQty5", "1"); return _kitchenPrintQty5; }
            set { _kitchenPrintQty5 = value; SystemParmProxy.SetValue("KitchenPrintQty5", value ?? ""); }
        }


        #endregion


        #region 6号打印机

        /// <summary>
        /// 厨房打印机6
        /// </summary>
        public string KitchenPrinterName6
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName6", "打印机六");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName6", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP6
        {
            get { return SystemParmProxy.GetValue("KitchenIP6", ""); }
            set { SystemParmProxy.SetValue("KitchenIP6", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort6
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPort6", "9100");
            }
            set { SystemParmProxy.SetValue("KitchenPort6", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth6
        {
            get { _kitchenPaperWidth6 = SystemParmProxy.GetValue("KitchenPaperWidth6", "58mm"); return _kitchenPaperWidth6; }
            set { _kitchenPaperWidth6 = value; SystemParmProxy.SetValue("KitchenPaperWidth6", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty6
        {
            get { _kitchenPrintQty6 = SystemParmProxy.GetValue("KitchenPrintQty6", "1"); return _kitchenPrintQty6; }
            set { _kitchenPrintQty6 = value; SystemParmProxy.SetValue("KitchenPrintQty6", value ?? ""); }
        }

        #endregion


        #region 7号打印机

        /// <summary>
        /// 厨房打印机7
        /// </summary>
        public string KitchenPrinterName7
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName7", "打印机七");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName7", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP7
        {
            get { return SystemParmProxy.GetValue("KitchenIP7", ""); }
            set { SystemParmProxy.SetValue("KitchenIP7", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort7
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPort7", "9100");
            }
            set { SystemParmProxy.SetValue("KitchenPort7", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth7
        {
            get { _kitchenPaperWidth7 = SystemParmProxy.GetValue("KitchenPaperWidth7", "58mm"); return _kitchenPaperWidth7; }
            set { _kitchenPaperWidth7 = value; SystemParmProxy.SetValue("KitchenPaperWidth7", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty7
        {
            get { _kitchenPrintQty7 = SystemParmProxy.GetValue("KitchenPrintQty7", "1"); return _kitchenPrintQty7; }
            set { _kitchenPrintQty7 = value; SystemParmProxy.SetValue("KitchenPrintQty7", value ?? ""); }
        }

        #endregion

        #region 8号打印机

        /// <summary>
        /// 厨房打印机8
        /// </summary>
        public string KitchenPrinterName8
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName8", "打印机八");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName8", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public string KitchenIP8
        {
            get { return SystemParmProxy.GetValue("KitchenIP8", ""); }
            set { SystemParmProxy.SetValue("KitchenIP8", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印机Port
        /// </summary>
        public string KitchenPort8
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPort8", "9100");
            }
            set { SystemParmProxy.SetValue("KitchenPort8", value ?? ""); }
        }
        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth8
        {
            get { _kitchenPaperWidth8 = SystemParmProxy.GetValue("KitchenPaperWidth8", "58mm"); return _kitchenPaperWidth8; }
            set { _kitchenPaperWidth8 = value; SystemParmProxy.SetValue("KitchenPaperWidth8", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty8
        {
            get { _kitchenPrintQty8 = SystemParmProxy.GetValue("KitchenPrintQty8", "1"); return _kitchenPrintQty8; }
            set { _kitchenPrintQty8 = value; SystemParmProxy.SetValue("KitchenPrintQty8", value ?? ""); }
        }

        #endregion


        #region 9号打印机

        /// <summary>
        /// 厨房打印机9
        /// </summary>
        public string KitchenPrinterName9
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenPrinterName9", "打印机九");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName9", value ?? "");
            }
        }

        /// <summary>
        /// Printer nine has no IP or port: this is the name of a Windows printer, and
        /// GetOldKitchenPrintSchemes gives scheme "9" the WinDriver printer type so that the name
        /// is used to reach the printer.
        /// </summary>
        public string KitchenDrive9
        {
            get
            {
                return SystemParmProxy.GetValue("KitchenDrive9", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenDrive9", value ?? "");
            }
        }

        public string KitchenPrintModel9
        {
            get
            {
                // Stored as "0" by default; GetOldKitchenPrintSchemes maps "1" to
                // WinPrintModel.NotWordWide and any other value to WinPrintModel.NotWord for
                // scheme nine.
                _kitchenPrintModel9 = SystemParmProxy.GetValue("KitchenPrintModel9", "0");
                return _kitchenPrintModel9;
            }
            set
            {
                _kitchenPrintModel9 = value;
                SystemParmProxy.SetValue("KitchenPrintModel9", value ?? "");
            }
        }

        /// <summary>
        /// 厨打打印纸宽
        /// </summary>
        public string KitchenPaperWidth9
        {
            get { _kitchenPaperWidth9 = SystemParmProxy.GetValue("KitchenPaperWidth9", "58mm"); return _kitchenPaperWidth9; }
            set { _kitchenPaperWidth9 = value; SystemParmProxy.SetValue("KitchenPaperWidth9", value ?? ""); }
        }
        /// <summary>
        /// 厨打份数
        /// </summary>
        public string KitchenPrintQty9
        {
            get { _kitchenPrintQty9 = SystemParmProxy.GetValue("KitchenPrintQty9", "1"); return _kitchenPrintQty9; }
            set { _kitchenPrintQty9 = value; SystemParmProxy.SetValue("KitchenPrintQty9", value ?? ""); }
        }

        #endregion

        /// <summary>
        /// 厨打菜单名称
        /// </summary>
        public string KitListPrinterName
        {
            get
            {
                // The KitList settings describe the printer for the kitchen total bill;
                // GetChannelInitParam reads them for KitPrintType.TotalKitBill and ignores any
                // scheme, so the total bill goes to this printer whichever schemes the items
                // matched.
                return SystemParmProxy.GetValue("KitListPrinterName", "餐桌总单");
            }
            set
            {
                SystemParmProxy.SetValue("KitListPrinterName", value ?? "");
            }
        }
        /// <summary>
        /// 厨打菜单联单打印机IP
        /// </summary>
        public string KitListIP
        {
            // An empty IP here leaves the total bill ticket with no address, and PrintKitItemSheet
            // then returns without printing it.
            get { _kitListIP = SystemParmProxy.GetValue("KitListIP", ""); return _kitListIP; }
            set { _kitListIP = value; SystemParmProxy.SetValue("KitListIP", value ?? ""); }
        }
        /// <summary>
        /// 厨打菜单联单打印机Port
        /// </summary>
        public string KitListPort
        {
            get { _kitListPort = SystemParmProxy.GetValue("KitListPort", "9100"); return _kitListPort; }
            set { _kitListPort = value; SystemParmProxy.SetValue("KitListPort", value ?? ""); }
        }
        /// <summary>
        /// 厨打菜单联单打印机纸宽
        /// </summary>
        public string KitListPaperWidth
        {
            get { _kitListPaperWidth = SystemParmProxy.GetValue("KitListPaperWidth", "58mm"); return _kitListPaperWidth; }
            set { _kitListPaperWidth = value; SystemParmProxy.SetValue("KitListPaperWidth", value ?? ""); }
        }

        /// <summary>
        /// 厨打菜单联单打印机份数
        /// </summary>
        public string KitListPrintQty
        {
            get { _kitListPrintQty = SystemParmProxy.GetValue("KitListPrintQty", "1"); return _kitListPrintQty; }
            set { _kitListPrintQty = value; SystemParmProxy.SetValue("KitListPrintQty", value ?? ""); }
        }

        /// <summary>
        /// 厨打单联单打印机商品打印计量单位
        /// </summary>
        public string KitListPrintItemUnit
        {
            // The getter defaults to "1" while the setter stores "0" for a null value;
            // GetChannelInitParam converts the text to an int for
            // ChannelInitParam.IsPrintItemUnit.
            get { _kitListPrintItemUnit = SystemParmProxy.GetValue("KitListPrintItemUnit", "1"); return _kitListPrintItemUnit; }
            set { _kitListPrintItemUnit = value; SystemParmProxy.SetValue("KitListPrintItemUnit", value ?? "0"); }
        }
    
        /// <summary>
        /// When true, KitPrint runs the whole print path on the calling thread, AddKitModel prints
        /// each ticket at once instead of queuing it, and PrintKitItemSheet draws into
        /// PrintPreViewProxy with PrintContentData instead of a real printer and does not skip
        /// tickets without an IP.
        /// </summary>
        public bool IsPrintPreView
        {
            get
            {
                return m_isPrintPreView;
            }

            set
            {
                m_isPrintPreView = value;
            }
        }

        /// <summary>
        /// Handed to PrintPreViewProxy for each copy printed in preview mode; it is not read when
        /// previewing is off.
        /// </summary>
        public PrintContentData PrintContentData
        {
            get
            {
                return m_printContentData;
            }

            set
            {
                m_printContentData = value;
            }
        }

        #endregion

        #region 方法从服务端取，保存(GetKitchenPrintSchemes/UpdateForService/Save/Update)和获取数据库(Select/Save/Update/BatchUpdate)

        /// <summary>
        /// 更新厨打方案-服务端
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateForService(List<KitPrintSchemesData> data)
        {
            // Sends the schemes to the server through KitchenPrintService; BatchUpdate calls this
            // only after the local update succeeded.
            return new KitchenPrintService().UpdateKitPrintSchemes(data);
        }

        #region 厨打方案从服务端取
        /// <summary>
        /// Schemes are looked up by the logged-in tenant and branch; the numbered printer settings
        /// are used only when that lookup returns no rows.
        /// </summary>
        public List<KitPrintSchemesData> GetKitchenPrintSchemes()
        {
            KitchenPrintSchemesQuery _query = new KitchenPrintSchemesQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            List<KitPrintSchemesData> _kitchenPrintSchemes = new List<KitPrintSchemesData>();
            // Select is expected to return a result object; only its Data list is checked for null
            // or empty.
            SQLResult<List<KitPrintSchemesData>> _data = Select(_query);
            // A null or empty result falls back to the schemes built from the numbered printer
            // settings, so KitPrint_Do still has schemes before any have been saved.
            if (_data.Data != null && _data.Data.Count > 0)
                _kitchenPrintSchemes = _data.Data;
            else
                _kitchenPrintSchemes = GetOldKitchenPrintSchemes();
            return _kitchenPrintSchemes;
        }
        /// <summary>
        /// 获取历史厨打方案(和新厨打方案统一数据格式)
        /// 可以更换方法名称，只要public List<KitPrintSchemesData> GetKitchenPrintSchemes() 这个方法保留
        /// </summary>
        /// <returns></returns>
        public List<KitPrintSchemesData> GetOldKitchenPrintSchemes()
        {
            // Builds eight schemes numbered "1" and "3" to "9", all enabled for kitchen printing
            // and none for manufacture bills; each property read below is a separate
            // system-parameter lookup, and each copy count goes through Convert.ToInt32, so a
            // non-numeric count throws here.
            List<KitPrintSchemesData> _list = new List<KitPrintSchemesData>();
            #region 普通打印机
            // The scheme's bill type follows IsOneDishOneBill: one ticket per item when it is on,
            // one ticket per table otherwise; the fields marked as new get fixed defaults because
            // the numbered settings have nothing to fill them with.
            KitPrintSchemesData _kitchenPrintSchemesData1 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName1,
                KitPrintSchemeNo = "1",
                KitPrinterPort = KitchenPort1,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP1,
                KitPrintPaperWidth = KitchenPaperWidth1,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty1),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            // Schemes one and three to eight use the Normal printer type, so GetChannelInitParam
            // takes their IP and port and parses the port as an int.
            _list.Add(_kitchenPrintSchemesData1);

            KitPrintSchemesData _kitchenPrintSchemesData3 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName3,
                KitPrintSchemeNo = "3",

                KitPrinterPort = KitchenPort3,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP3,
                KitPrintPaperWidth = KitchenPaperWidth3,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty3),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData3);

            KitPrintSchemesData _kitchenPrintSchemesData4 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName4,
                KitPrintSchemeNo = "4",
                KitPrinterPort = KitchenPort4,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP4,
                KitPrintPaperWidth = KitchenPaperWidth4,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty4),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData4);

            KitPrintSchemesData _kitchenPrintSchemesData5 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName5,
                KitPrintSchemeNo = "5",
                KitPrinterPort = KitchenPort5,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP5,
                KitPrintPaperWidth = KitchenPaperWidth5,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty5),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData5);

            KitPrintSchemesData _kitchenPrintSchemesData6 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName6,
                KitPrintSchemeNo = "6",
                KitPrinterPort = KitchenPort6,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP6,
                KitPrintPaperWidth = KitchenPaperWidth6,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty6),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData6);

            KitPrintSchemesData _kitchenPrintSchemesData7 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName7,
                KitPrintSchemeNo = "7",
                KitPrinterPort = KitchenPort7,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP7,
                KitPrintPaperWidth = KitchenPaperWidth7,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty7),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData7);

            KitPrintSchemesData _kitchenPrintSchemesData8 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName8,
                KitPrintSchemeNo = "8",
                KitPrinterPort = KitchenPort8,
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,
                KitPrinterType = PrinterTypeEnum.Normal,
                KitPrinterIP = KitchenIP8,
                KitPrintPaperWidth = KitchenPaperWidth8,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty8),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData8);
            #endregion

            #region 吼单打印机
            // Scheme nine sets no IP or port; with the WinDriver type, GetChannelInitParam takes
            // the printer name and the Windows print model and never parses a port for it.
            KitPrintSchemesData _kitchenPrintSchemesData9 = new KitPrintSchemesData
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                KitPrintSchemeName = KitchenPrinterName9,
                KitPrintSchemeNo = "9",
                KitPrintBillType = IsOneDishOneBill ? KitPrintBillType.OneItemOneBill : KitPrintBillType.OneTableOneBill,

                KitPrinterType = PrinterTypeEnum.WinDriver,
                KitPrinter = KitchenDrive9,
                KitPrintWinPrintModel = KitchenPrintModel9 == "1" ? WinPrintModel.NotWordWide : WinPrintModel.NotWord,
                KitPrintPaperWidth = KitchenPaperWidth9,
                KitPrintCopies = Convert.ToInt32(KitchenPrintQty9),
                ManufWinPrintModel = WinPrintModel.NotWordWide,//新
                ManufBillType = KitPrintBillType.OneTableOneBill,//新
                ManufCopies = 1,//新
                IsEnableKitPrint = 1,//新
                IsKitPrintItemUnit = 0,//新
                IsEnableManuf = 0,//新
                IsManufPrintItemUnit = 0,//新
                IsEnable = 1
            };
            _list.Add(_kitchenPrintSchemesData9);
            #endregion
            // The list order (1, 3, 4, 5, 6, 7, 8, 9) is the order KitPrint_Do walks the matched
            // schemes, and so the order in which their tickets are queued.
            return _list;
        }
        #endregion

        /// <summary>
        /// 厨打方案搜索
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<KitPrintSchemesData>> Select(KitchenPrintSchemesQuery query)
        {
            // A new KitchenPrintDao is created for each call; the query's tenant and branch ids
            // decide which rows come back.
            KitchenPrintDao _data = new KitchenPrintDao();
            return _data.Select(query);
        }

        /// <summary>
        /// 保存厨打方案
        /// </summary>
        /// <param name="kitchenPrint"></param>
        /// <returns></returns>
        public SQLResult<bool> Save(KitPrintSchemesData kitchenPrint)
        {
            // Data starts as true and turns false only when the DAO result carries an error
            // message; success is read from ErrMessage, not from the DAO's returned data.
            SQLResult<bool> _result = new SQLResult<bool>() { Data = true };

            KitchenPrintDao _data = new KitchenPrintDao();
            // An Id of 0 marks a scheme that has never been stored, so it is inserted; any other
            // Id updates the existing row.
            if (kitchenPrint.Id != 0)
            {
                SQLResult<KitPrintSchemesData> _update = _data.Update(kitchenPrint, null);
                if (!string.IsNullOrEmpty(_update.ErrMessage))
                {
                    _result.ErrMessage = _update.ErrMessage;
                    _result.Data = false;
                }
            }
            else
            {
                SQLResult<KitPrintSchemesData> _insert = _data.Insert(kitchenPrint, null);
                if (!string.IsNullOrEmpty(_insert.ErrMessage))
                {
                    _result.ErrMessage = _insert.ErrMessage;
                    _result.Data = false;
                }
            }
            return _result;
        }
        /// <summary>
        /// 更新厨打方案
        /// </summary>
        /// <param name="kitchenPrint"></param>
        /// <returns></returns>
        public SQLResult<bool> Update(KitPrintSchemesData kitchenPrint)
        {
            // Same error handling as Save, but always an update, so a scheme with Id 0 is passed
            // to the DAO's Update as it is.
            SQLResult<bool> _result = new SQLResult<bool>() { Data = true };

            KitchenPrintDao _data = new KitchenPrintDao();
            SQLResult<KitPrintSchemesData> _update = _data.Update(kitchenPrint, null);
            if (!string.IsNullOrEmpty(_update.ErrMessage))
            {
                _result.ErrMessage = _update.ErrMessage;
                _result.Data = false;
            }
            return _result;
        }
        public SQLResult<bool> BatchUpdate(List<KitPrintSchemesData> kitchenPrints)
        {
            // Saves locally first and only then pushes the same list to the server; a local
            // failure returns its own message and the server is not called.
            SQLResult<bool> _result = new SQLResult<bool>() { Data = true };

            SQLResult<bool> _update = new KitchenPrintDao().BatchUpdate(kitchenPrints);
            if (!string.IsNullOrEmpty(_update.ErrMessage))
            {
                _result.ErrMessage = _update.ErrMessage;
                _result.Data = false;
                return _result;
            }
            // On a successful server call the service's result is returned unchanged, so Data then
            // comes from the server rather than from the true set above.
            _result = UpdateForService(kitchenPrints);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                // A server failure replaces the service's message with a fixed text telling the
                // user the schemes were saved locally but not synchronized, and returns Data
                // false.
                _result.ErrMessage = "本地已保存,服务端同步失败，请稍后再试！";
                _result.Data = false;
                return _result;
            }
            return _result;
        }

        #endregion

        #region 获取保存厨打打印机显示样式

        public void GetAll()
        {
            // Only the mask key, IsPrintConsumerCount and the eight font size keys are requested;
            // keys that are missing from the result fall back to defaults inside
            // GetKitchenMoreModelViewModel.
            SystemParmQuery _systemParmQuery = new SystemParmQuery();
            _systemParmQuery.KeyIds = "IsPrintConsumerCount,IsKitPrintMoreModel";
            _systemParmQuery.KeyIds += ",KitPrintHeadFontSize,KitPrintCardFontSize,KitBillConsumerCountFontSize,KitBillMemoFontSize,KitBillReturnReasonFontSize";
            _systemParmQuery.KeyIds += ",KitPrintDetailFontSize,KitPrintAttachFontSize";
            _systemParmQuery.KeyIds += ",KitPrintTailFontSize";
            _systemParmQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

            SQLiteSystemParmProxy _data = new SQLiteSystemParmProxy();
            SQLResult<Dictionary<string, string>> _result = _data.Select(_systemParmQuery);
            Dictionary<string, string> _dic = _result.Data;
            // The dictionary is expected to be non-null; TryGetValue calls ContainsKey on it
            // directly.
            GetKitchenMoreModelViewModel(_dic);
        }

        /// <summary>
        /// Saving writes only the KitchenMoreModel options; the printer and flag properties store
        /// themselves as soon as they are set.
        /// </summary>
        public void SaveAll()
        {
            SaveBillBaseMore();
        }

        public void GetKitchenMoreModelViewModel(Dictionary<string, string> _dic)
        {
            // When the mask key is missing, the integer value of KitchenMoreModelPrintItem._20 is
            // used as the default mask.
            int _setVal = (int)KitchenMoreModelPrintItem._20;
            string _val = TryGetValue(_dic, "IsKitPrintMoreModel", _setVal.ToString());
            int _setVal2 = 0;
            // A stored value that is not an integer leaves the mask at 0, so every option below
            // reads as off.
            int.TryParse(_val, out _setVal2);
            KitchenMoreModelPrintItem _tmp = (KitchenMoreModelPrintItem)_setVal2;

            // Each option is one bit of the stored integer, bits 1 to 1024; for example a stored
            // "37" is 32 + 4 + 1 and turns on the consumer count, the card number and the item
            // unit, leaving the rest off. SaveBillBaseMore builds the mask from the enum members
            // _1 to _1024, so those members must keep the same bit values as the literals here.
            m_kitchenMoreModell.IsPrintConsumerCount = (((int)_tmp & 1) == 1);

            m_kitchenMoreModell.IsPrintBillMemo = (((int)_tmp & 2) == 2);
            m_kitchenMoreModell.IsKitBillCardNo = (((int)_tmp & 4) == 4);
            m_kitchenMoreModell.IsKitBillReturnReason = (((int)_tmp & 8) == 8);
            m_kitchenMoreModell.IsKitBillBehaviors = (((int)_tmp & 16) == 16);

            // Bits 32 to 1024 control the body and tail: item unit, price, the totals row, order
            // number, current time and operator.
            m_kitchenMoreModell.IsKitPrintItemUnit = (((int)_tmp & 32) == 32);
            m_kitchenMoreModell.IsKitPrintPrice = (((int)_tmp & 64) == 64);
            m_kitchenMoreModell.IsKitPrintAmount = (((int)_tmp & 128) == 128);
            m_kitchenMoreModell.IsKitPrintOrderNo = (((int)_tmp & 256) == 256);
            m_kitchenMoreModell.IsKitPrintCurrentDate = (((int)_tmp & 512) == 512);
            m_kitchenMoreModell.IsKitPrintOper = (((int)_tmp & 1024) == 1024);

            // These are font size names that ToFontSize turns into a pair of size factors; a
            // missing key gets the large name for the header, card, consumer count, detail and
            // attachment lines and the small name for the memo, return reason and tail.
            m_kitchenMoreModell.KitPrintHeadFontSize = TryGetValue(_dic, "KitPrintHeadFontSize", "大号");
            m_kitchenMoreModell.KitPrintCardFontSize = TryGetValue(_dic, "KitPrintCardFontSize", "大号");
            m_kitchenMoreModell.KitBillConsumerCountFontSize = TryGetValue(_dic, "KitBillConsumerCountFontSize", "大号");
            m_kitchenMoreModell.KitBillMemoFontSize = TryGetValue(_dic, "KitBillMemoFontSize", "小号");
            m_kitchenMoreModell.KitBillReturnReasonFontSize = TryGetValue(_dic, "KitBillReturnReasonFontSize", "小号");
            m_kitchenMoreModell.KitPrintDetailFontSize = TryGetValue(_dic, "KitPrintDetailFontSize", "大号");
            m_kitchenMoreModell.KitPrintAttachFontSize = TryGetValue(_dic, "KitPrintAttachFontSize", "大号");
            m_kitchenMoreModell.KitPrintTailFontSize = TryGetValue(_dic, "KitPrintTailFontSize", "小号");
        }

        public void SaveBillBaseMore()
        {
            // Rebuilds the mask with one bit per option, the reverse of
            // GetKitchenMoreModelViewModel; for example consumer count plus price gives _1 | _64.
            int _num = 0
                | (m_kitchenMoreModell.IsPrintConsumerCount == true ? (int)KitchenMoreModelPrintItem._1 : 0)
        | (m_kitchenMoreModell.IsPrintBillMemo == true ? (int)KitchenMoreModelPrintItem._2 : 0)
       | (m_kitchenMoreModell.IsKitBillCardNo == true ? (int)KitchenMoreModelPrintItem._4 : 0)
       | (m_kitchenMoreModell.IsKitBillReturnReason == true ? (int)KitchenMoreModelPrintItem._8 : 0)
       | (m_kitchenMoreModell.IsKitBillBehaviors == true ? (int)KitchenMoreModelPrintItem._16 : 0)

       | (m_kitchenMoreModell.IsKitPrintItemUnit == true ? (int)KitchenMoreModelPrintItem._32 : 0)
   | (m_kitchenMoreModell.IsKitPrintPrice == true ? (int)KitchenMoreModelPrintItem._64 : 0)
   | (m_kitchenMoreModell.IsKitPrintAmount == true ? (int)KitchenMoreModelPrintItem._128 : 0)
   | (m_kitchenMoreModell.IsKitPrintOrderNo == true ? (int)KitchenMoreModelPrintItem._256 : 0)
       | (m_kitchenMoreModell.IsKitPrintCurrentDate == true ? (int)KitchenMoreModelPrintItem._512 : 0)
       | (m_kitchenMoreModell.IsKitPrintOper == true ? (int)KitchenMoreModelPrintItem._1024 : 0);
            // These writes go through SQLiteSystemParmProxy rather than SystemParmProxy, which the
            // properties use; a null font size name is replaced by the same default
            // GetKitchenMoreModelViewModel applies when loading.
            SQLiteSystemParmProxy.SetValue("IsKitPrintMoreModel", _num.ToString(), -1);
            SQLiteSystemParmProxy.SetValue("KitPrintHeadFontSize", m_kitchenMoreModell.KitPrintHeadFontSize ?? "大号", -1);
            SQLiteSystemParmProxy.SetValue("KitPrintCardFontSize", m_kitchenMoreModell.KitPrintCardFontSize ?? "大号", -1);
            SQLiteSystemParmProxy.SetValue("KitBillConsumerCountFontSize", m_kitchenMoreModell.KitBillConsumerCountFontSize ?? "大号", -1);
            SQLiteSystemParmProxy.SetValue("KitBillMemoFontSize", m_kitchenMoreModell.KitBillMemoFontSize ?? "小号", -1);
            SQLiteSystemParmProxy.SetValue("KitBillReturnReasonFontSize", m_kitchenMoreModell.KitBillReturnReasonFontSize ?? "小号", -1);
            SQLiteSystemParmProxy.SetValue("KitPrintDetailFontSize", m_kitchenMoreModell.KitPrintDetailFontSize ?? "大号", -1);
            SQLiteSystemParmProxy.SetValue("KitPrintAttachFontSize", m_kitchenMoreModell.KitPrintAttachFontSize ?? "大号", -1);
            SQLiteSystemParmProxy.SetValue("KitPrintTailFontSize", m_kitchenMoreModell.KitPrintTailFontSize ?? "小号", -1);

        }

        #endregion

        #region 厨打打印  

        /// <summary>
        /// 厨打打印
        /// </summary>
        /// <param name="orderData"></param>
        /// <param name="itemDatas"></param>
        /// <param name="printType"></param>
        /// <param name="sourceAreaName">原桌名(转台使用)</param>
        /// <returns></returns>
        public SQLResult<string> KitPrint(SaleOrderData orderData, List<SaleItemData> itemDatas, KitPrintType printType, string sourceAreaName = null)
        {
            // The log line names the calling type and method by reading frame 1 of a new stack
            // trace, so it always shows who requested the print.
            SQLResult<string> _result = new SQLResult<string>();
            GLog.Instance.WriteLog(string.Format("厨打单{5}:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                      new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                      new StackTrace().GetFrame(1).GetMethod().Name,
                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                      orderData.OrderNo,
                      itemDatas.Count,
                      printType.ToString()), GLogEnum.KitPrint);
            // Deep copies are made of the order and the items; the filtering, memo changes, child
            // pruning and merging further down work only on these copies and never on the caller's
            // objects.
            SaleOrderData _orderData = Microsoft.Common.Serial.Copy(orderData) as SaleOrderData;
            // The order's own item list is discarded; only the items passed in itemDatas are
            // printed.
            _orderData.ItemList = new List<SaleItemData>();
            List<SaleItemData> _saleItemDatas = Microsoft.Common.Serial.Copy(itemDatas) as List<SaleItemData>;//避免影响主业务打印转菜
            _orderData.ItemList.AddRange(_saleItemDatas);


            // A non-master register never prints: it sends the copied order to the master register
            // through the web service and returns an empty result whether or not kitchen printing
            // is enabled there.
            if (!new SQLiteSyncSaleProxy().IsMasterPos && orderData != null)
            {
                WebServiceClientProxy _webService = new WebServiceClientProxy();
                SQLResult<JObject> _webSrvResult = _webService.KitPrint(_orderData, printType, sourceAreaName);
                if (!string.IsNullOrEmpty(_webSrvResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("调用主收银厨打失败:{0}", _webSrvResult.ErrMessage), GLogEnum.KitPrint);
                    // A failed forward is logged and thrown to the caller instead of being
                    // reported in the result.
                    throw new Exception(_webSrvResult.ErrMessage);
                }
                // The success log lists each forwarded item as name*quantity, joined with commas.
                if (_orderData?.ItemList != null && _orderData.ItemList.Count > 0)
                {
                    var _values = _orderData.ItemList.Select(f => f.ItemName + "*" + f.SaleQuantity.ToString());
                    var _itemNames = string.Join(",", _values);
                    GLog.Instance.WriteLog(string.Format("成功调用主收银订单{0}厨打指令:菜品[{1}]", _orderData.OrderNo, _itemNames), GLogEnum.KitPrint);
                }
                return _result;
            }

            // On the master register a disabled setting is the only case reported through
            // ErrMessage; nothing is printed.
            if (!Enable)
            {
                _result.ErrMessage = string.Format("厨打设置未开启");
                return _result;
            }
            // In preview mode the print runs on the calling thread, so exceptions from KitPrint_Do
            // reach the caller.
            if (m_isPrintPreView)
            {
                KitPrint_Do(new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintParam(_orderData, _orderData.ItemList, printType, sourceAreaName));
                return _result;
            }

            //异步打印
            Task.Factory.StartNew(() =>
            {
                // Outside preview the tickets are built on a background task; its exceptions are
                // only logged, and the result returned below is empty, so the caller never learns
                // whether printing worked.
                try
                {
                    KitPrint_Do(new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintParam(_orderData, _orderData.ItemList, printType, sourceAreaName));
                    if (_orderData?.ItemList != null && _orderData.ItemList.Count > 0)
                    {
                        var _values = _orderData.ItemList.Select(f => f.ItemName + "*" + f.SaleQuantity.ToString());
                        var _itemNames = string.Join(",", _values);
                        GLog.Instance.WriteLog(string.Format("成功发送订单{0}厨打指令:菜品[{1}]", _orderData.OrderNo, _itemNames), GLogEnum.KitPrint);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.KitPrint);
                }
            });
            // Returns as soon as the task is started, before any ticket has been queued or
            // printed.
            return _result;
        }

        /// <summary>
        /// 构造厨打逻辑
        /// </summary>
        /// <param name="kitPrintParam"></param>
        private void KitPrint_Do(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintParam kitPrintParam)
        {
            // The parameter bundles the already copied order and items from KitPrint, so this
            // method may change them freely.
            var orderData = kitPrintParam.SaleOrderData;
            var itemDatas = kitPrintParam.SaleItemDataList;
            var printType = kitPrintParam.PrintType;
            var sourceAreaName = kitPrintParam.SourceAreaName;

            // Enable is checked again because this method reads its own settings and can be
            // reached with an order or item list of null.
            if (!Enable || orderData == null || itemDatas == null)
                return;

            // A total bill is never requested from outside; it is only produced at the end of this
            // method. After this return the items are reduced to those with a non-zero category, a
            // memo that does not contain "Premium", and a printer number other than empty or "0"
            // on either the item's print options or the item itself.
            if (printType == KitPrintType.TotalKitBill)
                return;

            //需要厨打的菜品
            List<SaleItemData> _saleItemData = itemDatas.Where(f => f.ItemCategoryId != 0 && (string.IsNullOrEmpty(f.Memo) || !f.Memo.Contains("Premium")) && (
                (!string.IsNullOrEmpty(f.ItemData.PrintOptionData.PrinterNo) && !f.ItemData.PrintOptionData.PrinterNo.Equals("0")) ||
                (!string.IsNullOrEmpty(f.PrinterNo) && !f.PrinterNo.Equals("0")))
                ).ToList();
            // When a table is moved with this option on, the list is reduced to the first item per
            // printer number. Each printer then gets a single ticket for the move. If
            // this leaves nothing, the list is kept as it was.
            if (IsChangeTableNotPrintItems && printType == KitPrintType.ChangeTableKitBill && !string.IsNullOrEmpty(sourceAreaName))
            {
                List<SaleItemData> _newSaleItemData = new List<SaleItemData>();
                foreach (SaleItemData item in _saleItemData)
                {
                    // The match uses the item's own PrinterNo only, not the printer number in its
                    // print options; for example items A on 3, B on 3 and C on 5 leave A and C.
                    if (_newSaleItemData.Find(f => f.PrinterNo == item.PrinterNo) == null)
                    {
                        _newSaleItemData.Add(item);
                    }
                }
                if (_newSaleItemData != null && _newSaleItemData.Count > 0)
                {
                    _saleItemData = _newSaleItemData;
                }
            }
            // Nothing printable was ordered, so neither scheme tickets nor a total bill are
            // produced.
            if (_saleItemData.Count <= 0 )
            {
                return;
            }
            // Normal, reprint and add-item tickets keep only items still waiting for the kitchen;
            // the type named DonwKitBill keeps only items in the Retreat state; urge, return,
            // table-move and transfer tickets keep every filtered item.
            switch (printType)
            {
                case KitPrintType.NormalKitBill:
                case KitPrintType.ReKitBill:
                case KitPrintType.AddItemKitBill:
                    if (IsPrintWaitItems)
                    {
                        // With waiting-item printing on, items waiting for a call are printed too,
                        // besides waiting and timed items.
                        _saleItemData = _saleItemData.Where(f => f.ProgressState == SaleItemProgressStatus.Wait ||        f.ProgressState == SaleItemProgressStatus.WaitTimingDish || f.ProgressState == SaleItemProgressStatus.WaitTakeMealsConfirmed).ToList();
                        // In mode "2" the waiting-for-call items get a text appended to their
                        // memo, which PrintRowContent then prints as the item's memo line; the
                        // items are the copies made in KitPrint, so the sale order keeps its memo.
                        if (m_printWaitItemType == "2")
                        {
                            _saleItemData.Where(f => f.ProgressState == SaleItemProgressStatus.WaitTakeMealsConfirmed).ToList().ForEach(f => { f.Memo += " 待叫，厨师准备中..."; });
                        }
                    }
                    else
                    {
                        // With waiting-item printing off, items waiting for a call are left out
                        // until they are called.
                        _saleItemData = _saleItemData.Where(f => f.ProgressState == SaleItemProgressStatus.Wait || f.ProgressState == SaleItemProgressStatus.WaitTimingDish).ToList();
                    }
                    break;
                case KitPrintType.DonwKitBill:
                    _saleItemData = _saleItemData.Where(f => f.ProgressState == SaleItemProgressStatus.Retreat).ToList();
                    break;
            }
            // Collects every printer number used by the items and their child items; duplicates
            // from children do no harm because the list is only used with Contains.
            List<string> _printSchnemesNos = _saleItemData.Select(s => s.PrinterNo).Distinct().ToList();
            foreach (SaleItemData item in _saleItemData)
            {
                if (item.ChildItems != null && item.ChildItems.Count > 0)
                    _printSchnemesNos.AddRange(item.ChildItems.Select(s => s.PrinterNo).ToList());
            }
            // GetKitchenPrintSchemes queries the local store on every print, so scheme changes
            // take effect on the next ticket; a scheme is kept when its KitPrintSchemeNo equals
            // one of the collected numbers.
            var _printSchnemes = GetKitchenPrintSchemes().Where(s => _printSchnemesNos.Contains(s.KitPrintSchemeNo)).ToList();

            //按方案分配菜品
            if (_printSchnemes != null && _printSchnemes.Count > 0)
            {
                // Reused for each scheme and for the scheme in its KitData1; every use is built
                // afresh before it is passed on.
                LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam _kitPrintBillTypePrintParam = null;
                foreach (var printScheme in _printSchnemes)
                {
                    // A scheme takes the plain items whose trimmed PrinterNo equals its number,
                    // plus any item with children of which at least one child is on this scheme;
                    // such a parent's own PrinterNo is ignored. The match is deep copied so the
                    // child pruning below does not affect the other schemes: a combo with children
                    // on 3 and 5 appears in both, each copy holding only its own children.
                    List<SaleItemData> _saleItemDataCopy = Serial.Copy
                      (_saleItemData.FindAll(new Predicate<SaleItemData>(
                      f =>
                      {
                          int _childPrinterCount = 0;
                          if (f.ChildItems != null)
                          {
                              _childPrinterCount = f.ChildItems.FindAll(
                                  new Predicate<SaleItemData>(child => child.PrinterNo.Trim() == printScheme.KitPrintSchemeNo)).Count();
                          }
                          return ((f.PrinterNo ?? "").Trim() == printScheme.KitPrintSchemeNo && (f.ChildItems == null || f.ChildItems.Count == 0)) ||
                          _childPrinterCount > 0;
                      }
                      ))) as List<SaleItemData>;
                    //括菜打印方案
                    foreach (SaleItemData item in _saleItemDataCopy)
                    {
                        if (item.ChildItems != null)
                        {
                            // Leaves only the children meant for this scheme; a plain item has no
                            // child list and is skipped by the null check.
                            item.ChildItems = item.ChildItems.FindAll(new Predicate<SaleItemData>(f => f.PrinterNo.Trim() == printScheme.KitPrintSchemeNo));
                            if (item.ChildItems != null && item.ChildItems.Count > 0)
                            {
                                // A parent that still has children is given this scheme's number
                                // in both places, so the copy reports the scheme it is printed on.
                                item.PrinterNo = printScheme.KitPrintSchemeNo;
                                item.ItemData.PrintOptionData.PrinterNo = printScheme.KitPrintSchemeNo;
                            }
                        }
                    }

                    // KitPrintModelStart can queue a master ticket, a manufacture ticket or both
                    // for the same item copies.
                    _kitPrintBillTypePrintParam = new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam(printScheme, printType, orderData, _saleItemDataCopy, sourceAreaName);
                    KitPrintModelStart(_kitPrintBillTypePrintParam);
                    // A scheme that carries a second scheme in KitData1 prints the same items
                    // again using that scheme's printer and bill settings.
                    if (printScheme.KitData1 != null)
                    {
                        _kitPrintBillTypePrintParam = new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam(printScheme.KitData1, printType, orderData, _saleItemDataCopy, sourceAreaName);
                        KitPrintModelStart(_kitPrintBillTypePrintParam);
                    }
                }
            }
            // The total bill is added after every scheme ticket has been queued, and only for
            // normal, return, add-item and reprint tickets.
            switch (printType)
            {
                case KitPrintType.NormalKitBill:
                case KitPrintType.RetreatKitBill:
                case KitPrintType.AddItemKitBill:
                case KitPrintType.ReKitBill:
                    {
                        //厨房总单
                        if (IsPrintTotalDishBill)
                        {
                            GLog.Instance.WriteLog(string.Format("厨打总单{5}:from {0}.{1}();时间[{2}],单号[{3}],菜品条数[{4}]",
                       new StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                       new StackTrace().GetFrame(1).GetMethod().Name,
                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                       orderData.OrderNo,
                       itemDatas.Count,
                       printType.ToString()), GLogEnum.KitPrint);
                            // The total bill's printer comes from the KitList settings, because
                            // GetChannelInitParam ignores the item for TotalKitBill; a reprint
                            // becomes AddTotalKitBill, and the category Combine puts the main
                            // dishes and manufacture lines on one bill.
                            KitPrintModel _totalBillModel = new KitPrintModel()
                            {
                                Param = GetChannelInitParam(KitPrintType.TotalKitBill, _saleItemData[0]),//总单只打印一份
                                PrintType = (printType == KitPrintType.ReKitBill) ? KitPrintType.AddTotalKitBill : KitPrintType.TotalKitBill,//补打厨打打印是补打总单
                                PrintCategory = KitPrintCategory.Combine,//合并主菜和制作单
                                BillType = KitPrintBillType.OneTableOneBill,
                                OrderData = Serial.Copy(orderData) as SaleOrderData
                            };
                            // A return ticket gets the return variant of the total bill, which
                            // makes GetItemHead mark the rows and PrintRowContent print negative
                            // quantities and prices.
                            if (printType == KitPrintType.RetreatKitBill)
                                _totalBillModel.PrintType = KitPrintType.RetreatTotalKitBill;
                            //总单相同菜品合并
                            if (IsMergeSameItemKit)
                            {
                                // Merging only replaces the list when the helper reports no error
                                // and returns at least one item; otherwise the unmerged items are
                                // printed.
                                SQLResult<List<SaleItemData>> _sqlResult = SaleOrderTool.MergeSameSaleItemData_TotalKitPrint(_saleItemData);
                                if (string.IsNullOrEmpty(_sqlResult.ErrMessage) && _sqlResult.Data != null && _sqlResult.Data.Count > 0)
                                    _saleItemData = _sqlResult.Data;
                            }
                            // The total bill takes the filtered items themselves, not a further
                            // copy; they are already the copies made in KitPrint.
                            _totalBillModel.OrderData.ItemList = _saleItemData;
                            AddKitModel(_totalBillModel);
                        }
                        break;
                    }
            }

        }


        /// <summary>
        /// 厨打开始
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintModelStart(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam)
        {
            // The same parameter object serves both tickets: its category is set before each call,
            // and KitPrintBillTypePrint finishes building the tickets synchronously, so the second
            // assignment cannot leak into the first ticket.
            if (printParam.KitPrintSchemesData.IsEnableKitPrint == (int)IsEnableKitPrintEnum.Enable)
            {
                printParam.KitPrintCategory = KitPrintCategory.MasterBill;
                KitPrintBillTypePrint(printParam);
            }
            // A scheme with both switches on yields two tickets for the same items: a master bill
            // and a manufacture bill.
            if (printParam.KitPrintSchemesData.IsEnableManuf == (int)IsEnableManufEnum.Enable)
            {
                printParam.KitPrintCategory = KitPrintCategory.ManufactureBill;
                KitPrintBillTypePrint(printParam);
            }

        }

        /// <summary>
        /// 厨打方案
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintBillTypePrint(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam)
        {
            // A master bill follows the scheme's KitPrintBillType and a manufacture bill its
            // ManufBillType, so the two tickets of one scheme can be split differently.
            KitPrintBillType _billType = printParam.KitPrintSchemesData.KitPrintBillType;
            switch (printParam.KitPrintCategory)
            {
                case KitPrintCategory.ManufactureBill:
                    _billType = printParam.KitPrintSchemesData.ManufBillType;
                    break;
            }

            switch (_billType)
            {
                case KitPrintBillType.OneItemOneBill:
                    KitPrintOneItemOneBill(printParam);
                    break;
                case KitPrintBillType.OneTableOneBill:
                    KitPrintOneTableOneBill(printParam);
                    break;
                case KitPrintBillType.OneDishCategoryOneBill:
                // OneDishCategoryOneBill and any value not listed split the items by category.
                default:
                    KitPrintOneCategoryOneBill(printParam);
                    break;
            }
        }

        /// <summary>
        /// 一菜一单
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintOneItemOneBill(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam)
        {
            // For a manufacture bill only the printer lookup uses ManufactureKitBill, which points
            // GetChannelInitParam at the manufacture printer; the ticket keeps the requested print
            // type so its title and row markers still show the action.
            KitPrintSchemesData kitchenPrintScheme = printParam.KitPrintSchemesData;
            KitPrintCategory _kitPrintCategory = printParam.KitPrintCategory;
            KitPrintType printType = printParam.PrintType;
            KitPrintType _printType = printType;
            SaleOrderData orderData = printParam.SaleOrderData;
            List<SaleItemData> itemDatas = printParam.SaleItemDataList;
            string sourceAreaName = printParam.SourceAreaName;
            KitPrintBillType _billType = kitchenPrintScheme.KitPrintBillType;
            switch (_kitPrintCategory)
            {
                case KitPrintCategory.ManufactureBill:
                    _printType = KitPrintType.ManufactureKitBill;
                    _billType = kitchenPrintScheme.ManufBillType;
                    break;
            }

            // Items reaching here come from KitPrint_Do's per-scheme match, so the check below
            // lets through items on this scheme and every combo parent, whose children were
            // already pruned to this scheme.
            foreach (SaleItemData item in itemDatas)
            {
                if (item.PrinterNo.Equals(kitchenPrintScheme.KitPrintSchemeNo) || (item.ChildItems != null && item.ChildItems.Count > 0))
                {
                    // A plain item becomes a ticket of its own with its own copy of the order, so
                    // three items on a scheme yield three tickets.
                    if (item.ChildItems == null || item.ChildItems.Count < 1)
                    {
                        KitPrintModel _kitPrintModel = new KitPrintModel()
                        {
                            Param = GetChannelInitParam(_printType, item, kitchenPrintScheme),
                            PrintType = printType,
                            PrintCategory = _kitPrintCategory,
                            SourceDeskName = sourceAreaName,
                            BillType = _billType,
                            OrderData = Microsoft.Common.Serial.Copy(orderData) as SaleOrderData
                        };
                        _kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { item };
                        AddKitModel(_kitPrintModel);
                    }
                    else
                    {
                        // A combo becomes one ticket per child: each ticket carries a copy of the
                        // parent holding just that child, so a combo with three children on this
                        // scheme gives three tickets.
                        foreach (SaleItemData child in item.ChildItems)
                        {
                            KitPrintModel _kitPrintModel = new KitPrintModel()
                            {
                                Param = GetChannelInitParam(_printType, child, kitchenPrintScheme),
                                PrintType = printType,
                                PrintCategory = _kitPrintCategory,
                                SourceDeskName = sourceAreaName,
                                BillType = _billType,
                                OrderData = Microsoft.Common.Serial.Copy(orderData) as SaleOrderData
                            };
                            // The parent is cloned with a JSON round trip so that giving each
                            // ticket its own child list does not overwrite the lists of the
                            // tickets already queued.
                            SaleItemData _itemData = JsonConvert.DeserializeObject<SaleItemData>(JsonConvert.SerializeObject(item));
                            _itemData.ChildItems = new List<SaleItemData>() { child };
                            _kitPrintModel.OrderData.ItemList = new List<SaleItemData>() { _itemData };
                            AddKitModel(_kitPrintModel);
                        }
                    }


                }
            }
        }
        /// <summary>
        /// 一桌一单
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintOneTableOneBill(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam)
        {
            // Puts every item handed to it on one ticket; KitPrintOneCategoryOneBill also calls it
            // once per category group.
            KitPrintSchemesData kitchenPrintScheme = printParam.KitPrintSchemesData;
            KitPrintCategory _kitPrintCategory = printParam.KitPrintCategory;
            KitPrintType printType = printParam.PrintType;
            KitPrintType _printType = printType;
            SaleOrderData orderData = printParam.SaleOrderData;
            List<SaleItemData> itemDatas = printParam.SaleItemDataList;
            string sourceAreaName = printParam.SourceAreaName;
            // An empty list queues no ticket, which also covers category groups that matched
            // nothing.
            if (itemDatas == null || itemDatas.Count == 0)
                return;
            KitPrintBillType _billType = kitchenPrintScheme.KitPrintBillType;
            switch (_kitPrintCategory)
            {
                case KitPrintCategory.ManufactureBill:
                    _printType = KitPrintType.ManufactureKitBill;
                    _billType = kitchenPrintScheme.ManufBillType;
                    break;
            }

            #region
            // The first item is passed only because GetChannelInitParam requires one; outside the
            // total bill it does not use it, and the printer comes from the scheme.
            KitPrintModel _kitPrintModel = new KitPrintModel()
            {
                Param = GetChannelInitParam(_printType, itemDatas[0], kitchenPrintScheme),
                PrintType = printType,
                PrintCategory = _kitPrintCategory,
                SourceDeskName = sourceAreaName,
                BillType = _billType,
                OrderData = Microsoft.Common.Serial.Copy(orderData) as SaleOrderData,
            };
            //重新计算相同菜品
            if (IsSameItemKit)
            {
                // Items are merged with the same helper as the total bill; on an error or an empty
                // result the original list is printed.
                SQLResult<List<SaleItemData>> _sqlResult = SaleOrderTool.MergeSameSaleItemData_TotalKitPrint(itemDatas);
                if (string.IsNullOrEmpty(_sqlResult.ErrMessage) && _sqlResult.Data != null && _sqlResult.Data.Count > 0)
                    itemDatas = _sqlResult.Data;
            }
            // The merged or original list becomes the ticket's items, replacing those in the
            // copied order.
            _kitPrintModel.OrderData.ItemList = itemDatas;
            AddKitModel(_kitPrintModel);
            #endregion
        }
        /// <summary>
        /// 一菜系分一单
        /// </summary>
        /// <param name="printParam"></param>
        private void KitPrintOneCategoryOneBill(LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam)
        {
            // Splits the items into one ticket per category, where a category is its name or, when
            // the name is null, its id as text.
            KitPrintSchemesData kitchenPrintScheme = printParam.KitPrintSchemesData;
            KitPrintCategory _kitPrintCategory = printParam.KitPrintCategory;
            KitPrintType printType = printParam.PrintType;
            SaleOrderData orderData = printParam.SaleOrderData;
            List<SaleItemData> itemDatas = printParam.SaleItemDataList;
            string sourceAreaName = printParam.SourceAreaName;

            LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam _kitchenPrintSchemesData = null;

            // Categories come from the items and their children, so a combo whose children belong
            // to other categories adds those categories too.
            List<string> _itemCategorys = itemDatas.Select(s => s.ItemCategoryName ?? s.ItemCategoryId.ToString()).Distinct().ToList();
            foreach (SaleItemData item in itemDatas)
            {
                if (item.ChildItems != null && item.ChildItems.Count > 0)
                {
                    _itemCategorys.AddRange(item.ChildItems.Select(s => s.ItemCategoryName ?? s.ItemCategoryId.ToString()).Distinct().ToList());
                }
            }
            // Duplicates from children are removed so each category gets exactly one ticket.
            _itemCategorys = _itemCategorys.Distinct().ToList();
            foreach (var itemCategory in _itemCategorys)
            {
                // Each category takes items of that category plus combos with a child in it, deep
                // copied so pruning children for one category leaves them intact for the next.
                // Example: a hot dish in A, a cold dish in B and a combo with children in A and B
                // give two tickets, A with the hot dish and the combo's A children, B with the
                // cold dish and its B children.
                var _kitPrintItems = Serial.Copy(itemDatas.FindAll(
                    new Predicate<SaleItemData>(
                        f =>
                        {
                            int _isItemCat = 0;
                            if (f.ChildItems != null)
                            {
                                _isItemCat = f.ChildItems.FindAll(
                                    new Predicate<SaleItemData>(child => itemCategory == (child.ItemCategoryName ?? child.ItemCategoryId.ToString()))).Count();
                            }
                            return itemCategory == (f.ItemCategoryName ?? f.ItemCategoryId.ToString()) || _isItemCat > 0;
                        }
                ))) as List<SaleItemData>;

                // Removes the children that belong to other categories from this group's copies.
                foreach (SaleItemData item in _kitPrintItems)
                {
                    if (item.ChildItems != null)
                    {
                        item.ChildItems = item.ChildItems.FindAll(
                            new Predicate<SaleItemData>(f => itemCategory == (f.ItemCategoryName ?? f.ItemCategoryId.ToString())));
                    }
                }
                _kitchenPrintSchemesData = new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam(kitchenPrintScheme, printType, orderData, _kitPrintItems, sourceAreaName);
                // The category is copied across so that a manufacture split keeps printing to the
                // manufacture printer and with the manufacture bill type in
                // KitPrintOneTableOneBill.
                _kitchenPrintSchemesData.KitPrintCategory = _kitPrintCategory;
                KitPrintOneTableOneBill(_kitchenPrintSchemesData);
            }
        }
        #endregion

        #region 厨打队列和打印流程
        /// <summary>
        /// Shared by every instance: maps a printer's IP, or a Windows printer's name, to the
        /// worker task draining its tickets; a null value means no worker is running for that key.
        /// </summary>
        static Dictionary<string, Task> _printTaskList = new Dictionary<string, Task>();
        /// <summary>
        /// Shared by every instance and used as its own lock; tickets for all printers wait here in
        /// the order they were added.
        /// </summary>
        static List<KitPrintModel> _kitModelList = new List<KitPrintModel>();
        /// <summary>
        /// 打印任务
        /// </summary>
        /// <param name="kitKey"></param>
        private void PrintTaskFuc(object kitKey)
        {
            // One worker runs per printer key, so tickets for the same printer print one after
            // another while different printers print in parallel.
            string _kitKey = kitKey.ToString();
            try
            {
                GC.Collect();
                while (true)
                {
                    // Takes the oldest ticket for this printer; when none is left the worker ends,
                    // and the finally block marks the key as idle.
                    KitPrintModel _taskKitDoc = GetKitModel(_kitKey);
                    if (_taskKitDoc == null)
                    {
                        return;
                    }

                    // Tries the ticket once, then again for as long as ReTryPrintTask returns
                    // true; with no callback a failed ticket is dropped.
                    do
                    {
                        if (PrintKitItemSheet(_taskKitDoc))
                            break;
                    }
                    while (ReTryPrintTask != null && ReTryPrintTask(_taskKitDoc));
                    // A one-second pause follows each ticket before the next one for the same
                    // printer is taken.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception ends this worker; any tickets still queued for the key
                // wait until AddKitModel starts a new worker for it.
                GLog.Instance.WriteLog(string.Format("打印线程逻辑异常:{0}", ex.Message), GLogEnum.Exception);
            }
            finally
            {
                // Clearing the entry lets the next AddKitModel call for this printer start a fresh
                // worker.
                _printTaskList[_kitKey] = null;
            }
        }
        /// <summary>
        /// 获取队列打印
        /// </summary>
        /// <returns></returns>
        private KitPrintModel GetKitModel(string kitKey)
        {
            // Removes under the lock, so a ticket is handed to one worker only.
            KitPrintModel _kitModel = null;
            lock (_kitModelList)
            {
                // A ticket matches when either its IP or its printer name equals the key, which is
                // how Normal tickets keyed by IP and WinDriver tickets keyed by name share one
                // queue.
                _kitModel = _kitModelList.FirstOrDefault(s => ((s.Param.Ip != null && s.Param.Ip.Equals(kitKey)) || (s.Param.PrinterName != null && s.Param.PrinterName.Equals(kitKey))));
                if (_kitModel != null)
                {
                    _kitModelList.Remove(_kitModel);
                }
            }
            return _kitModel;
        }
        /// <summary>
        /// 创建打印队列
        /// </summary>
        /// <param name="kitModel"></param>
        private void AddKitModel(KitPrintModel kitModel)
        {
            // Preview prints at once on the calling thread and bypasses the queue and the workers.
            if (m_isPrintPreView)
            {
                PrintKitItemSheet(kitModel);
                return;
            }
            lock (_kitModelList)
            {
                // The ticket is queued first and the worker check follows under the same lock, so
                // a worker that starts now finds the ticket.
                _kitModelList.Add(kitModel);
                //不中断逻辑线程         
                switch (kitModel.Param.PrinterType)
                {
                    // Normal printers are keyed by IP; a ticket with an empty IP still gets a key
                    // and a worker, and PrintKitItemSheet then drops it.
                    case Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.Normal:
                        if (!_printTaskList.ContainsKey(kitModel.Param.Ip))
                        {
                            _printTaskList.Add(kitModel.Param.Ip, null);
                        }
                        if (_printTaskList[kitModel.Param.Ip] == null)
                        {
                            _printTaskList[kitModel.Param.Ip] = Task.Factory.StartNew(new Action<object>(PrintTaskFuc), kitModel.Param.Ip);
                        }
                        break;
                    // Windows-driver printers are keyed by printer name, so two schemes naming the
                    // same Windows printer share one worker.
                    case Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.WinDriver:
                        if (!_printTaskList.ContainsKey(kitModel.Param.PrinterName))
                        {
                            _printTaskList.Add(kitModel.Param.PrinterName, null);
                        }
                        if (_printTaskList[kitModel.Param.PrinterName] == null)
                        {
                            _printTaskList[kitModel.Param.PrinterName] = Task.Factory.StartNew(new Action<object>(PrintTaskFuc), kitModel.Param.PrinterName);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 执行打印
        /// </summary>
        /// <param name="kitPrintModel"></param>
        private bool PrintKitItemSheet(KitPrintModel kitPrintModel)
        {
            //有配置打印机，但没配置Ip
            if (kitPrintModel.Param.PrinterType == Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.Normal && string.IsNullOrEmpty(kitPrintModel.Param.Ip) && !m_isPrintPreView)
            {
                // Returning true counts a ticket without an address as done, so it is not retried
                // and nothing is printed.
                return true;
            }
            try
            {
                LogPrintDetail(kitPrintModel);

                // Each copy opens its own driver and prints the full ticket, from beep to cut; a
                // PrintQuantity of 0 prints nothing and still reports success.
                for (int _copyTime = 0; _copyTime < kitPrintModel.Param.PrintQuantity; _copyTime++)
                {
                    IPrinterDriver _kitchenPrinterDriver = null;
                    if (m_isPrintPreView)
                    {
                        _kitchenPrinterDriver = new PrintPreViewProxy(kitPrintModel.Param, kitPrintModel.Param.PaperWidth, m_printContentData, null, null);
                    }
                    else
                    {
                        _kitchenPrinterDriver = new PrinterDriver(kitPrintModel.Param, kitPrintModel.Param.PaperWidth, null, null);
                    }

                    // The steps run in a fixed order: open, beep, head, column header and rows,
                    // optional totals, tail, five blank lines, cut, close.
                    _kitchenPrinterDriver.OpenPrinter();
                    _kitchenPrinterDriver.PrintBeep();

                    // After the head, the item body is left out for a table-move ticket when
                    // IsChangeTableNotPrintItems is on and an old desk name is known, so such
                    // tickets show only the head and the tail.
                    PrintHead(_kitchenPrinterDriver, kitPrintModel);

                    //转换台并且配置了换台不打印与原桌相同方案后厨菜品
                    if (!(IsChangeTableNotPrintItems && kitPrintModel.PrintType == KitPrintType.ChangeTableKitBill
                        && !string.IsNullOrEmpty(kitPrintModel.SourceDeskName)))
                    {
                        PrintContentDetail(_kitchenPrinterDriver, kitPrintModel.Param.PaperWidth, "菜品", "数量", "价格", kitPrintModel.Param);

                        // PrintRowContent adds up only the parent rows; child rows of a combo are
                        // printed but left out of both totals, and the amount grows only while
                        // price printing is on.
                        decimal _sumQty = 0; decimal _sumAmount = 0;
                        //打印明细
                        foreach (SaleItemData item in kitPrintModel.OrderData.ItemList)
                        {
                            PrintRowContent(_kitchenPrinterDriver, item, kitPrintModel.PrintType, kitPrintModel.Param.PaperWidth, kitPrintModel.Param, ref _sumQty, ref _sumAmount);
                        }
                        // The totals row reuses the column layout of the item rows, with quantity
                        // and amount in up to four decimals.
                        if (m_kitchenMoreModell.IsKitPrintAmount)//打印总计
                        {
                            _kitchenPrinterDriver.PrintDivisionString();
                            PrintContentDetail(_kitchenPrinterDriver, kitPrintModel.Param.PaperWidth, "总计", _sumQty.ToString("0.####"), _sumAmount.ToString("0.####"), kitPrintModel.Param);
                        }
                    }
                    //打印订单结尾
                    PrintEnd(_kitchenPrinterDriver, kitPrintModel.OrderData, kitPrintModel.Param.PaperWidth, kitPrintModel.Param);//尾部仅在必须的时候才打印

                    //打印结尾换行
                    _kitchenPrinterDriver.Print(" ", 1, 1, false, true);
                    _kitchenPrinterDriver.Print(" ", 1, 1, false, true);
                    _kitchenPrinterDriver.Print(" ", 1, 1, false, true);
                    _kitchenPrinterDriver.Print(" ", 1, 1, false, true);
                    _kitchenPrinterDriver.Print(" ", 1, 1, false, true);
                    // The blank lines feed the last printed line past the cutter before the paper
                    // is cut.
                    _kitchenPrinterDriver.CutPaper();

                    _kitchenPrinterDriver.ClosePrinter();
                }
                // Success is reported only after every copy has printed.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure returns false and sends the ticket back through ReTryPrintTask; a
                // failure on copy two reprints the whole ticket, copy one included.
                GLog.Instance.WriteLog("厨打打印异常:" + ex.Message, GLogEnum.KitPrint);
                return false;
            }
        }

        /// <summary>
        /// 获取打印抬头
        /// </summary>
        /// <param name="printType"></param>
        /// <returns></returns>
        private string GetTitle(KitPrintType printType, KitPrintCategory printCategory)
        {
            // Manufacture bills get a fixed prefix with a bracketed action suffix; for example
            // ReKitBill becomes the prefix followed by "(补打)". A type without a case there, such
            // as AddTotalKitBill, gets the bare prefix.
            string _title = "";
            if (printCategory == KitPrintCategory.ManufactureBill)
            {
                switch (printType)
                {
                    case KitPrintType.NormalKitBill:
                        _title = "";
                        break;
                    case KitPrintType.ReKitBill:
                        _title = "(补打)";
                        break;
                    case KitPrintType.UrgeKitBill:
                        _title = "(催菜)";
                        break;
                    case KitPrintType.DonwKitBill:
                        _title = "(起菜)";
                        break;
                    case KitPrintType.RetreatKitBill:
                        _title = "(退菜)";
                        break;
                    case KitPrintType.ChangeTableKitBill:
                        _title = "(转桌)";
                        break;
                    case KitPrintType.TransferKitBill:
                        _title = "(转菜)";
                        break;
                    case KitPrintType.TotalKitBill:
                        _title = "厨房总单";
                        break;
                    case KitPrintType.RetreatTotalKitBill:
                        _title = "厨房总单";
                        break;
                    case KitPrintType.ManufactureKitBill:
                        _title = "";
                        break;
                    case KitPrintType.ManufactureTotalKitBill:
                        _title = "";
                        break;
                    case KitPrintType.AddItemKitBill:
                        _title = "(加菜)";
                        break;
                }
                _title = "出品单" + _title;
            }
            else
            {
                // Master bills get a full title per type; a type not listed here returns an empty
                // title.
                switch (printType)
                {
                    case KitPrintType.NormalKitBill:
                        _title = "厨打单";
                        break;
                    case KitPrintType.ReKitBill:
                        _title = "厨打单(补打)";
                        break;
                    case KitPrintType.UrgeKitBill:
                        _title = "催菜单";
                        break;
                    case KitPrintType.DonwKitBill:
                        _title = "起菜单";
                        break;
                    case KitPrintType.RetreatKitBill:
                        _title = "退菜单";
                        break;
                    case KitPrintType.ChangeTableKitBill:
                        _title = "转桌单";
                        break;
                    case KitPrintType.TransferKitBill:
                        _title = "转菜单";
                        break;
                    case KitPrintType.TotalKitBill:
                        _title = "厨房总单";
                        break;
                    case KitPrintType.RetreatTotalKitBill:
                        _title = "厨房总单";
                        break;
                    case KitPrintType.AddTotalKitBill:
                        _title = "厨房总单(补打)";
                        break;
                    case KitPrintType.ManufactureKitBill:
                        _title = "出品单";
                        break;
                    case KitPrintType.ManufactureTotalKitBill:
                        _title = "出品单";
                        break;
                    case KitPrintType.AddItemKitBill:
                        _title = "加菜单";
                        break;
                }
            }

            return _title;
        }


        /// <summary>
        /// 获取行菜品属性
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetItemHead(KitPrintType printType, SaleItemData item)
        {
            // The marker goes in front of the item name on every row; every return variant and
            // ManufactureTotalKitBill share one marker.
            string _head = "";
            switch (printType)
            {
                case KitPrintType.UrgeKitBill:
                    _head = "(催)";
                    break;
                case KitPrintType.DonwKitBill:
                    _head = "(起)";
                    break;
                case KitPrintType.RetreatKitBill:
                case KitPrintType.RetreatTotalKitBill:
                case KitPrintType.ManufactureTotalKitBill:
                    _head = "(退)";
                    break;
                case KitPrintType.ChangeTableKitBill:
                    _head = "(转)";
                    break;

                // Other types mark only items waiting for a call, and only when waiting-item
                // printing is on and the wait type is "1"; type "2" marks them through the memo
                // instead.
                default:
                    if (IsPrintWaitItems
                        && m_printWaitItemType == "1"
                        && item.ProgressState == SaleItemProgressStatus.WaitTakeMealsConfirmed)
                    {
                        _head = "(待)";
                    }
                    break;
            }
            return _head;
        }

        #region 格式化打印内容
        /// <summary>
        /// 打印订单开头
        /// </summary>
        /// <param name="printerDriver"></param>
        private void PrintHead(IPrinterDriver printerDriver, KitPrintModel kitPrintModel)
        {
            // Prints the title, the pickup block, the table or card lines, the order memo and the
            // return reason, each part followed by a divider when it is printed.
            SaleOrderData saleOrderData = kitPrintModel.OrderData;
            KitPrintType printType = kitPrintModel.PrintType;
            KitPrintCategory printCategory = kitPrintModel.PrintCategory;
            int _bytesOfLine = kitPrintModel.Param.PaperWidth;
            string sourceDeskName = kitPrintModel.SourceDeskName;
            ChannelInitParam channelInitParam = kitPrintModel.Param;
            OrderDeliverType _orderDeliverType = saleOrderData.OrderDeliverType;//是否自取单


            // The card font is used for the card line and for the old and new desk lines of move
            // and transfer tickets.
            int[] _fontSize = ToFontSize(m_kitchenMoreModell.KitPrintCardFontSize);
            string _cardNo = "桌牌号:";
            string _WorkPartName = "";
            // The scheme name is added in brackets only when it is set and is not one of the nine
            // default printer names.
            if (!CheckPrinterName(channelInitParam.KitPrintSchemeName) && !string.IsNullOrEmpty(channelInitParam.KitPrintSchemeName))
                _WorkPartName = "【" + channelInitParam.KitPrintSchemeName + "】";
            string _kitTitle = GetTitle(printType, printCategory);

            string _fromSourceName = "";
            //菜品全部是待叫菜品
            if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
            {
                // When every item waits for a call, a master bill gets a waiting-for-call title
                // instead of its own and any other category adds a suffix; this happens before the
                // scheme name is appended, so the name stays at the end.
                if (saleOrderData.ItemList.FindAll(f => f.ProgressState != SaleItemProgressStatus.WaitTakeMealsConfirmed).Count == 0)
                {
                    if (printCategory == KitPrintCategory.MasterBill)
                    {
                        _kitTitle = "待叫单";
                    }
                    else
                    {
                        _kitTitle += "(待叫)";
                    }
                }
            }

            _kitTitle += _WorkPartName;

            if (!string.IsNullOrEmpty(_kitTitle) && saleOrderData != null)
            {
                // The order's source is replaced by that of the first item from a source other
                // than Saas, so an order with added items from an online channel is labelled by
                // that channel.
                var _fromType = saleOrderData.FromType;
                if (saleOrderData.ItemList != null)
                {
                    var _fromItem = saleOrderData.ItemList.Find(f => f.FromType != OrderFromType.Saas);
                    if (_fromItem != null) _fromType = _fromItem.FromType;
                }

                // For the delivery and online channel sources, the card label changes to a
                // serial-number label and a channel name is set that the card line prints after
                // the number; scan-code orders get only the name.
                switch (_fromType)
                {
                    case OrderFromType.MeiTuanWaiMaiMenDian:
                        {
                            _fromSourceName = "美团";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.Eleme:
                        {
                            _fromSourceName = "饿了么";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.DeliOpenApi:
                        {
                            _fromSourceName = "餐道";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.ElemeOpenApi:
                        {
                            _fromSourceName = "餐道饿了么";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.H5OpenApi:
                        {
                            _fromSourceName = "餐道H5";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.iBossWaiMaiMenDian:
                        {
                            _fromSourceName = "餐道美团";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.iBossWaiMaiMdp:
                        {
                            _fromSourceName = "餐道美团点评";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.IdssWebOpenApi:
                        {
                            _fromSourceName = "餐道Web";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.WcssPackage:
                        {
                            _fromSourceName = "微餐厅外卖";
                            _cardNo = "流水号:";
                            break;
                        }
                    case OrderFromType.ScanCode:
                        {
                            _fromSourceName = "扫码点餐";
                            break;
                        }
                    // Any other source keeps the card label and adds a package suffix to the title
                    // when the order is packaged.
                    default:
                        {
                            if (saleOrderData.IsPackage)
                            {
                                _kitTitle += "(打包)";
                            }
                            break;
                        }
                }
            }
            int[] _fontSizeTitle = ToFontSize(m_kitchenMoreModell.KitPrintHeadFontSize);
            printerDriver.ColumnPrint(_kitTitle, _fontSizeTitle[0], _fontSizeTitle[1], false, _bytesOfLine, 0, true, false, false, ' ');
            //自取单
            if (_orderDeliverType == OrderDeliverType.TakeSelf)
            {
                // Self-pickup orders get two extra lines in size 2 by 2; the pickup time comes
                // from the customer's arrival note.
                printerDriver.ColumnPrint("自取单", 2, 2, false, _bytesOfLine, 0, true, false, false, ' ');
                string takeSelfTime = saleOrderData.CustomerInfo?.ArriveNote ?? "";
                // A note starting with "1900" is printed as an order-now text instead of a time.
                string content = $"自取时间:{(takeSelfTime.StartsWith("1900") ? "现在下单" : takeSelfTime)}";
                printerDriver.ColumnPrint(content, 2, 2, false, _bytesOfLine, 0, true, false, false, ' ');
            }
            printerDriver.PrintDivisionString();

            //桌牌编号(桌牌号，取餐号)取餐号按切口打印以示区分
            int[] _con_fontSize = ToFontSize(m_kitchenMoreModell.KitBillConsumerCountFontSize);
            // Cleared by the move and transfer branches, which print their own desk lines instead
            // of the card line.
            bool _isPrintCard = true;
            if (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0)
            {
                string _valCardNo = saleOrderData.DeskList[0].DeskName;

                // Several desks are joined with a full-width comma after the first.
                for (int i = 1; i < saleOrderData.DeskList.Count; ++i)
                {
                    _valCardNo += "，" + saleOrderData.DeskList[i].DeskName;
                }
                // A move ticket with a known old desk prints the old and new desks and, when the
                // consumer-count option is on, the pickup number and guest count on one line.
                if (printType == KitPrintType.ChangeTableKitBill && !string.IsNullOrEmpty(sourceDeskName))
                {
                    _isPrintCard = false;
                    printerDriver.ColumnPrint("原桌牌号:" + sourceDeskName, _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
                    printerDriver.ColumnPrint("换桌牌号:" + _valCardNo, _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');

                    if (m_kitchenMoreModell.IsPrintConsumerCount)
                    {
                        string _takeNoAll = $"{"取餐号"}:{saleOrderData.TakeNo}  {"人数"}:{saleOrderData.ConsumerCount}";
                        printerDriver.ColumnPrint(_takeNoAll, _con_fontSize[0], _con_fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
                    }
                    printerDriver.PrintDivisionString();
                }
                else if (printType == KitPrintType.TransferKitBill && !string.IsNullOrEmpty(sourceDeskName))
                {
                    // A transfer ticket with a known source prints the source and target desks,
                    // the bill date as the transfer time, and the waiter's name.
                    _isPrintCard = false;
                    printerDriver.ColumnPrint("原台:" + sourceDeskName, _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
                    printerDriver.ColumnPrint("目标台:" + _valCardNo, _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');

                    printerDriver.ColumnPrint("转菜时间:" + saleOrderData.BillDate, 2, 2, false, _bytesOfLine, -1, true, false, false, ' ');
                    printerDriver.ColumnPrint("服务员:" + saleOrderData.OperatorData.UserName, 2, 2, false, _bytesOfLine, -1, true, false, false, ' ');
                    printerDriver.PrintDivisionString();
                }

            }
            // Without desks, or for other ticket types, the card and pickup lines are printed
            // according to their options.
            if (_isPrintCard)
            {
                int _num = 0;
                // When both lines are printed, each is padded to the longer one so the text after
                // them starts in the same column; for example a card line of 6 characters and a
                // pickup line of 8 pads the card line to 8.
                if (m_kitchenMoreModell.IsKitBillCardNo && m_kitchenMoreModell.IsPrintConsumerCount)
                {
                    _num = Math.Max((_cardNo + saleOrderData.CardNo).Length, ("取餐号:" + saleOrderData.TakeNo).Length);
                }
                if (m_kitchenMoreModell.IsKitBillCardNo)
                {
                    string _cardNoAll = _cardNo + saleOrderData.CardNo;
                    if (_num > 0)
                        _cardNoAll = _cardNoAll.PadRight(_num);
                    _cardNoAll = $"{_cardNoAll}  {_fromSourceName}";
                    // The card line is one character narrower than the others.
                    printerDriver.ColumnPrint(_cardNoAll, _fontSize[0], _fontSize[1], false, _bytesOfLine - 1, -1, true, false, false, ' ');
                }
                if (m_kitchenMoreModell.IsPrintConsumerCount)
                {
                    string _takeNoAll = "取餐号:" + saleOrderData.TakeNo;
                    if (_num > 0)
                        _takeNoAll = _takeNoAll.PadRight(_num);
                    _takeNoAll = $"{_takeNoAll}  {"人数"}:{saleOrderData.ConsumerCount}";
                    printerDriver.ColumnPrint(_takeNoAll, _con_fontSize[0], _con_fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
                }
                if (m_kitchenMoreModell.IsKitBillCardNo || m_kitchenMoreModell.IsPrintConsumerCount)
                {
                    printerDriver.PrintDivisionString();
                }
            }


            //单注
            if (!string.IsNullOrEmpty(saleOrderData.Memo) && m_kitchenMoreModell.IsPrintBillMemo)
            {
                // The order memo is printed only when the memo option is on and the memo is not
                // empty.
                int[] Memo_fontSize = ToFontSize(m_kitchenMoreModell.KitBillMemoFontSize);

                printerDriver.PrintLine("单注:" + saleOrderData.Memo, Memo_fontSize[0], Memo_fontSize[1], false, -1);
                printerDriver.PrintDivisionString();
            }
            //退菜理由
            if (!string.IsNullOrEmpty(saleOrderData.ReturnReason) && m_kitchenMoreModell.IsKitBillReturnReason)
            {
                // The return reason is printed only when its option is on and a reason is given.
                int[] ReturnReason_fontSize = ToFontSize(m_kitchenMoreModell.KitBillReturnReasonFontSize);

                printerDriver.PrintLine("退菜理由:" + saleOrderData.ReturnReason, ReturnReason_fontSize[0], ReturnReason_fontSize[1], false, -1);
                printerDriver.PrintDivisionString();
            }
        }

        /// <summary>
        /// 打印行内容
        /// </summary>
        /// <param name="item"></param>
        private void PrintRowContent(IPrinterDriver printerDriver, SaleItemData item, KitPrintType printType, int bytesOfLine, ChannelInitParam channelInitParam, ref decimal _sumQty, ref decimal _sumAmount)
        {
            // The attachment font is used for the taste, condiment and memo lines of both the item
            // and its children.
            int[] Attach_FontSize = ToFontSize(m_kitchenMoreModell.KitPrintAttachFontSize);
            int[] Item__FontSize = ToFontSize(channelInitParam.QtyFontSize);

            bool _isPrintItemUnit = m_kitchenMoreModell.IsKitPrintItemUnit;//是否打印计量单位
            string _qty = "0";
            string _price = "";
            // The row marker comes first, then the name; the item's own name wins, and the name
            // from its ItemData is used only when the item's name is empty.
            string _headAttach = GetItemHead(printType, item);//属性[待叫最高]  备注 规格 加料 做法 套餐 口味
            string _itemName = item.ItemName;
            if (string.IsNullOrEmpty(_itemName) && item.ItemData != null)
            {
                _itemName = item.ItemData.ItemName;
            }
            // A spec attachment is added to the name in parentheses; the attachment list is
            // expected to be non-null.
            AttachPropertyItemData _specPropertyItem = item.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
            if (_specPropertyItem != null && !string.IsNullOrEmpty(_itemName))
            {//菜品名称+规格：汉堡牛肉\80g
                _itemName = _itemName + "(" + _specPropertyItem.PropertyItemName + ")";
            }
            // The quantity is taken as absolute and made negative only for the return types and
            // ManufactureTotalKitBill; for example a quantity of -2 prints as "-2" on
            // RetreatKitBill and as "2" on NormalKitBill.
            decimal _qtyValue = Math.Abs(item.SaleQuantity);
            switch (printType)
            {
                case KitPrintType.RetreatKitBill:
                case KitPrintType.RetreatTotalKitBill:
                case KitPrintType.ManufactureTotalKitBill:
                    _qtyValue = -_qtyValue;
                    break;
            }
            // Up to six decimals are shown with trailing zeros dropped, so 1.50 prints as "1.5".
            _qty = _qtyValue.ToString("#0.######");
            // The signed value is added, so a return ticket's total is negative.
            _sumQty += _qtyValue;
            if (_isPrintItemUnit)
            {
                // With the unit option on, the unit name follows the number without a space, or a
                // fixed placeholder when the item has no unit.
                _qty += string.IsNullOrEmpty(item.UnitName) ? "无" : item.UnitName;
            }

            if (m_kitchenMoreModell.IsKitPrintPrice)
            {
                // The price is the absolute sale amount plus attachments, made negative only for
                // the two return types and not for ManufactureTotalKitBill; for example 30 + 5
                // prints as "35", or "-35" on RetreatTotalKitBill.
                decimal _priceValue = Math.Abs(item.SaleRealAmount + item.AttachAmount);
                switch (printType)
                {
                    case KitPrintType.RetreatKitBill:
                    case KitPrintType.RetreatTotalKitBill:
                        _priceValue = -_priceValue;
                        break;
                }
                _price = _priceValue.ToString("#0.######");
                _sumAmount += _priceValue;
            }
            PrintContentDetail(printerDriver, bytesOfLine, _headAttach + _itemName, _qty, _price, channelInitParam);

            // Taste and condiment texts print as their own lines when the behaviours option is on;
            // a memo is printed next unless it is exactly "Premium".
            if (m_kitchenMoreModell.IsKitBillBehaviors)
            {
                if (!string.IsNullOrEmpty(item.PrintKitAttachroperty_Taste))//口味
                    printerDriver.BlockPrint(item.PrintKitAttachroperty_Taste, Attach_FontSize[0], Attach_FontSize[1], false, true);
                if (!string.IsNullOrEmpty(item.PrintKitAttachroperty_Condiments))//口味
                    printerDriver.BlockPrint(item.PrintKitAttachroperty_Condiments, Attach_FontSize[0], Attach_FontSize[1], false, true);

            }
            //备注(Premium舍弃)
            if (!string.IsNullOrEmpty(item.Memo) && !item.Memo.Equals("Premium"))
                printerDriver.BlockPrint("【备注:" + item.Memo + "】", Attach_FontSize[0], Attach_FontSize[1], false, true);

            //大菜系下面的小菜
            if (item.ChildItems != null && item.ChildItems.Count >= 1)
            {
                // Children are kept by the same printer-number rule that KitPrint_Do applies to
                // parents, with no check on the memo.
                var _logic = new Func<SaleItemData, bool>(
                            f => f.ItemCategoryId != 0 && ((!string.IsNullOrEmpty(f.ItemData?.PrintOptionData.PrinterNo) && !f.ItemData.PrintOptionData.PrinterNo.Equals("0")) ||
                        (!string.IsNullOrEmpty(f.PrinterNo) && !f.PrinterNo.Equals("0")))
                        );
                foreach (SaleItemData child in item.ChildItems.Where(_logic).ToList())
                {
                    string _childName = child.ItemName;
                    AttachPropertyItemData _childSpecPropertyItem = child.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                    if (_childSpecPropertyItem != null && !string.IsNullOrEmpty(_childName))
                    {//菜品名称+规格：汉堡牛肉\80g
                        _childName = _childName + "(" + _childSpecPropertyItem.PropertyItemName + ")";
                    }
                    decimal _childQtyValue = Math.Abs(child.SaleQuantity);
                    switch (printType)
                    {
                        case KitPrintType.RetreatKitBill:
                        case KitPrintType.RetreatTotalKitBill:
                        case KitPrintType.ManufactureTotalKitBill:
                            _childQtyValue = -_childQtyValue;
                            break;
                    }
                    // The quantity and price strings are reused for each child; with price
                    // printing off the price stays empty for every row.
                    _qty = _childQtyValue.ToString("#0.######");
                    if (_isPrintItemUnit)//打印商品计量单位
                    {
                        _qty += string.IsNullOrEmpty(child.UnitName) ? "无" : child.UnitName;
                    }
                    if (m_kitchenMoreModell.IsKitPrintPrice)
                    {
                        decimal _childPriceValue = Math.Abs(child.SaleRealAmount + child.AttachAmount);
                        switch (printType)
                        {
                            case KitPrintType.RetreatKitBill:
                            case KitPrintType.RetreatTotalKitBill:
                                _childPriceValue = -_childPriceValue;
                                break;
                        }
                        _price = _childPriceValue.ToString("#0.######");
                    }
                    // Child rows get a combo marker and a leading space and are not added to the
                    // ticket totals.
                    PrintContentDetail(printerDriver, bytesOfLine, " [套]" + _childName, _qty, _price, channelInitParam);

                    if (m_kitchenMoreModell.IsKitBillBehaviors)
                    {
                        if (!string.IsNullOrEmpty(child.PrintKitAttachroperty_Taste))
                            printerDriver.BlockPrint(child.PrintKitAttachroperty_Taste, Attach_FontSize[0], Attach_FontSize[1], false, true);
                        if (!string.IsNullOrEmpty(child.PrintKitAttachroperty_Condiments))
                            printerDriver.BlockPrint(child.PrintKitAttachroperty_Condiments, Attach_FontSize[0], Attach_FontSize[1], false, true);
                    }
                    //备注(Premium舍弃)
                    if (!string.IsNullOrEmpty(child.Memo) && !child.Memo.Equals("Premium"))
                        printerDriver.BlockPrint("【备注:" + child.Memo + "】", Attach_FontSize[0], Attach_FontSize[1], false, true);
                }
            }
        }

        /// <summary>
        /// 打印内容区域
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_bytesOfLine"></param>
        /// <param name="_itemname"></param>
        /// <param name="_qty"></param>
        /// <param name="_price"></param>
        private void PrintContentDetail(IPrinterDriver printerDriver, int _bytesOfLine, string _itemname, string _qty, string _price, ChannelInitParam channelInitParam)
        {
            // With price printing on, quantity and price get 9 columns each and the name takes the
            // rest; at 32 columns that is 14, 9 and 9. With it off, quantity gets 12 and the name
            // 20.
            int[] _fontSize = ToFontSize(m_kitchenMoreModell.KitPrintDetailFontSize);
            int _fontWidth = 9;
            int _fontWidthPrice = 9;
            // Dropping the price column widens the quantity column from 9 to 12.
            if (!m_kitchenMoreModell.IsKitPrintPrice)
            {
                _fontWidthPrice = 0;
                _fontWidth = 12;
            }
            //当文本大于设定的宽度时需要特殊处理
            if ((_fontWidth + _fontWidthPrice) > _bytesOfLine)
            {
                // With PrinterByte's widths of 32, 38 or 42 this branch is reached only for a line
                // narrower than 18 with prices or 12 without; it prints just the name and a
                // 16-column quantity and leaves the price out.
                printerDriver.ColumnPrint(_itemname, _fontSize[0], _fontSize[1], false, _bytesOfLine - 16, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(_qty, _fontSize[0], _fontSize[1], false, 16, 1, true, false, false, ' ');
            }
            else
            {
                // The last column printed ends the line, which is why only the price, or the
                // quantity without prices, passes true in that argument.
                printerDriver.ColumnPrint(_itemname, _fontSize[0], _fontSize[1], false, _bytesOfLine - _fontWidth - _fontWidthPrice, -1, false, false, false, ' ');
                if (m_kitchenMoreModell.IsKitPrintPrice)
                {
                    printerDriver.ColumnPrint(_qty, _fontSize[0], _fontSize[1], false, _fontWidth, 1, false, false, false, ' ');
                    printerDriver.ColumnPrint(_price, _fontSize[0], _fontSize[1], false, _fontWidthPrice, 1, true, false, false, ' ');
                }
                else
                {
                    printerDriver.ColumnPrint(_qty, _fontSize[0], _fontSize[1], false, _fontWidth, 1, true, false, false, ' ');
                }
            }
        }

        /// <summary>
        /// 打印订单结尾
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="saleOrderData"></param>
        private void PrintEnd(IPrinterDriver printerDriver, SaleOrderData saleOrderData, int _bytesOfLine, ChannelInitParam channelInitParam)
        {
            // A divider is printed only when at least one tail line follows.
            if (m_kitchenMoreModell.IsKitPrintOrderNo || m_kitchenMoreModell.IsKitPrintCurrentDate || m_kitchenMoreModell.IsKitPrintOper)
                printerDriver.PrintDivisionString();

            int[] _fontSize = ToFontSize(m_kitchenMoreModell.KitPrintTailFontSize);
            if (m_kitchenMoreModell.IsKitPrintOrderNo)
                printerDriver.ColumnPrint("订单编号:" + saleOrderData.OrderNo, _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
            // The time printed is the clock time when the ticket is printed, not a time stored
            // with the order.
            if (m_kitchenMoreModell.IsKitPrintCurrentDate)
                printerDriver.ColumnPrint("下单时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
            // The operator is printed as name and code in parentheses; a missing operator leaves
            // both empty.
            if (m_kitchenMoreModell.IsKitPrintOper)
                printerDriver.ColumnPrint("下单人:" + saleOrderData.OperatorData?.UserName + "(" + saleOrderData.OperatorData?.UserCode + ")", _fontSize[0], _fontSize[1], false, _bytesOfLine, -1, true, false, false, ' ');
        }
        #endregion
        /// <summary>
        /// 获取通道参数
        /// </summary>
        /// <returns></returns>
        private ChannelInitParam GetChannelInitParam(KitPrintType printType, SaleItemData saleItem, KitPrintSchemesData kitPrintScheme = null)
        {
            // Starts as a Normal printer; the WinDriver branches switch the type. With no scheme
            // and a print type other than TotalKitBill nothing else is set, so the ticket has no
            // IP and PrintKitItemSheet drops it.
            ChannelInitParam _channelInitParam = new ChannelInitParam() { PrinterType = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.Normal };
            try
            {
                switch (printType)
                {
                    // The total bill takes every printer field from the KitList settings.
                    case KitPrintType.TotalKitBill:
                        _channelInitParam.Ip = KitListIP;
                        _channelInitParam.Port = int.Parse(KitListPort);
                        _channelInitParam.PaperWidth = PrinterByte(KitListPaperWidth);
                        _channelInitParam.PrintQuantity = Convert.ToInt32(KitListPrintQty);
                        _channelInitParam.IsPrintItemUnit = Convert.ToInt32(KitListPrintItemUnit);
                        break;
                    // Manufacture tickets take the scheme's Manuf fields; a printer type other
                    // than Normal or WinDriver is treated as Normal.
                    case KitPrintType.ManufactureKitBill:
                        if (kitPrintScheme != null)
                        {
                            _channelInitParam.PaperWidth = PrinterByte(kitPrintScheme.ManufPaperWidth);
                            _channelInitParam.PrintQuantity = Convert.ToInt32(kitPrintScheme.ManufCopies);
                            _channelInitParam.IsPrintItemUnit = kitPrintScheme.IsManufPrintItemUnit;
                            _channelInitParam.KitPrintSchemeName = kitPrintScheme.KitPrintSchemeName;
                            switch (kitPrintScheme.ManufPrinterType)
                            {
                                case PrinterTypeEnum.Normal:
                                    _channelInitParam.Ip = kitPrintScheme.ManufPrinterIP;
                                    _channelInitParam.Port = int.Parse(kitPrintScheme.ManufPrinterPort);
                                    break;
                                // Windows-driver printers are reached by name, and their print
                                // model is mapped from the scheme's enum to the print driver's
                                // enum.
                                case PrinterTypeEnum.WinDriver:
                                    _channelInitParam.PrinterName = kitPrintScheme.ManufPrinter;
                                    _channelInitParam.PrinterType = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.WinDriver;
                                    _channelInitParam.WinPrintType = kitPrintScheme.ManufWinPrintModel == WinPrintModel.NotWordWide ? Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.NotWordWide : Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.NotWord;
                                    break;
                                default:
                                    _channelInitParam.Ip = kitPrintScheme.ManufPrinterIP;
                                    _channelInitParam.Port = int.Parse(kitPrintScheme.ManufPrinterPort);
                                    break;

                            }
                            _channelInitParam.CardFontSize = kitPrintScheme.ManufPrintCardFontSize;
                            _channelInitParam.QtyFontSize = kitPrintScheme.ManufPrintQtyFontSize;
                            _channelInitParam.AttachFontSize = kitPrintScheme.ManufPrintAttachFontSize;
                            _channelInitParam.TailFontSize = kitPrintScheme.ManufPrintTailFontSize;
                        }
                        break;
                    // Every other ticket type takes the scheme's kitchen printer fields, with the
                    // same three printer-type cases as manufacture tickets.
                    default:
                        if (kitPrintScheme != null)
                        {
                            _channelInitParam.PaperWidth = PrinterByte(kitPrintScheme.KitPrintPaperWidth);
                            _channelInitParam.PrintQuantity = Convert.ToInt32(kitPrintScheme.KitPrintCopies);
                            _channelInitParam.IsPrintItemUnit = kitPrintScheme.IsKitPrintItemUnit;
                            _channelInitParam.KitPrintSchemeName = kitPrintScheme.KitPrintSchemeName;
                            switch (kitPrintScheme.KitPrinterType)
                            {
                                case PrinterTypeEnum.Normal:
                                    _channelInitParam.Ip = kitPrintScheme.KitPrinterIP;
                                    _channelInitParam.Port = int.Parse(kitPrintScheme.KitPrinterPort);
                                    break;
                                case PrinterTypeEnum.WinDriver:
                                    _channelInitParam.PrinterName = kitPrintScheme.KitPrinter;
                                    _channelInitParam.PrinterType = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.WinDriver;
                                    _channelInitParam.WinPrintType = kitPrintScheme.KitPrintWinPrintModel == WinPrintModel.NotWordWide ? Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.NotWordWide : Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.NotWord;
                                    break;
                                default:
                                    _channelInitParam.Ip = kitPrintScheme.KitPrinterIP;
                                    _channelInitParam.Port = int.Parse(kitPrintScheme.KitPrinterPort);
                                    break;

                            }
                            _channelInitParam.CardFontSize = kitPrintScheme.KitPrintCardFontSize;
                            _channelInitParam.QtyFontSize = kitPrintScheme.KitPrintQtyFontSize;
                            _channelInitParam.AttachFontSize = kitPrintScheme.KitPrintAttachFontSize;
                            _channelInitParam.TailFontSize = kitPrintScheme.KitPrintTailFontSize;
                        }
                        break;
                }

            }
            catch
            {
                // Any exception, such as a port that is not an integer, falls back to printer
                // one's IP, port, width and copies; fields set before the exception stay, so a
                // ticket whose port was "abc" prints on printer one but keeps its scheme name.
                _channelInitParam.Ip = this.KitchenIP1;
                if (!string.IsNullOrEmpty(KitchenPort1))
                {
                    // An empty port on printer one leaves the port unset instead of parsing it.
                    _channelInitParam.Port = int.Parse(this.KitchenPort1);
                }
                _channelInitParam.PaperWidth = PrinterByte(this.KitchenPaperWidth1);
                _channelInitParam.PrintQuantity = Convert.ToInt32(KitchenPrintQty1);
            }
            return _channelInitParam;
        }
        #region 打印厨打日志
        private static void LogPrintDetail(KitPrintModel kitPrintModel)
        {
            try
            {
                // Each item is logged as name*quantity, with its children in parentheses, for
                // example "Set*1(Soup*1,Rice*2)".
                if (kitPrintModel.OrderData?.ItemList != null && kitPrintModel.OrderData.ItemList.Count > 0)
                {
                    List<string> _names = new List<string>();
                    foreach (var item in kitPrintModel.OrderData.ItemList)
                    {
                        string _name = string.Empty;
                        _name = item.ItemName + "*" + item.SaleQuantity.ToString();
                        if (item.ChildItems != null && item.ChildItems.Count > 0)
                        {
                            var _values = item.ChildItems.Select(f => f.ItemName + "*" + f.SaleQuantity.ToString());
                            var _childNames = string.Join(",", _values);
                            _name += string.Format("({0})", _childNames);
                        }
                        _names.Add(_name);
                    }
                    var _itemNames = string.Join(",", _names);
                    // Windows-driver tickets log the printer name and the others log IP:port;
                    // exceptions while logging are swallowed so they cannot stop the print.
                    GLog.Instance.WriteLog(string.Format("打印机[{0}]类型[{1}]订单[{2}]菜品[{3}]厨打类型[{4}]", kitPrintModel.Param.PrinterType == Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.WinDriver ? kitPrintModel.Param.PrinterName : kitPrintModel.Param.Ip + ":" + kitPrintModel.Param.Port.ToString(), kitPrintModel.Param.PrinterType.ToString(), kitPrintModel.OrderData.OrderNo, _itemNames, kitPrintModel.PrintType.ToString()), GLogEnum.KitPrint);
                }
            }
            catch { }
        }
        #endregion
        #endregion

        #region 私有函数
        /// <summary>
        /// 检查打印机名称是否为默认名称
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        private bool CheckPrinterName(string printerName)
        {
            // The names are the nine default printer names, so a scheme still named like this is
            // treated as unnamed in the ticket title.
            List<string> _names = new List<string>() { "打印机一", "打印机二", "打印机三", "打印机四", "打印机五", "打印机六", "打印机七", "打印机八", "打印机九" };
            if (_names.Contains(printerName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 换算字节数
        /// </summary>
        /// <param name="printerSize"></param>
        /// <returns></returns>
        private int PrinterByte(string printerSize)
        {
            // Maps a paper width label to characters per line: "58mm" gives 32 and "76mm" gives
            // 38.
            switch (printerSize)
            {
                case "58mm":
                    return 32;
                case "76mm":
                    return 38;
            }
            // Any other label, including "80mm", an empty string or null, gives 42.
            return 42;
        }
        /// <summary>
        /// 取得字体大小
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        private int[] ToFontSize(string _name)
        {
            // Returns the two size factors that the print calls receive as their font size
            // arguments; both the short and the numbered name sets are accepted, and the middle
            // size is the same pair as the tall one.
            switch (_name)
            {
                case "小":
                    return new int[] { 1, 1 };
                case "大":
                    return new int[] { 2, 2 };
                case "倍宽":
                    return new int[] { 2, 1 };
                case "倍高":
                    return new int[] { 1, 2 };

                case "小号":
                    return new int[] { 1, 1 };
                case "大号":
                    return new int[] { 2, 2 };
                case "中号":
                    return new int[] { 1, 2 };
            }
            // An unknown or null name gives the large size.
            return new int[] { 2, 2 };
        }

        private int TryInt(Object obj, int defInt = 0)
        {
            // Null, DBNull and an empty string return the default before any parsing.
            int result = 0;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty))
            {
                return defInt;
            }
            // Currency symbols are removed first, so "￥12" parses as 12.
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
            {
                // Text with a decimal point goes through float and back to text, so "12.0" becomes
                // "12" and parses as 12, while "12.5" stays fractional and returns the default.
                obj = float.Parse(obj.ToString());
            }

            // Any text that is still not an integer gives the default instead of throwing.
            if (int.TryParse(obj.ToString(), out result))
            {
                return result;
            }
            else
            {
                return defInt;
            }
        }

        private decimal TryDec(Object obj, decimal defDec = 0M)
        {
            // Same empty-value and currency rules as TryInt, but the text is parsed straight as a
            // decimal, so "12.5" gives 12.5.
            decimal result = 0M;
            if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty))
            {
                return defDec;
            }
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            // A failed parse gives the default instead of throwing.
            if (decimal.TryParse(obj.ToString(), out result))
            {
                return result;
            }
            else
            {
                return defDec;
            }
        }

        private string TryGetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            // A key that is present returns its stored value even when that value is empty; the
            // default is used only for a missing key.
            if (_dic.ContainsKey(_key))
            {
                return _dic[_key];
            }
            return _default;
        }
        #endregion
        /// <summary>
        /// 转换成打印预览内容
        /// </summary>
        /// <returns>PrintContentData</returns>
        private PrintContentData ConvertToPrintContentData(SaleOrderData orderData, List<SaleItemData> itemDatas, KitPrintType printType, string sourceAreaName = null)
        {

            PrintContentData _printContentData = new PrintContentData();

            return _printContentData;
        }
    }
}
