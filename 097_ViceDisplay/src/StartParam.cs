using System;
using System.IO;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 产品版本（决定配置的读取方式）
    /// </summary>
    public enum ProductVerType
    {
        INDEPENDENT,
        BALV3,
        FSV9,
        YYTV3,
        BAKEV9,
        TDLS,
        TDCY,
        HBPOSEV9,
        EBEAUTY5,
        ISSYYTPROV3
    }

    /// <summary>
    /// 启动参数：产品版本 连接串 门店编号 机构编号 POS号 操作员 收银程序进程号 收银程序进程名
    /// （与 ViceController.ViceManager.InitVice 的顺序相同）
    /// </summary>
    public static class StartParam
    {
        public static ProductVerType ProductVer = ProductVerType.INDEPENDENT;
        public static string ConnString = string.Empty;
        public static string BranchNo = string.Empty;
        public static string StoreNo = string.Empty;
        public static string PosId = string.Empty;
        public static string OperId = string.Empty;
        public static int ProcessId;
        public static string ProcessName = string.Empty;
        public static string IpcPortName = string.Empty;
        public static string IpcServerUri = ViceController.ViceManager.IpcObjectUri;
        /// <summary>
        /// 收银程序的本地配置文件
        /// </summary>
        public static string IniFilePath = Path.Combine(Application.StartupPath, "pos.ini");

        /// <summary>
        /// 解析启动参数；参数不全时返回 false
        /// </summary>
        public static bool Parse(string[] args)
        {
            if (args == null || args.Length < 8)
                return false;
            ProductVerType ver;
            if (!Enum.TryParse(args[0].Trim(), true, out ver))
                return false;
            int pid;
            if (!int.TryParse(args[6], out pid))
                return false;
            ProductVer = ver;
            ConnString = args[1];
            BranchNo = args[2];
            StoreNo = args[3];
            PosId = args[4];
            OperId = args[5];
            ProcessId = pid;
            ProcessName = args[7];
            // The till passes its own view of its name; the watch thread compares it with the name
            // the process list reports, which can differ (a till run by a runtime host is listed
            // under the host's name). The listed name of the live till process is taken instead.
            try
            {
                ProcessName = System.Diagnostics.Process.GetProcessById(pid).ProcessName;
            }
            catch (Exception) { }
            IpcPortName = ViceController.ViceManager.GetIpcPortName(pid);
            return true;
        }
    }
}
