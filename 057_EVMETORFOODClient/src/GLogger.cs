/*
 * Writes operator log entries, either to a database table through SYSOperatorLogBll or to a daily
 * text file under the application folder. Database logging runs only while IsRecord is true, which
 * starts false, so callers must switch it on before WriteDBLog stores anything. Both writers
 * swallow every exception, so a logging failure never reaches the caller.
 */
using System;
using System.Text;
using System.IO;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client {
    public static class GLogger {
        /// <summary>
        /// Starts false, so WriteDBLog does nothing until some caller sets IsRecord to true.
        /// </summary>
        private static bool _isRecord = false;
        /// <summary>
        /// One shared BLL instance serves every WriteDBLog call.
        /// </summary>
        private static SYSOperatorLogBll _loggerBll = new SYSOperatorLogBll();

        public static bool IsRecord {
            get { return GLogger._isRecord; }
            set { GLogger._isRecord = value; }
        }

        /// <summary>
        /// 写用户日志
        /// </summary>
        public static void WriteDBLog(string transNo, string description ) {
            try {
                // The check is inside the try, so it costs nothing when logging is off and cannot
                // throw.
                if ( !IsRecord ) {
                    return;
                }

                // Operator, branch and machine IP come from the global GOper, GVar and
                // SysEnvironment state at the moment of the call, and the time is local
                // DateTime.Now.
                t_sys_operator_log model = new t_sys_operator_log() {
                    trans_no = transNo,
                    description = description,
                    computer_name = SysEnvironment.MachineIP,
                    oper_id = GOper.OperId,
                    oper_date = DateTime.Now,
                    branch_no = GVar.BranchNo,
                    memo = ""
                };
                _loggerBll.Insert(model);
            }
            catch {
            }
        }

        /// <summary>
        /// 写Txt日志
        /// </summary>
        public static void WriteTxtLog(string message) {
            try {
                // The folder name ErrLog is appended straight onto the application base path, with
                // no separator added here.
                string strPath = string.Format("{0}ErrLog", AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                if ( !System.IO.Directory.Exists(strPath) ) {
                    System.IO.Directory.CreateDirectory(strPath);
                }
                // One file per day: the date in yyyyMMdd form is added to the name, so entries
                // from the same day land in the same ErrLog file.
                string strFileName = string.Format("{0}\\ErrLog{1}.txt", strPath, System.DateTime.Now.ToString("yyyyMMdd"));
                // FileMode.Append creates the file when it does not exist and otherwise adds to
                // its end.
                using ( FileStream fileStream = new FileStream(strFileName, FileMode.Append, FileAccess.Write) ) {
                    // Text is written in the GB2312 code page, so any reader of these files must
                    // decode it the same way.
                    using ( StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding("gb2312")) ) {
                        writer.WriteLine(message);
                        // A dashed line follows every message so that entries can be told apart
                        // within the day's file.
                        writer.WriteLine("---------------------------------------------------------");
                        writer.Flush();
                        writer.Close();
                    }
                    fileStream.Close();
                }
            }
            catch ( Exception ex ) {
                ex.ToString();
            }
        }
    }
}
