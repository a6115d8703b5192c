/*
 * Writes the POS client's records to disk and to the operator log store. Operator actions go to a
 * local text log and, depending on SavePosOperType, to LogBll; receipts go to a bill text file or
 * a rendered bitmap; errors, flow updates, payment channels, upload data, monitoring timings and
 * recharge notes each go to their own append-only text files. All state is static: paths come from
 * GSys, cashier and shift from GSale, and on/off switches sit in the public fields. Most writers
 * follow one pattern: take the folder from the path up to its last backslash, create it if
 * missing, open the file in append mode, write, and close. Every writer swallows its I/O errors
 * except WritePosOperLog, which sets GSys.ErrMsg and rethrows.
 */
using System;
using GWinFont = EVMETOR.Hardware.Printer.Driver.GWinFont;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// Stateless apart from the public switches and the pay-log folder, so every method can be
    /// called from anywhere without setup. Paths are read from GSys on each call, so changing them
    /// takes effect on the next write.
    /// </summary>
    public static class GLog
    {
        /// <summary>
        /// Chooses which operator actions WritePosOperLog sends to LogBll. "1" keeps only the types
        /// listed in its filter string, "0" sends none, and any other value, null included, sends
        /// every type.
        /// </summary>
        public static string SavePosOperType;
        /// <summary>
        /// Gate for WriteLocalOperLog. When false, that method writes nothing and returns false,
        /// which also silences the local line that WritePosOperLog writes first.
        /// </summary>
        public static bool IsLogLocalOper;
        public static bool IsLogLocalFlow;
        public static bool IsLogBillPrint;
        public static bool IsRecordFlowUpdateLog = false;
        public static bool IsRecordItemSLog = false;
        public static bool IsVipCardRecharge = false;

        /// <summary>
        /// Returns true only when a record was handed to LogBll. It returns false when
        /// SavePosOperType filtered the action out, and it rethrows on any exception.
        /// </summary>
        public static bool WritePosOperLog(
          string operType,
          bool isGenFlowNo,
          string itemNo,
          decimal money,
          decimal price,
          string vipId,
          string cardNo,
          string memo,
          string awardGrant)
        {
            try
            {
                // Runs before the SavePosOperType filter, so the local text line is written even
                // when the method then returns false.
                WriteLocalOperLog(memo);
                // Also runs before the filter. A new flow number is generated even for actions
                // that are not stored, and GetFlowNo below then reads whatever SetFlowNo left in
                // place.
                if (isGenFlowNo)
                    GFunc.SetFlowNo();
                if (GLog.SavePosOperType == "1")
                {
                    // IndexOf tests for a substring, not a whole code. "DEL" matches at index 8,
                    // and so does any fragment of the list such as "O". operType must not be null
                    // here, because ToUpper is called on it before any null handling.
                    if ("RET/OPD/DEL/CAN/GDJ/FLO".IndexOf(operType.ToUpper()) < 0)
                        return false;
                }
                else if (GLog.SavePosOperType == "0")
                    return false;
                // Fields not set here keep the entity's defaults. process and com_flag start at
                // "0" for every new record.
                t_rm_operator_log operLog = new t_rm_operator_log();
                operLog.oper_date = DateTime.Now;
                operLog.sheet_no = GFunc.GetFlowNo();
                operLog.item_no = itemNo;
                operLog.cashier_no = GSale.CashierNo;
                operLog.cash_no = GSale.PosId;
                operLog.oper_type = operType.TryStr().Trim().ToUpper();
                operLog.money = money;
                // The shift is recorded only when shift control is on. Otherwise the field is an
                // empty string, not null.
                operLog.shift = GSale.IsShiftCtrl ? GSale.ShiftNumber : string.Empty;
                // TryStr is applied before Trim on the optional text arguments. A null vipId,
                // cardNo, memo or awardGrant therefore goes through the same conversion as an
                // empty one rather than failing on Trim.
                operLog.vip_id = vipId.TryStr().Trim();
                operLog.card_no = cardNo.TryStr().Trim();
                operLog.price = price;
                operLog.process = "0";
                operLog.com_flag = "0";
                operLog.memo = memo.TryStr();
                operLog.award_grant = awardGrant.TryStr().Trim();
                // The single point where the record leaves this class. An exception from LogBll
                // falls into the catch below, so the caller sees GSys.ErrMsg set before the
                // exception reaches it.
                new LogBll().WritePosOperLog(operLog);
                return true;
            }
            catch (Exception ex)
            {
                // Leaves a user-facing message in the shared GSys.ErrMsg for the caller to show
                // after catching the rethrown exception.
                GSys.ErrMsg = "销售日志更新出错！";
                throw ex;
            }
        }

        /// <summary>
        /// Returns false for blank text or when IsLogLocalOper is off. It returns true in every
        /// other case, including when the write itself throws, because the catch only closes what
        /// was opened.
        /// </summary>
        public static bool WriteLocalOperLog(string strLog)
        {
            // Blank input is trimmed to empty and rejected here, so no timestamp-only lines are
            // written.
            strLog = strLog.TryStr().Trim();
            if (strLog == string.Empty)
                return false;
            if (!GLog.IsLogLocalOper)
                return false;
            FileStream fileStream = (FileStream)null;
            StreamWriter streamWriter = (StreamWriter)null;
            try
            {
                // GSys.LogFile must contain a backslash. With none, LastIndexOf gives -1,
                // Substring throws, and the catch leaves the file untouched.
                string path = GSys.LogFile.Substring(0, GSys.LogFile.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // FileMode.Append creates the file if it does not exist and positions at the end,
                // so each call adds lines and never truncates.
                fileStream = new FileStream(GSys.LogFile, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                // A message containing the login marker gets a two-line header before it: the
                // training or normal mode banner, then the cashier number and login time.
                if (strLog.Contains("登录POS"))
                {
                    // GParam.IsStudyFlag picks which banner is written, so the log shows whether
                    // the session's actions were made in training mode.
                    if (GParam.IsStudyFlag)
                        streamWriter.WriteLine("----------培训模式-------------");
                    else
                        streamWriter.WriteLine("----------正常模式-------------");
                    streamWriter.WriteLine("收银员：{0} 时间：{1}", (object)GSale.CashierNo, (object)DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                // Every entry is one line with a second-resolution timestamp. For example,
                // "2024-01-02 09:15:30 " followed by the trimmed text.
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                // The writer is closed before the stream so its buffered text is flushed to the
                // file.
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Appends each print line's text, via PrtSrt.ToString(), to GSys.BillFile as one line, in
        /// list order. Nothing is added between receipts, so separators must already be in the
        /// list.
        /// </summary>
        public static bool WritePrintInfo(List<PrintString> listPrtStr)
        {
            try
            {
                // Same folder rule as the other writers: the bill path must contain a backslash,
                // or Substring throws and the catch below ends the call.
                string path = GSys.BillFile.Substring(0, GSys.BillFile.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // The using blocks dispose both objects even on exceptions, so the explicit Close
                // calls inside only make the closing order plain.
                using (FileStream fileStream = new FileStream(GSys.BillFile, FileMode.Append, FileAccess.Write))
                using (StreamWriter streamWriter = new StreamWriter((Stream)fileStream))
                {
                    // A null list makes foreach throw. The exception is caught below, so nothing
                    // is written.
                    foreach (PrintString printString in listPrtStr)
                        streamWriter.WriteLine(printString.PrtSrt.ToString());
                    streamWriter.Close();
                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
            }
            // Always returns true. Every exception is swallowed, and on failure the stream is
            // still closed.
            return true;
        }

        /// <summary>
        /// Renders the print lines as one bold bitmap and saves it as a BMP. filePath receives the
        /// saved file's path. Returns true on success and false on any exception.
        /// </summary>
        public static bool WritePrintBillInfo(List<PrintString> listPrtStr, ref string filePath)
        {
            try
            {
                // The folder and file name are fixed. Each call overwrites the same Label.bmp
                // instead of adding a new file.
                string str1 = "c:\\PicturesDibal";
                StringBuilder stringBuilder = new StringBuilder();
                if (!Directory.Exists(str1))
                    Directory.CreateDirectory(str1);
                // AppendLine ends every print line with a newline, including the last. The
                // measured text height therefore includes a trailing empty line.
                foreach (PrintString printString in listPrtStr)
                    stringBuilder.AppendLine(printString.PrtSrt.ToString());
                // filePath is set before rendering. If rendering or saving then fails, the caller
                // still gets this path back alongside a false result.
                filePath = str1 + "\\Label.bmp";
                // The font size is at least 16 points. A GWinFont.FontSize of 12 gives 16f, while
                // 20 gives 20f.
                float num = GWinFont.FontSize > 16 ? (float)GWinFont.FontSize : 16f;
                // The font and bitmap are in using blocks, so both are disposed once the file is
                // saved. Rectangle.Empty asks TextToBitmap to size the image to the text.
                using (Font font = new Font("宋体", num, FontStyle.Bold))
                using (Bitmap labelBitmap = GLog.TextToBitmap(stringBuilder.ToString(), font, Rectangle.Empty, Color.Transparent, Color.White))
                    labelBitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Draws text into a new bitmap and returns it. The caller owns the image and must dispose
        /// it. With an empty rect the image is sized to the measured text; otherwise it is rect's
        /// size. The text is always drawn with a black brush.
        /// </summary>
        private static Bitmap TextToBitmap(
          string text,
          Font font,
          Rectangle rect,
          Color fontcolor,
          Color backColor)
        {
            // 是否加左侧空白
            bool isLeftBlank = SIIniFile.GetLocalSysParam("pos", "dibal_leftBlank", "0", Application.StartupPath + "\\zmbal3.ini") == "1";
            // NoClip lets glyphs that reach past the layout rectangle still be drawn rather than
            // cut at its edge.
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            Bitmap image;
            // A 1x1 bitmap exists only to get a Graphics object for MeasureString. It is disposed
            // once the size is known.
            if (rect == Rectangle.Empty)
            {
                Bitmap bitmap = new Bitmap(1, 1);
                Graphics graphics = Graphics.FromImage((Image)bitmap);
                SizeF sizeF = graphics.MeasureString(text, font, PointF.Empty, format);
                graphics.Dispose();
                // Truncation plus 1 rounds the measured size up. For example, a width of 100.4
                // becomes 101, and with the left blank set it becomes 159. A height of 20.6
                // becomes 21.
                int width = (int)((double)sizeF.Width + 1.0) + (isLeftBlank ? 58 : 0);
                int height = (int)((double)sizeF.Height + 1.0);
                // With the left blank, the layout rectangle starts 58 pixels from the left edge,
                // so the text is drawn after a 58-pixel margin.
                rect = new Rectangle(isLeftBlank ? 58 : 0, 0, width, height);
                bitmap.Dispose();
                // A new Bitmap starts fully transparent, so any area not painted below stays
                // transparent in the image.
                image = new Bitmap(width, height);
            }
            else
            {
                image = new Bitmap(rect.Width, rect.Height);
            }
            Graphics graphics1 = Graphics.FromImage((Image)image);
            // The margin is painted white only when the left blank is enabled. The fill below
            // covers just rect, which starts after the margin.
            if (isLeftBlank)
                graphics1.Clear(Color.White);
            // ClearType grid fitting affects how the glyphs are rasterized into the saved image.
            graphics1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            using (SolidBrush backBrush = new SolidBrush(backColor))
                graphics1.FillRectangle((Brush)backBrush, rect);
            graphics1.DrawString(text, font, Brushes.Black, (RectangleF)rect, format);
            graphics1.Dispose();
            return image;
        }

        /// <summary>
        /// Appends one timestamped line to GSys.ErrorFile. Returns false only for blank text and
        /// true otherwise, even when the write throws.
        /// </summary>
        public static bool WriteErrorLog(string strLog)
        {
            strLog = strLog.TryStr().Trim();
            if (strLog == string.Empty)
                return false;
            FileStream fileStream = (FileStream)null;
            StreamWriter streamWriter = (StreamWriter)null;
            try
            {
                // GSys.ErrorFile must contain a backslash. Otherwise Substring throws and the
                // catch ends the call without writing.
                string path = GSys.ErrorFile.Substring(0, GSys.ErrorFile.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                fileStream = new FileStream(GSys.ErrorFile, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Appends one line to GSys.FSLogFile, with a millisecond timestamp. Only an exact empty
        /// string is skipped: text is not trimmed, so a blank line of spaces is still logged.
        /// </summary>
        public static void WriteFlowUpdateLog(string strLog)
        {
            if (strLog == string.Empty)
                return;
            FileStream fileStream = (FileStream)null;
            StreamWriter streamWriter = (StreamWriter)null;
            try
            {
                // A path with no backslash makes Substring throw, and the catch below ends the
                // call silently.
                string path = GSys.FSLogFile.Substring(0, GSys.FSLogFile.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                fileStream = new FileStream(GSys.FSLogFile, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Logs when logIt is true, or when a weishopLog.txt marker file exists in the startup
        /// folder. The marker lets logging be switched on without code changes. Entries go to a
        /// per-day file under log.
        /// </summary>
        public static void WriteWeiShopLog(bool logIt, string strLog)
        {
            if (strLog == string.Empty)
                return;

            // Both conditions must fail for the call to return. Either logIt or the marker file
            // alone is enough to write.
            if (!logIt && !File.Exists(Application.StartupPath + "\\weishopLog.txt"))
                return;
            // The date in the name starts a new file each day. For example, a call on 2024-01-02
            // writes log\weishopLog20240102.txt.
            string path = Application.StartupPath + "\\log\\weishopLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                string directoryName = path.Substring(0, path.LastIndexOf("\\"));
                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                // Any attribute set other than exactly Normal is reset, for example ReadOnly, so
                // that opening the file for append does not fail.
                if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                    File.SetAttributes(path, FileAttributes.Normal);
                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Same gating and daily-file scheme as WriteWeiShopLog, with shpLog.txt as the marker file
        /// and shpLog plus the date as the daily file.
        /// </summary>
        public static void WriteSHPLog(bool logIt, string strLog)
        {
            if (strLog == string.Empty)
                return;

            // Both the argument and the marker file must be absent for the entry to be dropped.
            if (!logIt && !File.Exists(Application.StartupPath + "\\shpLog.txt"))
                return;
            string path = Application.StartupPath + "\\log\\shpLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                string directoryName = path.Substring(0, path.LastIndexOf("\\"));
                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                    File.SetAttributes(path, FileAttributes.Normal);
                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Appends the sale lines, payment lines and one account entry to three tab-separated daily
        /// files in GSys.UploadFile. Each file gets a header row only when it is first created.
        /// Each file has its own try/finally, so a failure in one still lets the next be written.
        /// </summary>
        public static void WriteUploadData(List<t_rm_saleflow> lstSaleFlow, List<t_rm_payflow> lstPayFlow, t_rm_vip_acclist acclist)
        {
            // GSys.UploadFile is used as a folder here, not a file path. If it cannot be created,
            // the method returns before any file is touched.
            if (!Directory.Exists(GSys.UploadFile))
            {
                try
                {
                    Directory.CreateDirectory(GSys.UploadFile);
                }
                catch
                {
                    return;
                }
            }
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            StringBuilder stringBuilder = null;
            string path = string.Empty;
            try
            {
                path = string.Format("{0}\\saleflow{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                // The header row is written only when the day's file does not yet exist. The same
                // stream then stays open for the data rows.
                if (!File.Exists(path))
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.Append("flow_no\t");
                    stringBuilder.Append("flow_id\t");
                    stringBuilder.Append("branch_no\t");
                    stringBuilder.Append("item_no\t");
                    stringBuilder.Append("source_price\t");
                    stringBuilder.Append("sale_price\t");
                    stringBuilder.Append("cost_price\t");
                    stringBuilder.Append("sale_qnty\t");
                    stringBuilder.Append("sale_money\t");
                    stringBuilder.Append("sell_way\t");
                    stringBuilder.Append("oper_id\t");
                    stringBuilder.Append("sale_man\t");
                    stringBuilder.Append("oper_date\t");
                    stringBuilder.Append("shift_no\t");
                    stringBuilder.Append("spec_flag\t");
                    stringBuilder.Append("pref_amt\t");
                    stringBuilder.Append("in_price\t");
                    stringBuilder.Append("ralvibex_num\t");
                    stringBuilder.Append("dec_rate\t");
                    stringBuilder.Append("card_id\t");
                    stringBuilder.Append("card_no\t");
                    stringBuilder.Append("pro_id\t");
                    stringBuilder.Append("clss_rate\t");
                    stringBuilder.Append("Brand_rate\t");
                    stringBuilder.Append("sale_rate\t");
                    stringBuilder.Append("sale_duty_rate\t");
                    stringBuilder.Append("plan_no\t");
                    stringBuilder.Append("series_no\t");
                    stringBuilder.Append("gift_msg");
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(stringBuilder.ToString());
                    stringBuilder = null;
                }
                // The stream is null here only when no header was written, meaning the file
                // already existed, so it is opened for append.
                if (fileStream == null)
                {
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                }
                // A null lstSaleFlow makes foreach throw. The catch then ends this section, and
                // the finally closes the file, which may hold only its header.
                foreach (t_rm_saleflow rmSaleflow in lstSaleFlow)
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.flow_no);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.flow_id);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.branch_no);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.item_no);
                    // Decimal columns use four fixed places, so 12.5 is written as "12.5000". The
                    // 29 columns follow the header order above, with the last column written
                    // without a trailing tab.
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.source_price.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_price.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.cost_price.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_qnty.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_money.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sell_way);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.oper_id);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_man);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.shift_no);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.spec_flag);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.pref_amt.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.in_price.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.ralvibex_num.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.dec_rate.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.card_id);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.card_no);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.pro_id);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.clss_rate.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.Brand_rate.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_rate.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.sale_duty_rate.ToString("0.0000"));
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.plan_no);
                    stringBuilder.AppendFormat("{0}\t", rmSaleflow.serials_no);
                    stringBuilder.AppendFormat("{0}", rmSaleflow.Gift_Msg);
                    // The builder is passed directly, and StreamWriter writes its ToString() text
                    // followed by a newline.
                    streamWriter.WriteLine(stringBuilder);
                    stringBuilder = null;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Closing and nulling both objects here is what lets the next section test
                // fileStream == null to tell whether it has already opened its file.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }
            try
            {
                // The payment section repeats the same pattern with its own header, and writes one
                // row for each payment line.
                path = string.Format("{0}\\payflow{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                if (!File.Exists(path))
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.Append("flow_no\t");
                    stringBuilder.Append("flow_id\t");
                    stringBuilder.Append("sale_amount\t");
                    stringBuilder.Append("branch_no\t");
                    stringBuilder.Append("pay_way\t");
                    stringBuilder.Append("sell_way\t");
                    stringBuilder.Append("card_no\t");
                    stringBuilder.Append("card_id\t");
                    stringBuilder.Append("vip_no\t");
                    stringBuilder.Append("coin_no\t");
                    stringBuilder.Append("coin_rate\t");
                    stringBuilder.Append("pay_amount\t");
                    stringBuilder.Append("oper_date\t");
                    stringBuilder.Append("oper_id\t");
                    stringBuilder.Append("sale_man\t");
                    stringBuilder.Append("cashier_no\t");
                    stringBuilder.Append("memo\t");
                    stringBuilder.Append("voucher_no\t");
                    stringBuilder.Append("shift_no\t");
                    stringBuilder.Append("rdm_no");
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(stringBuilder.ToString());
                    stringBuilder = null;
                }
                if (fileStream == null)
                {
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                }
                foreach (t_rm_payflow rmPayflow in lstPayFlow)
                {
                    stringBuilder = new StringBuilder();
                    // Unlike the sale rows, these values use default formatting, so decimals and
                    // dates follow the current culture rather than a fixed pattern.
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.flow_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.flow_id);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.sale_amount);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.branch_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.pay_way);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.sell_way);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.card_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.card_id);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.vip_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.coin_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.coin_rate);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.pay_amount);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.oper_date);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.oper_id);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.sale_man);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.cashier_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.memo);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.voucher_no);
                    stringBuilder.AppendFormat("{0}\t", (object)rmPayflow.shift_no);
                    stringBuilder.AppendFormat("{0}", (object)rmPayflow.RandomNo);
                    streamWriter.WriteLine(stringBuilder.ToString());
                    stringBuilder = null;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }
            // Account section: same header rule, but at most one row.
            try
            {
                path = string.Format("{0}\\acclist{1}.txt", GSys.UploadFile, DateTime.Now.ToString("yyyyMMdd"));
                if (!File.Exists(path))
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.Append("flow_no\t");
                    stringBuilder.Append("card_id\t");
                    stringBuilder.Append("card_no\t");
                    stringBuilder.Append("card_type\t");
                    stringBuilder.Append("branch_no\t");
                    stringBuilder.Append("oper_type\t");
                    stringBuilder.Append("oper_id\t");
                    stringBuilder.Append("ope_date\t");
                    stringBuilder.Append("consume_amt\t");
                    stringBuilder.Append("ralvibex_num\t");
                    stringBuilder.Append("oper_des\t");
                    stringBuilder.Append("memo");
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(stringBuilder.ToString());
                    stringBuilder = null;
                }
                if (fileStream == null)
                {
                    fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                    streamWriter = new StreamWriter(fileStream);
                }
                // A null acclist writes no row. The file is still created, with its header, on the
                // first call of the day.
                if (acclist != null)
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.flow_no);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.card_id);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.card_no);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.card_type);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.branch_no);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.oper_type);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.oper_id);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.ope_date);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.consum_amt);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.ralvibex_num);
                    stringBuilder.AppendFormat("{0}\t", (object)acclist.oper_des);
                    stringBuilder.AppendFormat("{0}", (object)acclist.memo);
                    streamWriter.WriteLine(stringBuilder.ToString());
                    stringBuilder = null;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }
        }

        /// <summary>
        /// Builds one monitoring entry, with the branch taken from GVar.BranchNo, and adds it to
        /// the list passed in. Callers collect entries this way and then hand the list to
        /// WriteMonitorLog.
        /// </summary>
        public static void SetMornitorLog(
          List<t_sys_monitoring_log> logList,
          string recordNo,
          string operDesc,
          int costTime,
          string operTime)
        {
            t_sys_monitoring_log sysMonitoringLog = new t_sys_monitoring_log();
            sysMonitoringLog.branch_no = GVar.BranchNo;
            sysMonitoringLog.record_no = recordNo;
            sysMonitoringLog.oper_desc = operDesc;
            sysMonitoringLog.cost_time = costTime;
            sysMonitoringLog.oper_time = operTime;
            if (logList == null)
                logList = new List<t_sys_monitoring_log>();
            logList.Add(sysMonitoringLog);
        }

        /// <summary>
        /// Appends a timing block to GSys.ItemSLogFile. The first entry is written as a title: its
        /// time, record number and description. Every later entry adds its cost in milliseconds,
        /// and a total line closes the block.
        /// </summary>
        public static void WriteMonitorLog(List<t_sys_monitoring_log> logList, int totalCost)
        {
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                string path = GSys.ItemSLogFile.Substring(0, GSys.ItemSLogFile.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                // Any attribute other than exactly Normal, such as ReadOnly, is cleared so the
                // append open below can succeed.
                if (File.Exists(GSys.ItemSLogFile) && File.GetAttributes(GSys.ItemSLogFile) != FileAttributes.Normal)
                    File.SetAttributes(GSys.ItemSLogFile, FileAttributes.Normal);
                fileStream = new FileStream(GSys.ItemSLogFile, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                // flag is true until the first line is written, so only the first entry uses the
                // title format.
                bool flag = true;
                foreach (t_sys_monitoring_log sysMonitoringLog in logList)
                {
                    string str = string.Empty;
                    // A title line looks like "10:00:01 " followed by the record number and
                    // description. A later entry such as time 10:00:02, description X, cost 35
                    // gives "10:00:02 X，耗时：35毫秒".
                    if (flag)
                        str = sysMonitoringLog.oper_time + " " + sysMonitoringLog.record_no + sysMonitoringLog.oper_desc;
                    else
                        str = sysMonitoringLog.oper_time + " " + sysMonitoringLog.oper_desc + "，耗时：" + sysMonitoringLog.cost_time.ToString() + "毫秒";
                    if (!(str == string.Empty))
                    {
                        streamWriter.WriteLine(str);
                        flag = false;
                    }
                }
                // The total is written only when the list has entries, so an empty list leaves the
                // file unchanged. A null list makes foreach throw, and the catch ends the call
                // silently.
                if (logList.Count > 0)
                    streamWriter.WriteLine("总计：" + totalCost.ToString() + "毫秒");
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Appends the text exactly as given, with no timestamp, to the recharge log. Only an exact
        /// empty string is skipped.
        /// </summary>
        public static void WriteVipCardRechargeLog(string strLog)
        {
            if (strLog == string.Empty)
                return;
            FileStream fileStream = (FileStream)null;
            StreamWriter streamWriter = (StreamWriter)null;
            try
            {
                // The file name is fixed the first time this runs in the process and is then
                // reused. Its date is the day of the first call, not of each write.
                if (GSys.VipCardRecharge == null)
                    GSys.VipCardRecharge = Application.StartupPath + "\\log\\VipCardRechargeLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                string path = GSys.VipCardRecharge.Substring(0, GSys.VipCardRecharge.LastIndexOf("\\"));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                if (File.Exists(GSys.VipCardRecharge) && File.GetAttributes(GSys.VipCardRecharge) != FileAttributes.Normal)
                    File.SetAttributes(GSys.VipCardRecharge, FileAttributes.Normal);
                fileStream = new FileStream(GSys.VipCardRecharge, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                streamWriter.WriteLine(strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Same gating and daily-file scheme as WriteWeiShopLog, with kzLog.txt as the marker file
        /// and kzLog plus the date as the daily file.
        /// </summary>
        public static void WriteKZLog(bool logIt, string strLog)
        {
            if (strLog == string.Empty)
                return;
            // Logging happens when logIt is true or when the marker file is present.
            if (!logIt && !File.Exists(Application.StartupPath + "\\kzLog.txt"))
                return;
            string path = Application.StartupPath + "\\log\\kzLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                string directoryName = path.Substring(0, path.LastIndexOf("\\"));
                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                    File.SetAttributes(path, FileAttributes.Normal);
                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Always writes, with no gate and no empty-text check. Each call appends a
        /// millisecond-stamped line to a per-day zfbLog file under the log folder.
        /// </summary>
        public static void WriteZfbLog(string msg)
        {
            string path = Application.StartupPath + "\\log\\zfbLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                string directoryName = path.Substring(0, path.LastIndexOf("\\"));
                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                    File.SetAttributes(path, FileAttributes.Normal);
                fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                streamWriter = new StreamWriter((Stream)fileStream);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg);
                streamWriter.Close();
                fileStream.Close();
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Built once, when the class is first used, from the startup path. It ends with a
        /// backslash so a file name can be appended directly.
        /// </summary>
        private static string _paylogDirPath = Application.StartupPath + "\\log\\";

        /// <summary>
        /// Appends one line to a file in the log folder. With no fileName, it uses the day's wx_zfb
        /// file, for example wx_zfb20240102.txt. Any exception is ignored.
        /// </summary>
        public static void WritePayLog(string msg, string fileName = null)
        {
            try
            {
                if (!Directory.Exists(_paylogDirPath))
                    Directory.CreateDirectory(_paylogDirPath);
                if (string.IsNullOrEmpty(fileName)) {
                    fileName = string.Format("wx_zfb{0}.txt", DateTime.Now.ToString("yyyyMMdd"));
                }
                // AppendAllText opens, writes and closes in one call. Encoding.Default uses the
                // system's default code page, and the time uses the current culture's default
                // format, so the prefix looks different on machines with different settings.
                File.AppendAllText(_paylogDirPath + fileName, string.Format("[{0}] {1}\r\n", DateTime.Now.ToString(), msg), Encoding.Default);
            }
            catch
            {
            }
        }
    }
}
