using System.Diagnostics;
using System.IO;

namespace EVMETOR.ConfigAction.BLL
{
    /// <summary>
    /// 服务安装信息:服务名、显示名、描述、程序所在目录、程序文件名、启动类型(Automatic/Manual/Disabled)
    /// </summary>
    public class WindowsServiceInstallInfo
    {
        public WindowsServiceInstallInfo(string serviceName, string displayName, string description,
            string directory, string fileName, string startType)
        {
            ServiceName = serviceName;
            DisplayName = displayName;
            Description = description;
            Directory = directory;
            FileName = fileName;
            StartType = startType;
        }

        public string ServiceName { get; private set; }
        public string DisplayName { get; private set; }
        public string Description { get; private set; }
        public string Directory { get; private set; }
        public string FileName { get; private set; }
        public string StartType { get; private set; }
    }

    /// <summary>
    /// 用sc.exe注册服务,与卸载时的 sc delete 相对
    /// </summary>
    public class WindowsServiceInstallUtil
    {
        private readonly WindowsServiceInstallInfo _info;

        public WindowsServiceInstallUtil(WindowsServiceInstallInfo info)
        {
            _info = info;
        }

        /// <summary>
        /// 注册服务并写入描述;sc.exe返回0时为成功
        /// </summary>
        public bool Install()
        {
            string start = _info.StartType == "Automatic" ? "auto" : _info.StartType == "Disabled" ? "disabled" : "demand";
            string binPath = Path.Combine(_info.Directory, _info.FileName);
            if (RunSc(string.Format("create \"{0}\" binPath= \"{1}\" start= {2} DisplayName= \"{3}\"", _info.ServiceName, binPath, start, _info.DisplayName)) != 0)
            {
                return false;
            }
            RunSc(string.Format("description \"{0}\" \"{1}\"", _info.ServiceName, _info.Description));
            return true;
        }

        private static int RunSc(string arguments)
        {
            try
            {
                using (var proc = new Process())
                {
                    proc.StartInfo.FileName = "sc.exe";
                    proc.StartInfo.Arguments = arguments;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.Start();
                    proc.WaitForExit();
                    return proc.ExitCode;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // sc.exe is not there (not Windows).
                return -1;
            }
        }
    }
}
