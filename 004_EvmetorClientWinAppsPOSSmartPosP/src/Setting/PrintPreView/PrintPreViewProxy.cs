/*
 * Turns receipt print calls into a list of text and image entries for a preview, instead of
 * sending printer bytes. Print, PrintLine, BlockPrint and ColumnPrint choose a font, scale the
 * column width, then lay out each text segment by measured font width. The laid-out text reaches
 * PrintOutText, which appends entries to listPrinterOut. ClosePrinter copies that buffer into the
 * PrintContentData given to the constructor, so print calls must come before it. Beep, paper cut
 * and cash drawer only play a sound, while image and document printing can bypass the buffer and
 * print straight to a Windows printer through DocumentChannel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EasyConfig;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.KitchenPrintNew.Detail;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintPreView
{
    /// <summary>
    /// Implements the driver interface so callers can render a preview through the same sequence of
    /// calls they use for a real printer. Row widths throughout are counted in bytes of the
    /// configured encoding.
    /// </summary>
    public class PrintPreViewProxy : IPrinterDriver
    {
        /// <summary>
        /// Only DocumentPrint reads this, copying it into the DocumentChannel it creates.
        /// </summary>
        private int m_topmargin = 0;
        public int TopMargin
        {
            get { return m_topmargin; }
            set { m_topmargin = value; }
        }
        /// <summary>
        /// Only DocumentPrint reads this, copying it into the DocumentChannel alongside TopMargin.
        /// </summary>
        private int m_leftmargin = 0;
        public int LeftMargin
        {
            get { return m_leftmargin; }
            set { m_leftmargin = value; }
        }
        /// <summary>
        /// Receives one PrintBlockData per buffered entry when ClosePrinter runs; the caller owns
        /// this object and reads the preview from its ListPrint.
        /// </summary>
        private PrintContentData m_printContentData = null;
        private PrintLineData m_lineData = null;
        /// <summary>
        /// Scratch slot reused for each entry in ClosePrinter; every block added to ListPrint is a
        /// new instance.
        /// </summary>
        private PrintBlockData m_block = null;
        /// <summary>
        /// All byte widths assume this encoding, where an ASCII character takes one byte and a
        /// Chinese character takes two. For example, "AB中" counts as 4 bytes.
        /// </summary>
        private readonly Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// Full row width in bytes; although readonly, the constructor overwrites it with the
        /// caller's value.
        /// </summary>
        private readonly int _bytesOfLine = 32;
        /// <summary>
        /// Bytes remaining on the current row, as compared by BlockPrint and ToDivisionString; it
        /// is set to the full width only here, in the constructor and in PrintBlankLine.
        /// </summary>
        private int _bytesOfLeft = 32;
        private readonly IPrintChannel _printChannel;
        private readonly ChannelInitParam _InitParam;
        private readonly PrintCmdParam _printCmdParam = new PrintCmdParam();
        /// <summary>
        /// Preview buffer in call order: every print call that produces non-empty text appends
        /// here, and ClosePrinter converts the whole list without clearing it.
        /// </summary>
        protected List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();
        /// <summary>
        /// Read by DebugWrite to decide whether print content goes to the log.
        /// </summary>
        private readonly EasyConfig.Model.Config m_config = EasyConfigCy.Instance.Config;
        /// <summary>
        /// Holds debug text written without a newline until the next newline write logs it together
        /// with that text.
        /// </summary>
        private string m_debugStr = "";
        private Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.EquipmentOutPut.WinPrinter _winPrinter;

        /// <summary>
        /// A null encoding or command parameter keeps the field defaults (GB2312 and a new
        /// PrintCmdParam); bytesOfLine sets both the row width and the remaining bytes, so every
        /// new instance starts on an empty row.
        /// </summary>
        public PrintPreViewProxy(ChannelInitParam initParam, int bytesOfLine, PrintContentData data, Encoding encoding = null, PrintCmdParam printCmdParam = null)
        {
            _InitParam = initParam; _bytesOfLine = bytesOfLine;
            _bytesOfLeft = bytesOfLine;
            _encoding = encoding != null ? encoding : _encoding;
            _printCmdParam = printCmdParam != null ? printCmdParam : _printCmdParam;
            m_printContentData = data;
        }

        public void OpenPrinter()
        {

        }
        /// <summary>
        /// Maps each buffered entry onto a PrintBlockData: IsOneLine becomes NewLine and TextWidth
        /// becomes BlockWidth. Because listPrinterOut is not emptied, a second call appends the
        /// same entries to ListPrint again.
        /// </summary>
        public void ClosePrinter()
        {
            m_lineData = new PrintLineData();
            foreach (PrintOutContentLable item in this.listPrinterOut)
            {
                m_block = new PrintBlockData();
                m_block.Text = item.Text;
                m_block.BlockWidth = (float)item.TextWidth;
                m_block.Font = item.ContentFont;
                m_block.NewLine = item.IsOneLine;
                m_block.IsImage = item.IsImage;
                m_printContentData.ListPrint.Add(m_block);
            }
        }

        /// <summary>
        /// The preview has no hardware to drive, so this only plays a sound with a spoken message.
        /// </summary>
        public void PrintBeep()
        {
            SysTool.playSound(1, "滴、滴、滴,打印完成");
        }
        /// <summary>
        /// Paper cutting is represented only by a sound here; no entry is added to the preview.
        /// </summary>
        public void CutPaper()
        {
            SysTool.playSound(1, "切纸");
        }
        /// <summary>
        /// The cash drawer is represented only by a sound; nothing is buffered.
        /// </summary>
        public void OpenCashBox()
        {
            SysTool.playSound(1, "开钱箱");
        }
        /// <summary>
        /// Always prints left-aligned (layout -1) across the full row and always ends the line; the
        /// newLine argument is not passed on.
        /// </summary>
        public void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
        }
        /// <summary>
        /// Same as Print but lets the caller choose alignment: negative left, zero centre, positive
        /// right.
        /// </summary>
        public void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
        }
        /// <summary>
        /// Widened text needs its byte count multiplied by the width factor: "合计" is 4 bytes, so
        /// with fontWith 2 it needs 8, and if fewer than 8 bytes remain a blank line is emitted
        /// first.
        /// </summary>
        public void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            if (string.IsNullOrEmpty(text)) return;
            byte[] sendData = _encoding.GetBytes(text);
            // 如果行剩余字节数不够容纳该段文字
            if (_bytesOfLeft < sendData.Length * fontWith)
            {
                this.PrintBlankLine();
            }
            Print(text, fontWith, fontHeigh, isBold, newLine);
        }
        /// <summary>
        /// Central entry for all text output; the IsItem and fontMark arguments do not affect the
        /// result.
        /// </summary>
        public void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            Font font = ToFontSize(fontWith, fontHeigh, isBold);

            // Older printers get the column narrowed to 1/1.2 of its width and truncated, so a
            // 32-byte column becomes 26.
            if (!_InitParam.PrinterNew)
            {
                double multiple = 1 / 1.2;
                columnWidth = (int)(columnWidth * multiple);
            }
            // Trimming here means leading and trailing spaces never reach the layout step, so
            // alignment is done solely by the padding added later.
            WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        /// <summary>
        /// Sends the dashes straight to SendLineText in 9pt, skipping the width scaling and font
        /// measuring that ColumnPrint applies.
        /// </summary>
        public void PrintDivisionString()
        {
            Font font = new Font("宋体", 9f);
            this.SendLineText(GetStringWithChar("-", _bytesOfLine), true, font, _bytesOfLine);
        }
        /// <summary>
        /// Returns the divider instead of printing it; only the preceding blank line, emitted when
        /// the row is partly used, reaches the buffer.
        /// </summary>
        public string ToDivisionString()
        {
            // 先换行
            if (_bytesOfLeft != _bytesOfLine)
            {
                PrintBlankLine();
            }
            StringBuilder divStr = new StringBuilder("");
            for (int i = 0; i < _bytesOfLine; i++)
            {
                divStr.Append("-");
            }
            return divStr.ToString();
        }
        /// <summary>
        /// A row of spaces is not empty, so PrintOutText keeps it as a real line; afterwards the
        /// row counts as empty again.
        /// </summary>
        public void PrintBlankLine()
        {
            Font font = new Font("宋体", 9f);
            SendLineText(GetStringWithChar(" ", _bytesOfLine), true, font, _bytesOfLine);
            _bytesOfLeft = _bytesOfLine;
        }
        /// <summary>
        /// The spaces go through Print, whose ColumnPrint trims them to an empty string; what is
        /// buffered is the padding that GetWinPrintStringByFont produces for empty text across the
        /// column, not num spaces.
        /// </summary>
        public void PrintBlankSpace(int num = 1)
        {
            StringBuilder divStr = new StringBuilder("");
            for (int i = 0; i < num; i++)
            {
                divStr.Append(" ");
            }
            this.Print(divStr.ToString());
        }
        /// <summary>
        /// Returns without effect unless a Windows printer with a name and a non-empty path are
        /// configured.
        /// </summary>
        public void PrintImage(string imgPath)
        {
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.Windows
                || string.IsNullOrEmpty(_InitParam.PrinterName)
                || string.IsNullOrEmpty(imgPath)) return;
            // In picture mode the image prints at once as its own DocumentChannel job with an
            // empty size, and any open channel is closed before and reopened after that job.
            if (_InitParam.WinPrintType == WinPrintModel.PictureModel)
            {
                List<PrintOutContentLable> listPrint = new List<PrintOutContentLable>{
                new PrintOutContentLable{IsImage = true,Text = imgPath}};
                if (_printChannel != null) _printChannel.Close();
                DocumentChannel docChannel = new DocumentChannel();
                docChannel.PrintOut(_InitParam.PrinterName, listPrint, "");
                if (_printChannel != null) _printChannel.Open(_InitParam);
            }
            else
            {
                PrintOutContentLable w_print = new PrintOutContentLable { IsImage = true, Text = imgPath };
                listPrinterOut.Add(w_print);
            }
        }
        /// <summary>
        /// Prints the given entries directly on the named Windows printer with this driver's
        /// margins and the label size (default "40X30"); listPrinterOut is not touched.
        /// </summary>
        public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.Windows
                || string.IsNullOrEmpty(_InitParam.PrinterName)) return;

            DocumentChannel docChannel = new DocumentChannel();
            docChannel.LeftMargin = m_leftmargin;
            docChannel.TopMargin = m_topmargin;
            docChannel.PrintOut(_InitParam.PrinterName, listPrint, size);
        }
        /// <summary>
        /// The text width is its byte count times fontWith, but padding is added in single bytes.
        /// For "AB" in a 6-byte column, fontWith 1 gives 4 bytes of padding, while fontWith 2 gives
        /// only 2.
        /// </summary>
        public string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
        {
            int textBytes = _encoding.GetBytes(sendData).Length * fontWith;
            return _encoding.GetString(
                TextLayout(_encoding.GetBytes(sendData), textBytes, columnWidth, layout, fitChar)
            );
        }
        #region 私有属性及方法
        /// <summary>
        /// Splits on '\n' and sends each piece separately; every piece but the last ends its line,
        /// and the last follows newLine.
        /// </summary>
        private void WinPrintText(string text, int layout, int columnWidth, bool newLine, Font font, char fitChar = ' ')
        {
            string[] itemText = text.Split('\n');
            bool isline = true;
            for (int j = 0; j < itemText.Length; j++)
            {
                if (j == itemText.Length - 1)
                {
                    isline = newLine;
                }
                // ToFontSize only returns 14pt or 18pt above 11, so measured centring is used for
                // large, centred, line-ending text on older printers; everything else goes through
                // byte or character padding.
                if (layout == 0 && newLine && font.Size > 11 && !_InitParam.PrinterNew)
                {
                    SendLineText(MakeAlignCenter(itemText[j], font, fitChar), isline, font, columnWidth);
                }
                else
                {
                    SendLineText(GetWinPrintStringByFont(itemText[j], layout, columnWidth, font, fitChar), isline, font, columnWidth);
                }
            }
        }
        /// <summary>
        /// 根据字体大小获取真实的输出文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="layout"></param>
        /// <param name="width"></param>
        /// <param name="font"></param>
        /// <param name="fitChar"></param>
        /// <returns></returns>
        private string GetWinPrintStringByFont(string text, int layout, int width, Font font, char fitChar = ' ')
        {
            // A full-row column on older printers loses two more bytes of width.
            if (width == _bytesOfLine && !_InitParam.PrinterNew)
            {
                width -= 2;
            }
            // The width of "-" in millimetres is measured in the requested font and in the 9pt
            // reference font, and their ratio rescales byte widths. For example, if the 18pt dash
            // is twice as wide, multiple is 0.5 and a 32-byte column becomes 16.
            string testStr = "-";
            Font divrFont = new Font("宋体", 9f);
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            g.PageUnit = GraphicsUnit.Millimeter;
            SizeF curSize = g.MeasureString(testStr, font);
            SizeF defSize = g.MeasureString(testStr, divrFont);
            g.Dispose(); divrFont.Dispose();
            // Prevents a division by zero when measuring returns no width.
            if (curSize.Width == 0) curSize.Width = 1;
            float multiple = defSize.Width / curSize.Width;
            // newWidth is the scaled column, while divWidth scales the whole row and is used as
            // the wrap length for overlong text.
            int newWidth = (int)(width * multiple); int divWidth = (int)(_bytesOfLine * multiple);
            // Overlong text is split into chunks of divWidth bytes joined with "\r\n", and a
            // trailing break is added when the last chunk is still wider than the column.
            // PrintOutText later splits these pieces on '\n'.
            if (_encoding.GetByteCount(text) > newWidth && newWidth > 0)
            {
                List<string> textList = BlockByte(text, divWidth);
                int lastByte = _encoding.GetByteCount(textList.Last());
                text = string.Join("\r\n", textList);
                if (lastByte > newWidth) text += "\r\n";
            }
            else if (!_InitParam.PrinterNew)
            {
                // Older printers pad by character count, not bytes. Centring "AB" at width 10
                // gives pad 4, so 4 fill characters, "AB", then 4 more.
                if (layout < 0) text = text.PadRight(newWidth, fitChar);
                else if (layout > 0) text = text.PadLeft(newWidth, fitChar);
                else
                {
                    int pad = (newWidth - text.Length) / 2;
                    text = "".PadLeft(pad, fitChar) + text; text += "".PadLeft(pad, fitChar);
                }
            }
            else
            {
                // Newer printers pad by bytes. LeftByte appends fill after the text, so layout < 0
                // keeps it left-aligned, and RightByte puts the fill before it.
                if (layout < 0) text = LeftByte(text, newWidth, fitChar);
                else if (layout > 0) text = RightByte(text, newWidth, fitChar);
                else text = CenterByte(text, newWidth, fitChar);
            }
            return text;
        }
        /// <summary>
        /// 用于字符串打印
        /// </summary>
        /// <param name="text">输入字节流</param>
        /// <param name="isline">是否行末换行</param>
        private void SendLineText(string text, bool isline, Font font, int textWidth)
        {
            // Text entries use type 0; type 1 would mark an image entry in PrintOutText.
            SendLineText(text, 0, isline, font, textWidth);
        }
        private void SendLineText(string text, int textType, bool isline, Font font, int textWidth)
        {
            PrintOutText(_encoding, text, textType, font, isline, textWidth);
        }
        /// <summary>
        /// 指定打印内容
        /// </summary>
        /// <param name="encoding"></param>
        /// <param name="text"></param>
        private void PrintOutText(Encoding encoding, string text, int type, Font font, bool isline, int textWidth)
        {
            // Empty text adds no entry, so an empty line ends up with no output.
            if (string.IsNullOrEmpty(text)) return;
            PrintOutContentLable lable = null;
            if (type == 1)
            {
                lable = new PrintOutContentLable { Text = text, IsImage = true, IsOneLine = isline, TextWidth = textWidth };
                listPrinterOut.Add(lable);
                return;
            }
            // Each piece of multi-line text becomes its own entry with the same font and width.
            // Pieces ending in "\r" come from a "\r\n" join and are forced onto their own line.
            // For example, "AAAA\r\nBB" gives "AAAA\r" as its own line, then "BB" using isline.
            string[] text_list = text.Split('\n');
            if (text_list.Length > 1)
            {
                foreach (string item in text_list)
                {
                    lable = new PrintOutContentLable { Text = item, ContentFont = font, IsOneLine = isline, TextWidth = textWidth };
                    // 合并多行的文字有可能丢失空格
                    if (item.EndsWith("\r")) lable.IsOneLine = true;
                    listPrinterOut.Add(lable);
                }
                return;
            }
            else
            {
                lable = new PrintOutContentLable { Text = text, ContentFont = font, IsOneLine = isline, TextWidth = textWidth };
                listPrinterOut.Add(lable);
            }
        }
        /// <summary>
        /// 合并时保持命令代码的唯一性，并连接字节数组
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        private byte[] BytesAddBytes(byte[] array1, byte[] array2)
        {
            if (array1 == null) return array2;
            if (array2 == null) return array1;
            if (array1.Length > 2 && array2.Length >= array1.Length
                && array1[0] == array2[0] && array1[1] == array2[1])
            {
                array2[2] += array1[2];
                return array2;
            }
            byte[] cmd = new byte[array1.Length + array2.Length];
            array1.CopyTo(cmd, 0);
            array2.CopyTo(cmd, array1.Length);
            return cmd;
        }
        /// <summary>
        /// 字节数组前填充空格
        /// </summary>
        /// <param name="pNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(int pNum, byte[] data, char fitChar = ' ')
        {
            byte[] bSpace = _encoding.GetBytes(new char[] { fitChar });
            byte[] pBytes = new byte[data.Length + pNum];
            for (int i = 0; i < pNum; i++)
            {
                if (bSpace != null && bSpace.Count() > 0)
                {
                    pBytes[i] = bSpace[0];
                }
                else
                {
                    pBytes[i] = 32;//' '
                }
            }
            data.CopyTo(pBytes, pNum);
            return pBytes;
        }
        /// <summary>
        /// 字节数组后填充空格
        /// </summary>
        /// <param name="pNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(byte[] data, int bNum, char fitChar = ' ')
        {
            byte[] bSpace = _encoding.GetBytes(new char[] { fitChar });
            byte[] bBytes = new byte[data.Length + bNum];
            data.CopyTo(bBytes, 0);
            for (int i = 0; i < bNum; i++)
            {
                if (bSpace != null && bSpace.Count() > 0)
                {
                    bBytes[bBytes.Length - 1 - i] = bSpace[0];
                }
                else
                {
                    bBytes[bBytes.Length - 1 - i] = 32;//' '
                }
            }
            return bBytes;
        }
        /// <summary>
        /// Text already at or over the column is returned unchanged, never cut. When centring, the
        /// odd byte goes to the right: 5 spare bytes give 2 before and 3 after.
        /// </summary>
        private byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout, char fitChar = ' ')
        {
            int spaceBytes = columnWidth - textBytes;
            if (spaceBytes <= 0) return sendData;
            if (layout > 0)
            {
                sendData = BytesAddSpace(spaceBytes, sendData, fitChar);
            }
            else if (layout < 0)
            {
                sendData = BytesAddSpace(sendData, spaceBytes, fitChar);
            }
            else
            {
                int f_number = spaceBytes / 2;
                int _number = spaceBytes - f_number;
                sendData = BytesAddSpace(f_number, sendData, fitChar);
                sendData = BytesAddSpace(sendData, _number, fitChar);
            }
            return sendData;
        }
        /// <summary>
        /// 获取windows的打印的文本字体,默认宋体
        /// 72/90=0.8;
        /// </summary>
        /// <returns></returns>
        private Font ToFontSize(int width, int height, bool isBold)
        {
            switch (width)
            {
                case 1: return new Font("宋体", 9f, isBold ? FontStyle.Bold : FontStyle.Regular); // 72号字体是9个像素
                case 2: return height == 2 ? new Font("宋体", 14f, isBold ? FontStyle.Bold : FontStyle.Regular) : new Font("宋体", 11f, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 3: return new Font("宋体", 14f, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 4: return new Font("宋体", 18f, isBold ? FontStyle.Bold : FontStyle.Regular);
                default: return new Font("宋体", 9f, isBold ? FontStyle.Bold : FontStyle.Regular);
            }
        }
        /// <summary>
        /// Centres by measured pixels. The width per byte (flag) is measured text width divided by
        /// byte count, and totalLength is the paper width in pixels divided by flag, rounded with
        /// +0.6. For example, at 96 DPI a 32-byte row is 58mm, about 219 px; a 4-byte string
        /// measuring 40 px gives flag 10, so totalLength is 22.
        /// </summary>
        private string MakeAlignCenter(string str, Font font, char _fitChar = ' ')
        {
            if (font == null)
            {
                font = new Font("黑体", 9f, FontStyle.Bold);
            }
            Size aFontSize = TextRenderer.MeasureText(str, font); //求这个字符串的wdith和height
            int byteLength = _encoding.GetByteCount(str);
            if (byteLength == 0) return str;
            double flag = (double)aFontSize.Width / byteLength;
            int totalLength = (int)(PagePoints(_bytesOfLine) / flag + 0.6);

            // One byte is always removed, and three more for 38-byte rows in large fonts.
            // Continuing the example, 22 becomes 21 and the pad is (21-4)/2 = 8 fill characters on
            // each side.
            if (totalLength > byteLength)
            {
                totalLength--;
                if (_bytesOfLine == 38 && font.Size > 11)
                {
                    totalLength -= 3;
                }
                int ready_To_pad = (totalLength - byteLength) / 2;
                str = "".PadLeft(ready_To_pad, _fitChar) + str + "".PadLeft(ready_To_pad, _fitChar);
            }
            else
            {
                string strTemp = str;
                string lineStr = "";
                StringBuilder rowstr = new StringBuilder();
                // Text that does not fit is cut into totalLength-sized lines, each ending in
                // "\r\n". The loop runs at least once, and the final remainder is centred with the
                // same pad formula.
                do
                {
                    lineStr = this.CutString(strTemp, 0, totalLength);
                    rowstr.Append(lineStr + "\r\n");
                    int oneLineByteLength = this._encoding.GetByteCount(lineStr);
                    strTemp = this.CutString(strTemp, lineStr.Length, byteLength - oneLineByteLength);
                    byteLength = this._encoding.GetByteCount(strTemp);
                } while (byteLength > totalLength);
                int API_to_pad = (totalLength - byteLength) / 2;
                rowstr.Append("".PadLeft(API_to_pad, _fitChar) + strTemp + "".PadLeft(API_to_pad, _fitChar));
                str = rowstr.ToString();
            }
            return str;
        }
        /// <summary>
        /// 计算窗体路径与字间距
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        private double PagePoints(int width)
        {
            double dpiX = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = g.DpiX;
            }
            return dpiX * GetWinPrinterSize(width) / 25.4;
        }
        /// <summary>
        /// 获取打印机的大小
        /// </summary>
        /// <returns></returns>
        private int GetWinPrinterSize(int bytesOfLine)
        {
            switch (bytesOfLine)
            {
                case 32: return 58;
                case 40: return 76;
                case 42: return 80;
                default: return bytesOfLine * 2;
            }
        }
        /// <summary>
        /// 计算文字大小一个字符相当于两个字节，遇到128以下的字符时候，自动减一。
        /// </summary>
        /// <param name="str"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private string CutString(string str, int startIndex, int length)
        {
            int i = 0;
            for (; i < length; i++)
            {
                if (str[i + startIndex] > 128)
                {
                    length--;
                }
            }
            return str.Substring(startIndex, i);
        }

        /// <summary>
        /// 满足行宽的chr，如，“-“_bytesOfLine:32的打印
        /// </summary>
        /// <param name="chr"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetStringWithChar(string chr, int num)
        {
            StringBuilder divStr = new StringBuilder("");
            while (num > 0)
            {
                divStr.Append(chr);
                num--;
            }
            return divStr.ToString();
        }
        /// <summary>
        /// 将打印内容写入日志
        /// </summary>
        /// <param name="text"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <param name="newLine"></param>
        private void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            if (m_config == null || m_config.logConfig == null || m_config.logConfig.SavePrintContent == "0")
            {
                return;
            }

            // 如果打印字符串长度比可允许的长度多，按可打印字符处理
            if (columnWidth == 0) { columnWidth = 100; }
            // Text longer than the column is logged chunk by chunk (at most 10 chunks from
            // BlockByte), followed by a blank padded row, and is not joined to any pending text.
            List<string> res = BlockByte(text, columnWidth);
            if (res != null && res.Count > 1)
            {
                foreach (string i in res)
                {
                    GLog.Instance.WriteLog(i, GLogEnum.Proxy);
                }
                GLog.Instance.WriteLog(CenterByte("", columnWidth), GLogEnum.Proxy);
                return;
            }

            // 前补空格
            if (layout == 0)
            {
                text = CenterByte(text, columnWidth);
            }
            else if (layout > 0)
            {
                text = RightByte(text, columnWidth);
            }
            else if (layout < 0)
            {
                text = LeftByte(text, columnWidth);
            }

            // Writes without a newline collect in m_debugStr; the next newline write logs the
            // collected text with its own text and clears the buffer.
            if (newLine)
            {
                if (!string.IsNullOrEmpty(m_debugStr))
                {
                    GLog.Instance.WriteLog((m_debugStr + text), GLogEnum.Proxy);
                    m_debugStr = "";
                    return;
                }
                else
                {
                    GLog.Instance.WriteLog(text, GLogEnum.Proxy);
                }
            }
            else
            {
                m_debugStr += text;
            }
        }
        /// <summary>
        /// 使用指定字符在指定字节长度的左侧填补源字符串
        /// </summary>
        /// <param name="_text">源字符串</param>
        /// <param name="_byteLength">总长度长度（ASCII）</param>
        /// <param name="_fitChar">指定字符（默认半角空格）</param>
        /// <returns>填补的字符串</returns>
        private String LeftByte(String _oriString, int _byteLength, char _fitChar = ' ')
        {
            Byte[] temp = _encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength <= temp.Length)
                {
                    Byte[] oriByteArr = new Byte[_byteLength];
                    Array.Copy(temp, oriByteArr, _byteLength);
                    String oriString = _encoding.GetString(oriByteArr);
                    oriString = oriString.Substring(0, oriString.Length - 1);
                    sb.Append(oriString);
                }
                else
                {
                    sb.Append(_oriString);
                    for (int i = 0; i < _byteLength - temp.Length; i++)
                    {
                        sb.Append(_fitChar);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(String.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.Error);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 使用指定字符在指定字节长度的右侧填补源字符串
        /// </summary>
        /// <param name="_text">源字符串</param>
        /// <param name="_byteLength">总长度长度（ASCII）</param>
        /// <param name="_fitChar">指定字符（默认半角空格）</param>
        /// <returns>填补的字符串</returns>
        private String RightByte(String _oriString, int _byteLength, char _fitChar = ' ')
        {
            Byte[] temp = _encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength <= temp.Length)
                {
                    Byte[] oriByteArr = new Byte[_byteLength];
                    // Taken from the end of the byte array, offset one byte back from the last
                    // byte where there is room.
                    Array.Copy(temp, Math.Max(0, temp.Length - _byteLength - 1), oriByteArr, 0, _byteLength);
                    String oriString = _encoding.GetString(oriByteArr);
                    oriString = oriString.Substring(0, oriString.Length - 1);
                    sb.Append(oriString);
                }
                else
                {
                    for (int i = 0; i < _byteLength - temp.Length; i++)
                    {
                        sb.Append(_fitChar);
                    }
                    sb.Append(_oriString);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(String.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.Error);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 使用指定字符在指定字节长度的填补源字符串
        /// </summary>
        /// <param name="_text">源字符串</param>
        /// <param name="_byteLength">总长度长度（ASCII）</param>
        /// <param name="_fitChar">指定字符（默认半角空格）</param>
        /// <returns>填补的字符串</returns>
        private String CenterByte(String _oriString, int _byteLength, char _fitChar = ' ')
        {
            Byte[] temp = _encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength == 0)
                {
                    sb.Append(_oriString);
                }
                else if (_byteLength < temp.Length)
                {
                    int pad = (temp.Length - _byteLength) / 2;
                    sb.Append(_oriString.Substring(pad, _byteLength + pad - 1));
                    Byte[] oriByteArr = new Byte[_byteLength];
                    Array.Copy(temp, pad, oriByteArr, 0, _byteLength);
                    String oriString = _encoding.GetString(oriByteArr);
                    oriString = oriString.Substring(0, oriString.Length - 1);
                    sb.Append(oriString);
                }
                else
                {
                    // The left pad is the floor of half the spare bytes and the right side takes
                    // the rest: "AB" at 7 gives 2 fill characters, "AB", then 3. Text exactly as
                    // wide as the width is returned as is.
                    int pad = (_byteLength - temp.Length) / 2;
                    for (int i = 0; i < pad; i++)
                    {
                        sb.Append(_fitChar);
                    }
                    sb.Append(_oriString);
                    for (int i = 0; i < _byteLength - pad - temp.Length; i++)
                    {
                        sb.Append(_fitChar);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(String.Format("error from PrinterDriver.CenterByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.Error);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 将源字符串按字节长度截断并将结果返回一个字符串列表
        /// </summary>
        /// <param name="_text">源字符串，输入字符串必须不含换行符,长度没有限制</param>
        /// <param name="_byteLength">字节长度（ASCII）无限制</param>
        /// <returns>字符串列表</returns>
        public List<string> BlockByte(String _oriString, int _byteLength)
        {
            List<String> resultList = new List<string>();
            try
            {
                if (String.IsNullOrEmpty(_oriString))
                {
                    return resultList;
                }
                for (int i = 10; i > 0; i--)
                {
                    String lineString = GetLineString(_oriString, _byteLength, 1);
                    resultList.Add(lineString);
                    // If GetLineString returns "" (width below 1), the remainder never shrinks and
                    // the list gets ten empty strings.
                    if (lineString == _oriString)
                    {
                        break;
                    }
                    else
                    {
                        _oriString = _oriString.Substring(lineString.Length);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(String.Format("error from PrinterDriver.BlockByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.Error);
            }
            return resultList;
        }
        /// <summary>
        /// 从构造器取得的根据字体取得打印字符串的长度
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            if (string.IsNullOrEmpty(_text))
            {
                return "";
            }
            _bytesOfLine /= fontWith;
            if (_bytesOfLine < 1) { return ""; }
            byte[] bText = _encoding.GetBytes(_text);
            if (bText.Length <= _bytesOfLine) { return _text; }
            byte[] sprit = new byte[_bytesOfLine];
            Array.Copy(bText, sprit, _bytesOfLine);
            string stext = _encoding.GetString(sprit);
            // Cutting the bytes can split a double-byte character into something that no longer
            // matches the text's start. In that case the last decoded character is dropped: "AB中"
            // at 3 bytes returns "AB".
            if (!_text.StartsWith(stext))
            {
                stext = stext.Substring(0, stext.Length - 1);
            }
            return stext;
        }
        #endregion
    }
}
