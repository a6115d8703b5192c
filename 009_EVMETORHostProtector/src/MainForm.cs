/*
 * Keeps a host executable from the same folder running and answering. A hidden form starts a
 * background worker that either locates the host process or, once its id is known, loops forever
 * probing it. A probe passes only if the process responds and a call through the local HTTP
 * service on the configured port returns a non-empty value. Otherwise the process is killed and
 * the configured Windows service is started again. targetProcessId decides which path each worker
 * run takes, and isClosing ends the loop and stops the worker from being restarted.
 */
namespace EVMETOR.Host.Protector
{
    using EVMETOR.Middleware;
    using EVMETOR.Middleware.Services.Sys;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class MainForm: Form
    {
        /// <summary>
        /// Stays -1 until a host process has been matched by path, and while it is -1 each worker
        /// run repeats Init instead of entering the check loop.
        /// </summary>
        private int targetProcessId = -1;
        private string servicesName = "isscyms3_branch_service";
        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);
        /// <summary>
        /// Port and Step are replaced by Init from the ini file. Step is the pause in milliseconds
        /// between check passes, so 30000 means one pass every 30 seconds.
        /// </summary>
        private string Port = "8188";
        private int Step = 30000;
        /// <summary>
        /// Static: the UI thread writes it on closing, and the worker loop and the completion
        /// handler read it.
        /// </summary>
        private static bool isClosing;
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal,string strFilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        public MainForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Returns def when the ini file is absent. Otherwise the Win32 call fills the buffer with
        /// the value, up to 32767 characters, or with def when the section or key is missing.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return def;
            }
            StringBuilder stringBuilder = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, stringBuilder, 32767, filePath);
            return stringBuilder.ToString();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form stays hidden and out of the taskbar, and the 10 second sleep blocks the UI
            // thread before logging and the first lookup start.
            base.Visible = false;
            this.ShowInTaskbar = false;
            Thread.Sleep(10000);
            PLogger.Init();
            this.Init();
            backgroundWorker1.RunWorkerAsync();
            // Attaching the handler after starting still works, because BackgroundWorker raises
            // RunWorkerCompleted on this UI thread, which cannot process it until Load returns.
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
        }
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarting here keeps the worker running for the life of the form, so a finished
            // Init run or a Check loop ended by an exception leads to a fresh run.
            if(!isClosing)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void Init()
        {
            
            PLogger.Info("Tool Start Init 初始化");
            servicesName = GetLocalSysParam("para", "ServiceName", "NORVANIX1_TTL", Application.StartupPath + "\\Data\\HidePara.ini");
            Port = GetLocalSysParam("para", "Port", "11401", Application.StartupPath + "\\Data\\HidePara.ini");
            Step = Convert.ToInt32(GetLocalSysParam("para", "Step", "30000", Application.StartupPath + "\\Data\\HidePara.ini"));

            string path = GetTargetEXEStartPath();
            Process p = FindMainProcessByPath(path);
            // When no host is running the service is started but targetProcessId stays -1, so the
            // next worker run calls Init again and picks up the new process.
            if (p == null)
            {
                PLogger.Info("Init target null 启动对应的进程");
                RunService(servicesName);
            }
            if (p != null)
            {
                targetProcessId = p.Id;
                PLogger.Info("Init set targetProcessId"+ targetProcessId.ToString());
            }

        }

        private string GetTargetEXEStartPath()
        {
            string str = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVMETOR.Host.exe");
            PLogger.Info("GetTargetEXEStartPath获取路径:" + str);
            return str;
        }
        
        /// <summary>
        /// Process.GetProcesses is joined with the WMI Win32_Process rows on process id to get each
        /// executable path, and paths are compared case-insensitively through ToLower. Rows with no
        /// path are skipped, and null rather than an empty list is returned when nothing matches.
        /// </summary>
        public static List<Process> QueryProcess(string filePath)
        {
            var list = new List<Process>();
            using (var searcher = new ManagementObjectSearcher("SELECT ProcessId, ExecutablePath, CommandLine FROM Win32_Process"))
            using (var results = searcher.Get())
            {
                foreach (var item in from p in Process.GetProcesses()
                            join mo in results.Cast<ManagementObject>()
                            on p.Id equals (int)(uint)mo["ProcessId"]
                            select new
                            {
                                Process = p,
                                Path = (string)mo["ExecutablePath"],
                                CommandLine = (string)mo["CommandLine"],
                            })
                {
                    if (item.Path != null)
                    {
                        if (filePath.ToLower() == item.Path.ToLower())
                        {
                            list.Add(item.Process);
                        }
                    }
                }
                if (list.Count == 0)
                    return null;
                return list;
            }
        }
        
        private Process FindMainProcessByPath(string exePath)
        {
            Process returnP = null;
            List<Process> procs = QueryProcess(exePath);
            if (procs != null)
            {
                // When several processes run the same executable, the first one in the join order
                // is used.
                returnP = procs[0];
            }
            return returnP;
        }

        /// <summary>
        /// Healthy means the process responds and the service at the configured port returns a
        /// non-empty value for the system_pass key. An empty answer or any exception during the
        /// call counts as failure.
        /// </summary>
        private bool checkProcess(Process p)
        {
            if(p.Responding)
            {
                try
                {
                    string url = string.Format("http://127.0.0.1:{0}/", Port);
                    var service = ServiceProxy.Create<ISysParameterService>(url);
                    PLogger.Info("服务调用地址："+url);
                    string retStr = service.GetSysParmsValue("system_pass");
                    PLogger.Info("服务调用结果：" + (string.IsNullOrEmpty(retStr) ? "empty" : "ok"));
                    if (string.IsNullOrEmpty(retStr))
                    {
                        PLogger.Info("服务调用异常。GetSysParmsValue[system_pass]  is null");
                        PLogger.Error("服务调用异常。GetSysParmsValue[system_pass]  is null");
                        return false;
                    }
                    GC.Collect();
                }
                catch (Exception ex)
                {
                    PLogger.Error("服务调用异常:" + ex.ToString());
                    return false;
                }
                return true;
            }
            return false;
        }
        private void Check()
        {
            while (true)
            {
                if (isClosing)
                    break;
                PLogger.Info("Protector Check");
                // The stored id is no longer among running processes, so the host is looked up
                // again by its executable path.
                if (Process.GetProcesses().Count(a => a.Id == targetProcessId) <= 0)
                {
                    PLogger.Info("targetProcessId:"+ targetProcessId + " 没有找到，启动对应的进程");
                    string path = GetTargetEXEStartPath();
                    Process p = FindMainProcessByPath(path);
                    if (p != null)
                    {
                        PLogger.Info("通过启动路径找到了对应进程，targetProcessId:" + p.Id.ToString());
                        // A host found by path but not responding is killed, then after a 5 second
                        // wait treated as missing so the service gets started.
                        if (!p.Responding)
                        {
                            PLogger.Info("target is Responding run Kill  检查进程未存活");
                            p.Kill();
                            PLogger.Info("After Kill Waiting for 5 sec");
                            Thread.Sleep(5000);
                            p = null;
                            PLogger.Error("target is Responding run Kill  检查进程未存活");
                        }

                    }
                    // Starting the service here leaves targetProcessId at the old id, so the next
                    // pass lands in this branch again and adopts the new process once it appears.
                    if (p == null)
                    {
                        RunService(servicesName);
                        PLogger.Error("Restart Process Id:" + servicesName);
                    }
                    else
                        targetProcessId = p.Id;
                }
                else
                {
                    try
                    {
                        Process p = Process.GetProcessById(targetProcessId);
                        if (p == null)
                        {
                            PLogger.Info("targetProcessId:" + targetProcessId + " target null 启动对应的进程");
                            string path = GetTargetEXEStartPath();
                            RunService(servicesName);
                            PLogger.Error("targetProcessId:" + targetProcessId + " target null 启动对应的进程");
                        }
                        else {
                            // On a failed probe the process is killed and the service is started 5
                            // seconds later. The stale id then sends the next pass through the
                            // lookup branch above.
                            if(checkProcess(p))
                            {
                                PLogger.Info("Check OK");//正常
                            }
                            else
                            {
                                PLogger.Info("target is Responding run Kill 干掉进程");
                                p.Kill();
                                PLogger.Info("After Kill Waiting for 5 sec  5s后.....");
                                {
                                    Thread.Sleep(5000);
                                    PLogger.Info("run Restart  重启");
                                    RunService(servicesName);
                                    PLogger.Info("启动服务   Restart Process Id:" + servicesName);
                                    PLogger.Error("run Restart  重启。");
                                }
                                
                            }
                        }
                            
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and the loop goes on, so one bad pass does not
                        // stop monitoring.
                        PLogger.Error("Check Erorr:" + ex.ToString());
                    }
                }
                // isClosing is only tested at the top of the loop, so after the form closes the
                // worker can keep sleeping for up to Step milliseconds.
                Thread.Sleep(Step);
            }
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            PLogger.Info("Protector Exit");
            isClosing = true;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (targetProcessId == -1)
                {
                    this.Init();
                }
                else
                {
                    this.Check();
                }
            }
            catch(Exception ex)
            {
                PLogger.Error("backgroundWorker1_DoWork:" + ex.ToString());
            }
            
        }
        /// <summary>
        /// Only a service in the Stopped state is started, and a running or pending service is left
        /// as it is. Errors such as an unknown service name are logged rather than thrown.
        /// </summary>
        private void RunService(string servicesName)
        {
            try
            {
                using (ServiceController serviceController = new ServiceController(servicesName))
                {
                    if (serviceController.Status == ServiceControllerStatus.Stopped)
                    {
                        serviceController.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                PLogger.Error("RunService:" + ex.ToString());
            }
        }
    }
}
