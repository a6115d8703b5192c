/*
 * A static logger that appends timestamped text to files under the application base directory,
 * with one entry method per business area. Most methods forward to LogBase, which writes to
 * Log\<dic>\<name><yyyyMMdd>.log. When that file reaches 5 MB, LogBase copies it to a
 * minute-stamped name and starts a new one, then deletes the oldest matching files beyond a given
 * count. RecordString, LockInfo, Debug, WriteWCT3WMLog and WriteKitchenPrintDataDictionaryLogs
 * handle their own paths and retention. Every writer takes the shared _lock_log object, so entries
 * from different threads never interleave. Most writers swallow exceptions, but the WCT3WM and
 * data-dictionary writers let IO errors reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    /// <summary>
    /// 业务日志
    /// </summary>
    public static class Logger
    {

        /// <summary>
        /// 是否打印异常信息
        /// </summary>
        public static bool IsShowLoggerError { get; set; }

        /// <summary>
        /// 是否打印厨打日志
        /// </summary>
        public static bool IsOpenWriteKitchenPrintLog = false;

        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static string CurrentLoginedUser { get; set; } = "unknown";

        /// <summary>
        /// Single lock shared by LogBase, WriteWCT3WMLog, WriteKitchenPrintDataDictionaryLogs,
        /// RecordString, LockInfo and Debug.
        /// </summary>
        static object _lock_log = new object();

        /// <summary>
        /// The whole body is wrapped in an empty catch, so neither the event log nor the file log
        /// can throw into the caller. The file entry goes through ErrorLog with an empty message,
        /// so it starts with a single space.
        /// </summary>
        public static void Error(Exception ex, bool isRecordSystem = true)
        {
            try
            {
                // The event log entry is written only when the host process is EVMETOR.Host.exe
                // and isRecordSystem is true; every other caller goes to the file log only.
                bool bIsService = AppDomain.CurrentDomain.SetupInformation.ApplicationName.Equals("EVMETOR.Host.exe", StringComparison.CurrentCultureIgnoreCase);
                if (isRecordSystem && bIsService)
                {
                    // This call has its own catch so that a failure writing the event log does not
                    // skip the file log below.
                    try { EventLog.WriteEntry(AppDomain.CurrentDomain.SetupInformation.ApplicationName, "发生未处理异常:" + ex.ToString(), EventLogEntryType.Error); } catch { }
                }
                ErrorLog("", ex);
            }
            catch { }
        }

        /// <summary>
        /// This overload writes only to the ErrorLog file, whatever isRecordSystem is, and never to
        /// the event log.
        /// </summary>
        public static void Error(string msg, Exception ex, bool isRecordSystem = true)
        {
            try
            {
                ErrorLog(msg, ex);
            }
            catch { }
        }

        /// <summary>
        /// The message and the exception text are joined by a space and written to
        /// Log\ErrorLog\ErrorLog&lt;yyyyMMdd&gt;.log, keeping the 15 newest files. A null ex throws
        /// here, before LogBase's catch is reached, so only the callers' try blocks absorb it.
        /// </summary>
        public static void ErrorLog(string str, Exception ex)
        {
            LogBase(str + " " + ex.ToString(), "ErrorLog", "ErrorLog", 15);
        }


        /// <summary>
        /// Null, empty or whitespace-only messages are dropped; anything else is appended to
        /// RecordInfo.Log.
        /// </summary>
        public static void Info(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg)) return;
            RecordString(msg);
        }

        #region WebClient 错误日志

        /// <summary>
        /// An empty dic makes Path.Combine leave out the subfolder, so these files sit directly in
        /// Log as error&lt;yyyyMMdd&gt;.log, and the 40 newest are kept.
        /// </summary>
        public static void LogError(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg)) return;
            LogBase(msg, "", "error", 40);
        }

        #endregion

        #region 调用服务端接口信息

        /// <summary>
        /// Blank messages are dropped; the others go to Log\webrequest, where the 40 newest files
        /// are kept.
        /// </summary>
        public static void LogWebRequest(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg)) return;
            LogBase(msg, "webrequest", "webrequest", 40);
        }

        #endregion

        /// <summary>
        /// 中间件业务日志
        /// </summary>
        public static void RecordString(string str)
        {
            // The lock covers the whole try, so rotation, append and pruning happen as one step
            // with respect to every other writer. The Log folder must already exist (LogBase
            // creates it); otherwise File.Open throws and the empty catch drops the entry.
            lock (_lock_log)
            try
            {
                string url = AppDomain.CurrentDomain.BaseDirectory+ "\\\\Log\\\\RecordInfo.Log";
                if (File.Exists(url))
                {
                    FileInfo fileinfo = new FileInfo(url);
                    // The size is converted to megabytes, so the threshold is 5 × 1048576 bytes.
                    float MB = fileinfo.Length / (1024f * 1024f);
                    if (MB >= 5)
                    {
                        // The rotated copy is named with a minute stamp before RecordInfo.Log.
                        // Copy overwrites, so a second rotation within the same minute replaces
                        // the earlier copy. The original is then deleted, so the next append
                        // starts a fresh file.
                        string fullpath = string.Format(@"{0}\{1}RecordInfo.Log", AppDomain.CurrentDomain.BaseDirectory +@"\Log", DateTime.Now.ToString("yyyyMMddHHmm"));
                        File.Copy(url, fullpath, true);
                        File.Delete(url);
                    }
                }

                // Append mode creates the file when it is missing, including right after a
                // rotation.
                FileStream fs = File.Open(url, FileMode.Append, FileAccess.Write);
                string ss = DateTime.Now.ToString() + "  ";
                ss += str;

                // Disposing the writer also closes fs. No encoding is given, so the default UTF-8
                // without a byte order mark is used.
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write(ss + "\r\n");
                    sw.Flush();
                    sw.Close();
                }
                // The live file and all rotated copies match *RecordInfo.Log. After sorting by
                // creation time, every file except the ten newest is deleted; with 13 files, the
                // oldest 3 go.
                DirectoryInfo info = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory +@"\Log");
                //将文件按创建时间进行排序
                var files = info.GetFiles("*RecordInfo.Log").OrderBy(p => p.CreationTime).ToList();
                //保留最近的十个文件
                if (files != null && files.Count > 10)
                {
                    List<FileInfo> keepfiles = files.Take(files.Count - 10).ToList();

                    foreach (var file in keepfiles)
                    {
                        file.Delete();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 定时锁日志
        /// </summary>
        public static void LockInfo(string str)
        {
            // The same 5 MB rotation as RecordInfo applies, but the file sits in the base
            // directory itself rather than in Log. Rotated LockInfo copies are not pruned here.
            lock (_lock_log)
            try
            {
                string url = AppDomain.CurrentDomain.BaseDirectory + @"\LockInfo.Log";                
                if (File.Exists(url))
                {
                    FileInfo fileinfo = new FileInfo(url);
                    float MB = fileinfo.Length / (1024f * 1024f);
                    if (MB >= 5)
                    {
                        // Rotated copies get the minute stamp before LockInfo.log and are written
                        // next to the live file in the base directory.
                        string fullpath = string.Format(@"{0}\{1}LockInfo.log", AppDomain.CurrentDomain.BaseDirectory , DateTime.Now.ToString("yyyyMMddHHmm"));
                        File.Copy(url, fullpath, true);
                        File.Delete(url);
                    }
                }

                FileStream fs = File.Open(url, FileMode.Append, FileAccess.Write);
                string ss = DateTime.Now.ToString() + "  ";
                ss += str;

                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write(ss + "\r\n");
                    sw.Flush();
                    sw.Close();
                }                
            }
            catch
            {
            }
        }


        /// <summary>
        /// 点餐日志
        /// </summary>
        public static void WriteScanOrderLog(string str)
        {
            // Scan-order entries go to Log\qrLog as qrLog<yyyyMMdd>.log, and the 15 newest files
            // are kept.
            LogBase(str, "qrLog", "qrLog", 15);
        }

        public static void Debug(string str)
        {
            // Writes to Log\debug.Log with the same 5 MB minute-stamped rotation but no file-count
            // pruning. As with RecordString, the Log folder must already exist.
            lock (_lock_log)
            try
            {                                                
                string path = AppDomain.CurrentDomain.BaseDirectory + "\\\\Log\\\\debug.Log";
                if (File.Exists(path))
                {
                    FileInfo fileinfo = new FileInfo(path);
                    float MB = fileinfo.Length / (1024f * 1024f);
                    if (MB >= 5)
                    {
                        string fullpath = string.Format(@"{0}\{1}debug.Log", AppDomain.CurrentDomain.BaseDirectory + @"\Log", DateTime.Now.ToString("yyyyMMddHHmm"));
                        File.Copy(path, fullpath, true);
                        File.Delete(path);
                    }
                }
                FileStream fs = File.Open(path, FileMode.Append, FileAccess.Write);
                string ss = DateTime.Now.ToString() + "  ";
                ss += str;
                // Encoding.UTF8 is passed explicitly, so a newly created file begins with a UTF-8
                // byte order mark.
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    sw.Write(ss + "\r\n");
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 微餐厅3.0外卖日志
        /// </summary>
        public static void WriteWCT3Log(string str, System.Exception ex = null)
        {
            // Entries, with the exception text when one is given, go to Log\wct3Log, and the 30
            // newest files are kept.
            LogBase(str, "wct3Log", "wct3Log", 30, ex);
        }

        /// <summary>
        /// 微餐厅3.0外卖物流日志
        /// </summary>
        public static void WriteWCT3WMLog(string msg, System.Exception ex = null)
        {
            // Writes one file per calendar day under Log\Wct3WMLog, creating the folder on demand,
            // with no size rotation. The try has only a finally and no catch, so an IO failure
            // reaches the caller; the lock is still released.
            lock (_lock_log)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog");
                }

                string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog\\微餐厅3.0外卖LogInfo-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

                StreamWriter file = null;
                // Each entry gets a millisecond timestamp, and any exception text follows on its
                // own line.
                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "   " + msg;
                if (ex != null) msg = msg + "\r\n" + ex.ToString();
                try
                {
                    // The using already disposes the writer, so the finally's Close acts on a
                    // disposed writer and has no further effect. If the constructor throws, file
                    // stays null and nothing is closed.
                    using (file = new StreamWriter(filename, true, Encoding.UTF8))
                    {
                        file.WriteLine(msg);
                    }

                    DirectoryInfo info = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log\\Wct3WMLog");
                    //将文件按创建时间进行排序
                    var files = info.GetFiles("微餐厅3.0外卖LogInfo*.txt").OrderBy(p => p.CreationTime).ToList();
                    //保留最近的5个文件
                    if (files != null && files.Count > 5)
                    {
                        List<FileInfo> keepfiles = files.Take(files.Count - 5).ToList();

                        foreach (var file1 in keepfiles)
                        {
                            file1.Delete();
                        }
                    }

                }
                finally
                {
                    if (file != null)
                    {
                        file.Close();
                        file = null;
                    }
                }
            }

        }

        /// <summary>
        /// 嘀嗒日志
        /// </summary>
        public static void WriteDaDaLog(string str, System.Exception ex = null)
        {
            // Entries, with optional exception text, go to Log\DaDaLog, and the 15 newest files
            // are kept.
            LogBase(str, "DaDaLog", "DaDaLog", 15, ex);
        }

        /// <summary>
        /// 银联日志
        /// </summary>
        public static void WriteUnionPayLog(string str, System.Exception ex = null)
        {
            // Entries, with optional exception text, go to Log\UnionPayLog, and the 15 newest
            // files are kept.
            LogBase(str, "UnionPayLog", "UnionPayLog", 15, ex);
        }

        /// <summary>
        /// 厨打日志
        /// </summary>
        public static void WriteKitchenPrintLogs(string msg)
        {
            // This method shares the KitchenPrintLog folder with the step log below. Because the
            // prefixes differ, pruning counts the Info and Step files separately, up to 15 each.
            LogBase(msg, "KitchenPrintLog", "厨打日志Info", 15);
        }


        /// <summary>
        /// 厨打日志-步骤日志
        /// </summary>
        public static void WriteKitchenPrintLogsStep(string msg)
        {
            // Step entries are written only while IsOpenWriteKitchenPrintLog is true; otherwise
            // the call does nothing.
            if (!IsOpenWriteKitchenPrintLog) return;
            LogBase(msg, "KitchenPrintLog", "厨打日志Step", 15);
        }

        /// <summary>
        /// Each call creates a new file named by billno plus a millisecond timestamp, then deletes
        /// every .txt file in the folder created before midnight ten days earlier. This method has
        /// no catch, so IO errors propagate to the caller after the lock is released.
        /// </summary>
        public static void WriteKitchenPrintDataDictionaryLogs(string billno, string msg)
        {
            lock (_lock_log)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog");
                }
                string filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog\\" + billno + "-" + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss.fff") + ".txt";
                StreamWriter file = null;
                try
                {
                    using (file = new StreamWriter(filename, true, Encoding.UTF8))
                    {
                        // The message is followed by two blank lines inside the file.
                        file.WriteLine(string.Format("{0} \r\n\r\n", msg));
                    }

                    DirectoryInfo info = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\KitchenPrintDataDictionaryLog");
                    //将文件按创建时间进行排序
                    var files = info.GetFiles("*.txt").OrderBy(p => p.CreationTime).ToList();
                    if (files != null && files.Count > 0)
                    {
                        DateTime compareTime = DateTime.Now;
                        // Formatting to yyyy-MM-dd and parsing back drops the time of day. A call
                        // at 15:00 on day D therefore deletes files created before 00:00 of day
                        // D−10.
                        compareTime = DateTime.Parse(compareTime.ToString("yyyy-MM-dd"));
                        compareTime = compareTime.AddDays(-10);//清理10天前的文件
                        files.Where(f => f.CreationTime.CompareTo(compareTime) < 0).ToList().ForEach(f => f.Delete());
                    }

                }
                finally
                {
                    if (file != null)
                    {
                        file.Close();
                        file = null;
                    }
                }
            }
        }

        /// <summary>
        /// 第三方日志
        /// </summary>
        public static void WriteThirdPartyLogs(string msg)
        {
            // Entries go to Log\ThirdPartyLog, and the 15 newest files are kept.
            LogBase(msg, "ThirdPartyLog", "ThirdPartyLog", 15);
        }


        /// <summary>
        ///  mobile
        /// </summary>
        public static void WriteMobileShopLog(string str, System.Exception ex = null)
        {
            // Entries, with optional exception text, go to Log\MobileShop, and the 15 newest files
            // are kept.
            LogBase(str, "MobileShop", "MobileShop", 15, ex);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="str">日志文字</param>
        public static void Log(string str)
        {
            // The folder is LogLog and the file prefix is Log, giving
            // Log\LogLog\Log<yyyyMMdd>.log, and the 15 newest files are kept.
            LogBase(str, "LogLog", "Log", 15);
        }

        /// <summary>
        /// Pos日志，主要是跟pos机通信时候使用的日志
        /// </summary>
        /// <param name="str">日志文字</param>
        public static void LogPos(string str)
        {
            // Point-of-sale communication entries go to Log\PosLog, and only the 10 newest files
            // are kept.
            LogBase(str, "PosLog", "PosLog", 10);
        }

        public static void UploadLog(string str)
        {
            // Entries go to Log\UploadLog, and the 10 newest files are kept.
            LogBase(str, "UploadLog", "UploadLog", 10);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void Error(string msg)
        {
            // This writes to the same ErrorLog files as ErrorLog, but without exception text.
            LogBase(msg, "ErrorLog", "ErrorLog", 15);
        }


        /// <summary>
        /// 结账单日志
        /// </summary>
        public static void WritePosPrintLogs(string msg)
        {
            LogBase(msg, "PosPrintLog", "结账单日志Info", 15);
        }

        /// <summary>
        /// 充值日志
        /// </summary>
        public static void WriteReChargeLogs(string msg)
        {
            LogBase(msg, "ReChargeLog", "ReChargeLog", 15);
        }

        /// <summary>
        /// 会员对象转换日志
        /// </summary>
        public static void WriteVipRefundLogs(string msg)
        {
            // Entries go to Log\VipRefundLog, and the 30 newest files are kept.
            LogBase(msg, "VipRefundLog", "VipRefundLog", 30);
        }

        /// <summary>
        /// 自助点餐日志。
        /// </summary>
        /// <param name="str">日志信息</param>
        public static void AutoOrderLog(string str)
        {
            // The folder is zzdclog and the file prefix is zzdcLog, and the 10 newest files are
            // kept.
            LogBase(str, "zzdclog", "zzdcLog", 10);
        }
        /// <summary>
        /// 扣值交易日志
        /// </summary>
        public static void KZLog(string str)
        {
            // Entries go to Log\kzLog, and the 10 newest files are kept.
            LogBase(str, "kzLog", "kzLog", 10);
        }

        public static void KZLog(string str, Exception ex)
        {
            // The message and the exception text are joined with a colon into one kzLog entry. A
            // null ex throws here.
            KZLog(str + ":" + ex.ToString());
        }
        public static void LogSystem(string str)
        {
            // Entries go to Log\Systemlog with the prefix systemlog, and the 30 newest files are
            // kept.
            LogBase(str, "Systemlog", "systemlog", 30);
        }
        

        /// <summary>
        /// ap运行记录器
        /// </summary>
        public static void LogApFlow(string str)
        {
            // Entries go to Log\aplog, and the 30 newest files are kept.
            LogBase(str, "aplog", "aplog", 30);
        }

        /// <summary>
        /// 会员对象转换日志
        /// </summary>
        public static void LogVip(string message)
        {
            try
            {
                // The empty dic places vip<yyyyMMdd>.log directly in Log, and the 40 newest files
                // are kept.
                LogBase(message, "", "vip", 40);
            }
            catch (Exception ex)
            {
                Error("记录一般vip异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 加密解密异常信息
        /// </summary>
        public static void LogSIEncrypt(string message)
        {
            try
            {
                // The empty dic places SIEncrypt<yyyyMMdd>.log directly in Log, and the 40 newest
                // files are kept.
                LogBase(message, "", "SIEncrypt", 40);
            }
            catch (Exception ex)
            {
                Error("记录一般LogSIEncrypt异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 消息下载日志
        /// </summary>
        public static void LogDownloader(string str)
        {
            // The folder is down and the file prefix is downlog, and the 30 newest files are kept.
            LogBase(str, "down", "downlog", 30);
        }

        /// <summary>
        /// KX日志
        /// </summary>
        public static void LogKX(string str)
        {
            LogBase(str, "KXLog", "KXLog", 15);
        }

        public static void LogCheckout(string str)
        {
            LogBase(str, "checkoutLog", "checkoutLog", 30);
        }


        #region 农行线路检验日志

        public static void ABC_Log(string str)
        {
            // Entries go to Log\ABC_Log, and the 20 newest files are kept.
            LogBase(str, "ABC_Log", "ABC_Log", 20);
        }

        #endregion

        /// <summary>
        /// 菜品赠送日志
        /// </summary>
        public static void WriteDishPresentLogs(string msg)
        {
            LogBase(msg, "DishPresentLog", "菜品赠送日志Info", 15);
        }

        /// <summary>
        /// 挂起叫起日志
        /// </summary>
        public static void WriteDishHangupLogs(string msg)
        {
            LogBase(msg, "HangupLog", "菜品挂起叫起Info", 15);
        }

        /// <summary>
        /// 价格监控日志
        /// </summary>
        public static void LogDishPrice(string str)
        {
            try
            {
                // Any exception from the write is discarded here.
                LogBase(str, "DishPriceLog", "DishPriceLog", 15);
            }
            catch { }
        }

        /// <summary>
        /// 点菜耗料日志
        /// </summary>
        public static void WriteOrderdishMaterialLog(string msg)
        {
            LogBase(msg, "OrderdishMaterialLog", "点菜耗料Info", 15);
        }

        /// <summary>
        /// 预升级日志
        /// </summary>
        public static void WritePreUpgradeLogs(string msg)
        {
            LogBase(msg, "PreUpgradeLog", "预升级日志Info", 15);
        }


        /// <summary>
        /// 上传产品
        /// </summary>
        public static void LogUploadproduct(string str)
        {
            LogBase(str, "TransferLog", "TransferLog", 15);
        }

        /// <summary>
        /// 手机管理日志
        /// </summary>
        public static void LogMobileManager(string str)
        {
            LogBase(str, "MobileLog", "MobileLog", 15);
        }

        /// <summary>
        /// 刷脸管理日志
        /// </summary>
        public static void LogFaceManager(string str)
        {
            LogBase(str, "FaceLog", "FaceLog", 15);
        }

        /// <summary>
        /// 自动日结管理日志
        /// </summary>
        public static void LogDaySettleAutoManager(string str)
        {
            LogBase(str, "DaySettleAutoLog", "DaySettleAutoLog", 15);
        }


        /// <summary>
        /// K众优会员中心日志
        /// </summary>
        public static void KzYMemberLogManager(string str)
        {
            LogBase(str, "KzYMemberLog", "KzYMemberLog", 15);
        }

        /// <summary>
        /// The shared writer behind most methods. dic is the subfolder under Log, and an empty
        /// value means Log itself. name is the file prefix. count is how many newest files matching
        /// the prefix to keep: a negative value becomes 10, and zero turns pruning off. Optional
        /// exception text is appended to the entry.
        /// </summary>
        public static void LogBase(string str, string dic, string name, int count, System.Exception ex = null)
        {
            lock (_lock_log)
            {
                try
                {
                    // Only negative values are replaced; zero passes through and disables pruning
                    // below.
                    if (count < 0) { count = 10; }

                    string dicfullpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", dic);
                    if (!Directory.Exists(dicfullpath))
                    {
                        Directory.CreateDirectory(dicfullpath);
                    }
                    // The placeholders put name before the date, so LogPos writes
                    // Log\PosLog\PosLog<yyyyMMdd>.log.
                    string url = string.Format(@"{0}\{2}{1}.log", dicfullpath, DateTime.Now.ToString("yyyyMMdd"), name);
                    if (File.Exists(url))
                    {
                        FileInfo fileinfo = new FileInfo(url);
                        float MB = fileinfo.Length / (1024f * 1024f);
                        // At 5 MB or more, the day file is copied to name plus a minute stamp and
                        // deleted, so one day can leave several files. Copies made within the same
                        // minute overwrite each other.
                        if (MB >= 5)
                        {
                            string fullpath = string.Format(@"{0}\{2}{1}.log", dicfullpath, DateTime.Now.ToString("yyyyMMddHHmm"), name);
                            File.Copy(url, fullpath, true);
                            File.Delete(url);
                        }
                    }

                    FileStream fs = File.Open(url, FileMode.Append, FileAccess.Write);
                    // Each entry starts with a millisecond timestamp, carries any exception text
                    // on the next line and ends with a blank line.
                    string ss = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ";
                    ss += str;
                    if (ex != null)
                    {
                        ss = ss + "\r\n" + ex.ToString();
                    }
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(ss + "\r\n\r\n");
                        sw.Flush();
                        sw.Close();
                    }

                    // The pattern name*.Log matches both the day files and the rotated copies.
                    // Oldest by creation time go first, so with count 15 and 17 matches, the first
                    // 2 are deleted.
                    if (count > 0)
                    {
                        DirectoryInfo info = new DirectoryInfo(dicfullpath);
                        //将文件按创建时间进行排序
                        var files = info.GetFiles(string.Format("{0}*.Log", name)).OrderBy(p => p.CreationTime).ToList();
                        //保留最近的count个文件
                        if (files != null && files.Count > count)
                        {
                            List<FileInfo> keepfiles = files.Take(files.Count - count).ToList();

                            foreach (var file in keepfiles)
                            {
                                file.Delete();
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
        /// LBS高德地图日志
        /// </summary>
        public static void LogCustInfo(string str)
        {
            // The empty dic places logCust<yyyyMMdd>.log directly in Log, and the 60 newest files
            // are kept.
            LogBase(str, "", "logCust", 60);
        }
    }
}
