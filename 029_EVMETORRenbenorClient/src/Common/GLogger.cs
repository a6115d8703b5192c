/*
 * Keeps two kinds of log: operator actions written to the database, and error text appended to a
 * daily file. WriteDBLog does nothing unless IsRecord is on. When it is on, it builds one
 * t_sys_operator_log row from the caller's transaction number and description, adds the current
 * operator, branch and machine IP, and passes the row to a shared SYSOperatorLogBll. WriteTxtLog
 * runs whatever IsRecord holds. Both methods catch their exceptions and discard them, so logging
 * never throws to the caller.
 */
using EVMETOR.Renbenor.BLL;
using Global = EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 系统日志
    /// </summary>
    public static class GLogger
    {
        /// <summary>
        /// Starts false, so database logging stays off until something sets IsRecord to true.
        /// </summary>
        private static bool _isRecord = false;
        private static SYSOperatorLogBll _loggerBll = new SYSOperatorLogBll();

        /// <summary>
        /// 是否记录日志
        /// </summary>
        public static bool IsRecord
        {
            get { return _isRecord; }
            set { _isRecord = value; }
        }

        /// <summary>
        /// 记录操作DB日志
        /// </summary>
        /// <param name="transNo"></param>
        /// <param name="description"></param>
        public static void WriteDBLog(string transNo, string description)
        {
            try
            {
                // The check sits inside the try, so a disabled logger returns without creating the
                // row or touching the database.
                if (!IsRecord)  return;

                t_sys_operator_log info = new t_sys_operator_log()
                {
                    trans_no     = transNo,
                    description  = description,
                    computer_name= SysEnvironment.MachineIP,
                    oper_id      = Global.GOper.OperId,
                    oper_date    = DateTime.Now,
                    branch_no    = Global.GVar.BranchNo,
                    memo         = ""
                };
                // If Insert fails, the empty catch below discards the error and the caller is not
                // told that the row was lost.
                _loggerBll.Insert(info);
            }
            catch {}
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="message"></param>
        public static void WriteTxtLog(string message)
        {
            try
            {
                // The format adds no separator, so the folder lands next to the executable only if
                // ApplicationBase ends with a path separator.
                string path = string.Format("{0}ErrLog", AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The yyyyMMdd pattern yields ErrLog plus eight digits and .txt, so each calendar
                // day gets its own file.
                string logFile = string.Format("{0}\\ErrLog{1}.txt", path, DateTime.Now.ToString("yyyyMMdd"));
                // Append creates the file when it is missing and otherwise writes after the
                // existing content.
                using (FileStream fs = new FileStream(logFile, FileMode.Append, FileAccess.Write))
                {
                    // Text is written in GB2312, so anyone reading the file must decode it with
                    // that encoding.
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312")))
                    {
                        sw.WriteLine(message);
                        sw.WriteLine("---------------------------------------------------------");
                        sw.Flush();
                        sw.Close();
                    }
                    fs.Close();
                }
            } 
            catch (Exception exp) 
            {
                // The exception is turned into a string and thrown away, so a write failure is
                // silently dropped.
                exp.ToString(); 
            }
        }
    }
}
