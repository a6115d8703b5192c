/*
 * Holds process-wide takeaway settings loaded from system parameters (an auto-confirm flag, an app
 * auth token and an item-mapped flag) and runs a background loop that confirms and prints waiting
 * orders while auto-confirm is on. The static constructor reads all three values once. Token
 * reloads only while it is empty, and ItemMapped rereads its parameter on every get. Setting
 * AutoConfirm, directly or through SaveAutoConfirm, starts the poller when none is running. The
 * loop checks the shared flag on each pass, so clearing it ends polling after the current sleep,
 * and the task field is then reset so a later enable can start a new loop.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class MeituanHelper
    {
        private static bool m_autoConfirm;
        private static string m_token;
        /// <summary>
        /// 是否同步菜品
        /// </summary>
        private static bool m_itemmapped;

        /// <summary>
        /// A stored "Y" gives true; any other stored value, or the "N" default when none is stored,
        /// gives false.
        /// </summary>
        static MeituanHelper()
        {
            m_autoConfirm = SystemParmProxy.GetValue("MeituanAutoConfirmOrder", "N", -1L) == "Y";
            m_token = SystemParmProxy.GetValue("MeituanAppAuthToken", "", -1L);
            m_itemmapped = SystemParmProxy.GetValue("MeituanItemMapped", "N", -1L) == "Y";
        }

        public static bool AutoConfirm
        {
            get { return m_autoConfirm; }
            set
            {
                m_autoConfirm = value;
                // Enabling starts polling at once. Disabling only flips the flag that a running
                // loop reads, so the loop exits on its next check.
                MeituanHelper.GetWaitConfirmOrderTaskStart();
            }
        }

        public static string Token
        {
            get
            {
                if (string.IsNullOrEmpty(m_token))
                {
                    // An empty token is reread on each get, so a token saved after startup is
                    // picked up without a restart.
                    m_token= SystemParmProxy.GetValue("MeituanAppAuthToken", "", -1L);
                }
                return m_token;
            }
            set { m_token = value; }
        }

        public static bool ItemMapped
        {
            get {
                // Because the getter rereads the parameter, a value assigned through the setter is
                // replaced by the stored parameter on the next read.
                m_itemmapped = SystemParmProxy.GetValue("MeituanItemMapped", "N", -1L) == "Y";
                return m_itemmapped;
            }
            set { m_itemmapped = value; }
        }

        public static void SaveAutoConfirm(bool value)
        {
            // The value is persisted first, and then the property setter updates memory and may
            // start the poller.
            SystemParmProxy.SetValue("MeituanAutoConfirmOrder", value ? "Y" : "N", -1L);
            MeituanHelper.AutoConfirm = value;
        }

        /// <summary>
        /// 获取待确认订单
        /// </summary>
        static Task _getWaitConfirmOrderTask;
        /// <summary>
        /// 获取待确认订单任务开始
        /// </summary>
        public static void GetWaitConfirmOrderTaskStart()
        {
            // The loop runs only when auto-confirm is enabled and no task exists, so a second call
            // while one is running does nothing.
            if (m_autoConfirm && _getWaitConfirmOrderTask==null)
            {
                _getWaitConfirmOrderTask = Task.Factory.StartNew(() =>
                {
                    // The loop waits 60 seconds between polls.
                    int interval = 60*1000;
                    TakeawayMtProxy takeaway = new TakeawayMtProxy();
                    while (MeituanHelper.m_autoConfirm)
                    {
                        try
                        {
                            var result = takeaway.GetWaitConfirmOrders();
                            // With no orders the loop skips to finally, which sleeps once before
                            // the next poll.
                            if (result == null || result.Count == 0)
                            { continue; }

                            foreach (JObject orderDto in result)
                            {
                                // Each order has its own try block, so one failing confirm or
                                // print does not stop the rest of the batch. An order whose
                                // confirm throws is not printed.
                                try
                                {
                                    takeaway.ConfirmOrder(orderDto["orderId"].ToString());
                                    takeaway.PrintOrder(orderDto, false);
                                }
                                catch(Exception ex) { }
                            }
                            // The sound plays once per non-empty batch, after every order has been
                            // handled, even if some of them failed.
                            SysTool.playSound(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common.SoundEmun.Print);
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            // The sleep is in finally, so every pass waits a full interval,
                            // including empty passes and failed ones.
                            System.Threading.Thread.Sleep(interval);
                        }
                    }
                    // Clearing the field lets a later GetWaitConfirmOrderTaskStart create a fresh
                    // task once this loop has exited.
                    _getWaitConfirmOrderTask = null;
                });
            }
        }
    }
}
