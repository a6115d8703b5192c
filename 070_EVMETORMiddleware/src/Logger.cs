/*
 * Writes plain-text log files under the application's base directory, with one public method per
 * log subject. Most methods pass a folder, a file-name prefix and a retention count to LogBase.
 * LogBase keeps one file per prefix per day, rolls that file into a time-stamped backup at 5 MB,
 * and deletes the oldest matching files beyond the count. RecordString, LockInfo, Debug,
 * WriteWCT3WMLog and WriteKitchenPrintDataDictionaryLogs handle their own naming and clean-up.
 * Every file-writing path takes the single _lock_log monitor, so within one process only one log
 * write runs at a time. Most paths swallow IO errors, but the two Write…Logs helpers with
 * try/finally let them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// The static IsOpenWriteKitchenPrintLog flag is read only by WriteKitchenPrintLogsStep.
    /// Turning it on or off has no effect on any other log subject.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// 是否开启打印日志
        /// </summary>
        public static bool IsOpenWriteKitchenPrintLog = false;
        /// <summary>
        /// 操作 System 删除日志
        /// </summary>
        private static object _lock_log = new object();

        /// <summary>
        /// 当前登陆的用户（登陆系统时设置）
        /// </summary>
        public static string CurrentLoginedUser { get; set; } = "unknown";

        /// <summary>
        /// 弹出窗口显示网络异常
        /// </summary>
        public static bool IsShowConnectError
        {
            get
            {
                return ServiceProxy.ShowNetworkError;
            }
            set
            {
                // True is passed on as 1 and false as 0. The state is held by ServiceProxy, so
                // this property stores nothing itself.
                ServiceProxy.AlertNetworkError(value ? 1 : 0);
            }
        }

        /// <summary>
        /// 弹出窗体显示日志出错
        /// </summary>
        public static bool IsShowLoggerError { get; set; }

        //*************************

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void Error(Exception ex, bool isRecordSystem = true)
        {
            try
            {
                // The file entry is written first, with an empty message prefix, so it is kept
                // even when the event-log step below throws and is swallowed.
                ErrorLog("", ex);
                // The Windows event log entry is only written when the running process is
                // EVMETOR.Host.exe; the application name is used as the event source, and any
                // failure to write it is swallowed below.
                if (isRecordSystem && AppDomain.CurrentDomain.SetupInformation.ApplicationName.Equals("EVMETOR.Host.exe", StringComparison.CurrentCultureIgnoreCase))
                {
                    EventLog.WriteEntry(AppDomain.CurrentDomain.SetupInformation.ApplicationName, "发生未处理异常:" + ex.ToString(), EventLogEntryType.Error);
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes only the ErrorLog file, with msg placed before the exception text. Unlike the
        /// single-argument overload, it never posts to the Windows event log.
        /// </summary>
        public static void Error(String msg, Exception ex, bool isRecordSystem = true)
        {
            try
            {
                ErrorLog(msg, ex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 操作代码错误日志
        /// </summary>
        public static void ErrorLog(string str, Exception ex)
        {
            // The message and the exception text are joined by one space. A null ex makes
            // ex.ToString() throw before LogBase runs; the Error overloads catch that, but direct
            // callers do not.
            LogBase(str + " " + ex.ToString(), dic: "ErrorLog", name: "ErrorLog", count: 60);
        }

        /// <summary>
        /// 操作代码运行日志
        /// </summary>
        public static void Info(string msg)
        {
            // Null, empty or whitespace-only messages are dropped, so they cause no write and no
            // pruning.
            if (string.IsNullOrWhiteSpace(msg)) return;
            RecordString(msg);
        }

        /// <summary>
        /// 一般网络日志
        /// </summary>
        public static void LogError(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
                return;
            // An empty dic puts the daily "error" files directly in the Log folder, which they
            // share with the other subjects that pass an empty dic.
            LogBase(msg, "", name: "error", count: 60);
        }

        /// <summary>
        /// 网络请求
        /// </summary>
        public static void LogWebRequest(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
                return;
            LogBase(msg, dic: "webrequest", name: "webrequest", count: 60);
        }

        /// <summary>
        /// Appends one line to RecordInfo.Log in the Log folder, rolls it over at 5 MB and keeps
        /// the 60 newest RecordInfo files. The Log folder is not created here, so if no other
        /// writer has created it, the open fails and the catch drops the line.
        /// </summary>
        public static void RecordString(String str)
        {
            lock (_lock_log)
            try
            {
                string file = AppDomain.CurrentDomain.BaseDirectory + "\\\\Log\\\\RecordInfo.Log";
                string strLog;
                //如果文件 大于5M  
                //备份文件
                if (File.Exists(file) && (new FileInfo(file).Length / (float)(1048576)) >= 5F)
                {
                    // The size test divides bytes by 1048576: 5,242,880 bytes gives 5.0 and rolls
                    // over, while 5,000,000 bytes gives about 4.77 and does not. The backup puts
                    // the timestamp in front of RecordInfo.Log, in the same folder.
                    string destFile = string.Format("{0}\\{1}RecordInfo.Log", AppDomain.CurrentDomain.BaseDirectory + "\\Log"
                        , DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Copy(file, destFile, true);//拷贝至将备份文件目录
                    // Deleting after the copy means the append-mode open below starts a fresh,
                    // empty RecordInfo.Log.
                    File.Delete(file);
                }

                // Append mode creates the file when it is missing and writes at its end. The
                // StreamWriter below owns rs and closes it when disposed.
                FileStream rs = File.Open(file, FileMode.Append, FileAccess.Write);
                // The timestamp comes from DateTime.Now.ToString(), so its layout follows the
                // current culture, unlike the fixed formats in LogBase.
                strLog = DateTime.Now.ToString() + "  ";
                strLog += str;
                using (var sw = new StreamWriter(rs))
                {
                    // Each entry is a single CRLF-terminated line, with no blank line between
                    // entries as LogBase adds.
                    sw.Write(strLog + "\r\n");
                    sw.Flush();
                    sw.Close();
                }

                //备份文件
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Log");
                // The pattern also matches the time-stamped backups, so the current file and
                // backups together are capped at the 60 newest.
                List<FileInfo> files = dir.GetFiles("*RecordInfo.Log").OrderBy(p => p.CreationTime).ToList();
                if (files != null && files.Count > 60)
                {
                    // Files are sorted oldest first by creation time: with 63 matches, Take(3)
                    // deletes the three oldest and leaves 60.
                    foreach (var fileinfo in files.Take(files.Count - 60).ToList())
                    {
                        fileinfo.Delete();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same 5 MB rollover as RecordString. The file and its backups sit directly in
        /// the base directory rather than in Log, and there is no pruning, so this method never
        /// deletes backups.
        /// </summary>
        public static void LockInfo(String str)
        {
            lock (_lock_log)
            try
            {
                string file = AppDomain.CurrentDomain.BaseDirectory + "\\LockInfo.Log";
                string strLog;
                //如果文件 大于5M  
                //备份文件
                if (File.Exists(file) && (new FileInfo(file).Length / (float)(1048576)) >= 5F)
                {
                    // The backup name is the timestamp followed by LockInfo.log, also in the base
                    // directory.
                    string destFile = string.Format("{0}\\{1}LockInfo.log"
                        , AppDomain.CurrentDomain.BaseDirectory
                        , DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Copy(file, destFile, true);//拷贝至将备份文件目录
                    File.Delete(file);
                }
                FileStream rs = File.Open(file, FileMode.Append, FileAccess.Write);
                strLog = DateTime.Now.ToString() + "  ";
                strLog += str;
                using (StreamWriter sw = new StreamWriter(rs))
                {
                    sw.Write(strLog + "\r\n");
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scan-order entries go through LogBase to Log\qrLog and keep 60 files.
        /// </summary>
        public static void WriteScanOrderLog(String str)
        {
            LogBase(str, dic: "qrLog", name: "qrLog", count: 60);
        }

        /// <summary>
        /// 生成Debug文件
        /// </summary>
        /// <param name="str"></param>
        public static void Debug(String str)
        {
            // Uses the same location and rollover scheme as RecordString, for debug.Log. It writes
            // with UTF-8 encoding and does not prune old backups.
            lock (_lock_log)
            try
            {
                string file = AppDomain.CurrentDomain.BaseDirectory + "\\\\Log\\\\debug.Log";
                string strLog;
                //如果文件 大于5M  
                //备份文件
                if (File.Exists(file) && (new FileInfo(file).Length / (float)(1048576)) >= 5F)
                {
                    string destFile = string.Format("{0}\\{1}debug.Log", AppDomain.CurrentDomain.BaseDirectory + "\\Log"
                        , DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    File.Copy(file, destFile, true);//拷贝至将备份文件目录
                    File.Delete(file);
                }
                FileStream rs = File.Open(file, FileMode.Append, FileAccess.Write);
                strLog = DateTime.Now.ToString() + "  ";
                strLog += str;
                using (StreamWriter sw = new StreamWriter(rs, System.Text.Encoding.UTF8))//避免乱码
                {
                    sw.Write(strLog + "\r\n");
                    sw.Flush();
                    sw.Close();
                }

            }
            catch
            {
            }
        }

        public static void WriteWCT3Log(String str, Exception ex = null)
        {
            // Keeps up to 300 wct3Log files, far more than the usual 60.
            LogBase(str, dic: "wct3Log", name: "wct3Log", count: 300, ex: ex);
        }

        /// <summary>
        /// Writes to one UTF-8 .txt file per calendar day under Log\Wct3WMLog, creating the folder
        /// first. It keeps only the five most recently created files of that pattern. There is a
        /// try/finally but no catch, so IO errors propagate to the caller.
        /// </summary>
        public static void WriteWCT3WMLog(String msg, Exception ex = null)
        {
            lock (_lock_log)
            {
                //创建文件
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog");
                }
                //文件路径
                string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog\\微餐厅3.0外卖LogInfo-" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                System.IO.StreamWriter CurrentSW = null;

                // The timestamp is precise to the millisecond and is followed by three spaces.
                // When an exception is given, its full text goes on the following lines.
                msg = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "   " + msg;
                if (ex != null) msg = msg + "\r\n" + ex.ToString();
                try //写入内容
                {
                    using (CurrentSW = new System.IO.StreamWriter(filePath, true, System.Text.Encoding.UTF8))
                    {
                        CurrentSW.WriteLine(msg);
                    }

                    //超5删除
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog");
                    List<FileInfo> files = dir.GetFiles("微餐厅3.0外卖LogInfo*.txt").OrderBy(p => p.CreationTime).ToList();
                    if (files != null && files.Count > 5)
                    {
                        // With one file per day, keeping five leaves the five newest days that had
                        // entries, judged by creation time.
                        foreach (var fileinfo in files.Take(files.Count - 5).ToList())
                        {
                            fileinfo.Delete();
                        }
                    }
                }
                finally
                {
                    if (CurrentSW != null)
                    {
                        CurrentSW.Close();
                        CurrentSW = null;
                    }
                }
            }
        }

        public static void WriteDaDaLog(String str, Exception ex = null)
        {
            LogBase(str, dic: "DaDaLog", name: "DaDaLog", count: 60, ex: ex);
        }

        public static void WriteUnionPayLog(String str, Exception ex = null)
        {
            LogBase(str, dic: "UnionPayLog", name: "UnionPayLog", count: 60, ex: ex);
        }

        public static void WriteKitchenPrintLogs(String msg)
        {
            // Unlike the Step variant, these entries are always written, whatever
            // IsOpenWriteKitchenPrintLog says.
            LogBase(msg, dic: "KitchenPrintLog", name: "厨打日志Info", count: 60);
        }
        public static void WriteKitchenPrintLogsStep(String msg)
        {
            // Entries are dropped unless IsOpenWriteKitchenPrintLog is true. They share the
            // KitchenPrintLog folder with WriteKitchenPrintLogs but use their own prefix, so each
            // prefix is pruned to 60 separately.
            if (!IsOpenWriteKitchenPrintLog) return;
            LogBase(msg, dic: "KitchenPrintLog", name: "厨打日志Step", count: 60);
        }

        /// <summary>
        /// Creates a new UTF-8 .txt file for every call, named from billno plus a millisecond
        /// timestamp, under KitchenPrintDataDictionaryLog. Old files are removed by age rather than
        /// by count. There is no catch, so failures reach the caller, including a billno that
        /// cannot form a valid file name.
        /// </summary>
        public static void WriteKitchenPrintDataDictionaryLogs(String billno, String msg)
        {
            lock (_lock_log)
            {
                //创建文件
                if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog"))
                {
                    System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog");
                }
                //文件路径
                string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + $@"\KitchenPrintDataDictionaryLog\{ billno}-{ DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss.fff")}.txt";
                System.IO.StreamWriter CurrentSW = null;

                try //写入内容
                {
                    using (CurrentSW = new System.IO.StreamWriter(filePath, true, System.Text.Encoding.UTF8))
                    {
                        // The message is followed by a space and two CRLFs, then WriteLine's own
                        // terminator.
                        CurrentSW.WriteLine(string.Format("{0} \r\n\r\n", msg));
                    }

                    //超60天删除
                    var dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog");
                    var files = dir.GetFiles("*.txt").OrderBy(p => p.CreationTime).ToList();
                    if (files != null && files.Count > 0)
                    {
                        //删除60天之前的日志
                        DateTime compareTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).AddDays(-60);
                        // compareTime is midnight at the start of the day 60 days back. A file
                        // created at any time 61 days ago is deleted, while one created 60 days
                        // ago is kept.
                        var delFiles = files.Where(f => f.CreationTime.CompareTo(compareTime) < 0);
                        foreach (var fileinfo in delFiles)
                        {
                            fileinfo.Delete();
                        }
                    }
                }
                finally
                {
                    if (CurrentSW != null)
                    {
                        CurrentSW.Close();
                        CurrentSW = null;
                    }
                }
            }
        }

        public static void WriteThirdPartyLogs(String msg)
        {
            LogBase(msg, dic: "ThirdPartyLog", name: "ThirdPartyLog", count: 60);
        }

        public static void WriteMobileShopLog(String str, Exception ex = null)
        {
            // MobileShop keeps up to 150 files.
            LogBase(str, dic: "MobileShop", name: "MobileShop", count: 150, ex: ex);
        }

        public static void Log(string str)
        {
            LogBase(str, dic: "LogLog", name: "Log", count: 60);
        }

        public static void LogPos(string str)
        {
            LogBase(str, dic: "PosLog", name: "PosLog", count: 60);
        }

        public static void UploadLog(string str)
        {
            LogBase(str, dic: "UploadLog", name: "UploadLog", count: 60);
        }

        /// <summary>
        /// 报错日志
        /// </summary>
        public static void Error(string msg)
        {
            // Writes to the same ErrorLog files as ErrorLog(str, ex), but with the message only
            // and no exception text.
            LogBase(msg, dic: "ErrorLog", name: "ErrorLog", count: 60);
        }
        public static void WritePosPrintLogs(String msg)
        {
            LogBase(msg, dic: "PosPrintLog", name: "结账单日志Info", count: 60);

        }

        public static void WriteReChargeLogs(string msg)
        {
            LogBase(msg, dic: "ReChargeLog", name: "ReChargeLog", count: 60);
        }
        /// <summary>
        /// 退款日志
        /// </summary>
        /// <param name="msg"></param>
        public static void WriteVipRefundLogs(string msg)
        {
            LogBase(msg, dic: "VipRefundLog", name: "VipRefundLog", count: 60);

        }

        public static void AutoOrderLog(string str)
        {
            LogBase(str, dic: "zzdclog", name: "zzdcLog", count: 60);
        }

        /// <summary>
        /// 记录电脑启动、断电等记录
        /// </summary>
        public static void ComputerUseInfoLog(string str)
        {
            LogBase(str, dic: "ComputerUseInfo", name: "ComputerUseInfo", count: 60);

        }

        public static void KZLog(string str)
        {
            LogBase(str, dic: "kzLog", name: "kzLog", count: 60);
        }

        public static void KZLog(string str, Exception ex)
        {
            // The exception text follows a colon. A null ex throws here before anything is
            // written.
            KZLog(str + ":" + ex.ToString());
        }

        /// <summary>
        /// When isTrace is true, the entry is prefixed with up to five calling frames taken from
        /// the current stack.
        /// </summary>
        public static void LogSystem(string str, bool isTrace = false)
        {
            string trace = "";
            if (isTrace)
            {
                try
                {
                    StackTrace st = new StackTrace();
                    trace = string.Empty;
                    var frames = st.GetFrames();

                    if (frames != null)
                    {
                        for (var i = 0; i < frames.Length; i++)
                        {
                            // Frame 0 is LogSystem itself and is skipped. Frames 1 to 5 are
                            // recorded: the direct caller and up to four callers above it.
                            if (i == 0)
                                continue;
                            if (i >= 6)
                                break;
                            var method = frames[i].GetMethod();
                            if (method != null)
                            {
                                // A method without a declaring type gets an empty type name, so
                                // its line reads "[CALL STACK][n]: .Name".
                                var callingTypeName = method.DeclaringType != null ? method.DeclaringType.FullName : "";
                                trace += string.Format("[CALL STACK][{0}]: {1}.{2} \r\n", i, callingTypeName, method.Name);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }

                // The trace goes before the message, followed by one extra CRLF. If the stack walk
                // throws partway, whatever was gathered up to that point is still used.
                str = trace + "\r\n" + str;

            }
            LogBase(str, dic: "Systemlog", name: "systemlog", count: 60);
        }

        /// <summary>
        /// 日志--AP流程
        /// </summary>
        /// <param name="str"></param>
        public static void LogApFlow(string str)
        {
            LogBase(str, dic: "aplog", name: "aplog", count: 60);
        }


        public static void LogVip(string message)
        {
            try
            {
                // An empty dic puts the vip files directly in the Log folder.
                LogBase(message, dic: "", name: "vip", count: 60);
            }
            catch (Exception ex)
            {
                Error("记录一般vip异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 记录一般加密
        /// </summary>
        /// <param name="message"></param>
        public static void LogSIEncrypt(string message)
        {
            try
            {
                // SIEncrypt files also sit directly in the Log folder, because dic is empty.
                LogBase(message, dic: "", name: "SIEncrypt", count: 60);
            }
            catch (Exception ex)
            {
                Error("记录一般LogSIEncrypt异常：" + ex.ToString());
            }
        }

        public static void LogDownloader(string str)
        {
            LogBase(str, dic: "down", name: "downlog", count: 60);
        }

        public static void LogKX(string str)
        {
            LogBase(str, dic: "KXLog", name: "KXLog", count: 60);
        }

        public static void LogCheckout(string str)
        {
            LogBase(str, dic: "checkoutLog", name: "checkoutLog", count: 60);
        }

        public static void ABC_Log(string str)
        {
            LogBase(str, dic: "ABC_Log", name: "ABC_Log", count: 60);
        }

        public static void WriteDishPresentLogs(String msg)
        {
            LogBase(msg, dic: "DishPresentLog", name: "菜品赠送日志Info", count: 60);
        }

        public static void WriteDishHangupLogs(String msg)
        {
            LogBase(msg, dic: "HangupLog", name: "菜品挂起叫起Info", count: 60);
        }

        /// <summary>
        /// 记录菜品价格修改日志
        /// </summary>
        public static void LogDishPrice(string str)
        {
            try
            {
                LogBase(str, dic: "DishPriceLog", name: "DishPriceLog", count: 60);
            }
            catch
            {

            }
        }

        public static void WriteOrderdishMaterialLog(String msg)
        {
            LogBase(msg, dic: "OrderdishMaterialLog", name: "点菜耗料Info", count: 60);
        }

        public static void WritePreUpgradeLogs(String msg)
        {
            LogBase(msg, dic: "PreUpgradeLog", name: "预升级日志Info", count: 60);
        }

        public static void LogUploadproduct(string str)
        {
            LogBase(str, dic: "TransferLog", name: "TransferLog", count: 60);
        }

        public static void LogMobileManager(string str)
        {
            LogBase(str, dic: "MobileLog", name: "MobileLog", count: 60);
        }

        public static void LogFaceManager(string str)
        {
            LogBase(str, dic: "FaceLog", name: "FaceLog", count: 60);
        }

        public static void LogDaySettleAutoManager(string str)
        {
            LogBase(str, dic: "DaySettleAutoLog", name: "DaySettleAutoLog", count: 60);
        }

        public static void KzYMemberLogManager(string str) {
            LogBase(str, dic: "KzYMemberLog", name: "KzYMemberLog", count: 60);
        } 
        /// <summary>
        /// name
        /// dic：目录
        /// </summary>
        /// <param name="str"></param>
        public static void LogBase(string str, String dic, string name, int count, Exception ex = null)
        {
            // One lock covers every subject and also WriteWCT3WMLog and
            // WriteKitchenPrintDataDictionaryLogs, so writes, rollovers and pruning in any of them
            // never run at the same time; RecordString, LockInfo and Debug take it too.
            lock (_lock_log)
            {
                // The target path is Log\dic\{name}{yyyyMMdd}.log under the base directory, so
                // each name gets one file per day. The empty catch below swallows every IO error,
                // so a failed write loses the entry without any sign to the caller.
                try
                {
                    //创建文件
                    if (count < 0)
                    {
                        // A negative count falls back to 60. Zero is kept as it is and later turns
                        // pruning off.
                        count = 60;
                    }
                    // Path.Combine skips an empty dic, so those subjects write straight into Log.
                    string rootPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", dic);
                    if (!System.IO.Directory.Exists(rootPath))
                    {
                        // The folder is created on first use, so callers need no setup.
                        System.IO.Directory.CreateDirectory(rootPath);
                    }
                    //文件路径 System
                    string filePath = string.Format(@"{0}\{2}{1}.log", rootPath, DateTime.Now.ToString("yyyyMMdd"), name);

                    //超过5M
                    if (File.Exists(filePath) && (new FileInfo(filePath).Length / (float)(1048576)) >= 5F)
                    {
                        // The backup keeps the same prefix with a time stamp to the millisecond, so
                        // pruning still matches it and a second rollover in the same minute keeps
                        // the earlier backup.
                        string destFile = string.Format(@"{0}\{2}{1}.log", rootPath, DateTime.Now.ToString("yyyyMMddHHmmssfff"), name);
                        // The size test divides bytes by 1048576: 5,242,880 bytes gives 5.0 and
                        // rolls over, while 5,000,000 gives about 4.77 and does not. Copying with
                        // overwrite and then deleting lets the append below restart the daily file
                        // empty.
                        File.Copy(filePath, destFile, true);//拷贝至将备份文件目录
                        File.Delete(filePath);
                    }
                    // Append mode creates the file when it is missing. The StreamWriter takes over
                    // rs and closes it on dispose.
                    FileStream rs = File.Open(filePath, FileMode.Append, FileAccess.Write);
                    // The entry is the millisecond timestamp, two spaces and the text. When ex is
                    // non-null, its ToString() output follows on new lines.
                    string strLogFile = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ";
                    strLogFile += str;
                    if (ex != null)
                    {
                        strLogFile = strLogFile + "\r\n" + ex.ToString();
                    }
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(rs))
                    {
                        // Each entry ends with two CRLFs, which leaves a blank line between
                        // entries.
                        sw.Write(strLogFile + "\r\n\r\n");
                        sw.Flush();
                        sw.Close();
                    }

                    // A count of 0 skips pruning, so files for that name build up without limit.
                    if (count > 0)
                    {
                        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(rootPath);
                        // The name prefix is the search pattern, so daily files and their size
                        // backups count toward the same limit. Any other name in the same folder
                        // that begins with this prefix is counted as well.
                        List<FileInfo> files = dir.GetFiles(string.Format("{0}*.Log", name)).OrderBy(p => p.CreationTime).ToList();
                        if (files != null && files.Count > count)
                        {
                            // Files are sorted oldest first by creation time: with count 60 and 62
                            // matches, the two oldest files are deleted.
                            foreach (var fileinfo in files.Take(files.Count - count).ToList())
                            {
                                fileinfo.Delete();

                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 记录客户信息日志
        /// </summary>
        /// <param name="str"></param>
        public static void LogCustInfo(string str)
        {
            // An empty dic puts the logCust files directly in Log, next to the other subjects that
            // pass an empty dic.
            LogBase(str, dic: "", name: "logCust", count: 60);
        }
        public static void LogBSApiInfo(string str)
        {
            // logApiError files are also written straight into the Log folder and keep 60 files.
            LogBase(str, dic: "", name: "logApiError", count: 60);
        }
        public static void LogBLDCB(String str)
        {
            LogBase(str, dic: "LogBLDCB", name: "LogBLDCB", count: 60);
        }

        /// <param name="str"></param>
        public static void LogBoardInput(string str)
        {
            LogBase(str, dic: "board", name: "logboard", count: 60);
        }
        /// <summary>
        /// 菜品做法日志
        /// </summary>
        /// <param name="str"></param>
        public static void LogMakeOutlog(string str)
        {
            LogBase(str, dic: "makeoutlog", name: "makeoutlog", count: 60);
        }
    }
}
