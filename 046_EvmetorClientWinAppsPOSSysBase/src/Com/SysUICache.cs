/*
 * Holds process-wide static references that other UI code reads and writes directly: the main
 * form, the current input form, and a flag for whether an input dialog is on screen. Nothing here
 * assigns or clears them, so callers must keep them current.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SysBase.Com
{
    public class SysUICache
    {
        /// <summary>
        /// 系统主界面
        /// </summary>
        public static Form IndexForm { get; set; }
        /// <summary>
        /// 是否正在显示输入界面
        /// </summary>
        public static Boolean IsShowingDialog { get; set; }
        /// <summary>
        /// 当前收银界面
        /// </summary>
        public static Form CurrentInputForm { get; set; }
    }
}
