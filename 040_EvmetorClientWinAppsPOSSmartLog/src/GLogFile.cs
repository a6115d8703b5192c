/*
 * Writes plain-text log entries to per-category, per-day .txt files in a Log folder under the
 * application base, and deletes old .txt files when an instance is created. Each constructor first
 * makes sure the folder exists, then InitFace calls DeleteLogsFile with the retention days held in
 * m_days, because that scan needs the folder to exist. Every Write method trims its text and
 * returns false if nothing is left. Otherwise it opens a file named by category plus the current
 * yyyyMMdd date in append mode, writes one entry and closes the file again, so no handle stays
 * open between calls. WriteDebugLog, WritePushLog and WritePosOperLog all append to the same
 * DebugLog file, and write exceptions are caught without being passed on.
 */
using System;
using System.Collections.Generic;
using Microsoft.Common;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartLog
{
    /// <summary>
    /// 日志本地服务类
    /// 生成日志类
    /// </summary>
    class GLogFile : IGlog
    {
        private static GLogSQLite m_iglog;
        /// <summary>
        /// The field initializers for m_LogFilePath and m_days run before this body, so the path is
        /// already set here and the retention period stays at the 7-day default.
        /// </summary>
        public GLogFile()
        {
            //如果文件路径不存在日志
            if (!Directory.Exists(m_LogFilePath))
            {
                // The folder is created before InitFace because Directory.GetFiles in
                // DeleteLogsFile throws when the folder does not exist.
                Directory.CreateDirectory(m_LogFilePath);
            }
            // Pruning runs on every construction, so each new instance scans the whole Log folder
            // once.
            InitFace();

            m_iglog = new GLogSQLite();
        }
        /// <summary>
        /// Works like the default constructor except that _days replaces the retention period; for
        /// example, 3 deletes any .txt file not written in the last 3 days.
        /// </summary>
        public GLogFile(double _days)
        {
            //如果文件路径不存在日志
            if (!Directory.Exists(m_LogFilePath))
            {
                Directory.CreateDirectory(m_LogFilePath);
            }

            // This must be assigned before InitFace, which reads m_days while pruning; assigning
            // it later would leave this first pruning at the 7-day default.
            m_days = _days;
            InitFace();
            m_iglog = new GLogSQLite();
        }

        
       
        #region "重载接口类"
        public bool WritePosOperLog(string operType, string billno, string itemNo, decimal money, decimal price, string MemberCode, string memo, string awardGrant)
        {
            return false;
        }


        
       

        #region ==============本机操作错误记录==============
        /// <summary>
        /// 本机操作错误记录
        /// </summary>
        public bool WriteLocalOperLog(string strLog)
        {
            // A null strLog throws NullReferenceException here, before the try, so it reaches the
            // caller; text made only of whitespace trims to empty and returns false without
            // touching any file.
            strLog = strLog.Trim();
            if (strLog == string.Empty)
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                // The check runs on every write because the folder can be removed after
                // construction, and opening a FileStream inside a missing directory throws.
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }
                // FileMode.Append creates the file if it is absent and starts writing at its end;
                // the yyyyMMdd suffix gives each calendar day its own file, LocalOperLog followed
                // by eight date digits.
                stream = new FileStream(string.Format("{0}\\LocalOperLog{1}.txt",m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding("UTF-8"));

                // The match is exact and runs after trimming: only the literal 开始进入系统 gets a
                // dashed separator line before its timestamped entry.
                if (strLog == "开始进入系统")
                {
                    writer.WriteLine("-------------------------------");
                }

                // One line per entry: a local timestamp to the second, a space, then the message,
                // with no category label as WriteErrorLog uses.
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                // Closing the writer flushes it and also closes the FileStream under it, so the
                // following stream.Close has nothing left to release.
                writer.Close();
                stream.Close();
            }
            catch
            {
                // Either object can still be null here: if the FileStream constructor threw, no
                // writer was made, so each is checked before Close.
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            // Reached both after success and after a caught exception, so true only means the
            // trimmed text was not empty, not that it reached the disk.
            return true;
        }
        #endregion

        #region ==============错误记录==============
        /// <summary>
        /// 错误记录
        /// </summary>
        public bool WriteErrorLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == string.Empty)
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }
                // The target is ErrLog plus the yyyyMMdd date; DeleteLogsFile also records its own
                // deletion failures in this file.
                stream = new FileStream(string.Format("{0}\\ErrLog{1}.txt",m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding("UTF-8"));
                // Two-line entry: a header with the label and timestamp, then the message on its
                // own line.
                writer.WriteLine("错误记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                // Flush moves buffered text into the FileStream; it must happen before
                // stream.Close, because closing the stream first would lose whatever the writer
                // still holds.
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch
            {
                // The bare catch takes every exception, including IO and access errors, and only
                // releases the handles; nothing is rethrown or recorded elsewhere.
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }


            // As in WriteLocalOperLog, true is returned even when the append failed.
            return true;
        }
        #endregion

        #region ==============设备记录==============
        /// <summary>
        /// 设备记录
        /// </summary>
        public bool WriteDeviceLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // DeviceLog daily file, with the same two-line layout as the error log but the
                // 设备记录 label.
                stream = new FileStream(string.Format("{0}\\DeviceLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                // Encoding.UTF8 here and GetEncoding("UTF-8") in the error log both select UTF-8,
                // so files from either method decode the same way.
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine("设备记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============付款==============
        /// <summary>
        /// 付款
        /// </summary>
        public bool WritePayLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // PayLog daily file; payment entries use the 付款记录 header line.
                stream = new FileStream(string.Format("{0}\\PayLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                // Header and body are separate WriteLine calls, so anything reading the file must
                // treat each entry as two lines, or more if the message itself contains line
                // breaks.
                writer.WriteLine("付款记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============打印记录==============
        /// <summary>
        /// 打印记录
        /// </summary>
        public bool WritePrintLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // PrintLog is kept apart from PrintContentLog, which WritePrintContentLog fills
                // without timestamps or labels.
                stream = new FileStream(string.Format("{0}\\PrintLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine("打印记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============外卖==============
        /// <summary>
        /// 外卖
        /// </summary>
        public bool WriteTakeawayLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // TakeawayLog daily file with the two-line 外卖记录 layout.
                stream = new FileStream(string.Format("{0}\\TakeawayLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine("外卖记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============提示记录==============
        /// <summary>
        /// 提示记录
        /// </summary>
        public bool WriteInfoLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // InfoLog daily file; the header label is 提示记录.
                stream = new FileStream(string.Format("{0}\\InfoLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine("提示记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============调试记录==============
        /// <summary>
        /// 调试记录
        /// </summary>
        public bool WriteDebugLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // DebugLog daily file; WritePushLog and WritePosOperLog append to this same file
                // in the one-line layout, so the file mixes two entry formats.
                stream = new FileStream(string.Format("{0}\\DebugLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine("调试记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============其它记录==============
        /// <summary>
        /// 其它记录
        /// </summary>
        public bool WriteOtherLog(string strLog, GLogEnum _gLogEnum)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // The file name starts with the enum member's name as returned by ToString,
                // followed by the date; a numeric value with no defined member gives its digits
                // instead of a name.
                stream = new FileStream(string.Format("{0}\\{1}{2}.txt", m_LogFilePath, _gLogEnum.ToString(), DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                // The header always says 其它记录 whatever _gLogEnum is; only the file name carries
                // the category.
                writer.WriteLine("其它记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============蛙财通记录==============
        /// <summary>
        /// 蛙财通记录
        /// </summary>
        public bool WriteWctLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // WctLog daily file in the one-line timestamp-and-message layout.
                stream = new FileStream(string.Format("{0}\\WctLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        #endregion

        #region ==============Dcb通讯==============
        /// <summary>
        /// Dcb通讯
        /// </summary>
        public bool WriteDcbLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // DcbLog daily file, with the same one-line layout as WriteWctLog.
                stream = new FileStream(string.Format("{0}\\DcbLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        #endregion

        #region ==============记录WebService的请求==============
        /// <summary>
        /// 记录WebService的请求
        /// </summary>
        public bool WriteWebServiceLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // WebServiceLog daily file, one timestamped line per entry.
                stream = new FileStream(string.Format("{0}\\WebServiceLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        #endregion

        #region ==============记录打印内容==============
        /// <summary>
        /// 记录打印内容
        /// </summary>
        public bool WritePrintContentLog(string strLog, bool wrapLine = true)
        {
            // Trim runs before wrapLine is looked at, so leading or trailing spaces and line
            // breaks in the text are dropped; with wrapLine false, consecutive calls run together
            // on one line until a call with wrapLine true ends it.
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // PrintContentLog daily file; unlike the other methods, no timestamp or label is
                // added, only the text itself.
                stream = new FileStream(string.Format("{0}\\PrintContentLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                // true adds a line terminator after the text; false writes it bare, so the next
                // entry continues on the same line.
                if (wrapLine)
                {
                    writer.WriteLine(strLog);
                }
                else
                {
                    writer.Write(strLog);
                }
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        #endregion

        #region ==============记录WebApi的请求==============
        /// <summary>
        /// 记录WebApi的请求
        /// </summary>
        public bool WriteWebApiLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // WebApiLog daily file, one timestamped line per entry.
                stream = new FileStream(string.Format("{0}\\WebApiLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 推送记录
        /// </summary>
        public bool WritePushLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // Push entries go to the DebugLog file in the one-line layout, so they sit among
                // debug entries with no label to tell them apart.
                stream = new FileStream(string.Format("{0}\\DebugLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }
        #endregion

        #region ==============Pos操作记录==============
        /// <summary>
        /// Pos操作记录
        /// </summary>
        public bool WritePosOperLog(string strLog)
        {
            strLog = strLog.Trim();
            if (strLog == "")
            {
                return false;
            }
            FileStream stream = null;
            StreamWriter writer = null;
            try
            {
                string dirpath = m_LogFilePath;
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // This method also targets DebugLog, like WritePushLog, so its entries are marked
                // only by their message text.
                stream = new FileStream(string.Format("{0}\\DebugLog{1}.txt", m_LogFilePath, DateTime.Now.ToString("yyyyMMdd")), FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Flush();
                writer.Close();
                stream.Close();
            }
            catch (Exception)
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            return true;
        }

        /// <summary>
        /// 获取文件内容
        /// </summary>
        public static string GetFileContent(string path)
        {
            // A missing file returns an empty string without opening anything; File.Exists also
            // returns false for a null or invalid path, so those give an empty string as well.
            if (!File.Exists(path)) return "";
            string content = string.Empty;
            StreamReader sr = null;
            try
            {
                FileInfo file = new FileInfo(path);
                // OpenText reads with UTF-8 decoding, which matches the encoding the write methods
                // use.
                sr = file.OpenText();
                content = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                if (sr != null)
                    sr.Close();
                // On any read failure the result is the fixed text 读取文件错误 instead of an exception,
                // so callers receive it as if it were the file content.
                content = "读取文件错误";
            }
            return content;
        }
        #endregion

        #region ==============特殊操作记录==============
        /// <summary>
        /// 特殊操作记录
        /// </summary>
        public bool WriteSpecialOperLog(long TenantId, long BranchId, long OperId, string OperName, string message, string BillNo, LogAction logAction, string VerityName = "", BillLogType billLogType = BillLogType.Sale,
            LogType logType = LogType.PC, string Version = "")
        {
            return true;
        }

        #region ==============日志上传==============

        /// <summary>
        /// 发送日志
        /// </summary>
        public SQLResult<bool> UploadLogs(DateTime _timefrom, DateTime _timeto, string _url, JObject _httpQuery)
        {
            SQLResult<bool> sqlresult = new SQLResult<bool>();
            return sqlresult;
        }

        /// <summary>
        /// 获取全部的日志
        /// </summary>
        public SQLResult<List<JObject>> GetAllLogs(GLogQuery gLogQuery)
        {
            SQLResult<List<JObject>> sqlresult = new SQLResult<List<JObject>>();
            return sqlresult;
        }

        /// <summary>
        /// 获取特定的日志
        /// </summary>
        public SQLResult<List<JObject>> GetSpecLogs(GLogQuery gLogQuery)
        {
            SQLResult<List<JObject>> sqlresult = new SQLResult<List<JObject>>();
            return sqlresult;
        }

        /// <summary>
        /// 更新特定日志的状态
        /// </summary>
        public SQLResult<bool> UpdateSpecLogStatus(GLogQuery gLogQuery, int start, int num)
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion

        #region ==============公共成员==============
        /// <summary>
        /// Built from the application base directory plus \Log; it is readonly and set before any
        /// constructor body runs, so every write and the pruning share one folder.
        /// </summary>
        private readonly string m_LogFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log";

        /// <summary>
        /// Retention period in days read by InitFace; it is 7 unless the double constructor
        /// replaces it, and fractional values count as parts of a day, so 0.5 means twelve hours.
        /// </summary>
        private double m_days = 7;

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitFace()
        {
            //删除日志
            DeleteLogsFile(m_days);
        }

        /// <summary>
        /// Deletes each .txt file in the Log folder and its subfolders whose LastWriteTime plus
        /// _days is earlier than now; with _days 7, a file last written 8 days ago is removed and
        /// one written 6 days ago is kept. InitFace always passes m_days, so the 30 default applies
        /// only to calls made without an argument.
        /// </summary>
        private void DeleteLogsFile(double _days = 30)
        {
            // GetFiles is outside the try, so a missing or unreadable folder throws out of the
            // constructor; this is why both constructors create the folder first.
            foreach (string file in Directory.GetFiles(m_LogFilePath, "*.txt", SearchOption.AllDirectories))
            {
                FileInfo fi = new FileInfo(file);
                try
                {
                    // A Compare result below zero means the expiry moment has already passed;
                    // because the test uses LastWriteTime, a file still being appended to today is
                    // kept.
                    if (DateTime.Compare(fi.LastWriteTime.AddDays(_days), DateTime.Now) < 0)
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception e)
                {
                    // Failures go through WriteErrorLog, which appends to today's ErrLog file;
                    // that file was written recently, so this pruning does not remove it.
                    WriteErrorLog("log文件删除失败，原因：" + e.Message);
                }
            }
        }
        #endregion


    }
}
