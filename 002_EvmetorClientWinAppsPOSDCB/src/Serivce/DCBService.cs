/*
 * Runs the POS side of a file-based exchange with the external WX.exe wireless program that serves
 * handheld ordering devices. Receive is the entry point: given a file id, it reads T{id}.TXT from
 * the TXT folder, takes the command type and device number from the first line, and dispatches to
 * a handler that parses fixed-width fields from the second line. It then writes the header plus
 * reply lines to R{id}.TXT and posts WM_DCB back to the WX window. Handlers share per-call state
 * through the received and reply lists, m_longParm and the current operator, which
 * SetCurrentOperator looks up in the device list that Login fills. A static table maps source ids
 * to per-type sequence numbers and can be saved to, and reloaded from, a comma-separated file.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.DCB.Model;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.DCB.Serivce
{
    public partial class DCBService
    {
        /// <summary>
        /// Set while Receive handles a file; a Receive call that arrives while it is set returns at
        /// once without reading or answering anything.
        /// </summary>
        private bool m_isProcessing;
        /// <summary>
        /// Window handle of the WX program; replies are posted to it and ShowDcbWindow brings it
        /// forward.
        /// </summary>
        private IntPtr m_wxHandle;
        [DllImport("user32", EntryPoint = "ShowWindow", SetLastError = true)]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);
        [DllImport("User32.dll", EntryPoint = "PostMessage")]//PostMessage为post消息，SendMessage为send消息
        public static extern bool PostMessage(IntPtr hwnd, int msg, int wParam, int lParam);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]//PostMessage为post消息，SendMessage为send消息
        public static extern bool SendMessage(IntPtr hwnd, int msg, int wParam, int lParam);
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, string lpszOp, string lpszFile, string lpszParams, string lpszDir, int FsShowCmd);

        /// <summary>
        /// File id of the exchange currently being handled; it names both the T and R files and is
        /// matched against DcbData.BaseID when looking up the device's operator.
        /// </summary>
        private long m_longParm;
        /// <summary>
        /// Id of the operator logged in on the sending device, or 0 when none is found; Receive
        /// resets it to 0 after each file.
        /// </summary>
        private long m_currentOperId;
        private bool m_isGranted;

        /// <summary>
        /// Folder under the application base that holds the T request files, R reply files, the id
        /// mapping file and Login.txt.
        /// </summary>
        private static readonly string m_TXTPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\TXT";

        public Action RefeshWireless;
        /// <summary>
        /// Single shared instance, created once by the static constructor and exposed through
        /// Instance.
        /// </summary>
        private static readonly DCBService m_dcbService = null;

        /// <summary>
        /// Shared across all callers; GetIdMappingCode adds to it, SaveIdMapping writes it out and
        /// InitIdMapping replaces its contents from disk.
        /// </summary>
        public static List<DCBTxtIDs> IDMappingList { get; set; } = new List<DCBTxtIDs>();
        static DCBService()
        {
            m_dcbService = new DCBService();
        }

        /// <summary>
        /// DCB服务类对象
        /// </summary>
        public static DCBService Instance
        {
            get { return m_dcbService; }
        }

        public List<DcbData> DcbList
        {
            get { return m_dcbList; }
        }

        /// <summary>
        /// 点菜宝对应的微信对象句柄
        /// </summary>
        public IntPtr WXHandle
        {
            get { return m_wxHandle; }
            // The handle is only taken while the stored one is zero, so a value reported once
            // stays until StartDCBExe or StopDCBExe resets it to zero.
            set { if (m_wxHandle == IntPtr.Zero) m_wxHandle = value; }
        }

        /// <summary>
        /// provider对象句柄
        /// </summary>
        public IntPtr ParentHandle { get; set; }

        public bool IsGranted { get { return m_isGranted; } }

        /// <summary>
        /// 获取客户端的流水号（7位数字，必须保证唯一性）
        /// lb+7位数字:类别 最大数为9999999
        /// zf+7位数字:做法 最大数为9999999
        /// You+7位数字:菜式id 最大数为9999999
        /// FLB+"_"+7位数字：台位
        /// </summary>
        /// <returns></returns>
        public static long GetIdMappingCode(string _type, long _id)
        {
            // An existing pair of type and source id returns the number it was given before, so
            // repeated calls for the same source are stable.
            DCBTxtIDs ls = IDMappingList.Find(x => x.TxtType == _type && x.SourceID == _id);
            if (ls == null)
            {
                // A new source gets one more than the highest number already used for its type.
                // For example, with "lb" entries numbered 1, 2 and 5, a new "lb" source gets 6,
                // and the first source of a type gets 1.
                List<DCBTxtIDs> lsList = IDMappingList.Where(x => x.TxtType == _type).ToList();
                long? lsNewID = null;
                if (lsList != null && lsList.Count > 0)
                {
                    lsNewID = lsList.Max(m => m.NewID);
                }
                // No entries for the type, or a maximum of zero or below, restarts the count from
                // 0, so the first number issued is 1.
                if (lsNewID == null || lsNewID <= 0) lsNewID = 0;
                lsNewID = lsNewID + 1;
                IDMappingList.Add(new DCBTxtIDs()
                {
                    TxtType = _type,
                    NewID = (long)lsNewID,
                    SourceID = _id
                });
                return (long)lsNewID;
            }
            else
            {
                return ls.NewID;
            }
        }

        /// <summary>
        /// 保存ID对应表
        /// </summary>
        public static void SaveIdMapping()
        {
            // FileMode.Create overwrites the previous file; each entry is written as type,new
            // id,source id in the system's default ANSI encoding, the same format InitIdMapping
            // reads.
            using (FileStream fs = new FileStream(string.Format("{0}\\ID对照表.TXT", m_TXTPath), FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                {
                    IDMappingList.ForEach(x =>
                    {
                        sw.WriteLine(string.Format("{0},{1},{2}", x.TxtType, x.NewID.ToString(), x.SourceID.ToString()));
                    });
                    sw.Close();
                }
                fs.Close();
            }
        }
        /// <summary>
        /// 初始化ID对应表
        /// </summary>
        public static void InitIdMapping()
        {
            string idMappingFilename = string.Format("{0}\\ID对照表.TXT", m_TXTPath);
            // With no file on disk the in-memory table is left as it is instead of being cleared.
            if (!File.Exists(idMappingFilename)) return;
            using (FileStream fs = new FileStream(idMappingFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                {
                    // Cleared only after the file has opened, so the loaded rows replace, rather
                    // than add to, whatever was in memory.
                    IDMappingList.Clear();
                    string _strLine = null;
                    while ((_strLine = sr.ReadLine()) != null)
                    {
                        string[] lsArray = _strLine.Split(',');
                        // Rows without exactly three comma-separated fields are skipped.
                        if (lsArray.Length == 3)
                        {
                            string lsType = lsArray[0];
                            // Only "lb" and "zf" rows are loaded; any other type in the file is
                            // dropped.
                            switch (lsType)
                            {
                                case "lb":
                                case "zf":
                                    {
                                        long lsNewID = StringTool.TryLong(lsArray[1]);
                                        // A row is kept only when both ids come back from
                                        // StringTool.TryLong greater than zero.
                                        if (lsNewID > 0)
                                        {
                                            long lsSourceID = StringTool.TryLong(lsArray[2]);
                                            if (lsSourceID > 0)
                                            {
                                                if (lsNewID > 0)
                                                {
                                                    IDMappingList.Add(new DCBTxtIDs()
                                                    {
                                                        TxtType = lsType,
                                                        NewID = lsNewID,
                                                        SourceID = lsSourceID
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    sr.Close();
                }
                fs.Close();
            }
        }


        /// <summary>
        /// 接收并分发DCB通信txt
        /// </summary>
        /// <param name="longParm">Txt文件id</param>
        public void Receive(int longParm)
        {
            // This flag is a plain bool, so it guards against re-entry but does not lock out calls
            // from other threads.
            if (m_isProcessing) return;
            m_isProcessing = true;
            m_longParm = longParm;
            // Ids 10 and 11 carry no T file: 10 calls DL(true), 11 first runs DownloadText and
            // then calls DL(false), and both just post the id back to WX.
            if (longParm == 10 || longParm == 11)
            {
                if (longParm == 10)
                {
                    DL(true);
                }
                else
                {
                    DowloadTxtService .Instance .DownloadText();
                    DL(false);
                }
                PostMessage(m_wxHandle, (int)DCBCommand.WM_DCB, 0, longParm);
                m_isProcessing = false;
                return;
            }
            // Both lists are cleared so that the handlers see only this file's lines and the reply
            // holds only this file's answers.
            m_receivedCmdList.Clear();
            m_returnCmdList.Clear();

            string detailFilename = string.Format("{0}\\T{1}.TXT", m_TXTPath, m_longParm);
            // No request file, or an empty one, means no reply file is written and no message is
            // posted.
            if (!File.Exists(detailFilename))
            {
                m_isProcessing = false;
                return;
            }
            using (FileStream fs = new FileStream(detailFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                {
                    string _strLine = null;
                    while ((_strLine = sr.ReadLine()) != null)
                    {
                        m_receivedCmdList.Add(_strLine);
                    }
                    sr.Close();
                }
                fs.Close();
            }

            if (m_receivedCmdList.Count == 0)
            {
                m_isProcessing = false;
                return;
            }

            // The first line is echoed as the first reply line, so every reply file starts with
            // the request header.
            string receivedCommand = m_receivedCmdList[0];
            m_returnCmdList.Add(receivedCommand);
            string cmdType = "";
            try
            {
                // Header layout: the command type is in the first four characters and the device
                // number follows from index 4. A header shorter than four characters throws here;
                // the exception is logged and the finally block still writes a reply holding only
                // the echoed header.
                m_dcbNo = receivedCommand.Substring(4).Trim();
                cmdType = receivedCommand.Substring(0, 4).Trim();
                // Login runs before any operator check, since it is the command that creates the
                // operator entry for the device.
                if (cmdType == "DL")
                {
                    Login();
                }
                else
                {
                    // Every other command needs an operator already logged in on this device under
                    // this file id; otherwise only the request to log in is returned.
                    SetCurrentOperator();
                    if (m_currentOperId == 0)
                    {
                        m_returnCmdList.Add("\r  请先登录工号 ^_^");
                    }
                    else
                    {
                        // Handlers read m_receivedCmdList[1], so a file with a header but no
                        // second line throws, and the exception is caught below. Unknown command
                        // types get a not-supported reply.
                        switch (cmdType)
                        {
                            case "KT":  //开台
                                OpenTable();
                                break;
                            case "HT":  //换台
                                TurnTable();
                                break;
                            case "BT":  //并台
                                UnionTable();
                                break;
                            case "CT":  //撤台
                                CancelTable();
                                break;
                            case "XGTT":
                                UpdateTable();
                                break;
                            case "DC":  //点菜
                                OrderDish();
                                break;
                            case "TC":  //退菜
                                DishBack();
                                break;
                            case "ZC":  //赠菜
                                DishPresent();
                                break;
                            case "CPCC":  //菜品催菜
                                DishHurry();
                                break;
                            case "ClCC":  //餐台催菜
                            case "ZZCC":  //餐台催菜
                                TableHurry();
                                break;
                            case "GT":  //估清
                                DishOut();
                                break;
                            case "DXFD":  //打印点菜单
                                PrintNote();
                                break;
                            case "DJZD":  //打印结账单
                                PrintBill();
                                break;
                            case "ZDCX":  //账单查询
                                QueryBill();
                                break;
                            case "KXHZ":  //查询空闲，预订和开台情况
                                QueryTableAll();
                                break;
                            case "LBKX":  //查询某类别餐台
                                QueryTableClass();
                                break;
                            case "THKX":
                                QueryTableNo();
                                break;
                            case "GQLB":
                                QueryDishWarn();
                                break;
                            default:
                                m_returnCmdList.Add("\r 暂不支持此功能 ^_^");
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"DCBReceive:[{ex.Message}]", GLogEnum.ERROR);
            }
            finally
            {
                // Runs on success, on failure and after exceptions, so WX always gets an R file
                // and a WM_DCB notice once a non-empty T file has been read.
                detailFilename = string.Format("{0}\\R{1}.TXT", m_TXTPath, m_longParm);
                using (FileStream fs = new FileStream(detailFilename, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        // When the reply is just the header plus one line, that line is prefixed
                        // with a carriage return, except for login and ordering replies. For
                        // example, a failed table change adds one line, giving a count of 2, and
                        // gets the prefix. A successful change adds two lines, giving a count of
                        // 3, and is written unchanged.
                        if (m_returnCmdList.Count == 2 && cmdType != "DL" && cmdType != "DC")
                        {
                            m_returnCmdList[1] = "\r" + m_returnCmdList[1];
                        }
                        m_returnCmdList.ForEach(t =>
                        {
                            sw.WriteLine(t);
                        });
                        sw.Close();
                    }
                    fs.Close();
                }
                // PostMessage queues the notice and returns without waiting for WX to read the
                // reply file.
                PostMessage(m_wxHandle, (int)DCBCommand.WM_DCB, 0, (int)m_longParm);
                m_isProcessing = false;
                // Clearing the operator makes the next file look up its own operator instead of
                // inheriting this one.
                m_currentOperId = 0;
            }
        }

        /// <summary>
        /// 显示点菜宝窗体
        /// </summary>
        public void ShowDcbWindow()
        {
            if (m_wxHandle != IntPtr.Zero)
            {
                // The settings command is sent synchronously before the window is shown, so WX has
                // handled it by the time the window comes forward.
                SendMessage(m_wxHandle, (int)DCBCommand.WM_DCB, 0, (int)DCBCommand.分销软件设置);
            }
            ShowWindow(m_wxHandle, (uint)Window.Show);
            SysUIAssistor.SetForegroundWindow(m_wxHandle);
        }
        /// <summary>
        /// 通过台号列表获取桌位
        /// </summary>
        /// <param name="tableNo">台号列表</param>
        public List<SmartPosPro.LocalMode.BaseInfo.Desk.DeskData> GetTableByTableNo(string tableNo, string sxid = "")
        {
            // Looks up desks by code through the desk proxy with fixed extra arguments; sxid is
            // not passed on.
            Microsoft .Common .SQLResult<List<SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>> result = m_deskProxy.GetTableByDeskCode(tableNo, "", false, "1");
            // A proxy error is logged and gives null, which callers must tell apart from the empty
            // list returned when no desk matches.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog("error from DCB.GetTableByTableNo()" + result.ErrMessage, GLogEnum.ERROR);
                return null;
            }
            if (result.Data != null && result.Data.Count > 0)
                return result.Data;
            return new List<SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>();
        }
        public void StopDCBExe()
        {
            // Kills every running process named WX, not only the one this service started, and
            // clears the stored handle so WXHandle can accept a new one.
            Process[] lsInstance = Process.GetProcessesByName("WX");
            if (lsInstance != null && lsInstance.Length > 0)
            {
                lsInstance.ToList().ForEach(m =>
                {
                    m.Kill();
                    m_wxHandle = IntPtr.Zero;
                });
            }
        }

        /// <summary>
        /// Refuses to start when CheckGrant's Data is false and shows its message. Otherwise it
        /// stops any running WX, calls InitData, and launches WX.exe from the application folder,
        /// passing the parent window handle as its only command-line argument and a show command of
        /// 0.
        /// </summary>
        public bool StartDCBExe(IntPtr parentHandle)
        {
            SQLResult<bool> ls = CheckGrant();
            if (!ls.Data)
            {
                SysUIAssistor.ShowPrompt(ls.ErrMessage);
                return false;
            }
            StopDCBExe();

            InitData();
           
            // Reset so that the WXHandle setter, which only assigns over zero, accepts the handle
            // the new WX process reports.
            m_wxHandle = IntPtr.Zero;
            ParentHandle = parentHandle;
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WX.exe");
            if (File.Exists(exe))
            {
                int res = ShellExecute(parentHandle, "Open", exe, parentHandle.ToString(), "", 0);
                // ShellExecute returns a value of 32 or less on failure; here values under 32 are
                // treated as failure and shown to the user with the code.
                if (res < 32)//打开失败
                {
                    SysUIAssistor.ShowPrompt("启动点菜宝无线服务程序失败:" + res.ToString());
                    return false;
                }
            }
            else
            {
                SysUIAssistor.ShowPrompt("点菜宝通信程序WX.exe不存在");
                return false;
            }
            return true;
        }

        #region "锁台"

        /// <summary>
        /// Fails if reading the current lock under pretableLockType returns an error, or if it
        /// returns a Tag while the lock data has no operator code or a different one. A lock held
        /// by the same operator code therefore passes. Only then does it set the new lock.
        /// Exceptions are logged and returned as a failed result with the exception message.
        /// </summary>
        public SQLResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string _deskName, string lockReason, string operCode = null)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            try
            {
                SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock.LockedData> lockedPos = m_tableLockProxy.GetLocked(_deskName, pretableLockType, false, operCode);
                if (!string.IsNullOrEmpty(lockedPos.ErrMessage))
                {
                    result.ErrMessage = lockedPos.ErrMessage;
                    result.Data = false;
                    return result;
                }
                else
                {
                    if (lockedPos.Tag != null)
                    {
                        if (lockedPos.Data == null || string.IsNullOrEmpty(lockedPos.Data.OperCode) || !lockedPos.Data.OperCode.Equals(operCode))
                        {
                            result.ErrMessage = lockedPos.Tag.ToString();
                            result.Data = false;
                            return result;
                        }
                    }
                }

                SQLResult<bool> lockedResult = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskName, lockReason, false, operCode);
                if (!string.IsNullOrEmpty(lockedResult.ErrMessage))
                {
                    result.ErrMessage = lockedResult.ErrMessage;
                    result.Data = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("点菜宝锁台异常：" + ex.Message, GLogEnum.ERROR);
                result.ErrMessage = ex.Message;
                result.Data = false;
            }
            return result;
        }
        public SQLResult<bool> UnLocked(string _deskName = "")
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = true;
            // An empty desk name is treated as success without calling the proxy.
            if (string.IsNullOrEmpty(_deskName)) return result;

            // The proxy error text, if any, is copied into the result and Data is set to false.
            SQLResult<bool> unLockedResult = m_tableLockProxy.UnlockedWct(_deskName);
            if (!string.IsNullOrEmpty(unLockedResult.ErrMessage))
            {
                result.ErrMessage = unLockedResult.ErrMessage;
                result.Data = false;
                return result;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// Strips leading zeros from a desk number: "0012" becomes "12", and "0000" becomes an
        /// empty string, which the table handlers then answer with the prompt to enter a table
        /// number.
        /// </summary>
        private string TrimPrefix0(string _ls)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(_ls))
                    break;
                if (_ls.Substring(0, 1) != "0")
                    break;
                _ls = _ls.Substring(1);
            }
            return _ls;
        }
        private string GetOperatorID()
        {
            if (m_receivedCmdList.Count == 0) return "";
            // The device number is read from index 5 of the header, and the device entry must
            // match both it and the current file id; no match gives an empty string.
            string _no = m_receivedCmdList[0].Substring(5).Trim();
            DcbData ls = m_dcbList.Find(x => x.BaseID == m_longParm && x.DcbNo == _no);
            if (ls == null) return "";
            return ls.OperCode;
        }
        private void SetCurrentOperator()
        {
            // Both values are cleared first so that a device with no matching entry leaves the
            // operator at 0, which Receive treats as not logged in.
            m_currentOperCode = "";
            m_currentOperId = 0;
            if (m_receivedCmdList.Count == 0) return;
            string _no = m_receivedCmdList[0].Substring(5).Trim();
            DcbData ls = m_dcbList.Find(x => x.BaseID == m_longParm && x.DcbNo == _no);
            if (ls == null) return;
            m_currentOperCode = ls.OperCode;
            m_currentOperId = ls.OperId;
        }
        private void Login()
        {
            string returnCmd = "0";
            string operatorName = string.Empty;
            string receivedCommand = m_receivedCmdList[1];
            int curPos = 0;
            int len = 0;
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                // Second-line layout: a 10-character field that is read and discarded, one
                // separator, a 4-character operator number from index 11, another separator, and
                // the password from index 16 to the end of the line.
                len = 10;
                receivedCommand.Substring(curPos, len).Trim();
                curPos = curPos + len + 1;

                len = 4;
                string no = receivedCommand.Substring(curPos, len).Trim();
                curPos = curPos + len + 1;

                len = 8;
                string pass = receivedCommand.Substring(curPos).Trim();
                // On success the proxy's Tag is used as the OperatorData for the usage records and
                // the device entry.
                result = m_loginProxy.ValidateUserPassword(no, pass, "DL");
                if (result.Data)
                {
                    returnCmd = "1";
                    OperatorData lsOperator = result.Tag as OperatorData;

                    new SysFunctionRecords().FunctionRecords(1, "DCB_LOGIN", lsOperator.TenantId, lsOperator.BranchId, lsOperator.Id);
                    new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PosFuncClickStatisticsDao().InsertOrUpdateFuncStatistics(lsOperator.TenantId, lsOperator.BranchId, PosFunction.DCB_LOGIN, "");

                    operatorName = lsOperator.Name;
                    string _no = m_receivedCmdList[0].Substring(5).Trim();
                    // Devices are matched by number alone, so a device that logs in again under
                    // another file id keeps one entry, which is updated with the new file id,
                    // operator and login time.
                    DcbData ls = m_dcbList.Find(x => x.DcbNo == _no);
                    if (ls == null)
                    {
                        m_dcbList.Add(new DcbData()
                        {
                            BaseID = m_longParm,
                            DcbNo = _no,
                            OperCode = no,
                            OperId = lsOperator.Id,
                            OperName = lsOperator.Name,
                            LoginDate = DateTime.Now
                        });
                    }
                    else
                    {
                        ls.BaseID = m_longParm;
                        ls.OperId = lsOperator.Id;
                        ls.OperCode = no;
                        ls.OperName = lsOperator.Name;
                        ls.LoginDate = DateTime.Now;
                    }
                    GLog.Instance.WriteLog($"操作员{no}在{_no}点菜宝登录", GLogEnum.ERROR);
                    // The device list is written as JSON to Login.txt on a background task; any
                    // error while writing is swallowed, so login succeeds even if the file cannot
                    // be saved.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            string filename = m_TXTPath + "\\Login.txt";
                            String str = Newtonsoft.Json.JsonConvert.SerializeObject(m_dcbList);
                            Microsoft.Common.IO.WriteStrToFile(filename, str, false, false);
                        }
                        catch (Exception) { }
                    });
                }
            }
            catch (Exception)
            {
                // An exception while validating or recording replaces the error text, so the reply
                // below falls through to the wrong-operator-number case.
                result.ErrMessage = "网络原因";
            }
            finally
            {
                // Reply is "1 " plus the operator name passed through GetSubStr(8) on success. On
                // failure it is "0 " plus a password error when the message contains "密码", a
                // locked-number message when it contains "锁定", and an operator-number error
                // otherwise.
                m_returnCmdList.Add(string.Format("{0} {1}", returnCmd, result.Data ? operatorName.GetSubStr(8) : 
                    (result.ErrMessage.Contains("密码") ? "密码错误" : (result.ErrMessage.Contains("锁定") ? "工号锁定" : "工号错误"))));
            }
        }
        /// <summary>
        /// Parses an 8-character operator number and an 8-character password, each followed by one
        /// separator, and replies with "0" joined directly to the number.
        /// </summary>
        private void UpdatePass()
        {
            string returnCmd = "0";
            string receivedCommand = m_receivedCmdList[1];
            int curPos = 0;
            int len = 0;

            len = 8;
            string no = receivedCommand.Substring(curPos, len).Trim();
            curPos = curPos + len + 1;

            len = 8;
            string pass = receivedCommand.Substring(curPos, len).Trim();
            curPos = curPos + len + 1;

            
            m_returnCmdList.Add(string.Format("{0}{1}", returnCmd, no));
        }

        private void OpenTable()
        {
            try
            {
                string receivedCommand = m_receivedCmdList[1];
                string returnCmdText;
                int curPos = 0;
                int len = 0;
                // Layout: a 4-character desk number, a separator, a 2-character guest count, a
                // separator, and a 5-character field passed on as pos.
                len = 4;
                string deskNo = receivedCommand.Substring(curPos, len).Trim();
                deskNo = TrimPrefix0(deskNo);
                curPos = curPos + len + 1;

                len = 2;
                int deskCount = receivedCommand.Substring(curPos, len).Trim().TryInt();
                // A guest count of zero is raised to 1 before the table is opened.
                if (deskCount == 0) deskCount = 1;
                curPos = curPos + len + 1;

                len = 5;
                string pos = receivedCommand.Substring(curPos, len).Trim();
                curPos = curPos + len + 1;
                // The check comes after all fields are parsed, so a short line throws first and is
                // logged below, leaving a reply of only the echoed header.
                if (string.IsNullOrEmpty(deskNo))
                {
                    m_returnCmdList.Add("  请先输入台号^_^");
                    return;
                }
                string operatorId = GetOperatorID();
                SQLResult<bool> result = OpenTable("", "", deskNo, deskCount, operatorId, pos, "");
                // The reply starts with two spaces and carries the desk number followed by either
                // the success text or the failure text with the error message.
                returnCmdText = string.Format("  {0}{1}{2}", deskNo, result.Data ? "开台成功^O^ " : "开台失败:", result.Data ? "" : result.ErrMessage);
                m_returnCmdList.Add(returnCmdText);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"OpenTable:[{ex.Message}]", GLogEnum.ERROR);
            }
        }
        private void TurnTable()
        {
            string receivedCommand = m_receivedCmdList[1];
            string returnCmdText;
            int curPos = 0;
            int len = 0;
            // Both fields are 7 characters wide, but only the first 4 characters of the old-desk
            // field are used, while the new-desk field is used whole. A line that is too short
            // throws and reaches Receive's catch.
            len = 7;
            string deskNoOld = receivedCommand.Substring(curPos, len).Substring(0, 4).Trim();
            deskNoOld = TrimPrefix0(deskNoOld);
            curPos = curPos + len + 1;

            len = 7;
            string deskNoNew = receivedCommand.Substring(curPos, len).Trim();
            deskNoNew = TrimPrefix0(deskNoNew);
            curPos = curPos + len + 1;

            if (string.IsNullOrEmpty(deskNoOld) || string.IsNullOrEmpty(deskNoNew))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }
            SQLResult<bool> result = ChangeTable("", deskNoOld, deskNoNew, "");
            // Success adds a second line naming both desks, which keeps Receive from adding its
            // carriage-return prefix to the first line.
            m_returnCmdList.Add(result.Data ? "换台成功^O^" : "换台失败:" + result.ErrMessage);
            if (result.Data)
            {
                returnCmdText = string.Format("{0}台已换到{1}", deskNoOld, deskNoNew );
                m_returnCmdList.Add(returnCmdText);
            }
        }
        private void UnionTable()
        {
            string receivedCommand = m_receivedCmdList[1];

            int curPos = 0;
            int len = 0;

            // Same 7-character layout as a table change, with only the first 4 characters of the
            // first field taken as a desk number.
            len = 7;
            string deskNoOld = receivedCommand.Substring(curPos, len).Substring(0, 4).Trim();
            deskNoOld = TrimPrefix0(deskNoOld);
            curPos = curPos + len + 1;

            len = 7;
            string deskNoNew = receivedCommand.Substring(curPos, len).Trim();
            deskNoNew = TrimPrefix0(deskNoNew);
            curPos = curPos + len + 1;

            if (string.IsNullOrEmpty(deskNoOld) || string.IsNullOrEmpty(deskNoNew))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }
            string operatorId = GetOperatorID();
            // The second field is passed to MergeTable before the first, together with the
            // operator code of the sending device.
            SQLResult<bool> result = MergeTable("", deskNoNew, deskNoOld, operatorId);
            m_returnCmdList.Add(result.Data ? "并台成功^O^" : "并台失败:" + result.ErrMessage);
        }
        private void CancelTable()
        {
            string receivedCommand = m_receivedCmdList[1];
            int curPos = 0;
            int len = 0;

            // Only one 7-character field is read, and its first 4 characters are taken as the desk
            // number.
            len = 7;
            string deskNoOld = receivedCommand.Substring(curPos, len).Substring(0, 4).Trim();
            deskNoOld = TrimPrefix0(deskNoOld);
            curPos = curPos + len + 1;

            if (string.IsNullOrEmpty(deskNoOld))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }
            string operatorId = GetOperatorID();
            SQLResult<bool> result = CancelOpenedTable("", deskNoOld, "", operatorId);
            m_returnCmdList.Add(deskNoOld + (result.Data ? "台撤台成功^O^" : "台撤台失败:" + result.ErrMessage));
        }
        private void UpdateTable()
        {
            string receivedCommand = m_receivedCmdList[1];

            int curPos = 0;
            int len = 0;

            // Layout: a 7-character desk field, of which 4 characters are used, a 2-character
            // guest count raised from 0 to 1, and a 5-character pos field, each followed by one
            // separator.
            len = 7;
            string deskNo = receivedCommand.Substring(curPos, len).Substring(0, 4).Trim();
            deskNo = TrimPrefix0(deskNo);
            curPos = curPos + len + 1;

            len = 2;
            int deskCount = receivedCommand.Substring(curPos, len).Trim().TryInt();
            if (deskCount == 0) deskCount = 1;
            curPos = curPos + len + 1;

            len = 5;
            string pos = receivedCommand.Substring(curPos, len).Trim();
            curPos = curPos + len + 1;

            if (string.IsNullOrEmpty(deskNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }
            string operatorId = GetOperatorID();
            // Passes the desk number, guest count, pos field and operator code to
            // ModifyOpenedTable; the reply is the desk number followed by the success text or the
            // failure text with the error message.
            SQLResult<bool> result = ModifyOpenedTable("", deskNo, deskCount, "", operatorId, "", pos, "");
            m_returnCmdList.Add(deskNo + (result.Data ? "台修改成功^O^" : "台修改失败:" + result.ErrMessage));
        }
    }
}
