using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ViceController
{
    /// <summary>
    /// 收银程序一侧的副屏管理：启动副屏程序 ViceDisplay.exe，并经 IPC 向它发送命令
    /// </summary>
    public class ViceManager
    {
        public const string ViceExeName = "ViceDisplay.exe";
        private static ViceManager _viceManager;
        private static readonly object _instanceLock = new object();
        private CmdShipper _shipper;
        private Process _process;
        private int _screenId = 1;

        private ViceManager() { }

        public static ViceManager GetViceManager()
        {
            lock (_instanceLock)
            {
                if (_viceManager == null)
                    _viceManager = new ViceManager();
                return _viceManager;
            }
        }

        /// <summary>
        /// IPC 端口名，随收银程序进程号而定，副屏程序由启动参数取得同一名称
        /// </summary>
        public static string GetIpcPortName(int processId)
        {
            return "ViceDisplay_" + processId;
        }

        public const string IpcObjectUri = "CmdShipper";

        private const string ClientChannelName = "ipc client ViceManager";

        /// <summary>
        /// 副屏程序是否已运行并连通
        /// </summary>
        public bool IsOn
        {
            get
            {
                try
                {
                    return _shipper != null && (_process == null || !_process.HasExited) && _shipper.GetChannelStatus() == 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 副屏窗体状态
        /// </summary>
        public ViceProcessStatus ViceFromStatus
        {
            get
            {
                try { return _shipper == null ? ViceProcessStatus.HIDE : (ViceProcessStatus)_shipper.GetViceFromStatus(); }
                catch (Exception) { return ViceProcessStatus.HIDE; }
            }
        }

        /// <summary>
        /// 副屏模式：0 单品模式，1 清单模式
        /// </summary>
        public int ShowItemListStatus
        {
            get
            {
                try { return _shipper == null ? 0 : _shipper.GetShowItemListFlag(); }
                catch (Exception) { return 0; }
            }
        }

        /// <summary>
        /// 启动副屏程序。返回 0 成功，1 启动失败，2 未找到副屏程序
        /// </summary>
        public int InitVice(string startupPath, string productVer, string connString, string branchNo, string storeNo,
            string posId, string operId, int processId, string processName, out string errorMsg)
        {
            errorMsg = string.Empty;
            string exe = Path.Combine(startupPath, ViceExeName);
            if (!File.Exists(exe))
                return 2;
            try
            {
                string[] args = { productVer, connString, branchNo, storeNo, posId, operId, processId.ToString(), processName };
                ProcessStartInfo info = new ProcessStartInfo(exe, string.Join(" ", Array.ConvertAll(args, a => "\"" + (a ?? string.Empty).Replace("\"", "\\\"") + "\"")));
                info.WorkingDirectory = startupPath;
                info.UseShellExecute = false;
                _process = Process.Start(info);
                return Connect(processId, 10000) ? 0 : 1;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return 1;
            }
        }

        /// <summary>
        /// 连接已启动的副屏程序
        /// </summary>
        public bool Connect(int processId, int timeoutMs)
        {
            lock (_instanceLock)
            {
                if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel(ClientChannelName) == null)
                {
                    // A named client channel, so it can stand beside an IPC server channel of the
                    // same process.
                    System.Collections.Hashtable props = new System.Collections.Hashtable();
                    props["name"] = ClientChannelName;
                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel(props, null), false);
                }
            }
            string url = string.Format("ipc://{0}/{1}", GetIpcPortName(processId), IpcObjectUri);
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                try
                {
                    CmdShipper shipper = (CmdShipper)Activator.GetObject(typeof(CmdShipper), url);
                    shipper.GetChannelStatus();
                    _shipper = shipper;
                    return true;
                }
                catch (Exception)
                {
                    if (DateTime.Now > end)
                        return false;
                    Thread.Sleep(200);
                }
            }
        }

        private bool Send(int cmdType, string name, object data)
        {
            if (_shipper == null)
                return false;
            try
            {
                ViceCmd cmd = new ViceCmd { CmdType = cmdType, ScreenId = _screenId };
                cmd.Cmds.Add(name, data);
                _shipper.SendCmd(cmd);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool ShowVice() { return Send(0, "show_vice", null); }

        public bool ShowSettingFrom() { return Send(0, "show_setting", null); }

        public void SendSellListData(List<SellListData> items, string totalQty, string totalAmt, string itemPicPath, int position)
        {
            Send(1, "sell_list", new SellListPack { Items = items, TotalQty = totalQty, TotalAmt = totalAmt, ItemPicPath = itemPicPath, Position = position });
        }

        public void SendSellData(SellData data) { Send(1, "sell", data); }

        public void EndSell() { Send(1, "end_sell", null); }

        public void SendVipData(VipData data) { Send(1, "vip", data); }

        public void SendPayData(PayData data) { Send(1, "pay", data); }

        public void EndPay() { Send(1, "end_pay", null); }

        /// <summary>
        /// 关闭副屏程序
        /// </summary>
        public void Close()
        {
            Send(0, "exit", null);
            _shipper = null;
        }
    }
}
