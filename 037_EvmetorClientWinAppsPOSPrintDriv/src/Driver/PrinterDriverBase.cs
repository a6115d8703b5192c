/*
 * Shared base for receipt printer drivers: subclasses supply the device operations, and this class
 * supplies byte-counted text layout, font command wrapping and debug logging. Widths are measured
 * in GB2312 bytes, where ASCII takes one byte and a Chinese character two. Line and column sizes
 * such as _bytesOfLine are therefore byte counts, not character counts. The text helpers split or
 * pad strings on these byte limits and drop a character whenever a cut lands inside a two-byte
 * character. TextFont wraps encoded text in the command arrays from _printCmdParam,
 * MakeAlignCenter measures rendered pixels for Windows printers, and DebugWrite copies printed
 * text into the log unless SavePrintContent is "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using System.Drawing;
using System.Windows.Forms;
using EasyConfig;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using System.Text;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Driver
{
    public abstract class PrinterDriverBase
    {
        /// <summary>
        /// Every byte count, encode and decode in this class goes through this encoding.
        /// </summary>
        protected Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// _bytesOfLine is the full line width in bytes. _bytesOfLeft is read by BlockPrint and
        /// ToDivisionString as the bytes still free on the current line; ToDivisionString treats
        /// equal values as a line with nothing printed yet.
        /// </summary>
        protected int _bytesOfLine = 32;
        protected int _bytesOfLeft = 32;
        protected PrintCmdParam _printCmdParam = new PrintCmdParam();
        /// <summary>
        /// Missing config sections fall back to "0", which turns DebugWrite logging off.
        /// </summary>
        protected string m_savePrintContent = EasyConfigCy.Instance.Config?.logConfig?.SavePrintContent ?? "0";
        /// <summary>
        /// In TextFont, "1" puts the row-height command before the text and "2" puts it after; any
        /// other value adds none.
        /// </summary>
        protected string m_printerDriverChannelRowHeight = EasyConfigCy.Instance.Config?.environmentConfig?.PrinterDriverChannelRowHeight ?? "0";

        protected int m_topmargin = 0;
        protected int m_leftmargin = 0;

        /// <summary>
        /// Holds column text logged without a line break until a DebugWrite call with newLine set
        /// prefixes it to its own line and clears it.
        /// </summary>
        protected string m_debugStr = "";

        /// <summary>
        /// 初始化打印类型信息
        /// </summary>
        protected ChannelInitParam _InitParam;

        #region 公共函数

        /// <summary>
        /// 打开打印机
        /// </summary>
        public abstract void OpenPrinter();

        /// <summary>
        /// 关闭打印机
        /// </summary>
        public abstract void ClosePrinter();

        /// <summary>
        /// 蜂鸣提示
        /// </summary>
        public abstract void PrintBeep();

        /// <summary>
        /// 自动切纸
        /// </summary>
        public abstract void CutPaper();

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public abstract void OpenCashBox();

        /// <summary>
        /// 打印文本，可以设置字体长宽，粗体，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        public abstract void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false);

        /// <summary>
        /// 打印文本，可以设置字体长宽，粗体，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        public abstract void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false);

        /// <summary>
        /// 打印文本，可以设置字体长宽，粗体，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        public abstract void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印文本，可以设置字体长宽，粗体，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        public abstract void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印一行文本，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="layout">对齐方式，左：-1 中：0 右：1</param>
        public abstract void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印一行文本，在设置字体长宽中，文字总长度（包括字体长宽）不能超过行长度，否则会截断，剩下的打印不出来
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="fontWith">字体宽度系数</param>
        /// <param name="fontHeigh">字体高度系数</param>
        /// <param name="isBold">是否加粗</param>
        /// <param name="layout">对齐方式，左：-1 中：0 右：1</param>
        public abstract void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1);

        /// <summary>
        /// 打印列格式
        /// </summary>
        /// <param name="text">打印内容</param>
        /// <param name="fontWith">字体大小，默认为1</param>
        /// <param name="isBold">是否粗体，默认为false</param>
        /// <param name="columnWidth">列宽，默认为0，表示不处理</param>
        /// <param name="layout">对齐方式，左：-1 中：0 右：1</param>
        /// <param name="newLine">是否换行</param>
        public abstract void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false,
            int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');


        /// <summary>
        /// 打印列格式
        /// </summary>
        /// <param name="text">打印内容</param>
        /// <param name="fontWith">字体大小，默认为1</param>
        /// <param name="isBold">是否粗体，默认为false</param>
        /// <param name="columnWidth">列宽，默认为0，表示不处理</param>
        /// <param name="layout">对齐方式，左：-1 中：0 右：1</param>
        /// <param name="newLine">是否换行</param>
        public abstract void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false,
            int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');

        /// <summary>
        /// 打印列格式
        /// </summary>
        /// <param name="text">打印内容</param>
        /// <param name="fontWith">字体大小，默认为1</param>
        /// <param name="isBold">是否粗体，默认为false</param>
        /// <param name="columnWidth">列宽，默认为0，表示不处理</param>
        /// <param name="layout">对齐方式，左：-1 中：0 右：1</param>
        /// <param name="newLine">是否换行</param>
        public abstract void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false,
            int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ');

        /// <summary>
        /// 打印一行分隔线
        /// </summary>
        public abstract void PrintDivisionString();

        /// <summary>
        /// 打印一行空白
        /// </summary>
        public abstract void PrintBlankLine();

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="imgPath">图片地址</param>
        /// <param name="imageParam">图片参数</param>
        public abstract void PrintImage(string imgPath, PrintImageParam imageParam);

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="imgPath">图片地址</param>
        /// <param name="imageParam">图片参数</param>
        public abstract void PrintImage(Image image, PrintImageParam imageParam);

        #endregion

        //判断是否能够打印
        public virtual bool CheckIsPrint()
        {
            // Returns true unconditionally here; the status checks below likewise return an empty
            // string.
            return true;
        }

        public virtual string CheckPrinter()
        {
            return string.Empty;
        }

        public virtual string CheckPrinterStatus()
        {
            return string.Empty;
        }

        public virtual string CheckPrinterOfflineStatus()
        {
            return string.Empty;
        }

        public virtual string CheckPrinterErrorStatus()
        {
            return string.Empty;
        }

        public virtual string CheckPrinterPaperStatus()
        {
            return string.Empty;
        }

        //以字节为单位，当超出行允许打印范围时换行
        public virtual void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            // Null or empty text is neither printed nor logged.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            var bytes = _encoding.GetBytes(text);
            // The width needed is the byte count scaled by fontWith. For example "合计" is 4 bytes
            // and needs 8 at width 2, so with fewer than 8 bytes left a blank line is printed
            // first.
            if (_bytesOfLeft < bytes.Length * fontWith)
            {
                PrintBlankLine();
            }

            // An empty or whitespace diyFont selects the plain Print path.
            if (string.IsNullOrWhiteSpace(diyFont))
            {
                Print(text, fontWith, fontHeigh, isBold, newLine);
            }
            else
            {
                PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
            }

            // The log copy is split every _bytesOfLeft bytes regardless of fontWith, and each
            // piece is logged as its own left-aligned line.
            var list = BlockByte(text, _bytesOfLeft);
            foreach (var line in list)
            {
                DebugWrite(line, 0, -1, true);
            }
        }

        /// <summary>
        /// 用"-"填充一行
        /// </summary>
        /// <returns></returns>
        public virtual string ToDivisionString()
        {
            // Nothing is printed here except a blank line that moves off a partly used line. The
            // caller prints the returned string, for example 32 dashes for a 32-byte line.
            if (_bytesOfLeft != _bytesOfLine)
            {
                this.PrintBlankLine();
            }
            var divisionStr = new StringBuilder("");
            for (var i = 0; i < _bytesOfLine; i++)
            {
                divisionStr.Append("-");
            }
            return divisionStr.ToString();
        }

        /// <summary>
        /// 用"-"填充一行
        /// </summary>
        /// <returns></returns>
        public virtual string ToDivisionNoLineString(int byteOfLeft)
        {          
            var divisionStr = new StringBuilder("");
            // Produces _bytesOfLine - byteOfLeft dashes, for example 32 - 10 gives 22; a zero or
            // negative difference gives an empty string.
            for (var i = 0; i < _bytesOfLine - byteOfLeft; i++)
            {
                divisionStr.Append("-");
            }
            return divisionStr.ToString();
        }

        /// <summary>
        ///打印几行空白行
        /// </summary>
        /// <param name="num"></param>
        public virtual void PrintBlankSpace(int num = 1)
        {
            // Sends num spaces through Print without a line break; a num of 0 or less sends an
            // empty string.
            var divisionStr = new StringBuilder("");
            for (var i = 0; i < num; i++)
            {
                divisionStr.Append(" ");
            }
            Print(divisionStr.ToString());
        }

        //打印文档
        public virtual void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            // Only WIN-type printers with a configured name are handled; every other case returns
            // silently. The current margins are copied into a new DocumentChannel on each call.
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.WIN || string.IsNullOrEmpty(_InitParam.PrinterName))
            { return; }

            var channel =new DocumentChannel() {  
                LeftMargin = m_leftmargin, 
                TopMargin =m_topmargin
            };
            channel.PrintOut(_InitParam.PrinterName, listPrint, size);
        }

        #region 辅助功能函数

        //将传入的text对齐
        public virtual string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
        {
            // The width counted for padding is the byte count times fontWith. For example "AB" at
            // width 2 counts 4, so a 10-byte column with layout 1 puts six fill bytes in front.
            int textBytes = _encoding.GetBytes(sendData).Length * fontWith;
            return _encoding.GetString(TextLayout(_encoding.GetBytes(sendData), textBytes, columnWidth, layout, fitChar));
        }

        //当超出行允许打印范围时换行
        public virtual List<string> BlockByte(string _oriString, int _byteLength)
        {
            List<string> list = new List<string>();

            try
            {
                if (string.IsNullOrEmpty(_oriString))
                {
                    return list;
                }

                // At most ten lines are produced, and any text beyond them is dropped. Each pass
                // takes the longest prefix of at most _byteLength bytes and continues with the
                // rest. When _byteLength is below 1, GetLineString returns an empty string every
                // time, so the list ends up with ten empty strings.
                for (int i = 10; i > 0; i--)
                {
                    string lineStr = GetLineString(_oriString, _byteLength);
                    list.Add(lineStr);

                    if (lineStr == _oriString)
                    {
                        break;
                    }
                    _oriString = _oriString.Substring(lineStr.Length);
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the lines gathered so far are returned.
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.BlockByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.DEBUG);
            }

            return list;
        }

        /// <summary>
        /// 得到首行文本
        /// </summary>
        /// <param name="bytesOfLine"></param>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <returns></returns>
        protected virtual string GetFirstLineString(int bytesOfLine, string text, int fontWith = 1)
        {
            if (string.IsNullOrEmpty(text)) return "";
            // Integer division turns the byte budget into enlarged characters: 32 bytes at width 2
            // leaves 16. A fontWith of 0 throws DivideByZeroException.
            bytesOfLine = bytesOfLine / fontWith;
            if (bytesOfLine < 1) return "";
            var bs = _encoding.GetBytes(text);
            if (bs.Length <= bytesOfLine)
            {
                return text;
            }
            var ps = new byte[bytesOfLine];
            Array.Copy(bs, ps, bytesOfLine);
            var ctrStr = _encoding.GetString(ps);

            // If the byte cut split a two-byte character, the decoded result no longer prefixes
            // the text, so its last character is removed. For example "A中" cut at 2 bytes decodes
            // "A" plus a broken character and becomes "A".
            if (!text.StartsWith(ctrStr))
            {
                ctrStr = ctrStr.Substring(0, ctrStr.Length - 1);
            }
            return ctrStr;
        }

        protected virtual byte[] BytesAddBytes(byte[] head, byte[] tail)
        {
            // When one part is null, the other array itself is returned rather than a copy.
            if (head == null)
            {
                return tail;
            }
            if (tail == null)
            {
                return head;
            }
            // When both arrays start with the same two command bytes and the first has a third
            // byte, the third bytes are added together instead of concatenated. This lets repeated
            // size commands in TextFont accumulate into one command, and it modifies tail in
            // place.
            if (head.Length > 2
                && tail.Length >= head.Length
                && head[0] == tail[0]
                && head[1] == tail[1])
            {
                // For example head {x, y, 1} and tail {x, y, 16, ...} leave tail[2] at 17; the
                // byte sum wraps past 255.
                tail[2] += head[2];
                return tail;
            }
            else
            {
                var resultByte = new byte[head.Length + tail.Length];
                head.CopyTo(resultByte, 0);
                tail.CopyTo(resultByte, head.Length);
                return resultByte;
            }
        }

        protected virtual byte[] BytesAddSpace(int pNum, byte[] data, char fitChar = ' ')
        {
            // Only the first encoded byte of fitChar is used, with 32 (ASCII space) when encoding
            // yields nothing. This overload puts the pNum fill bytes before data.
            byte[] space = _encoding.GetBytes(new List<char>() { fitChar }.ToArray<char>());
            var resultByte = new byte[data.Length + pNum];

            for (var i = 0; i < pNum; i++)
            {
                if (space != null && space.Count() > 0)
                {
                    resultByte[i] = space[0];
                }
                else
                {
                    resultByte[i] = 32;
                }
            }

            data.CopyTo(resultByte, pNum);
            return resultByte;
        }

        /// <summary>
        /// This overload appends bNum fill bytes after data, writing them from the end backwards.
        /// </summary>
        protected virtual byte[] BytesAddSpace(byte[] data, int bNum, char fitChar = ' ')
        {
            byte[] space = _encoding.GetBytes(new List<char>() { fitChar }.ToArray<char>());
            var resultByte = new byte[data.Length + bNum];

            data.CopyTo(resultByte, 0);
            for (var i = 0; i < bNum; i++)
            {
                if (space != null && space.Count() > 0)
                {
                    resultByte[resultByte.Length - 1 - i] = space[0];
                }
                else
                {
                    resultByte[resultByte.Length - 1 - i] = 32;
                }
            }
            return resultByte;
        }

        //只用来左对齐,右对齐,居中，不用做其他用处
        protected virtual byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout, char fitChar = ' ')
        {
            // When need is zero or negative, data comes back unchanged, so over-long text is never
            // truncated here. When centring, the odd byte goes to the right: a need of 5 gives 2
            // before and 3 after.
            int need = columnWidth - textBytes;

            if (need <= 0)
            {
                return sendData;
            }

            if (layout > 0)//向右对齐
            {
                sendData = BytesAddSpace(need, sendData, fitChar);
            }
            else if (layout < 0)//向左对齐
            {
                sendData = BytesAddSpace(sendData, need, fitChar);
            }
            else//居中
            {
                int left = need / 2;
                int right = need - left;
                sendData = BytesAddSpace(left, sendData, fitChar);
                sendData = BytesAddSpace(sendData, right, fitChar);
            }
            return sendData;
        }

        //处理字体
        protected virtual byte[] TextFont(byte[] sendData, int fontWith, int fontHeigh, bool isBold)
        {
            // Each width step past 1 prepends the command again. When the command has a third byte
            // and shares its first two bytes with the current start of the data, BytesAddBytes
            // adds the third bytes instead of concatenating. So fontWith 3 yields one width
            // command with its third byte doubled.
            for (var i = 1; i < fontWith; i++)
            {
                sendData = BytesAddBytes(_printCmdParam.FontDoubleWidthCmd, sendData);
            }

            for (var i = 1; i < fontHeigh; i++)
            {
                sendData = BytesAddBytes(_printCmdParam.FontDoubleHeightCmd, sendData);
            }

            // Every prefix goes in front, so the final order is: row-height command (mode "1"),
            // bold, height, width, then the text.
            if (isBold)
            {
                sendData = BytesAddBytes(_printCmdParam.FontBoldCmd, sendData);
            }
            // fontHeigh above 1 picks the larger row-height command; mode "2" appends it after the
            // text instead of prepending it.
            if (this.m_printerDriverChannelRowHeight == "1")
            {
                if (fontHeigh > 1)
                {
                    sendData = BytesAddBytes(_printCmdParam.WrapWidthbigCmd, sendData);
                }
                else
                {
                    sendData = BytesAddBytes(_printCmdParam.WrapWidthsmallCmd, sendData);
                }
            }
            else if (this.m_printerDriverChannelRowHeight == "2")
            {
                if (fontHeigh > 1)
                {
                    sendData = BytesAddBytes(sendData, _printCmdParam.WrapWidthbigCmd);
                }
                else
                {
                    sendData = BytesAddBytes(sendData, _printCmdParam.WrapWidthsmallCmd);
                }
            }

            // Reset commands follow the text so that later output returns to normal size and
            // weight.
            if (fontWith > 1 || fontHeigh > 1)
            {
                //恢复正常大小
                sendData = BytesAddBytes(sendData, _printCmdParam.FontSizeNormalCmd);
            }

            if (isBold)
            {
                //恢复正常粗细
                sendData = BytesAddBytes(sendData, _printCmdParam.FontBoldNormalCmd);
            }

            return sendData;
        }

        //得到特定数目的空格
        protected virtual string GetSpaceWithNum(int num)
        {
            var strTmp = new StringBuilder("");
            // The count is capped at one full line; zero or negative gives an empty string.
            if (num > _bytesOfLine)
            {
                num = _bytesOfLine;
            }
            while (num > 0)
            {
                strTmp.Append(" ");
                num--;
            }
            return strTmp.ToString();
        }

        protected virtual Font ToFontSize(int width, int height, bool isBold, string font)
        {
            return this.ToFontSize(font, width, height, isBold);
        }

        protected virtual Font ToFontSize(string fontFamily, int width, int height, bool isBold)
        {
            // Width 1 gives 11 pt for height 2 and 9 pt otherwise. Width 2 gives 14, 18 or 11 pt
            // for height 2, 3 or anything else. Widths 3 and 4 give 14 and 18 pt whatever the
            // height. Any other width gives 9 pt.
            switch (width)
            {
                case 1:
                    {
                        if (height == 2)
                        {
                            return new Font(fontFamily, 11, isBold ? FontStyle.Bold : FontStyle.Regular);
                        }
                        else
                        {
                            return new Font(fontFamily, 9, isBold ? FontStyle.Bold : FontStyle.Regular);
                        }

                    }
                case 2:
                    {
                        if (height == 2)
                        {
                            return new Font(fontFamily, 14, isBold ? FontStyle.Bold : FontStyle.Regular);
                        }
                        else if (height == 3)
                        {
                            return new Font(fontFamily, 18, isBold ? FontStyle.Bold : FontStyle.Regular);
                        }
                        else
                        {
                            return new Font(fontFamily, 11, isBold ? FontStyle.Bold : FontStyle.Regular);
                        }
                    }
                case 3:
                    {
                        return new Font(fontFamily, 14, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }

                case 4:
                    {
                        return new Font(fontFamily, 18, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
                default:
                    {
                        return new Font(fontFamily, 9, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
            }
        }

        protected virtual string MakeAlignCenter(string str, Font font)
        {
            // A null font falls back to a bold 9-point 黑体.
            if (font == null)
                font = new Font("黑体", 9.0F, System.Drawing.FontStyle.Bold);

            //根据字体计算出打印站的空间（点）
            Size sWin = TextRenderer.MeasureText(str, font);
            // Rendered pixel width divided by GB2312 byte count gives pixels per byte, and paper
            // pixels divided by that gives the bytes per line. For example 219 pixels at 6 pixels
            // per byte gives (int)(36.5 + 0.6) = 37.
            int slen = _encoding.GetByteCount(str);

            //每打印点占用的宽度（根据打印效果得到）
            double dWidth = sWin.Width / (double)slen;

            //每行能打印的点数
            var iPageWidth = (int)(PagePoints(_bytesOfLine) / dWidth + 0.6);

            // When the text fits, one byte is taken off the line width, plus three more for
            // 38-byte lines with fonts above 11 points. Half the spare bytes then go in front as
            // spaces: 37 becomes 36, and slen 20 gives 8 spaces.
            if (iPageWidth > slen)
            {
                iPageWidth--;
                if (_bytesOfLine == 38 && font.Size > 11)
                    iPageWidth -= 3;

                str = "".PadLeft((iPageWidth - slen) / 2) + str;//左边补齐空格
            }
            else //单行打不了，则折行打印
            {
                // Otherwise the text is cut into lines of iPageWidth bytes joined with CRLF. Only
                // the last line is centred, and that uses the width without the one-byte
                // reduction.
                var srcStr = str;
                var tarStr = "";
                var sb = new StringBuilder();
                do
                {
                    tarStr = CutString(srcStr, 0, iPageWidth);
                    sb.Append(tarStr + "\r\n");
                    var n1 = _encoding.GetByteCount(tarStr);
                    // The remainder starts at the cut's character index, and its byte count is
                    // passed as the length, which CutString converts back into characters.
                    srcStr = CutString(srcStr, tarStr.Length, slen - n1);
                    slen = _encoding.GetByteCount(srcStr);
                } while (slen > iPageWidth);//直到剩余内容能够在一行中打印完毕

                sb.Append("".PadLeft((iPageWidth - slen) / 2) + srcStr);//前补空格
                str = sb.ToString();
            }

            return str;
        }

        protected virtual string MakeAlignCenter(string str, Font font, char _fitChar = ' ')
        {
            if (font == null)
                font = new Font("黑体", 9.0F, System.Drawing.FontStyle.Bold);

            //根据字体计算出打印站的空间（点）
            Size sWin = TextRenderer.MeasureText(str, font);
            int slen = _encoding.GetByteCount(str);

            //每打印点占用的宽度（根据打印效果得到）
            double dWidth = sWin.Width / (double)slen;

            //每行能打印的点数
            var iPageWidth = (int)(PagePoints(_bytesOfLine) / dWidth + 0.6);

            if (iPageWidth > slen)
            {
                iPageWidth--;
                if (_bytesOfLine == 38 && font.Size > 11)
                    iPageWidth -= 3;

                // Both sides get the same floor of half the spare bytes, so 16 spare gives 8 and 8
                // while 15 gives 7 and 7, leaving the line one short.
                var leftNum = (iPageWidth - slen) / 2;
                str = "".PadLeft(leftNum,_fitChar) + str + "".PadLeft(leftNum, _fitChar);//两边补齐
            }
            else //单行打不了，则折行打印
            {
                var srcStr = str;
                var tarStr = "";
                var sb = new StringBuilder();
                do
                {
                    tarStr = CutString(srcStr, 0, iPageWidth);
                    sb.Append(tarStr + "\r\n");
                    var n1 = _encoding.GetByteCount(tarStr);
                    srcStr = CutString(srcStr, tarStr.Length, slen - n1);
                    slen = _encoding.GetByteCount(srcStr);
                } while (slen > iPageWidth);//直到剩余内容能够在一行中打印完毕

                var leftNum = (iPageWidth - slen) / 2;
                sb.Append("".PadLeft(leftNum, _fitChar) + srcStr + "".PadLeft(leftNum, _fitChar));//前后补齐
                str = sb.ToString();
            }

            return str;
        }

        /// <summary>
        /// 得到一行的像素宽度
        /// </summary>
        /// <returns>一行的像素宽度</returns>
        protected virtual double PagePoints(int width)
        {
            // Uses the screen's horizontal DPI from a desktop Graphics to turn millimetres into
            // pixels; at 96 DPI a 58 mm line is 96 × 58 / 25.4 ≈ 219 pixels.
            double dpix = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpix = g.DpiX; //横向分辨率
            }

            return dpix * GetWinPrinterSize(width) / 25.4;
        }

        /// <summary>
        /// 根据打印字节数得到实际长度
        /// </summary>
        /// <param name="bytesOfLine">打印字节数</param>
        /// <returns>实际长度(mm)</returns>
        protected virtual int GetWinPrinterSize(int bytesOfLine)
        {
            // Maps line width in bytes to paper width in millimetres; unlisted widths use 2 mm per
            // byte, so 38 bytes gives 76 mm.
            switch (bytesOfLine)
            {
                case 32:
                    return 58; //经过换算，应当是 57.6；
                case 40:
                    return 76; //经过换算，应当是 73.2；
                case 42:
                    return 80; //经过换算，应当是 78.4；
                default:
                    return bytesOfLine * 2;
            }
        }

        /// <summary>
        /// 根据字节位置剪切字符串
        /// </summary>
        /// <param name="str">待剪切的字符串</param>
        /// <param name="startIndex">开始位置</param>
        /// <param name="length">截取长度</param>
        /// <returns></returns>
        protected virtual string CutString(string str, int startIndex, int length)
        {
            // Each character above 128 counts as two bytes by lowering the loop bound, so the
            // substring spans about length bytes. For example "中文AB" with length 4 stops after 中
            // and 文. Running past the end of the string throws.
            int count = 0;
            for (count = 0; count < length; count++)
            {
                if (str[count + startIndex] > 128) length--;
            }
            return str.Substring(startIndex, count);
        }

        protected virtual string GetStringWithChar(string chr, int num)
        {
            // Repeats chr num times; zero or negative num gives an empty string.
            var sb = new StringBuilder("");
            while (num > 0)
            {
                sb.Append(chr);
                num--;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 记录打印内容
        /// </summary>
        /// <param name="text"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <param name="newLine"></param>
        protected virtual void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            if (m_savePrintContent == "0")
            {
                return;
            }
            // A width of 0 is treated as 100 bytes for log formatting.
            if (columnWidth == 0) columnWidth = 100;

            var list = BlockByte(text, columnWidth);
            // Text that splits into more than one block is logged line by line, followed by a line
            // of columnWidth spaces from CenterByte. Any pending m_debugStr is left untouched on
            // this path.
            if (list != null && list.Count > 1)
            {
                foreach (var line in list)
                {
                    GLog.Instance.WriteLog(line, GLogEnum.PrintDebug);
                }

                GLog.Instance.WriteLog(CenterByte("", columnWidth), GLogEnum.PrintDebug); //print LINE
                return;
            }

            // layout 0 centres, positive right-aligns and negative left-aligns, each padded or cut
            // to columnWidth bytes.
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

            // Without newLine the aligned text is held in m_debugStr, so several columns form one
            // log line. With newLine the pending text is prefixed and then cleared.
            if (newLine)
            {
                if (!string.IsNullOrEmpty(m_debugStr))
                {
                    GLog.Instance.WriteLog(this.m_debugStr + text, GLogEnum.PrintDebug);
                    m_debugStr = "";
                    return;
                }

                GLog.Instance.WriteLog(text, GLogEnum.PrintDebug);
            }
            else
            {
                m_debugStr += text;
            }
        }

        //测试打印得到结果
        protected virtual void DebugWrite(byte[] sendDate)
        {
            if (m_savePrintContent == "0")
            {
                return;
            }

            try
            {
                // Command bytes in sendDate are decoded together with the text, so they appear in
                // the log line as characters.
                string printLog = _encoding.GetString(sendDate);
                GLog.Instance.WriteLog(printLog, GLogEnum.PrintDebug);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("DebugWrite:" + ex.Message, GLogEnum.DEBUG);
            }
        }

        //当_oriString的字节少于_byteLength，在_oriString右边填_fitChar使得byte数等于_byteLength
        //当_oriString的字节不少于_byteLength，截取_oriString的左边_byteLength个字节
        protected virtual string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            var ByteArray = _encoding.GetBytes(_oriString);
            var strTemp = new StringBuilder();

            try
            {
                // Truncation keeps the first _byteLength bytes and drops the last decoded char
                // only when the cut split a character.
                if (_byteLength <= ByteArray.Length) //取左边
                {
                    var Destination = new byte[_byteLength];
                    Array.Copy(ByteArray, Destination, _byteLength);
                    string TempString = _encoding.GetString(Destination);
                    if (!_oriString.StartsWith(TempString))
                    {
                        TempString = TempString.Substring(0, TempString.Length - 1); //去掉非法字符
                    }
                    strTemp.Append(TempString);
                }
                else //填补
                {
                    // Padding appends one fitChar per missing byte, so "AB" padded to 5 bytes
                    // gains three.
                    strTemp.Append(_oriString);
                    for (int i = 0, result = _byteLength - ByteArray.Length; i < result; i++)
                    {
                        strTemp.Append(_fitChar);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and whatever was built so far, possibly empty, is returned.
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.DEBUG);
            }

            return strTemp.ToString();
        }

        //当_oriString的字节少于_byteLength，在_oriString左边填_fitChar使得byte数等于_byteLength
        //当_oriString的字节大于_byteLength，截取_oriString的右边_byteLength个字符
        protected virtual string RightByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            var ByteArray = _encoding.GetBytes(_oriString);
            var strTemp = new StringBuilder();

            try
            {
                if (_byteLength <= ByteArray.Length) //取右边
                {
                    var Destination = new byte[_byteLength];
                    // The last _byteLength bytes are decoded. If the cut split a two-byte
                    // character, the decoded text no longer ends the original, so its first
                    // character is removed.
                    Array.Copy(ByteArray, ByteArray.Length - _byteLength, Destination, 0, _byteLength);
                    string TempString = _encoding.GetString(Destination);
                    if (!_oriString.EndsWith(TempString))
                    {
                        TempString = TempString.Substring(1); //去掉非法字符
                    }
                    strTemp.Append(TempString);
                }
                else //填补
                {
                    for (int i = 0, result = _byteLength - ByteArray.Length; i < result; i++)
                    {
                        strTemp.Append(_fitChar);
                    }
                    strTemp.Append(_oriString);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.DEBUG);
            }

            return strTemp.ToString();
        }

        //当_oriString的字节少于_byteLength，在_oriString两边填_fitChar使得byte数等于_byteLength
        //当_oriString的字节大于_byteLength，截取_oriString的中间_byteLength个字符
        protected virtual string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            var ByteArray = _encoding.GetBytes(_oriString);
            var strTemp = new StringBuilder();

            try
            {
                if (_byteLength == 0)
                {
                    strTemp.Append("_oriString");
                }
                else if (_byteLength < ByteArray.Length) //取中间
                {
                    // Truncation copies the middle bytes, starting at half the excess, and then
                    // removes the last decoded character in every case. For example "ABCDEF" cut
                    // to 4 bytes copies BCDE and returns "BCD".
                    int plus = (ByteArray.Length - _byteLength) / 2;

                    var Destination = new byte[_byteLength];
                    Array.Copy(ByteArray, plus, Destination, 0, _byteLength);
                    string TempString = _encoding.GetString(Destination);
                    TempString = TempString.Substring(0, TempString.Length - 1); //去掉非法字符
                    strTemp.Append(TempString);
                }
                else //填补
                {
                    // Half the missing bytes go before the text and the rest after; "AB" padded to
                    // 7 bytes gets 2 before and 3 after.
                    int plus = (_byteLength - ByteArray.Length) / 2;

                    for (int i = 0; i < plus; i++)
                    {
                        strTemp.Append(_fitChar);
                    }

                    strTemp.Append(_oriString);

                    for (int i = 0, result = _byteLength - plus - ByteArray.Length; i < result; i++)
                    {
                        strTemp.Append(_fitChar);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.CenterByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), ex.Message), GLogEnum.DEBUG);
            }

            return strTemp.ToString();
        }

        /// <summary>
        /// 得到一行内容，which byte bytesOfLine
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_bytesOfLine"></param>
        /// <returns></returns>
        protected virtual string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            // Same byte-limited prefix rule as GetFirstLineString. BlockByte relies on getting the
            // whole text back when it fits, which is what ends its loop.
            if (string.IsNullOrEmpty(_text)) return "";
            _bytesOfLine = _bytesOfLine / fontWith;
            if (_bytesOfLine < 1) return "";

            var bs = _encoding.GetBytes(_text);
            if (bs.Length <= _bytesOfLine)
            {
                return _text;
            }
            var ps = new byte[_bytesOfLine];
            Array.Copy(bs, ps, _bytesOfLine);
            var ctrStr = _encoding.GetString(ps);
            if (!_text.StartsWith(ctrStr))
            {
                ctrStr = ctrStr.Substring(0, ctrStr.Length - 1);
            }
            return ctrStr;
        }

        /// <summary>
        /// DocumentPrint copies both margins into every DocumentChannel it creates, so changes
        /// apply from the next call.
        /// </summary>
        public int TopMargin
        {
            get { return this.m_topmargin; }
            set { this.m_topmargin = value; }
        }

        public int LeftMargin
        {
            get { return this.m_leftmargin; }
            set { this.m_leftmargin = value; }
        }
        #endregion
    }
}
