/*
 * Drives a receipt printer by sending raw command and text bytes over a connection chosen from the
 * printer type when the object is built. The text methods encode strings with _encoding, add font
 * and newline commands from _printCmdParam, and write them through channelWrite. They share
 * _bytesOfLeft, the byte width still free on the current printed line, so consecutive calls can
 * continue a line or force a wrap. The status methods send a query command, read the reply into a
 * four-byte buffer and test single bits of it to pick a message. Image printing closes the byte
 * connection, prints through DocumentChannel by printer name, then opens the connection again.
 * OpenPrinter must run before the write and status methods, since each of them writes through
 * _printChannel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Driver
{
    /// <summary>
    /// 小票打印机
    /// </summary>
    public class PrinterDriverCommand : PrinterDriverBase
    {
        /// <summary>
        /// The connection that every byte write and status query goes through; it is assigned once,
        /// in the constructor, from initParam.PrinterType.
        /// </summary>
        private IPrintChannel _printChannel;//打印通道对象
        
        /// <summary>
        /// 初始化打印机
        /// </summary>
        /// <param name="initParam">初始化参数</param>
        /// <param name="bytesOfLine">打印机每行可打印字节数</param>
        /// <param name="encoding">编码格式</param>
        /// <param name="printCmdParam">打印机指令集</param>
        public PrinterDriverCommand(ChannelInitParam initParam, int bytesOfLine, Encoding encoding = null,  PrintCmdParam printCmdParam = null)
        {
            _InitParam = initParam;
            _bytesOfLine = bytesOfLine;
            // Equal to the full line width means the cursor is at the start of an empty line.
            _bytesOfLeft = bytesOfLine;
            // A null argument keeps whatever value the inherited field already holds, and the same
            // applies to the command set on the next line.
            _encoding = (encoding != null) ? encoding : _encoding;
            _printCmdParam = (printCmdParam != null) ? printCmdParam : _printCmdParam;
            // Each supported transport gets its own channel class; the choice cannot change after
            // construction.
            switch (initParam.PrinterType)
            {
                case PrinterTypeEnum.COM:
                    _printChannel = new ComChannel();
                    break;
                case PrinterTypeEnum.WIN:
                    _printChannel = new WinspoolChannel();
                    break;
                case PrinterTypeEnum.TCP:
                    _printChannel = new SocketChannel();
                    break;
                case PrinterTypeEnum.LPT:
                    _printChannel = new LptChannel();
                    break;
                // For YTJ and BLUETOOTH no channel object is created here.
                case PrinterTypeEnum.YTJ:
                    break;
                case PrinterTypeEnum.BLUETOOTH:
                    break;
            }
        }

        #region 属性
        /// <summary>
        /// 上边距
        /// </summary>
        public int TopMargin
        {
            get { return m_topmargin; }
            set { m_topmargin = value; }
        }

        /// <summary>
        /// 左边距
        /// </summary>
        public int LeftMargin
        {
            get { return m_leftmargin; }
            set { m_leftmargin = value; }
        }
        #endregion

        #region 打印方法

        /// <summary>
        /// 打开打印机
        /// </summary>
        public override void OpenPrinter()
        {
            // Opens with the parameters stored at construction; ASB mode is turned on only for
            // one-ticket-one-control setups, and the message it returns is not examined here.
            _printChannel.Open(_InitParam);
            if (_InitParam.IsOneVoteOneControl)
            {
                //防止廊桥打印机1票1控ASB状态返回失效
                OpenAutomaticStatusBack();//打开ASB自动状态返传模式
            }
        }
        /// <summary>
        /// 关闭打印机(关闭连接)
        /// </summary>
        public override void ClosePrinter()
        {
            // Ends the connection opened by OpenPrinter or PrintImage.
            _printChannel.Close();
        }
        /// <summary>
        /// 打印机鸣叫
        /// </summary>
        public override void PrintBeep()
        {
            // Any failure of the beep is swallowed, so a beep never interrupts the caller.
            try
            {
                this.channelWrite(_printCmdParam.BeepCmd);
            }
            catch { }
        }
        /// <summary>
        /// 切刀（切纸）
        /// </summary>
        public override void CutPaper()
        {
            // Unlike PrintBeep, a failed write here propagates to the caller.
            this.channelWrite(_printCmdParam.CutPaperCmd);
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public override void OpenCashBox()
        {
            // Opens its own connection and closes it in the finally block, so the channel ends up
            // closed after this call even when the drawer command throws.
            _printChannel.Open(_InitParam);
            try
            {
                this.channelWrite(_printCmdParam.OpenCashBoxCmd);
            }
            finally
            {
                _printChannel.Close();
            }
        }
        /// <summary>
        /// 打开ASB自动状态反传功能
        /// </summary>
        /// <returns>为空那么进入不了else里面，打开ASB自动状态反传功能成功</returns>
        private string OpenAutomaticStatusBack()
        {
            //防止廊桥打印机1票1控ASB状态返回失效
            if (!_InitParam.IsOneVoteOneControl)
            {
                // An empty string means success, or that ASB is not needed for this printer.
                return string.Empty;
            }
            byte[] byteRece = new byte[4];
            // The overload with a reply buffer returns the count of reply bytes; 0 is treated as
            // no answer from the printer.
            if (this.channelWrite(_printCmdParam.EnableAutomaticStatusBack, ref byteRece) == 0)
            {
                return "打开自动状态返传功能(ASB)失败";
            }
            return string.Empty;
        }

        /// <summary>
        /// 判断整数中Bit位是否有值
        /// </summary>
        /// <param name="number"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetBitValue(int number, int index)
        {
            // Shifts 1 left by index and ANDs it with number; for example number 12 (binary 1100)
            // gives 1 for index 2 and 3 and 0 for index 0 and 1.
            if ((number & (1 << index)) > 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 检查打印机是否有缺纸异常
        /// </summary>
        /// <returns></returns>
        public override bool CheckIsPrint()
        {
            // Any exception, including one from the write, is turned into false by the catch
            // below.
            try
            {
                //防止廊桥打印机1票1控ASB状态返回失效
                if (!_InitParam.IsOneVoteOneControl)
                {
                    // Without one-ticket-one-control the printer is not queried at all and
                    // printing is allowed.
                    return true;
                }

                byte[] byteRece = new byte[4];
                // The reply is passed by ref, so the channel may replace the four-byte array with
                // one of another length.
                if (this.channelWrite(_printCmdParam.TransmitStatus, ref byteRece) == 0)
                {
                    return false;
                }

                int aInt = 0;
                // BitConverter reads in the machine's byte order; on little-endian hardware the
                // first reply byte becomes bits 0-7, so the bit tests look at that first byte. An
                // empty replacement array makes byteRece[0] throw, which the catch turns into
                // false.
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }
                // Example: reply bytes {0x0C,0,0,0} give aInt 12, bits 2 and 3 are set, so
                // printing is refused.
                if (GetBitValue(aInt, 2) == 1 || GetBitValue(aInt, 3) == 1)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        /// <returns></returns>
        public string GetPrinterStatus()
        {
            // Queries with TransmitStatus regardless of IsOneVoteOneControl; an empty result means
            // no paper problem was reported.
            try
            {
                byte[] byteRece = new byte[4];
                if (this.channelWrite(_printCmdParam.TransmitStatus, ref byteRece) == 0)
                {
                    return "获取打印机状态失败";
                }

                int aInt = 0;
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }
                // Paper-near-end is tested before paper-out, so a reply with bits 0 and 2 both set
                // returns the near-end message.
                if (GetBitValue(aInt, 0) == 1 || GetBitValue(aInt, 1) == 1)
                {
                    return "打印机纸将尽";
                }
                if (GetBitValue(aInt, 2) == 1 || GetBitValue(aInt, 3) == 1)
                {
                    return "打印机缺纸";
                }
            }
            catch (Exception)
            {
                // Every exception, whatever its cause, produces the same timeout message.
                return "连接网络端口超时";
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查打印机状态(时时状态反传)
        /// </summary>
        /// <returns></returns>
        public override string CheckPrinter()
        {
            
            #region 打印机状态

            // Runs four separate queries in order and returns the first non-empty message, so
            // later queries are skipped once a problem is found; each step is a full round trip to
            // the printer.
            string check = GetPrinterStatus();
            if (!string.IsNullOrEmpty(check))
            {
                return check;
            }
            #endregion

            #region 打印机脱机状态
            check = CheckPrinterOfflineStatus();
            if (!string.IsNullOrEmpty(check))
            {
                return check;
            }
            #endregion

            #region 打印机错误
            check = CheckPrinterErrorStatus();
            if (!string.IsNullOrEmpty(check))
            {
                return check;
            }
            #endregion

            #region 打印机纸张传感器状态
            check = CheckPrinterPaperStatus();
            if (!string.IsNullOrEmpty(check))
            {
                return check;
            }
            #endregion
            // Reached only when every check returned null or empty, so the result here reports no
            // problem.
            return check;
        }

        /// <summary>
        /// 检查打印机状态(时时状态反传)
        /// </summary>
        /// <returns></returns>
        public override string CheckPrinterStatus()
        {

            #region 打印机状态
            byte[] byteRece = new byte[4];
            try
            {
                // Uses the real-time printer status command; only bit 3 of the reply is examined.
                if (this.channelWrite(_printCmdParam.RealtimePrinterStatus, ref byteRece) == 0)
                {
                    return "获取打印机状态失败";
                }

                int aInt = 0;
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }

                //脱机状态信息
                if (GetBitValue(aInt, 3) == 1)
                {
                    return "打印机脱机";
                }
            }
            catch
            {
                return "连接网络端口超时";
            }
            #endregion
            return string.Empty;
        }

        /// <summary>
        /// 检查打印机脱机状态
        /// </summary>
        /// <returns></returns>
        public override string CheckPrinterOfflineStatus()
        {
            byte[] byteRece = new byte[4];
            try
            {
                // Bits are tested in the order 2, 5, 6, so the cover-open message wins when
                // several are set.
                if (this.channelWrite(_printCmdParam.RealtimeOfflineStatus, ref byteRece) == 0)
                {
                    return "获取打印机离线状态失败";
                }

                int aInt = 0;
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }

                //脱机状态信息
                if (GetBitValue(aInt, 2) == 1)
                {
                    return "打印机上盖开";
                }
                if (GetBitValue(aInt, 5) == 1)
                {
                    return "打印机缺纸";
                }
                if (GetBitValue(aInt, 6) == 1)
                {
                    return "打印机有错误情况";
                }
            }
            catch
            {
                return "连接网络端口超时";
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查打印机错误状态
        /// </summary>
        /// <returns></returns>
        public override string CheckPrinterErrorStatus()
        {
            byte[] byteRece = new byte[4];
            try
            {
                // Uses the real-time error status command; bits 3, 5 and 6 are tested in that
                // order.
                if (this.channelWrite(_printCmdParam.RealtimeErrorStatus, ref byteRece) == 0)
                {
                    return "获取打印机离线状态失败";
                }

                int aInt = 0;
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }

                //打印机错误状态信息
                if (GetBitValue(aInt, 3) == 1)
                {
                    return "打印机切刀有错误";
                }

                if (GetBitValue(aInt, 5) == 1)
                {
                    return "打印机有不可恢复错误";
                }

                if (GetBitValue(aInt, 6) == 1)
                {
                    return "打印头温度或电压超出范围";
                }
            }
            catch
            {
                return "连接网络端口超时";
            }
            return string.Empty;
        }

        /// <summary>
        /// 检查打印机纸张传感器状态
        /// </summary>
        /// <returns></returns>
        public override string CheckPrinterPaperStatus()
        {
            byte[] byteRece = new byte[4];
            try
            {
                // Bits 2 or 3 mean paper near end and bits 5 or 6 mean paper out; the near-end
                // check comes first.
                if (this.channelWrite(_printCmdParam.RealtimePaperSensorStatus, ref byteRece) == 0)
                {
                    return "获取打印机纸张状态失败";
                }

                int aInt = 0;
                if (byteRece.Length == 4)
                {
                    aInt = BitConverter.ToInt32(byteRece, 0);
                }
                else
                {
                    aInt = byteRece[0];
                }

                //打印机纸张状态信息
                if (GetBitValue(aInt, 2) == 1 || GetBitValue(aInt, 3) == 1)
                {
                    return "打印机纸将尽";
                }

                if (GetBitValue(aInt, 5) == 1 || GetBitValue(aInt, 6) == 1)
                {
                    return "打印机纸尽";
                }
            }
            catch
            {
                return "连接网络端口超时";
            }
            return string.Empty;
        }

        /// <summary>
        /// 打印文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="newLine">是否换行</param>
        public override void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Each pass splits off the part of text that fits in the remaining width. The loop
            // treats the result of GetFirstLineString as a prefix of text: when it equals the
            // whole text, the rest fits on the current line.
            while (true)
            {
                string textLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
                byte[] sendData = _encoding.GetBytes(textLine);
                if (textLine == text)
                {
                    // The remaining width shrinks by encoded byte count times the horizontal
                    // scale; with 32 bytes free and "AB" at fontWith 2, assuming one byte per
                    // letter, 28 bytes remain.
                    _bytesOfLeft -= sendData.Length * fontWith;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    if (newLine)
                    {
                        sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                        // Without newLine the cursor stays mid-line, so the next Print or
                        // ColumnPrint continues on the same printed line.
                        _bytesOfLeft = _bytesOfLine;
                    }
                    this.channelWrite(sendData);
                    break;
                }
                else
                {
                    // The prefix is sent with a line break, and the next pass measures the rest of
                    // the text against a full empty line.
                    _bytesOfLeft = _bytesOfLine;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                    this.channelWrite(sendData);
                    text = text.Substring(textLine.Length);
                }
            }
        }

        /// <summary>
        /// 打印文本(自定义打印字体)
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="diyFont">自定义打印字体</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="newLine">是否换行</param>
        public override void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            while (true)
            {
                // Line-wrapping and width bookkeeping follow the same steps as Print, so a change
                // to one should be made in the other as well.
                string textLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
                byte[] sendData = _encoding.GetBytes(textLine);
                if (textLine == text)
                {
                    _bytesOfLeft -= sendData.Length * fontWith;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    if (newLine)
                    {
                        sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                        _bytesOfLeft = _bytesOfLine;
                    }
                    this.channelWrite(sendData);
                    break;
                }
                else
                {
                    _bytesOfLeft = _bytesOfLine;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                    this.channelWrite(sendData);
                    text = text.Substring(textLine.Length);
                }
            }
        }

        /// <summary>
        /// 打印两列文本（第二列靠右布局）
        /// </summary>
        /// <param name="text1">文本1</param>
        /// <param name="text2">文本2</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        public override void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // The two texts are measured together against the width still free on the current
            // line; a shorter first-line prefix means they do not fit side by side, so each is
            // printed on its own line or lines.
            string textALL = text1 + text2;
            string textline = GetFirstLineString(_bytesOfLeft, textALL, fontWith);
            if (textline.Length < textALL.Length)
            {
                PrintLine(text1, fontWith, fontHeigh, isBold, layout);
                PrintLine(text2, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                // The layout value reaches PrintLine, which uses it only for the DebugWrite
                // output.
                PrintLine(textALL, fontWith, fontHeigh, isBold, layout);
            }
        }

        /// <summary>
        /// 打印两列文本（第二列靠右布局）(自定义打印字体)
        /// </summary>
        /// <param name="text1">文本1</param>
        /// <param name="text2">文本2</param>
        /// <param name="diyFont">自定义打印字体</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        public override void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // Same fit test as PrintTwoColumn, passing diyFont on to PrintLineForDiyFont.
            string textALL = text1 + text2;
            string textline = GetFirstLineString(_bytesOfLeft, textALL, fontWith);
            if (textline.Length < textALL.Length)
            {
                PrintLineForDiyFont(text1, diyFont, fontWith, fontHeigh, isBold, layout);
                PrintLineForDiyFont(text2, diyFont, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                PrintLineForDiyFont(textALL, diyFont, fontWith, fontHeigh, isBold, layout);
            }
        }

        /// <summary>
        /// 打印一行文本(如果一行打印不完则自动打印多行)
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        public override void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Measurement always starts from a full line width, even if earlier calls left part of
            // the current line filled.
            _bytesOfLeft = _bytesOfLine;
            while (true)
            {
                string textLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
                byte[] sendData = _encoding.GetBytes(textLine);
                sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                // Every chunk, including the last, ends with a line break, so the cursor always
                // moves to a fresh line.
                sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                this.channelWrite(sendData);
                // The debug output is the decoded send buffer, including any bytes added by
                // TextFont and NewLine.
                DebugWrite(_encoding.GetString(sendData), 0, layout, true);

                if (textLine == text)
                {
                    break;
                }
                else
                {
                    text = text.Substring(textLine.Length);
                }
            }
            // Restores the full-width state after the final line break.
            _bytesOfLeft = _bytesOfLine;
        }

        /// <summary>
        /// 打印一行文本(如果一行打印不完则自动打印多行)(自定义打印字体)
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="diyFont">自定义打印字体</param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        public override void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Identical steps to PrintLine: full-width start, one line break per chunk, full-width
            // reset at the end.
            _bytesOfLeft = _bytesOfLine;
            while (true)
            {
                string textLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
                byte[] sendData = _encoding.GetBytes(textLine);
                sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                this.channelWrite(sendData);
                DebugWrite(_encoding.GetString(sendData), 0, layout, true);

                if (textLine == text)
                {
                    break;
                }
                else
                {
                    text = text.Substring(textLine.Length);
                }
            }
            _bytesOfLeft = _bytesOfLine;
        }

        /// <summary>
        /// 打印-块（同行打印，但是固定字符宽度若一行打印不下则另起一行打印）
        /// </summary>
        /// <param name="text">文本内容</param>
        /// <param name="diyFont">打印字体，为空时表示不用字体</param>
        /// <param name="fontWith">字体宽度</param>
        /// <param name="fontHeigh">字体高度</param>
        /// <param name="isBold">是否粗体</param>
        public override void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // Example: with 10 bytes left and a 12-byte text at fontWith 1, the block does not
            // fit, so a blank line is sent first and the block starts on a fresh line.
            byte[] sendData = _encoding.GetBytes(text);
            if (_bytesOfLeft < sendData.Length * fontWith)
            {
                PrintBlankLine();
            }
            // A null, empty or whitespace diyFont selects plain Print; anything else goes to
            // PrintForDiyFont.
            if (string.IsNullOrWhiteSpace(diyFont))
            {
                Print(text, fontWith, fontHeigh, isBold, newLine);
            }
            else
            {
                PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
            }

            // The split is computed with the width left after printing and is used only for debug
            // output, not for the bytes sent.
            List<string> textList = BlockByte(text, _bytesOfLeft);
            foreach (string t in textList)
            {
                DebugWrite(t, 0, -1, true);
            }
        }

        public override void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false,char fitChar = ' ')
        {
            if (string.IsNullOrEmpty(text))
            {
                // An empty column still prints a single space, so it keeps its width in the row.
                text = " ";
            }
            byte[] sendData = _encoding.GetBytes(text);
            ColumnWrite(sendData, fontWith, fontHeigh, isBold, columnWidth, layout, newLine,fitChar);
            DebugWrite(text, columnWidth, layout, newLine);
        }

        /// <summary>
        /// 打印行（自定义打印字体）
        /// </summary>
        /// <param name="text">打印文本</param>
        /// <param name="fontWith">横向字体大小</param>
        /// <param name="fontHeigh">纵向字体大小</param>
        /// <param name="isBold">是否粗体</param>
        /// <param name="columnWidth">列宽度</param>
        /// <param name="layout">布局：-1 左，0 相中，1 右，默认为左</param>
        /// <param name="newLine">是否换行</param>
        public override void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // Forwards every argument except fontFamily to the overload above.
            ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }

        /// <summary>
        /// 打印列文本(自定义打印字体)
        /// </summary>
        /// <param name="text">打印文本</param>
        /// <param name="fontWith">横向字体大小</param>
        /// <param name="fontHeigh">纵向字体大小</param>
        /// <param name="isBold">是否粗体</param>
        /// <param name="columnWidth">列宽度</param>
        /// <param name="layout">布局：-1 左，0 相中，1 右，默认为左</param>
        /// <param name="newLine">是否换行</param>
        /// <param name="diyFont">自定义打印字体(-1:置顶，-2，至底，大于等于1： 字体路径)</param>
        public override void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            if (string.IsNullOrEmpty(text))
            {
                // Same placeholder rule as ColumnPrint; diyFont is not passed on to ColumnWrite.
                text = " "; //为了占位,不空着不打印
            }
            byte[] sendData = _encoding.GetBytes(text);
            ColumnWrite(sendData, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, fitChar);
            DebugWrite(text, columnWidth, layout, newLine);
        }

        /// <summary>
        /// 打印分割线
        /// </summary>
        public override void PrintDivisionString()
        {
            if (_bytesOfLeft != _bytesOfLine)
            {
                PrintBlankLine();
            }
            StringBuilder s = new StringBuilder("");
            // Builds one dash per byte of line width, so with a one-byte dash the divider spans
            // the full line.
            for (int i = 0; i < _bytesOfLine; i++)
            {
                s.Append("-");
            }
            byte[] sendData = _encoding.GetBytes(s.ToString());
            // Row height setting "1" puts WrapWidthsmallCmd before the dashes and "2" puts it
            // after; any other value sends the dashes without it.
            if(m_printerDriverChannelRowHeight=="1"){
                sendData=BytesAddBytes(_printCmdParam.WrapWidthsmallCmd, sendData);
            }else if (m_printerDriverChannelRowHeight == "2"){
                sendData=BytesAddBytes(sendData, _printCmdParam.WrapWidthsmallCmd);
            }//为修改选择分割线大小 行高
            this.channelWrite(BytesAddBytes(sendData, _printCmdParam.NewLine));
            DebugWrite(s.ToString(), _bytesOfLine, -1, true);
        }

        /// <summary>
        /// 分割线
        /// </summary>
        public override string ToDivisionString()
        {
            // Although this method returns a string, it may still send a line break to the printer
            // when the current line is partly filled.
            if (_bytesOfLeft != _bytesOfLine)
            {
                PrintBlankLine();
            }
            StringBuilder s = new StringBuilder("");
            for (int i = 0; i < _bytesOfLine; i++)
            {
                s.Append("-");
            }
            return s.ToString();
        }

        /// <summary>
        /// 打印空行
        /// </summary>
        public override void PrintBlankLine()
        {
            this.channelWrite(_printCmdParam.NewLine);
            // A line break always leaves the cursor at the start of an empty line.
            _bytesOfLeft = _bytesOfLine;
        }

        /// <summary>
        /// 打印空格
        /// </summary>
        /// <param name="num"></param>
        public override void PrintBlankSpace(int num = 1)
        {
            // A num of 0 or less builds an empty string, which Print ignores; otherwise the spaces
            // use up remaining width through Print like any other text.
            StringBuilder s = new StringBuilder("");
            for (int i = 0; i < num; i++)
            {
                s.Append(" ");
            }
            Print(s.ToString());
        }

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="imgPath">图片路径</param>
        public override void PrintImage(string imgPath, PrintImageParam imageParam)
        {
            // Only Windows-spooler and YTJ printers with a printer name and a non-empty path are
            // handled; every other case returns silently.
            if (this._InitParam == null || (this._InitParam.PrinterType != PrinterTypeEnum.WIN && this._InitParam.PrinterType != PrinterTypeEnum.YTJ)
                || string.IsNullOrEmpty(this._InitParam.PrinterName)
                || string.IsNullOrEmpty(imgPath))
            {
                return;
            }
            List<PrintOutContentLable> lableList = new List<PrintOutContentLable>();
            lableList.Add(new PrintOutContentLable()
            {
                IsImage = true,
                Text = imgPath,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate,
            });
            // The byte channel is closed during document printing and reopened afterwards, so it
            // is open after this call even if it was closed before; the ?. covers YTJ, for which
            // no channel object exists.
            this._printChannel?.Close();
            new Evmetor.Client.WinApps.POS.PrintDriver.Channel.DocumentChannel().PrintOut(this._InitParam.PrinterName, lableList, "");
            this._printChannel?.Open(this._InitParam);
        }
        #endregion

        #region 打印通道操作

        #region 列打印(发送指令前，需排序   指令  文本  文本  文本  文本  文本  换行(0)  指令  自动换行(1))
        /// <summary>
        /// 写入打印机打印
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="fontWith">横向放大倍数</param>
        /// <param name="fontHeigh">纵向放大倍数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="columnWidth">列宽度</param>
        /// <param name="layout">-1 左，0 相中，1 右，默认为左</param>
        /// <param name="newLine">是否换行</param>
        /// <param name="fitChar">字符补充</param>
        private void ColumnWrite(byte[] sendData, int fontWith, int fontHeigh, bool isBold, int columnWidth, int layout, bool newLine, char fitChar = ' ')
        {
            // The column uses the larger of its set width and the scaled text width; with 32 bytes
            // free, columnWidth 10 and "Tea" at fontWith 1, 3 data bytes are counted, 10 bytes are
            // taken and 22 remain.
            int dataBytesLength = sendData.Length * fontWith;
            _bytesOfLeft -= (columnWidth > dataBytesLength) ? columnWidth : dataBytesLength;//先设定该列的长度度

            // Overflow wraps the counter into the next line: 5 bytes free minus 10 gives -5, then
            // adding 32 gives 27. No line break command is sent for this wrap.
            while (_bytesOfLeft <= 0)//小于等于零，表示该行超出位置，需要换行
            {
                _bytesOfLeft += _bytesOfLine;
            }
            sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
            // Layout receives both the data width and the column width, together with the
            // alignment and fill character.
            sendData = TextLayout(sendData, dataBytesLength, columnWidth, layout, fitChar);
            if (newLine)
            {
                sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                _bytesOfLeft = _bytesOfLine;
            }
            // Text wider than its column is followed by a line break and then filled out to
            // columnWidth with spaces, so the next column starts past this one on the new line;
            // with a 32-byte line and columnWidth 8, 24 bytes remain.
            if (columnWidth > 0 && columnWidth < dataBytesLength)//同一行打印造成长度不够，后做切换到下一行
            {
                if (!newLine)
                {
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                }
                sendData = BytesAddSpace(sendData, columnWidth, ' ');//补足该列的位置 
                _bytesOfLeft = _bytesOfLine - columnWidth;
            }
            this.channelWrite(sendData);
        }
        #endregion

        #region 写入打印机
        /// <summary>
        /// 写入打印机打印
        /// </summary>
        /// <param name="sendDate"></param>
        private void channelWrite(byte[] sendDate)
        {
            // Every plain write is also passed to DebugWrite.
            _printChannel.Write(sendDate);
            DebugWrite(sendDate);
        }
        #endregion

        #region 写入打印机且得到反回值
        /// <summary>
        /// 写入打印机打印
        /// </summary>
        /// <param name="byteSend"></param>
        /// <returns>>0表示打印机输出返回数据</returns>
        private int channelWrite(byte[] byteSend, ref byte[] receiveData)
        {
            // Used by the status queries; unlike the plain overload it does not call DebugWrite,
            // and the return value is the reply size, with 0 meaning no reply.
            return _printChannel.Write(byteSend, ref receiveData);
        }
        #endregion

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="image">图片</param>
        /// <param name="imageParam">图片参数</param>
        /// <returns></returns>
        public override void PrintImage(Image image, PrintImageParam imageParam)
        {
            // Same rules and connection handling as the path-based overload, but the image object
            // itself is handed to DocumentChannel.
            if (this._InitParam == null || (this._InitParam.PrinterType != PrinterTypeEnum.WIN && this._InitParam.PrinterType != PrinterTypeEnum.YTJ)
                || string.IsNullOrEmpty(this._InitParam.PrinterName)
                || image == null)
            {
                return;
            }
            List<PrintOutContentLable> lableList = new List<PrintOutContentLable>();
            lableList.Add(new PrintOutContentLable()
            {
                IsImage = true,
                Image = image,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate,
            });
            this._printChannel?.Close();
            new Evmetor.Client.WinApps.POS.PrintDriver.Channel.DocumentChannel().PrintOut(this._InitParam.PrinterName, lableList, "");
            this._printChannel?.Open(this._InitParam);
        }
        #endregion
    }
}
