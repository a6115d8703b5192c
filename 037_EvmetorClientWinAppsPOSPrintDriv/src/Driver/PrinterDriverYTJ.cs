/*
 * Drives a receipt printer in one of two modes, chosen per instance by a configuration flag. With
 * the flag set to "1", each print call encodes its text to bytes, wraps the bytes in font and
 * newline commands and writes them straight to the channel, while tracking how much of the current
 * line is still free. Otherwise text and images are laid out for GDI-style printing and collected
 * as label entries in a list. ClosePrinter hands that list to the channel in one PrintOut call and
 * then clears it. The channel is opened in OpenPrinter, and ClosePrinter closes it in direct mode
 * or sends the buffered output in the other mode.
 */
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Driver
{
    /// <summary>
    /// The free width _bytesOfLeft, counted in the same units as bytesOfLine, is state shared by
    /// all print methods. Direct-mode writes subtract from it, and every path that ends a line
    /// resets it to the full width.
    /// </summary>
    public class PrinterDriverYTJ : PrinterDriverBase
    {
        WinPrinter _winPrinter;

        /// <summary>
        /// Created only when the printer name in the init parameters equals one specific literal.
        /// For any other name it stays null, and only the null-conditional calls in OpenCashBox and
        /// in ClosePrinter's buffered path allow for that.
        /// </summary>
        private BaseYTJChannel _printChannel;
        /// <summary>
        /// YTJ
        /// </summary>
        public PrinterDriverYTJ(ChannelInitParam initParam, int bytesOfLine, Encoding encoding = null, PrintCmdParam printCmdParam = null)
        {
            this._InitParam = initParam;
            this._bytesOfLine = bytesOfLine;
            // The whole first line starts out free.
            this._bytesOfLeft = bytesOfLine;
            // A null encoding or command set keeps the value the base class already holds.
            this._encoding = encoding != null ? encoding : this._encoding;
            this._printCmdParam = printCmdParam != null ? printCmdParam : this._printCmdParam;
            _winPrinter = new WinPrinter();
            this._bytesOfLine = bytesOfLine;
            if (initParam.PrinterName == "托利多")
            {
                _printChannel = new TLDFreshWayChannel();
            }


        }

        /// <summary>
        /// Read once, when the instance is created, because field initialisers run before the
        /// constructor body. A later configuration change does not switch an existing driver
        /// between modes. A missing configuration at any level makes the comparison false, which
        /// selects the buffered mode.
        /// </summary>
        bool m_tLDFreshWayChannel = EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.TLDFreshWayChannel == "1";
        public override void OpenPrinter()
        {
            // Only the channel is opened here. The buffered list is left as it is.
            _printChannel.Open(_InitParam);
        }

        public override void ClosePrinter()
        {
            // Direct mode has already written everything, so closing only releases the channel.
            if (m_tLDFreshWayChannel) {
                _printChannel.Close();
                return;
            }
            // Buffered mode sends every collected entry in one job with PrinterNew set, then
            // empties the list so the next job starts clean. The channel is not closed on this
            // path.
            _printChannel?.PrintOut(new PrintOutContent() { PrinterName = _InitParam.PrinterName, PrinterNew = true, ListPrint = listPrinterOut });
            listPrinterOut.Clear();
        }

        public override void PrintBeep()
        {
            // The beep command bytes go out through channelWrite at normal size in either mode.
            channelWrite(_printCmdParam.BeepCmd, 1, 1);
        }

        public override void CutPaper()
        {
            // The cut command is sent only in direct mode. In buffered mode this call does
            // nothing.
            if (m_tLDFreshWayChannel)
            {
                channelWrite(_printCmdParam.CutPaperCmd, 1, 1);
            }
        }

        public override void OpenCashBox()
        {
            // The drawer command opens and closes its own channel, so it can run outside a print
            // session. Without a channel there is no port to send the drawer command to.
            _printChannel?.Open(_InitParam);
            _printChannel?.OpenCashDrawer(_printCmdParam.OpenCashBoxCmd);
            _printChannel?.Close();
        }

        public override void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {

            // Direct mode splits the text across lines. Each pass takes the part of the remaining
            // text that GetFirstLineString returns for the current free width at this font width.
            if (m_tLDFreshWayChannel)
            {
                if (string.IsNullOrEmpty(text))
                {
                    // Null or empty text sends nothing and leaves the free width unchanged.
                    return;
                }
                while (true)
                {
                    //计算出当前行上能打印的字符串，多余的要换行打印。
                    string subStr = GetFirstLineString(_bytesOfLeft, text, fontWith);
                    byte[] sendData = _encoding.GetBytes(subStr);
                    // This is the last piece, and it stays on the current line. The free width
                    // drops by its byte count times the font width, so 6 bytes at double width
                    // take 12. A line break is appended and the full width restored only when
                    // newLine is set.
                    if (subStr == text)
                    {
                        _bytesOfLeft -= sendData.Length * fontWith;
                        sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                        if (newLine)
                        {
                            sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                            _bytesOfLeft = _bytesOfLine;
                        }
                        channelWrite(sendData, fontWith, fontHeigh, isBold);
                        break;
                    }
                    // This piece filled the rest of the line, so it is sent with a line break and
                    // the next piece starts with the whole width.
                    _bytesOfLeft = _bytesOfLine;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                    channelWrite(sendData, fontWith, fontHeigh, isBold);
                    // The loop continues with the characters not yet sent.
                    text = text.Substring(subStr.Length);
                }
            }
            else
            {
                // Buffered mode always lays the text out as a full-width, left-aligned column with
                // newLine true, so each call finishes its own line whatever newLine holds.
                ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
            }
        }
        public override void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {

            if (m_tLDFreshWayChannel)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                while (true)
                {
                    //计算出当前行上能打印的字符串，多余的要换行打印。
                    string subStr = GetFirstLineString(_bytesOfLeft, text, fontWith);
                    byte[] sendData = _encoding.GetBytes(subStr);
                    if (subStr == text)
                    {
                        _bytesOfLeft -= sendData.Length * fontWith;
                        sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                        if (newLine)
                        {
                            sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                            _bytesOfLeft = _bytesOfLine;
                        }
                        // Same wrapping as Print, but each write carries a font of the named
                        // family instead of the receipt font.
                        channelWriteForDiyFont(sendData, diyFont, fontWith, fontHeigh, isBold);
                        break;
                    }
                    _bytesOfLeft = _bytesOfLine;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                    channelWriteForDiyFont(sendData, diyFont, fontWith, fontHeigh, isBold);
                    text = text.Substring(subStr.Length);
                }
            }
            else
            {
                ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
            }
        }

        public override void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // The two texts are first tried as one run.
            string text = text1 + text2;
            if (m_tLDFreshWayChannel)
            {
                // If the joined text would spill past the free width, each part gets its own line
                // at the requested size. Otherwise both go on one line.
                if (GetFirstLineString(_bytesOfLeft, text, fontWith).Length < text.Length)
                {
                    PrintLine(text1, fontWith, fontHeigh, isBold, layout);
                    PrintLine(text2, fontWith, fontHeigh, isBold, layout);
                    return;
                }
                PrintLine(text, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                string rp_text = GetFirstLineString(_bytesOfLeft, text, fontWith);
                // Buffered mode also splits when the font is doubled in only one direction (width
                // plus height equals 3) and the fitting prefix is shorter than 14/18 of the text
                // length. For example, a 36-character text is split once fewer than 28 characters
                // fit. Integer division truncates that threshold.
                if (rp_text.Length < text.Length || ((fontWith + fontHeigh == 3) && (rp_text.Length < text.Length * 14 / 18)))
                {
                    // The assignments inside the argument lists reset the size to 1×1 and the
                    // layout to -1. This branch therefore always prints at normal size,
                    // left-aligned, whatever was requested.
                    PrintLine(text1, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                    PrintLine(text2, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                    return;
                }
                PrintLine(text, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
        }

        public override void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            string text = text1 + text2;
            if (m_tLDFreshWayChannel)
            {
                if (GetFirstLineString(_bytesOfLeft, text, fontWith).Length < text.Length)
                {
                    // Direct mode keeps the named font family on both lines.
                    PrintLineForDiyFont(text1, diyFont, fontWith, fontHeigh, isBold, layout);
                    PrintLineForDiyFont(text2, diyFont, fontWith, fontHeigh, isBold, layout);
                    return;
                }
                PrintLineForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                string rp_text = GetFirstLineString(_bytesOfLeft, text, fontWith);
                if (rp_text.Length < text.Length || ((fontWith + fontHeigh == 3) && (rp_text.Length < text.Length * 14 / 18)))
                {
                    // In buffered mode diyFont is not passed on. The lines go through PrintLine
                    // and so use the receipt font at normal size, left-aligned.
                    this.PrintLine(text1, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                    this.PrintLine(text2, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                    return;
                }
                PrintLine(text, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
        }
        public override void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            if (m_tLDFreshWayChannel)
            {
                if (string.IsNullOrEmpty(text))
                {
                    // Empty text produces no blank line.
                    return;
                }
                while (true)
                {
                    // Unlike Print, every piece, the last one included, ends with a line break, so
                    // the line is always fresh after the call.
                    string subStr = GetFirstLineString(_bytesOfLeft, text, fontWith);
                    byte[] sendData = _encoding.GetBytes(subStr);
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, this._printCmdParam.NewLine);
                    channelWrite(sendData, fontWith, fontHeigh, isBold);
                    _bytesOfLeft = _bytesOfLine;
                    if (subStr == text)
                    {
                        break;
                    }
                    text = text.Substring(subStr.Length);
                }
                _bytesOfLeft = _bytesOfLine;
            }
            else
            {
                // Buffered mode prints one full-width column with the given layout and always ends
                // the line.
                ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
            }
        }

        public override void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            if (m_tLDFreshWayChannel)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                while (true)
                {
                    string subStr = GetFirstLineString(_bytesOfLeft, text, fontWith);
                    byte[] sendData = _encoding.GetBytes(subStr);
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, this._printCmdParam.NewLine);
                    // Same per-piece line breaks as PrintLine, written with the named font family.
                    channelWriteForDiyFont(sendData, diyFont, fontWith, fontHeigh, isBold);
                    _bytesOfLeft = _bytesOfLine;
                    if (subStr == text)
                    {
                        break;
                    }
                    text = text.Substring(subStr.Length);
                }
                _bytesOfLeft = _bytesOfLine;
            }
            else
            {
                ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
            }
        }

        public override void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            byte[] textb = _encoding.GetBytes(text);
            // Keeps a short text together. If it is wider than the free part of the current line,
            // a blank line is printed first so the text starts on a fresh line instead of being
            // split.
            if (_bytesOfLeft < textb.Length * fontWith)
            {
                PrintBlankLine();
            }
            // A blank or whitespace-only diyFont selects the receipt font.
            if (string.IsNullOrWhiteSpace(diyFont))
            {
                Print(text, fontWith, fontHeigh, isBold, newLine);
            }
            else
            {
                PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
            }
        }

        public override void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // The GDI layout path is taken for Windows printers in document mode and for YTJ
            // printers outside direct mode. Every other case writes raw bytes through ColumnWrite.
            if ((this._InitParam.PrinterType == PrinterTypeEnum.WIN && this._InitParam.WinPrintType == WinPrintModel.DOCUMENT) || (this._InitParam.PrinterType == PrinterTypeEnum.YTJ && !m_tLDFreshWayChannel))
            {
                Font font = ToFontSize(fontWith, fontHeigh, isBold, Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont);
                if (!_InitParam.PrinterNew)
                {
                    // For printers without PrinterNew the column is narrowed to five sixths of its
                    // width, so 32 becomes 26 after truncation.
                    columnWidth = (int)((columnWidth) * 0.8333333333333334);
                }
                // Leading and trailing whitespace is trimmed before layout.
                WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
            }
            else
            {
                if (string.IsNullOrEmpty(text))
                {
                    // An empty column is replaced by one space, so ColumnWrite still sends bytes
                    // and reserves the column width.
                    text = " ";
                }
                byte[] textb = this._encoding.GetBytes(text);
                ColumnWrite(textb, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, fitChar);
            }
        }
        public override void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            if ((this._InitParam.PrinterType == PrinterTypeEnum.WIN && this._InitParam.WinPrintType == WinPrintModel.DOCUMENT) || (this._InitParam.PrinterType == PrinterTypeEnum.YTJ && !m_tLDFreshWayChannel))
            {
                // Same routing as the other overload, but the GDI font is built from the given
                // family.
                Font font = ToFontSize(fontFamily, fontWith, fontHeigh, isBold);

                if (!_InitParam.PrinterNew)
                {
                    columnWidth = (int)((columnWidth) * 0.8333333333333334);
                }
                WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
            }
            else
            {
                if (string.IsNullOrEmpty(text))
                {
                    text = " ";
                }
                byte[] textb = this._encoding.GetBytes(text);
                ColumnWrite(textb, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, fitChar);
            }
        }

        public override void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            if ((this._InitParam.PrinterType == PrinterTypeEnum.WIN && this._InitParam.WinPrintType == WinPrintModel.DOCUMENT) || (this._InitParam.PrinterType == PrinterTypeEnum.YTJ && !m_tLDFreshWayChannel))
            {
                // The named font family takes the place of the receipt font for the GDI layout.
                Font font = ToFontSize(diyFont, fontWith, fontHeigh, isBold);

                if (!_InitParam.PrinterNew)
                {
                    columnWidth = (int)((columnWidth) * 0.8333333333333334);
                }
                WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
            }
            else
            {
                if (string.IsNullOrEmpty(text))
                {
                    text = " ";
                }
                byte[] textb = this._encoding.GetBytes(text);
                ColumnWrite(textb, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, fitChar);
            }
        }
        public override void PrintDivisionString()
        {
            if (m_tLDFreshWayChannel) {
                // A divider always starts on its own line, so a partly used line is ended first.
                if (_bytesOfLeft != _bytesOfLine)
                {
                    PrintBlankLine();
                }
                StringBuilder str = new StringBuilder("");
                // One dash is added per unit of line width.
                for (int i = 0; i < _bytesOfLine; i++)
                {
                    str.Append("-");
                }
                byte[] cmd = _encoding.GetBytes(str.ToString());
                // The row-height setting decides where the WrapWidthsmallCmd bytes go. The value
                // "1" puts them before the dashes and "2" puts them after. Any other value sends
                // the dashes alone.
                if (m_printerDriverChannelRowHeight == "1") {
                    cmd = BytesAddBytes(_printCmdParam.WrapWidthsmallCmd,cmd);
                }else if (m_printerDriverChannelRowHeight == "2") {
                    cmd = BytesAddBytes(cmd,_printCmdParam.WrapWidthsmallCmd);
                }
                channelWrite(BytesAddBytes(cmd, this._printCmdParam.NewLine));
                return;
            }
            // Buffered mode uses a fixed 9-point font and the full line width.
            var font = new Font("宋体", 9);
            SendLineText(GetStringWithChar("-", _bytesOfLine), true, font, _bytesOfLine);
        }

        public override void PrintBlankLine()
        {
            if (m_tLDFreshWayChannel)
            {
                channelWrite(this._printCmdParam.NewLine);
            }
            else
            {
                var font = new Font("宋体", 9);
                SendLineText(GetStringWithChar("", _bytesOfLine), true, font, _bytesOfLine);
            }
            // Both modes reset the free width, so later direct writes start from a full line.
            _bytesOfLeft = _bytesOfLine;
        }

        
        public override void PrintImage(string imgPath, PrintImageParam imageParam)
        {

            // Nothing is printed without init parameters, for printer types other than WIN and
            // YTJ, or with an empty printer name or image path.
            if (_InitParam == null || (_InitParam.PrinterType != PrinterTypeEnum.WIN && _InitParam.PrinterType != PrinterTypeEnum.YTJ) || string.IsNullOrEmpty(_InitParam.PrinterName) || string.IsNullOrEmpty(imgPath))
            {
                return;
            }
            // Windows document printers print the image at once through a separate
            // DocumentChannel, scaled by the width and height rates. The driver's own channel is
            // closed before that job and reopened afterwards, so later writes find it open.
            if (_InitParam.WinPrintType == WinPrintModel.DOCUMENT && _InitParam.PrinterType != PrinterTypeEnum.YTJ)
            {
                List<PrintOutContentLable> listLablePrint = new List<PrintOutContentLable>() { new PrintOutContentLable() { IsImage = true, Text = imgPath, ImageWidthRate = imageParam.WidthRate, ImageHeightRate = imageParam.HeightRate } };

                this._printChannel.Close();
                new DocumentChannel().PrintOut(_InitParam.PrinterName, listLablePrint);
                this._printChannel.Open(_InitParam);
            }
            else
            {
                // All other cases queue the image path as an entry in listPrinterOut, without the
                // scale rates. It goes out with the text when ClosePrinter flushes the list in
                // buffered mode.
                var printOut = new PrintOutContentLable()
                {
                    IsImage = true,
                    Text = imgPath
                };
                listPrinterOut.Add(printOut);
            }

        }

        #region  protected method

        

        /// <summary>
        /// Writes one column in direct byte form and keeps the free width consistent with what was
        /// sent.
        /// </summary>
        protected void ColumnWrite(byte[] sendData, int fontWith, int fontHeigh, bool isBold, int columnWidth, int layout, bool newLine, char fitChar = ' ')
        {
            // The text's width in line units is its byte count times the font width.
            int textWidth = sendData.Length * fontWith;
            // A column uses its own width or the text width, whichever is larger. When that
            // overruns the line, whole line widths are added back until a positive remainder is
            // left. For example, with a line of 32, 10 free and a 14-wide text in a 12-wide
            // column, the free width goes to -4 and then to 28.
            _bytesOfLeft -= columnWidth > textWidth ? columnWidth : textWidth;
            while (_bytesOfLeft <= 0)
            {
                _bytesOfLeft += _bytesOfLine;
            }
            sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
            // TextLayout receives both widths and the layout value, and places the text within the
            // column.
            sendData = TextLayout(sendData, textWidth, columnWidth, layout, fitChar);
            if (newLine)
            {
                sendData = BytesAddBytes(sendData, this._printCmdParam.NewLine);
                _bytesOfLeft = _bytesOfLine;
            }
            // When the text is wider than its column, a line break is forced unless newLine
            // already added one. BytesAddSpace is then applied with the column width, and the free
            // width is set as if that column were already taken on the new line, so 32 − 12 = 20.
            if (columnWidth > 0 && columnWidth < textWidth)
            {
                if (!newLine)
                {
                    sendData = BytesAddBytes(sendData, this._printCmdParam.NewLine);
                }
                sendData = BytesAddSpace(sendData, columnWidth);
                _bytesOfLeft = _bytesOfLine - columnWidth;
            }
            channelWrite(sendData, fontWith, fontHeigh, isBold);
        }

       

        /// <summary>
        /// 将要发送的数据顺序写入通道，需要在外层保证通道独占
        /// </summary>
        /// <param name="sendDate"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        protected void channelWrite(byte[] sendDate, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            // The channel receives both the bytes and a font built from the receipt font family at
            // the requested size and weight.
            System.Drawing.Font font = ToFontSize(fontWith, fontHeigh, isBold, Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont);
            this._printChannel.Write(sendDate, font);
        }
        protected void channelWriteForDiyFont(byte[] sendDate, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            // Same as channelWrite, except that the font family comes from diyFont.
            System.Drawing.Font font = ToFontSize(fontWith, fontHeigh, isBold, diyFont);
            this._printChannel.Write(sendDate, font);
        }

       

        protected void WinPrintText(string text, int layout, int columnWidth, bool newLine, Font font, char fitChar = ' ')
        {
            // Each '\n'-separated segment is laid out and sent separately.
            string[] data = text.Split('\n');
            bool multi = true;
            for (int i = 0; i < data.Length; i++)
            {
                if (i == data.Length - 1)
                {
                    // Every segment but the last is sent as a full line. The last one follows
                    // newLine.
                    multi = newLine;
                }
                // Centered full lines in fonts over 11 points on printers without PrinterNew go
                // through MakeAlignCenter. All others go through GetWinPrintStringByFont. The
                // single & on two bools gives the same result as &&, but evaluates both sides.
                if (layout == 0 & newLine && font.Size > 11 && (!_InitParam.PrinterNew))
                {
                    string makeAlignCenter = MakeAlignCenter(data[i], font, fitChar);
                    SendLineText(makeAlignCenter, multi, font, columnWidth);
                }
                else
                {
                    string lineString = GetWinPrintStringByFont(data[i], layout, columnWidth, font, fitChar);
                    SendLineText(lineString, multi, font, columnWidth);
                }
            }
        }

        /// <summary>
        /// 返回符合当前行的25.4字体字符串显示样式
        /// </summary>
        protected string GetWinPrintStringByFont(string text, int layout, int width,  Font font, char fitChar = ' ')
        {
            if (width == _bytesOfLine && (!_InitParam.PrinterNew))
            {
                // On printers without PrinterNew, a full-width line loses two units.
                width -= 2;
            }
            string TestStr = "-";

            Font gdiFont = new Font("宋体", 9);
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            g.PageUnit = GraphicsUnit.Millimeter;      //必须的，下面2行都是毫米的单位

            // The width of a dash is measured in the target font and in a 9-point reference font,
            // both in millimetres, and the two widths give the scale between the fonts.
            SizeF font_Size = g.MeasureString(TestStr, font);
            SizeF gdiFont_Size = g.MeasureString(TestStr, gdiFont);
            gdiFont.Dispose();
            g.Dispose();
            if (font_Size.Width == 0)
            {
                // A zero measured width is replaced by 1, so the division below never divides by
                // zero.
                font_Size.Width = 1;
            }
            float rate = (float)gdiFont_Size.Width / font_Size.Width;

            // The width is converted into characters of the target font. If the target dash is
            // twice as wide as the reference, rate is 0.5 and a width of 32 becomes 16.
            int line = (int)(width * rate);
            var lineSubLen = (int)(_bytesOfLine * rate);
            // Text whose encoded byte count exceeds that width is wrapped. BlockByte splits it at
            // the scaled full-line width and the pieces are joined with CRLF. A trailing CRLF is
            // added when the last piece is still longer than the column.
            if (_encoding.GetByteCount(text) > line && line > 0)
            {
                List<string> textWarp = BlockByte(text, lineSubLen);
                int textWarpLIncludeLen = _encoding.GetByteCount(textWarp.Last());
                text = string.Join("\r\n", textWarp);
                if (textWarpLIncludeLen > line)
                {
                    text += "\r\n";
                }
            }
            else
            {
                // Text that fits is padded to the column width. Printers without PrinterNew pad by
                // character count with PadRight or PadLeft, and the others use LeftByte, RightByte
                // or CenterByte. A negative layout means left, a positive one right, and zero
                // centred.
                if (!_InitParam.PrinterNew)
                {
                    if (layout < 0)
                    {
                        text = text.PadRight(line, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = text.PadLeft(line, fitChar);
                    }
                    else
                    {
                        // Centering splits the spare width evenly, and the same amount goes on
                        // both sides. With a width of 30 and 7 characters the padding is 11 on
                        // each side, so 29 characters come out. A text longer than the width gets
                        // no padding.
                        var paddingLeft = Math.Max(0, (line - text.Length) / 2);
                        text = "".PadLeft(paddingLeft, fitChar) + text;
                        text = text + "".PadLeft(paddingLeft, fitChar);
                    }
                }
                else
                {
                    if (layout < 0)
                    {
                        text = LeftByte(text, line, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = RightByte(text, line, fitChar);
                    }
                    else
                    {
                        text = CenterByte(text, line, fitChar);
                    }
                }
                
            }
            return text;
        }

        protected void SendLineText(string text, bool isline, Font font, int textWidth)
        {
            // Type 0 marks plain text.
            this.SendLineText(text, 0, isline, font, textWidth);
        }


        protected void SendLineText(string text, int textType, bool isline, Font font, int textWidth)
        {
            PrintOutText(this._encoding, text, textType, font, isline, textWidth);
        }

        protected void PrintOutText(Encoding encoding, string text,int type, Font font, bool isline,int textWidth)
        {
            // Null or empty text adds nothing to the buffer.
            if (string.IsNullOrEmpty(text)) return;

            // Type 1 stores the string as the Text of an image entry instead of as plain text.
            if (type == 1)
            {
                var lablePrinter = new PrintOutContentLable()
                {
                    Text = text,
                    IsImage = true,
                    IsOneLine = isline,
                    TextWidth = textWidth
                };
                listPrinterOut.Add(lablePrinter);
            }
            else
            {
                // Multi-line text becomes one entry per '\n' segment, each with the same font and
                // width.
                string[] ss = text.Split('\n');
                if (ss.Length > 1)
                {
                    foreach (var str in ss)
                    {
                        var lablePrinter = new PrintOutContentLable()
                        {
                            Text = str,
                            ContentFont = font,
                            IsOneLine = isline,
                            TextWidth = textWidth
                        };
                        // A segment ending in '\r' came from a CRLF break, so it is always printed
                        // as a complete line, while the other segments use isline. For example,
                        // "AB\r\nCD\r\n" gives "AB\r" and "CD\r" as full lines, plus an empty last
                        // entry that uses isline.
                        if (str.EndsWith("\r"))
                        {
                            lablePrinter.IsOneLine = true;
                        }
                        listPrinterOut.Add(lablePrinter);
                    }
                }
                else
                {
                    var lablePrinter = new PrintOutContentLable()
                    {
                        Text = text,
                        ContentFont = font,
                        IsOneLine = isline,
                        TextWidth = textWidth
                    };
                    listPrinterOut.Add(lablePrinter);
                }
            }
        }

        #endregion

        #region  调用 donet打印机打印的

        /// <summary>
        /// Buffer for the buffered mode. Text and image entries from every print method pile up
        /// here in call order until ClosePrinter sends them and clears the list.
        /// </summary>
        System.Collections.Generic.List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();
        public override void PrintImage(Image image, PrintImageParam imageParam)
        {
            // Same checks and routing as the path-based overload, except that the entry carries
            // the image object itself.
            if (_InitParam == null || (_InitParam.PrinterType != PrinterTypeEnum.WIN && _InitParam.PrinterType != PrinterTypeEnum.YTJ) || string.IsNullOrEmpty(_InitParam.PrinterName) || image == null)
            {
                return;
            }
            if (_InitParam.WinPrintType == WinPrintModel.DOCUMENT && _InitParam.PrinterType != PrinterTypeEnum.YTJ)
            {
                List<PrintOutContentLable> listLablePrint = new List<PrintOutContentLable>() { new PrintOutContentLable() { IsImage = true, Image = image, ImageWidthRate = imageParam.WidthRate, ImageHeightRate = imageParam.HeightRate } };
                this._printChannel.Close();
                new DocumentChannel().PrintOut(_InitParam.PrinterName, listLablePrint);
                this._printChannel.Open(_InitParam);
            }
            else
            {
                var printOut = new PrintOutContentLable()
                {
                    IsImage = true,
                    Image = image
                };
                listPrinterOut.Add(printOut);
            }
        }
        #endregion



    }
}
