/*
 * Writes the POS client's logs in three forms: plain-text files under the application's log folder
 * or at paths held in GSys, operator-log rows built as t_rm_operator_log and handed to LogBll, and
 * tab-separated daily upload files for sale, payment and points records. Most text writers follow
 * the same steps: work out the target path, create its directory, reset the file's attributes to
 * Normal when they differ, open it in append mode, write, and catch and drop any exception so that
 * logging does not interrupt the caller. WritePosOperLog differs: it sets GSys.ErrMsg and
 * rethrows. Static flags such as SavePosOperType and IsLogLocalOper are set from outside and
 * decide which entries are kept, and two file paths are fixed on first write and then reused for
 * the life of the process. RsaHelper declares two native entry points in LibBarcodePay.dll, one
 * for RSA signing and one for reading the library version.
 */
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using Newtonsoft.Json;

using System.Runtime.InteropServices;
namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 日志类
    /// </summary>
    public static class GLog
    {
        /// <summary>
        /// 是否记录电子流日志
        /// </summary>
        public static bool IsRecordFlowUpdateLog = false;

        /// <summary>
        /// 是否记录商品日志
        /// </summary>
        public static bool IsRecordItemSLog = false;

        /// <summary>
        /// 是否记录储值卡充值日志（储值卡充值窗体按 isVipCardRechargeLog 设定）
        /// </summary>
        public static bool IsVipCardRecharge = false;

        /// <summary>
        /// Null until the first WriteVipCardRechargeLog call, which stores the full path with that
        /// day's date; every later call reuses it, so a process still running after midnight keeps
        /// appending to the earlier day's file.
        /// </summary>
        private static string _vipCardRechargeLogPath;

        /// <summary>
        /// 储值卡充值日志：log\VipCardRechargeLog日期.txt（第一次写时定下），原样写入
        /// </summary>
        public static void WriteVipCardRechargeLog(string strLog)
        {
            // Only an exactly empty string is skipped; whitespace-only text is still written.
            if (strLog == string.Empty)
                return;
            // Any failure in building the path, creating the folder or appending is caught below
            // and dropped, so the caller gets no sign that the line was lost.
            try
            {
                // Built once from Application.StartupPath and DateTime.Today in yyyyMMdd form,
                // giving StartupPath\log\VipCardRechargeLog followed by the date and ".txt".
                if (_vipCardRechargeLogPath == null)
                    _vipCardRechargeLogPath = Application.StartupPath + "\\log\\VipCardRechargeLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // Folder part of the cached path, taken up to its last backslash; for
                // "X\log\VipCardRechargeLogyyyyMMdd.txt" this gives "X\log".
                string path = _vipCardRechargeLogPath.Substring(0, _vipCardRechargeLogPath.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // File.AppendAllText creates the file when it is missing; the text gets no
                // timestamp and is written as given plus a line break.
                File.AppendAllText(_vipCardRechargeLogPath, strLog + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 移动支付日志：log\ 下的文件，不给文件名时为当天的 wx_zfb 文件
        /// </summary>
        public static void WritePayLog(string msg, string fileName = null)
        {
            // Errors while creating the folder or writing are caught below and dropped.
            try
            {
                // Pay logs always go to the log folder under the startup path; a fileName given by
                // the caller is taken as relative to this folder.
                string dir = Application.StartupPath + "\\log\\";
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // The default name is worked out on every call from DateTime.Now, so unlike the
                // recharge log path it moves to a new file each day.
                if (string.IsNullOrEmpty(fileName))
                    fileName = string.Format("wx_zfb{0}.txt", DateTime.Now.ToString("yyyyMMdd"));
                // Each entry becomes one line "[time] msg" with CRLF, where the time uses the
                // current culture's default DateTime format, and the file is written in the
                // system's ANSI code page through Encoding.Default.
                File.AppendAllText(dir + fileName, string.Format("[{0}] {1}\r\n", DateTime.Now.ToString(), msg), Encoding.Default);
            }
            catch
            {
            }
        }

        #region POS操作日志

        /// <summary>
        /// 保存操作日志的方式
        /// 0-只记录领取赠品操作
        /// 1-记录退货、开钱箱、删除、取消等指定操作
        /// </summary>
        public static string SavePosOperType;
        /// <summary>
        /// 是否记录本地操作日志
        /// </summary>
        public static bool IsLogLocalOper;
        public static bool IsLogLocalFlow;
        /// <summary>
        /// 是否开启打印文件内容记录功能
        /// </summary>
        public static bool IsLogBillPrint;
        /// <summary>
        /// 写POS操作日志
        /// </summary>
        /// <param name="operType">操作类型</param>
        /// <param name="isGenFlowNo">是否生成流水号</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="money">交易金额</param>
        /// <param name="vipId">会员卡号</param>
        /// <param name="memo">备注</param>
        /// <param name="awardGrant">奖励发放信息</param>
        /// <returns>
        /// True:写日志成功
        /// False:写日志失败
        /// </returns>
        public static bool WritePosOperLog(string operType, bool isGenFlowNo, string itemNo, decimal money, decimal price, string vipId, string cardNo, string memo, string awardGrant)
        {
            // Exceptions from any step, including a null operType reaching ToUpper, end in the
            // catch below, which sets GSys.ErrMsg and rethrows, so callers must handle them.
            try
            {
                //记录本地日志
               WriteLocalOperLog(memo);

               // The local text log (written just above) and any new flow number both happen
               // before the type filter, so they take effect even when the call then returns false
               // without writing a row.
               if (isGenFlowNo) GFunc.SetFlowNo();

                // SavePosOperType "1" keeps only the listed types, "0" keeps only GRA, and any
                // other value, null included, keeps every type. The test is a substring search:
                // "DEL" is found at index 8 and passes, while "XYZ" gives -1 and the method
                // returns false.
                if (GLog.SavePosOperType == "1")
                {
                    //保存"退货","开钱箱","删除","取消","钱箱状态"日志
                    if ("RET/OPD/DEL/CAN/GDJ/FLO/GRA".IndexOf(operType.ToUpper()) < 0) return false;
                }
                else if (GLog.SavePosOperType == "0")
                {
                    //只保存领取赠品日志
                    if ("GRA".IndexOf(operType.ToUpper()) < 0) return false;
                }

                // The row is built only for types that passed the filter; sheet_no takes whatever
                // flow number GFunc holds at this point, including one just set above.
                t_rm_operator_log log = new t_rm_operator_log();
                log.oper_date = DateTime.Now;
                log.sheet_no = GFunc.GetFlowNo();
                log.item_no = itemNo;
                log.cashier_no = GSale.CashierNo;
                log.cash_no = GSale.PosId;
                // Types are stored trimmed and upper-cased, so "del " and "DEL" produce the same
                // oper_type.
                log.oper_type = operType.TryStr().Trim().ToUpper();
                log.money = money;
                // The shift number is recorded only when shift control is on; otherwise the column
                // is an empty string.
                log.shift = GSale.IsShiftCtrl ? GSale.ShiftNumber : string.Empty;
                log.vip_id = vipId.TryStr().Trim();
                log.card_no = cardNo.TryStr().Trim();
                log.price = price;
                // process and com_flag are written as "0" for every new row built here.
                log.process = "0";
                log.com_flag = "0";
                log.memo = memo.TryStr();
                log.award_grant = awardGrant.TryStr().Trim();
                LogBll logBll = new LogBll();
                // LogBll persists the row; any exception it throws reaches the catch below and is
                // rethrown to the caller.
                logBll.WritePosOperLog(log);

                // True means the row was handed to LogBll without an exception; false comes only
                // from the filter above.
                return true;
            }
            catch (Exception ex)
            {
                // The message is set before the rethrow, so GSys.ErrMsg already holds this text
                // when the caller's handler runs.
                GSys.ErrMsg = "销售日志更新出错！";
                throw ex;
            }
        }

        /// <summary>
        /// Writes a fixed CHD operator row with the current flow number and the given memo. Unlike
        /// WritePosOperLog it skips the SavePosOperType filter, the local text log and flow number
        /// generation, and it returns true on every path, even when the write failed.
        /// </summary>
        public static bool WriteDateOperLog(string memo)
        {
            try
            {
                t_rm_operator_log log = new t_rm_operator_log();
                log.oper_date = DateTime.Now;
                // Reads the current flow number without generating one, so the row shares the
                // number of whatever flow GFunc last set.
                log.sheet_no = GFunc.GetFlowNo();
                log.item_no = "";
                log.cashier_no = GSale.CashierNo;
                log.cash_no = GSale.PosId;
                // The type is hard-coded; amounts are zero and the item, shift, card and award
                // fields are empty strings.
                log.oper_type = "CHD";
                log.money = 0;
                log.shift = "";
                log.vip_id = "";
                log.card_no = "";
                log.price = 0;
                log.process = "0";
                log.com_flag = "0";
                log.memo = memo.TryStr();
                log.award_grant = "";
                LogBll logBll = new LogBll();
                // Any exception from LogBll is caught below and dropped.
                logBll.WritePosOperLog(log);

                return true;
            }
            catch (Exception)
            {
            }
            // Reached only after the catch, so a failed write also reports true.
            return true;
        }

        /// <summary>
        /// Appends one timestamped line to GSys.FSLogFile. The method does not itself test
        /// IsRecordFlowUpdateLog; it writes whenever it gets non-empty text.
        /// </summary>
        public static void WriteFlowUpdateLog(string strLog)
        {
            if (strLog == string.Empty)
            {
                return;
            }
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // If GSys.FSLogFile has no backslash, LastIndexOf returns -1 and Substring throws;
                // the catch then drops the line.
                string dir = GSys.FSLogFile.Substring(0, GSys.FSLogFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(GSys.FSLogFile))
                {
                    // Any attribute set other than exactly Normal, such as ReadOnly or Archive, is
                    // replaced with Normal so that opening for append does not fail on a read-only
                    // file.
                    if (File.GetAttributes(GSys.FSLogFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(GSys.FSLogFile, FileAttributes.Normal);
                    }
                }
                // FileMode.Append creates the file when missing and positions at its end;
                // FileAccess.Write is required with Append.
                fs = new FileStream(GSys.FSLogFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Timestamps carry milliseconds, yyyy-MM-dd HH:mm:ss.fff, then a space and the
                // text.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
                // Closes whichever of the two streams was opened before the failure; the exception
                // itself is dropped.
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Same steps as WriteFlowUpdateLog but against GSys.ItemSLogFile; the method does not
        /// itself test IsRecordItemSLog.
        /// </summary>
        public static void WriteItemSLog(string strLog)
        {
            if (strLog == string.Empty)
            {
                return;
            }
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // A path without a backslash makes Substring throw, and the catch drops the line.
                string dir = GSys.ItemSLogFile.Substring(0, GSys.ItemSLogFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(GSys.ItemSLogFile))
                {
                    // Resets a read-only or otherwise non-Normal file so the append open below can
                    // succeed.
                    if (File.GetAttributes(GSys.ItemSLogFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(GSys.ItemSLogFile, FileAttributes.Normal);
                    }
                }
                fs = new FileStream(GSys.ItemSLogFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Same millisecond timestamp format as the flow update log.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 写本地操作日志
        /// </summary>
        /// <param name="strLog">日志内容</param>
        /// <returns>
        /// True:写日志成功
        /// False:写日志失败
        /// </returns>
        public static bool WriteLocalOperLog(string strLog)
        {
            // Text is trimmed first, so a memo of only spaces counts as empty and writes nothing.
            strLog = strLog.TryStr().Trim();
            if (strLog == string.Empty)
            {
                return false;
            }
            // With local operation logging off, the method returns false without touching the
            // file; WritePosOperLog ignores this result.
            if (IsLogLocalOper == false) return false;

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // Folder of GSys.LogFile, up to its last backslash; a path without one throws here
                // and the catch drops the line.
                string dir = GSys.LogFile.Substring(0, GSys.LogFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(GSys.LogFile))
                {
                    if (File.GetAttributes(GSys.LogFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(GSys.LogFile, FileAttributes.Normal);
                    }
                }

                fs = new FileStream(GSys.LogFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // The exact text "开始进入系统" also writes a separator line and a cashier header before
                // its own timestamped line, marking where each session starts in the file.
                if (strLog == "开始进入系统")
                {
                    // In training mode the separator carries the 培训模式 label, so training sessions
                    // can be told apart from live ones in the same file.
                    if (GParam.IsStudyFlag)
                    {
                        sw.WriteLine("----------培训模式-------------");
                    }
                    else
                    {
                        sw.WriteLine("-------------------------------");
                    }

                    // The header records GSale.CashierNo at the moment of this call, timed to the
                    // second.
                    sw.WriteLine("收银员：{0} 时间：{1}", GSale.CashierNo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }

                // Regular lines are timed to the second, not the millisecond.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);

                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }

            // Once the empty and flag checks pass, true is returned even when the write failed
            // inside the catch.
            return true;
        }

        /// <summary>
        /// 写打印日志
        /// </summary>
        /// <param name="listPrtStr">打印内容</param>
        /// <returns>
        /// True:写日志成功
        /// False:写日志失败
        /// </returns>
        public static bool WritePrintInfo(List<PrintString> listPrtStr)
        {
            // IsLogBillPrint is not tested here; a null list throws in the loop and is caught
            // below.
            try
            {
                string dir = GSys.BillFile.Substring(0, GSys.BillFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                // Clears a read-only or other non-Normal attribute before opening for append.
                if (File.Exists(GSys.BillFile) && File.GetAttributes(GSys.BillFile) != FileAttributes.Normal)
                {
                    File.SetAttributes(GSys.BillFile, FileAttributes.Normal);
                }

                // The using blocks close the writer and stream even when a line fails, so no
                // explicit close is needed.
                using (FileStream fs = new FileStream(GSys.BillFile, FileMode.Append, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (PrintString prtStr in listPrtStr)
                    {
                        // One line per PrintString with no timestamp and no separator, so
                        // consecutive receipts run together in GSys.BillFile.
                        sw.WriteLine(prtStr.PrtSrt.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is taken; the error is otherwise dropped and the method still
                // returns true.
                string err = ex.Message;
            }

            // Returns true on every path, whether or not the lines were written.
            return true;
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="strLog">错误日志内容</param>
        /// <returns>
        /// True:写日志成功
        /// False:写日志失败
        /// </returns>
        public static bool WriteErrorLog(string strLog)
        {
            // Trimming means whitespace-only text returns false and writes nothing.
            strLog = strLog.TryStr().Trim();
            if (strLog == string.Empty)
            {
                return false;
            }

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // Folder of GSys.ErrorFile up to its last backslash; a path without one throws and
                // the catch drops the line.
                string dir = GSys.ErrorFile.Substring(0, GSys.ErrorFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(GSys.ErrorFile))
                {
                    if (File.GetAttributes(GSys.ErrorFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(GSys.ErrorFile, FileAttributes.Normal);
                    }
                }
                fs = new FileStream(GSys.ErrorFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Error lines are timed to the second.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);

                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }

            // True is returned even when the write failed and was caught above.
            return true;
        }

        #endregion
        #region 上传收银平台日志

        /// <summary>
        /// 上传日志
        /// </summary>
        public static void WriteUploadData(List<t_rm_saleflow> lstSaleFlow, List<t_rm_payflow> lstPayFlow, t_rm_vip_acclist acclist)
        {
            #region 保存数据

            // fs and sw are shared by all three sections; each section's finally closes them and
            // sets them to null, which the next section's fs == null test relies on to open its
            // own file.
            FileStream fs = null;
            StreamWriter sw = null;
            StringBuilder sb = null;
            string fName = string.Empty;
            try
            {
                // GSys.UploadFile is used as a folder; if it cannot be created the method returns
                // before writing any of the three files.
                if (!Directory.Exists(GSys.UploadFile)) Directory.CreateDirectory(GSys.UploadFile);
            }
            catch
            {
                return;
            }

            #region 商品销售

            try
            {
                // One sale file per day, saleflowyyyyMMdd.txt, inside the upload folder.
                fName = string.Format("{0}\\saleflow{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                // The tab-separated header is written only when the file does not exist yet, so
                // each day's file starts with exactly one header line.
                if (!File.Exists(fName))
                {
                    sb = new StringBuilder();
                    sb.Append("flow_no\t");
                    sb.Append("flow_id\t");
                    sb.Append("branch_no\t");
                    sb.Append("item_no\t");
                    sb.Append("source_price\t");
                    sb.Append("sale_price\t");
                    sb.Append("cost_price\t");
                    sb.Append("sale_qnty\t");
                    sb.Append("sale_money\t");
                    sb.Append("sell_way\t");
                    sb.Append("oper_id\t");
                    sb.Append("sale_man\t");
                    sb.Append("oper_date\t");
                    sb.Append("shift_no\t");
                    sb.Append("spec_flag\t");
                    sb.Append("pref_amt\t");
                    sb.Append("in_price\t");
                    sb.Append("ralvibex_num\t");
                    sb.Append("dec_rate\t");
                    sb.Append("card_id\t");
                    sb.Append("card_no\t");
                    sb.Append("pro_id\t");
                    sb.Append("clss_rate\t");
                    sb.Append("Brand_rate\t");
                    sb.Append("sale_rate\t");
                    sb.Append("sale_duty_rate\t");
                    sb.Append("plan_no\t");
                    sb.Append("series_no\t");
                    sb.Append("gift_msg\t");
                    sb.Append("maf_price_memo\t");
                    sb.Append("maf_add_price\t");
                    sb.Append("ranking_no");

                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    // Opening here creates the file and leaves fs set, so the fs == null branch
                    // below reuses this stream instead of opening a second one.
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());

                    sb = null;
                }

                // Reached with fs null when the day's file already existed, so the rows are
                // appended after the earlier ones.
                if (fs == null)
                {
                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                // A null list throws here; the catch of this section logs it and the payment and
                // points sections still run.
                foreach (t_rm_saleflow saleFlow in lstSaleFlow)
                {
                    sb = new StringBuilder();
                    // Each value is formatted through "{0}", so nulls print as empty and numbers
                    // and dates use the current culture's default format.
                    sb.AppendFormat("{0}\t", saleFlow.flow_no);
                    sb.AppendFormat("{0}\t", saleFlow.flow_id);
                    sb.AppendFormat("{0}\t", saleFlow.branch_no);
                    sb.AppendFormat("{0}\t", saleFlow.item_no);
                    sb.AppendFormat("{0}\t", saleFlow.source_price);
                    sb.AppendFormat("{0}\t", saleFlow.sale_price);
                    sb.AppendFormat("{0}\t", saleFlow.cost_price);
                    sb.AppendFormat("{0}\t", saleFlow.sale_qnty);
                    sb.AppendFormat("{0}\t", saleFlow.sale_money);
                    sb.AppendFormat("{0}\t", saleFlow.sell_way);
                    sb.AppendFormat("{0}\t", saleFlow.oper_id);
                    sb.AppendFormat("{0}\t", saleFlow.sale_man);
                    sb.AppendFormat("{0}\t", saleFlow.oper_date);
                    sb.AppendFormat("{0}\t", saleFlow.shift_no);
                    sb.AppendFormat("{0}\t", saleFlow.spec_flag);
                    sb.AppendFormat("{0}\t", saleFlow.pref_amt);
                    sb.AppendFormat("{0}\t", saleFlow.in_price);
                    sb.AppendFormat("{0}\t", saleFlow.ralvibex_num);
                    sb.AppendFormat("{0}\t", saleFlow.dec_rate);
                    sb.AppendFormat("{0}\t", saleFlow.card_id);
                    sb.AppendFormat("{0}\t", saleFlow.card_no);
                    sb.AppendFormat("{0}\t", saleFlow.pro_id);
                    sb.AppendFormat("{0}\t", saleFlow.clss_rate);
                    sb.AppendFormat("{0}\t", saleFlow.Brand_rate);
                    sb.AppendFormat("{0}\t", saleFlow.sale_rate);
                    sb.AppendFormat("{0}\t", saleFlow.sale_duty_rate);
                    sb.AppendFormat("{0}\t", saleFlow.plan_no);
                    sb.AppendFormat("{0}\t", saleFlow.serials_no);
                    sb.AppendFormat("{0}\t", saleFlow.Gift_Msg);
                    sb.AppendFormat("{0}\t", saleFlow.maf_price_memo);
                    sb.AppendFormat("{0}\t", saleFlow.maf_add_price);
                    sb.AppendFormat("{0}\t", saleFlow.ranking_no);
                    // WriteLine with the StringBuilder writes its current text as one row.
                    sw.WriteLine(sb);
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                // Only the sale section reports errors through Logger.Instance; the payment and
                // points sections drop theirs.
                Logger.Instance.Error(ex);
            }
            finally
            {
                // Closing here, even after an error, releases the sale file before the payment
                // section reopens fs and sw.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            #endregion
            #region 付款记录

            try
            {
                // One payment file per day, payflowyyyyMMdd.txt, in the same folder.
                fName = string.Format("{0}\\payflow{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                if (!File.Exists(fName))
                {
                    sb = new StringBuilder();
                    sb.Append("flow_no\t");
                    sb.Append("flow_id\t");
                    sb.Append("sale_amount\t");
                    sb.Append("branch_no\t");
                    sb.Append("pay_way\t");
                    sb.Append("sell_way\t");
                    sb.Append("card_no\t");
                    sb.Append("card_id\t");
                    sb.Append("vip_no\t");
                    sb.Append("coin_no\t");
                    sb.Append("coin_rate\t");
                    sb.Append("pay_amount\t");
                    sb.Append("oper_date\t");
                    sb.Append("oper_id\t");
                    sb.Append("sale_man\t");
                    sb.Append("cashier_no\t");
                    sb.Append("memo\t");
                    sb.Append("voucher_no\t");
                    sb.Append("shift_no\t");
                    sb.Append("rdm_no");

                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());

                    sb = null;
                }

                // Opens the existing file when the header branch did not, so the rows append to
                // earlier entries of the day.
                if (fs == null)
                {
                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                // A null payment list throws here and is caught by this section alone.
                foreach (t_rm_payflow payFlow in lstPayFlow)
                {
                    sb = new StringBuilder();
                    sb.AppendFormat("{0}\t", payFlow.flow_no);
                    sb.AppendFormat("{0}\t", payFlow.flow_id);
                    sb.AppendFormat("{0}\t", payFlow.sale_amount);
                    sb.AppendFormat("{0}\t", payFlow.branch_no);
                    sb.AppendFormat("{0}\t", payFlow.pay_way);
                    sb.AppendFormat("{0}\t", payFlow.sell_way);
                    sb.AppendFormat("{0}\t", payFlow.card_no);
                    sb.AppendFormat("{0}\t", payFlow.card_id);
                    sb.AppendFormat("{0}\t", payFlow.vip_no);
                    sb.AppendFormat("{0}\t", payFlow.coin_no);
                    sb.AppendFormat("{0}\t", payFlow.coin_rate);
                    sb.AppendFormat("{0}\t", payFlow.pay_amount);
                    sb.AppendFormat("{0}\t", payFlow.oper_date);
                    sb.AppendFormat("{0}\t", payFlow.oper_id);
                    sb.AppendFormat("{0}\t", payFlow.sale_man);
                    sb.AppendFormat("{0}\t", payFlow.cashier_no);
                    sb.AppendFormat("{0}\t", payFlow.memo);
                    sb.AppendFormat("{0}\t", payFlow.voucher_no);
                    sb.AppendFormat("{0}\t", payFlow.shift_no);
                    // The last column has no trailing tab, so each payment row has as many fields
                    // as the header.
                    sb.AppendFormat("{0}", payFlow.RandomNo);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                // The message is read and the error is otherwise dropped; the points section still
                // runs.
                string err = ex.Message;
            }
            finally
            {
                // Resets fs and sw to null so the points section opens its own file.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            #endregion
            #region 积分记录

            try
            {
                // One points file per day, acclistyyyyMMdd.txt.
                fName = string.Format("{0}\\acclist{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                if (!File.Exists(fName))
                {
                    sb = new StringBuilder();
                    sb.Append("flow_no\t");		// 流水号
                    sb.Append("card_id\t");			// 会员号
                    sb.Append("card_no\t");			// 卡号
                    sb.Append("card_type\t");		// 卡类型
                    sb.Append("branch_no\t");			// 门店编码
                    sb.Append("oper_type\t");		// 操作类型（同POS）
                    sb.Append("oper_id\t");			// 操作员
                    sb.Append("ope_date\t");		// 操作时间
                    sb.Append("consume_amt\t");		// 消费金额
                    sb.Append("ralvibex_num\t");			// 累积次数/金额
                    sb.Append("oper_des\t");		// 操作描述
                    sb.Append("memo");				// 备注

                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());

                    sb = null;
                }

                // Opens the existing file when no header was written in this call.
                if (fs == null)
                {
                    if (File.Exists(fName))
                    {
                        if (File.GetAttributes(fName) != FileAttributes.Normal)
                        {
                            File.SetAttributes(fName, FileAttributes.Normal);
                        }
                    }
                    fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                // With a null acclist nothing but a possible header is written, though the file is
                // still opened and closed.
                if (acclist != null)
                {
                    sb = new StringBuilder();
                    sb.AppendFormat("{0}\t", acclist.flow_no);
                    sb.AppendFormat("{0}\t", acclist.card_id);
                    sb.AppendFormat("{0}\t", acclist.card_no);
                    sb.AppendFormat("{0}\t", acclist.card_type);
                    sb.AppendFormat("{0}\t", acclist.branch_no);
                    sb.AppendFormat("{0}\t", acclist.oper_type);
                    sb.AppendFormat("{0}\t", acclist.oper_id);
                    sb.AppendFormat("{0}\t", acclist.ope_date);
                    sb.AppendFormat("{0}\t", acclist.consum_amt);
                    sb.AppendFormat("{0}\t", acclist.ralvibex_num);
                    sb.AppendFormat("{0}\t", acclist.oper_des);
                    sb.AppendFormat("{0}", acclist.memo);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure here is dropped and the method ends normally.
                string err = ex.Message;
            }
            finally
            {
                // Final cleanup; after this all three streams have been closed.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            #endregion

            #endregion
        }
        #endregion

        #region 服务器监控日志
        /// <summary>
        /// Appends the given text as one line, without a timestamp, to a daily MonitorLog file in
        /// the log folder under the startup path.
        /// </summary>
        public static void WriteMonitorLog(string log)
        {
            #region 保存数据

            FileStream fs = null;
            StreamWriter sw = null;
            string fName = string.Empty;
            try
            {
                string localPath = string.Format("{0}\\{1}", Application.StartupPath, "log");
                if (!Directory.Exists(localPath)) Directory.CreateDirectory(localPath);
                // The file name is worked out from DateTime.Now on every call, so the monitor log
                // moves to a new file each day.
                fName = string.Format("{0}\\MonitorLog{1}.txt", localPath, DateTime.Now.ToString("yyyyMMdd"));
                if (File.Exists(fName) && File.GetAttributes(fName) != FileAttributes.Normal)
                {
                    File.SetAttributes(fName, FileAttributes.Normal);
                }

                fs = new FileStream(fName, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // The text is written as given; no timestamp is added.
                sw.WriteLine(log);
            }
            catch
            {
                // The return still runs the finally below, so the streams are closed before the
                // method exits.
                return;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            #endregion
        }
        #endregion
        #region 会员卡充值日志
        /// <summary>
        /// 会员卡充值日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dMoney"></param>
        /// <param name="SMoney"></param>
        /// <param name="payway"></param>
        public static void WriteCardRechargeLog(t_rm_vip_info model, decimal dMoney, decimal SMoney, string payway)
        {
            // A null model throws here, before the try, so the exception reaches the caller; an
            // exactly empty oper_id skips the entry.
            if (model.oper_id == string.Empty)
            {
                return;
            }

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // If GSys.CardRechargeFile is null or empty, a dated path under log is built once
                // and stored back, so later calls reuse that day's file for the rest of the
                // process.
                if (string.IsNullOrEmpty(GSys.CardRechargeFile))
                {
                    GSys.CardRechargeFile = Application.StartupPath + "\\log" + "\\充值" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                }

                // Folder of the recharge path, up to its last backslash.
                string dir = GSys.CardRechargeFile.Substring(0, GSys.CardRechargeFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(GSys.CardRechargeFile))
                {
                    // Clears a read-only or other non-Normal attribute so the append open
                    // succeeds.
                    if (File.GetAttributes(GSys.CardRechargeFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(GSys.CardRechargeFile, FileAttributes.Normal);
                    }
                }

                fs = new FileStream(GSys.CardRechargeFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);

                // Each entry starts with a dashed separator and the time; since WriteLine adds a
                // line break after the final CRLF, entries end up divided by a blank line.
                string strOut = "--------------------------------" + DateTime.Now + "\r\n";
                strOut += string.Format("充值时间：{0}\r\n", DateTime.Now);
                strOut += string.Format("会员名称：{0},性别：{1}\r\n", model.vip_name, model.vip_sex);
                strOut += string.Format("会员卡号：{0}\r\n", model.card_id);
                // Branch number and name come from GVar, not from the model.
                strOut += string.Format("充值门店：{0} {1}\r\n", GVar.BranchNo, GVar.BranchName);
                strOut += string.Format("操作员：{0}\r\n", model.oper_id);
                // dMoney is printed as the recharge amount and SMoney as the remaining balance,
                // each in the default decimal format.
                strOut += string.Format("充值金额：{0} ，剩余金额：{1}\r\n", dMoney, SMoney);
                strOut += string.Format("充值方式：{0}\r\n", payway);
                sw.WriteLine(strOut);
                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }
        #endregion
        #region HW设备记录日志
        /// <summary>
        /// HW设备记录日志
        /// </summary>
        /// <param name="strLog">记录日志内容</param>
        public static void WriteHWLog(string strLog)
        {
            // Only an exactly empty string is skipped.
            if (strLog == string.Empty)
            {
                return;
            }

            // Logging is on only while a file named hwLog.txt exists in the startup folder;
            // without it every call returns here.
            if (!File.Exists(Application.StartupPath + "\\hwLog.txt"))
            {
                return;
            }

            // The name includes hours and minutes, so calls at 09:30 and 09:31 on the same day
            // write to two different files.
            string logFile = Application.StartupPath + "\\log" + "\\hwLog" + DateTime.Now.ToString("yyyyMMdd HHmm") + ".txt";

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                string dir = logFile.Substring(0, logFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(logFile))
                {
                    if (File.GetAttributes(logFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(logFile, FileAttributes.Normal);
                    }
                }

                // Append creates the per-minute file on its first line.
                fs = new FileStream(logFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Lines are timed to the millisecond.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);

                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// HW设备记录日志
        /// </summary>
        /// <param name="strLog">记录日志内容</param>
        public static void WriteHW_ERR(string strLog)
        {
            // Unlike WriteHWLog there is no check for the hwLog.txt file, so error lines are
            // written whenever the text is non-empty.
            if (strLog == string.Empty)
            {
                return;
            }

            // Same per-minute name as WriteHWLog, so error lines and regular device lines from the
            // same minute share one file.
            string logFile = Application.StartupPath + "\\log" + "\\hwLog" + DateTime.Now.ToString("yyyyMMdd HHmm") + ".txt";

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                string dir = logFile.Substring(0, logFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(logFile))
                {
                    if (File.GetAttributes(logFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(logFile, FileAttributes.Normal);
                    }
                }

                fs = new FileStream(logFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Same millisecond timestamp format as the device log.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);

                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }
        #endregion
        #region 控制通道记录日志
        /// <summary>
        /// 控制通道记录日志
        /// </summary>
        /// <param name="logIt">是否记录</param>
        /// <param name="strLog">记录信息</param>
        public static void WriteKZLog(bool logIt, string strLog)
        {
            // Only an exactly empty string is skipped.
            if (strLog == string.Empty)
            {
                return;
            }

            // Writes when logIt is true, or when a file named kzLog.txt exists in the startup
            // folder; with logIt false and no such file, nothing is written.
            if (!logIt && !File.Exists(Application.StartupPath + "\\kzLog.txt"))
            {
                return;
            }

            // One file per day, kzLog followed by yyyyMMdd, under the log folder.
            string logFile = Application.StartupPath + "\\log" + "\\kzLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                string dir = logFile.Substring(0, logFile.LastIndexOf("\\"));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (File.Exists(logFile))
                {
                    if (File.GetAttributes(logFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(logFile, FileAttributes.Normal);
                    }
                }

                // Append creates the day's file on its first line.
                fs = new FileStream(logFile, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                // Lines are timed to the millisecond, matching the device logs.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);

                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }
        #endregion
    }



    /// <summary>
    /// 用于RSA数字签名验证的Dll类
    /// </summary>
    /// <remarks>
    /// 使用方法：
    /// 1.将LibBarcodePay.dll文件放在客户端可执行文件目录下。
    /// 2.在程序的编译事件中加上
    /// XCOPY /y "$(ProjectDir)!Barcodepay\LibBarcodePay.dll" "$(TargetDir)"
    /// </remarks>
    public class RsaHelper
    {
        /// <summary>
        /// 执行RSA签名
        /// </summary>
        /// <param name="lpszData">待签名的文本</param>
        /// <param name="lpszCipherText">保存签名结果的字符串</param>
        /// <param name="dwCipherTextSize">lpszCipherText变量的数据长度</param>
        /// <returns>
        /// True:签名成功
        /// False:签名失败
        /// </returns>
        [DllImport(@"LibBarcodePay.dll", EntryPoint = "RsaEncrypt", CharSet = CharSet.Ansi)]
        public static extern bool RsaEncrypt(string lpszData, StringBuilder lpszCipherText, int dwCipherTextSize);

        /// <summary>
        /// 显示动态库文件的编译版本
        /// </summary>
        /// <param name="lpszCipherText">保存版权信息的字符串</param>
        /// <param name="dwCipherTextSize">保存版权信息的字符串的长度</param>
        [DllImport(@"LibBarcodePay.dll", EntryPoint = "LibVersion", CharSet = CharSet.Ansi)]
        public static extern void LibVersion(StringBuilder lpszCipherText, int dwCipherTextSize);
    }
}
