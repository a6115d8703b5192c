/*
 * Polls a configured weighing scale in the background and publishes each reading as a shared
 * snapshot. The first use of the class runs its static initializers: these create the driver from
 * the configured name and start a one-shot timer that calls GetWeight. GetWeight launches an
 * endless loop that keeps the driver in line with the settings and replaces BalanceInfo on every
 * pass.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.Balance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.WeightInfo
{
    /// <summary>
    /// 称重辅助类
    /// </summary>
    public class BalanceOper
    {
        /// <summary>
        /// 称重对象
        /// </summary>
        public static BalanceBase BalanceBase { get; private set; } = BalanceProxy.GetBll(BalanceProxy.GetEnums(BalanceTypeName));

        /// <summary>
        /// 称重数据
        /// </summary>
        /// <returns></returns>
        public static BalanceData BalanceInfo { get; private set; } = new BalanceData();

        /// <summary>
        /// 启动取重的定时器
        /// </summary>
        private static Timer timer = new Timer(GetWeight, null, 0, -1);

        /// <summary>
        /// 是否启用称重
        /// </summary>
        public static bool IsOpen => SystemParmProxy.GetValue("PricingscaleGetWgt", "N").Equals("Y");

        /// <summary>
        /// RS-232结构定义
        /// </summary>
        /// <returns></returns>
        public static string PrinterPort => SystemParmProxy.GetValue("PricingscalePort", "COM1");

        /// <summary>
        /// Each setting here is re-read and parsed on every access, so a change takes effect on the
        /// next pass; a value that fails to parse throws, which inside the loop only clears
        /// BalanceInfo.
        /// </summary>
        public static byte ByteSize => byte.Parse(SystemParmProxy.GetValue("PricingscaleByteSize", "8"));

        public static Int32 BaudRate => int.Parse(SystemParmProxy.GetValue("PricingscaleBaudRate", "9600"));

        public static byte StopBits => byte.Parse(SystemParmProxy.GetValue("PricingscaleStopBits", "1"));//StopBits.One
        public static int Buff => int.Parse(SystemParmProxy.GetValue("PricingscaleBuff", "1024"));//1024

        /// <summary>
        /// N..1,..2..O..3..E
        /// </summary>
        public static char Cparity => char.Parse(SystemParmProxy.GetValue("PricingscaleCparity", "N"));

        /// <summary>
        /// 称重驱动名称
        /// </summary>
        public static string BalanceTypeName => SystemParmProxy.GetValue("PricingscaleName", "NONE");

        /// <summary>
        /// 获取重量信息
        /// </summary>
        /// <param name="obj"></param>
        private static void GetWeight(object obj)
        {
            // The timer fires once (due time 0, period -1), so one polling task is started; it
            // never exits and pauses 50 ms between passes.
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    try
                    {
                        // Polling runs only while the setting is "Y" and the weight panel mode is
                        // visible; otherwise the driver is closed and dropped and the reading is
                        // cleared.
                        if (IsOpen && ModuleCache.WeightInfoMode == WeightInfoMode.visible)
                        {
                            // If the driver's name no longer matches the configured name, the else
                            // branch closes and recreates it, and reading resumes on the next
                            // pass.
                            if (BalanceBase != null && BalanceBase.GetName() == BalanceTypeName)
                            {
                                if (!BalanceBase.IsOpen)
                                {
                                    // The port goes through SerialPortFixer before Open, which
                                    // uses the port settings read at this moment.
                                    SerialPortFixer.Execute(PrinterPort);
                                    BalanceBase.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                                }
                                decimal net = 0;
                                string restr = string.Empty;
                                bool isw = true;
                                BalanceBase.GetData(ref net, ref restr, ref isw);
                                // A new object is assigned rather than the old one changed, so
                                // readers always see one whole reading; tare is 0 and no tare is
                                // flagged, and only an exact zero sets IsLW (0.000 gives true,
                                // 0.005 false).
                                BalanceInfo = new BalanceData() { Net = net, IsWD = isw, Trae = 0, IsLW = (net == 0), IsPZ = false };
                            }
                            else
                            {
                                if (BalanceBase != null)
                                {
                                    BalanceBase.Close();
                                    BalanceBase = null;
                                }
                                BalanceBase = BalanceProxy.GetBll(BalanceProxy.GetEnums(BalanceTypeName));
                                BalanceInfo = new BalanceData();
                            }
                        }
                        else
                        {
                            if (BalanceBase != null)
                            {
                                BalanceBase.Close();
                                BalanceBase = null;
                            }
                            BalanceInfo = new BalanceData();
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure in a pass clears the reading, and the loop carries on.
                        BalanceInfo = new BalanceData();
                    }
                    Thread.Sleep(50);
                }
            });
        }
    }
}
