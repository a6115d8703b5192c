/*
 * Lays out receipt text and images for a printer driven through the Windows print system,
 * buffering every line and image as a PrintOutContentLable and handing the whole batch to
 * WinPrinter in ClosePrinter. Text calls funnel into a ColumnPrint variant, which picks a font and
 * narrows the width when the init parameter's PrinterNew flag is off. WinPrintText then splits the
 * text into lines, GetWinPrintStringByFont wraps or pads each line to a width scaled by the font's
 * dash width, and PrintOutText appends the resulting labels. Images are appended directly, while
 * DocumentPrint prints a caller-supplied list at once through DocumentChannel and leaves the
 * buffer alone.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Driver
{
    public class PrinterDriverDocument : PrinterDriverBase
    {
        /// <summary>
        /// win 方式打印
        /// </summary>
        private WinPrinter _winPrinter;

        /// <summary>
        /// Pending output in call order: each text line, wrapped piece or image becomes one label
        /// until ClosePrinter sends the list and clears it. GetPrintList returns this same list
        /// object, not a copy, so changes made through it change what ClosePrinter sends.
        /// </summary>
        private List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();

        /// <summary>
        /// _bytesOfLeft starts at the full line width; PrintTwoColumn measures against it, and
        /// PrintBlankLine resets it. A null encoding or command parameter keeps whatever value
        /// _encoding or _printCmdParam already holds.
        /// </summary>
        public PrinterDriverDocument(Param.ChannelInitParam initParam, int bytesOfLine, Encoding encoding = null, Param.PrintCmdParam printCmdParam = null)
        {
            _InitParam = initParam;
            _bytesOfLine = bytesOfLine;
            _bytesOfLeft = bytesOfLine;
            _encoding = encoding != null ? encoding : _encoding;
            _printCmdParam = printCmdParam != null ? printCmdParam : _printCmdParam;
            _winPrinter = new WinPrinter();
            _bytesOfLine = bytesOfLine;
        }

        #region 打印机

        /// <summary>
        /// 打开打印机
        /// </summary>
        public override void OpenPrinter()
        {
            // Only makes sure a WinPrinter instance exists; nothing is sent here.
            OpenWinPrinter();
        }

        /// <summary>
        /// 关闭打印机通道
        /// </summary>
        public override void ClosePrinter()
        {
            // The batch is always marked PrinterNew = true, whatever the init parameter says.
            // Clear must come after PrintOut, because content.ListPrint is the buffer list itself.
            PrintOutContent content = new PrintOutContent();
            content.PrinterName = _InitParam.PrinterName;
            content.PrinterNew = true;
            content.ListPrint = listPrinterOut;
            _winPrinter.PrintOut(content);
            listPrinterOut.Clear();
        }

        public List<PrintOutContentLable> GetPrintList()
        {
            return listPrinterOut;
        }
        #endregion

        #region 基本指令

        /// <summary>
        /// Beep, paper cut and cash drawer have no action on this path and are left empty.
        /// </summary>
        public override void PrintBeep()
        {
        }

        public override void CutPaper()
        {
        }

        /// <summary>
        /// 弹出钱箱
        /// </summary>
        public override void OpenCashBox()
        {
        }
        #endregion

        #region 格式打印

        /// <summary>
        /// Always left aligned and always ends the line: the newLine argument is ignored and true
        /// is passed instead.
        /// </summary>
        public override void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
        }

        public override void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
        }

        /// <summary>
        /// The joined text is printed as one line when the first-line piece that GetFirstLineString
        /// returns for the remaining width _bytesOfLeft holds all of it. Otherwise text1 and text2
        /// each get a line of their own.
        /// </summary>
        public override void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            string text = text1 + text2;
            string firstLineString = GetFirstLineString(_bytesOfLeft, text, fontWith);
            if (firstLineString.Length < text.Length || (fontWith + fontHeigh == 3 && firstLineString.Length < text.Length * 14 / 18))
            {
                // "fontWith = 1" inside an argument list is an assignment expression. Every call
                // here therefore passes size 1 by 1 and left layout, whatever the caller gave.
                PrintLine(text1, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                PrintLine(text2, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
            else
            {
                PrintLine(text, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
        }

        /// <summary>
        /// Same one-line-or-two decision as PrintTwoColumn, with each line drawn in diyFont.
        /// </summary>
        public override void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            string text = text1 + text2;
            string firstLineString = GetFirstLineString(_bytesOfLeft, text, fontWith);
            if (firstLineString.Length < text.Length || (fontWith + fontHeigh == 3 && firstLineString.Length < text.Length * 14 / 18))
            {
                PrintLineForDiyFont(text1, diyFont, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
                PrintLineForDiyFont(text2, diyFont, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
            else
            {
                PrintLineForDiyFont(text, diyFont, fontWith = 1, fontHeigh = 1, isBold, layout = -1);
            }
        }

        /// <summary>
        /// The column is the full line width, so text longer than one line is wrapped by
        /// GetWinPrintStringByFont.
        /// </summary>
        public override void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
        }

        public override void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
        }

        /// <summary>
        /// 列打印
        /// 1、将text内换行替换，根据对应合适的规则
        /// 2、string转换byte流，根据newLine判断是否最后一个byte数组需要换行
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="columnWidth">
        /// 宽度单位：字符数
        /// 当所有"文字长度字节数 小于 width",只有单行的，多行打印已占用全行
        /// </param>
        /// <param name="layout">
        /// 对齐方式，-1：左对齐/1：右对齐/0：居中
        /// </param>
        /// <param name="newLine">是否换行</param>
        public override void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // 判断序列化打印类型 win
            Font font = ToFontSize(fontWith, fontHeigh, isBold, SysEnvironment.ReceiptFont);
            // Printers without PrinterNew get five sixths of the requested width. For example, 48
            // becomes (int)(48 * 0.8333…) = 40.
            if (!_InitParam.PrinterNew)
            {
                double width_rate = 1 - 1.0 / 6;
                columnWidth = (int)(columnWidth * width_rate);
            }
            // Trimming happens before layout, and null text stays null, so WinPrintText returns
            // without output. DebugWrite still receives the untrimmed text.
            WinPrintText(text?.Trim(), layout, columnWidth, newLine, font, fitChar);
            DebugWrite(text, columnWidth, layout, newLine);
        }

        /// <summary>
        /// 自定义字体
        /// </summary>
        /// <param name="text"></param>
        /// <param name="diyFont"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        /// <param name="fitChar"></param>
        public override void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // 判断序列化打印类型 win
            Font font = ToFontSize(fontWith, fontHeigh, isBold, diyFont);
            // Same five-sixths narrowing as ColumnPrint for printers without PrinterNew.
            if (!_InitParam.PrinterNew)
            {
                double width_rate = 1 - 1.0 / 6;
                columnWidth = (int)(columnWidth * width_rate);
            }
            WinPrintText(text?.Trim(), layout, columnWidth, newLine, font, fitChar);
            DebugWrite(text, columnWidth, layout, newLine);
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontFamily"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        /// <param name="fitChar"></param>
        public override void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false,
            int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            Font font = ToFontSize(fontFamily, fontWith, fontHeigh, isBold);
            // Same width rule as the other overloads; only the font comes from fontFamily.
            if (!_InitParam.PrinterNew)
            {
                double width_rate = 1 - 1.0 / 6;
                columnWidth = (int)(columnWidth * width_rate);
            }
            WinPrintText(text?.Trim(), layout, columnWidth, newLine, font, fitChar);
            DebugWrite(text, columnWidth, layout, newLine);
        }
        #endregion

        #region 文档打印(其他)

        /// <summary>
        /// win打印出纸：“一分割”的横线
        /// </summary>
        public override void PrintDivisionString()
        {
            //字体大小
            Font FontFat = new Font(Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont, 9f);
            // The dash line goes straight to SendLineText in a fixed 9-point receipt font, so it
            // skips the font-scaled wrapping and padding of GetWinPrintStringByFont.
            SendLineText(GetStringWithChar("-", _bytesOfLine), true, FontFat, _bytesOfLine);
        }

        /// <summary>
        /// win打印出纸：“不换行的分割”
        /// </summary>
        /// <returns></returns>
        public override string ToDivisionNoLineString(int byteOfLeft)
        {
            //字体大小
            Font FontFat = new Font(Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont, 9f);
            // The width is what remains after byteOfLeft. The dashes are written to the buffer as
            // a side effect, and the returned string is always empty.
            SendLineText(GetStringWithChar("-", _bytesOfLine - byteOfLeft), true, FontFat, _bytesOfLine - byteOfLeft);
            return "";
        }

        /// <summary>
        /// win打印出纸：“空白行”
        /// </summary>
        /// <returns></returns>
        public override void PrintBlankLine()
        {
            //字体大小
            Font FontFat = new Font(Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont, 9f);
            SendLineText(GetStringWithChar("", _bytesOfLine), true, FontFat, _bytesOfLine);
            // A blank line starts a fresh line, so the remaining width goes back to the full line.
            _bytesOfLeft = _bytesOfLine;
        }

        /// <summary>
        /// win 打印机打印图片
        /// </summary>
        /// <param name="imgPath"></param>
        public override void PrintImage(string imgPath, Param.PrintImageParam imageParam)
        {
            // Without init parameters, a printer name or a path, the call returns without adding
            // anything or reporting it.
            if (_InitParam == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(_InitParam.PrinterName) || string.IsNullOrEmpty(imgPath))
            {
                return;
            }
            // For this label, Text carries the image file path, not printable text, and no font is
            // set.
            PrintOutContentLable lable = new PrintOutContentLable()
            {
                IsImage = true,
                Text = imgPath,
                ImageWidthRate = imageParam.WidthRate,//图片大小比例
                ImageHeightRate = imageParam.HeightRate//图片大小比例
            };

            listPrinterOut.Add(lable);
        }

        public override void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            if (_InitParam == null)
            {
                return;
            }
            // Only WIN-type printers with a name are handled; any other type returns silently.
            if (_InitParam.PrinterType != Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum.WIN
                || string.IsNullOrEmpty(_InitParam.PrinterName))
            {
                return;
            }
            // A new channel is created for each call, with margins from the base fields. listPrint
            // is printed directly and listPrinterOut is neither read nor cleared.
            DocumentChannel documentChannel = new DocumentChannel();
            documentChannel.LeftMargin = m_leftmargin;
            documentChannel.TopMargin = m_topmargin;
            documentChannel.PrintOut(_InitParam.PrinterName, listPrint, size);
        }
        #endregion

        #region 私有方法

        protected void OpenWinPrinter()
        {
            try
            {
                if (_winPrinter == null)
                {
                    _winPrinter = new WinPrinter();
                }
            }
            catch (Exception ex)
            {
                // Callers see a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// win系统打印文档
        /// </summary>
        /// <param name="text"></param>
        /// <param name="layout"></param>
        /// <param name="columnWidth"></param>
        /// <param name="newLine"></param>
        /// <param name="font"></param>
        /// <param name="fitChar"></param>
        protected void WinPrintText(string text, int layout, int columnWidth, bool newLine, Font font, char fitChar = ' ')
        {
            if (text == null)
            {
                return;
            }
            // Every segment except the last ends its line; the last one follows the caller's
            // newLine. For example, "A\nB" with newLine false gives "A" with a break, then "B"
            // without one.
            string[] lines = text.Split('\n');
            bool sendNewLine = true;
            for (int i = 0; i < lines.Length; i++)
            {
                if (i == lines.Length - 1)
                {
                    sendNewLine = newLine;
                }
                //小票控制公司名称打印位置
                if (layout == 0 & newLine == true && font.Size > 11 && !_InitParam.PrinterNew)
                {
                    // Large centered lines (font above 11 points, line break requested, printer
                    // without PrinterNew) are centered by MakeAlignCenter instead of the
                    // width-based padding below.
                    SendLineText(MakeAlignCenter(lines[i], font, fitChar), sendNewLine, font, columnWidth);
                }
                else
                {
                    SendLineText(GetWinPrintStringByFont(lines[i], layout, columnWidth, font, fitChar), sendNewLine, font, columnWidth);
                }
            }
        }

        /// <summary>
        /// 获取字体宽度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        protected string GetWinPrintStringByFont(string text, int layout, int width, Font font, char fitChar = ' ')
        {
            // On printers without PrinterNew, a request for exactly the full line loses two units
            // of width.
            if (width == _bytesOfLine && !_InitParam.PrinterNew)
            {
                width = width - 2;
            }
            string text_dash = "-";
            Font douFont = new Font(Evmetor.Client.WinApps.POS.Common.SysEnvironment.ReceiptFont, 9);
            // Widths are measured in millimetres on a screen Graphics from the desktop handle.
            // Both the Graphics and the temporary 9-point font are disposed right after measuring.
            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            graphics.PageUnit = GraphicsUnit.Millimeter;

            SizeF dashSize = graphics.MeasureString(text_dash, font);
            SizeF DoudashSize = graphics.MeasureString(text_dash, douFont);
            graphics.Dispose();
            douFont.Dispose();

            // Keeps the division below finite when the font measures a dash as zero wide.
            if (dashSize.Width == 0)
            {
                dashSize.Width = 1;
            }
            // The ratio of the 9-point dash width to the target font's dash width converts unit
            // counts into counts for this font. If the font's dash is twice as wide, the ratio is
            // 0.5, so width 40 gives calcWidth 20 and a 48-unit line gives bytesOfLine 24.
            float fDashWidth = DoudashSize.Width / dashSize.Width;
            int calcWidth = (int)(width * fDashWidth);
            int bytesOfLine = (int)(_bytesOfLine * fDashWidth);
            // Text whose encoded byte count reaches the scaled width is cut by BlockByte into
            // pieces of the scaled full-line width, not the column width. The pieces are then
            // joined with "\r\n" so PrintOutText emits one label per piece.
            if (_encoding.GetByteCount(text) >= calcWidth && calcWidth > 0)
            {
                List<string> textList = BlockByte(text, bytesOfLine);
                int textLastLen = _encoding.GetByteCount(textList.Last());
                text = string.Join("\r\n", textList);
                // When the last piece is still wider than the column, the extra "\r\n" makes that
                // piece end in '\r' too, so PrintOutText marks it as a full line. This also leaves
                // an empty final segment that takes the caller's line flag.
                if (textLastLen > calcWidth)
                {
                    text = text + "\r\n";
                }
            }
            else
            {
                //nuwei打印补齐剩余字符
                if (!_InitParam.PrinterNew)
                {
                    // On printers without PrinterNew, padding counts characters rather than
                    // encoded bytes, up to calcWidth, using fitChar.
                    if (layout < 0)
                    {
                        text = text.PadRight(calcWidth, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = text.PadLeft(calcWidth, fitChar);
                    }
                    else
                    {
                        // Centering puts half the gap on each side and drops an odd remainder. For
                        // example, calcWidth 20 and a 5-character text give 7 + 5 + 7 = 19
                        // characters.
                        int padLetfLength = (calcWidth - text.Length) / 2;
                        text = "".PadLeft(padLetfLength, fitChar) + text + "".PadLeft(padLetfLength, fitChar);
                    }
                }
                else
                { 
                    if (layout < 0)
                    {
                        // On PrinterNew printers, alignment is left to the base helpers, which are
                        // given the scaled width calcWidth and fitChar.
                        text = LeftByte(text, calcWidth, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = RightByte(text, calcWidth, fitChar);
                    }
                    else
                    {
                        text = CenterByte(text, calcWidth, fitChar);
                    }
                }
            }
            return text;
        }

        protected void SendLineText(string text, bool isline, Font font, int textWidth)
        {
            SendLineText(text, 0, isline, font, textWidth);
        }

        /// <summary>
        /// SendLineText
        /// UTF-8 string转换为 System.Text.Encoding格式语言类型
        /// 换行符号：（换行 \n）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textType">0:文本；1：图片</param>
        /// <param name="isline"></param>
        protected void SendLineText(string text, int textType, bool isline, Font font, int textWidth)
        {
            // textType 0 is text and 1 is image; the four-argument overload above always sends 0.
            PrintOutText(_encoding, text, textType, font, isline, textWidth);
        }

        /// <summary>
        /// 文本未换行输出
        /// </summary>
        /// <param name="text"></param>
        /// <param name="type"></param>
        /// <param name="isline"></param>
        protected void PrintOutText(Encoding encoding, string text, int type, Font font, bool isline, int textWidth)
        {
            // Null or empty text adds no label, so calls that produce nothing leave no entry in
            // the buffer.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // An image label stores the given string in Text and has no font.
            if (type == 1)
            {
                PrintOutContentLable lable = new PrintOutContentLable()
                {
                    Text = text,
                    IsImage = true,
                    IsOneLine = isline,
                    TextWidth = textWidth,
                };
                listPrinterOut.Add(lable);
                return;
            }
            // Text with line breaks, such as the "\r\n"-joined pieces from
            // GetWinPrintStringByFont, becomes one label per segment, all in the same font and
            // width.
            string[] arryText = text.Split('\n');
            if (arryText.Length > 1)
            {
                foreach (string s in arryText)
                {
                    PrintOutContentLable lable = new PrintOutContentLable()
                    {
                        Text = s,
                        ContentFont = font,
                        IsOneLine = isline,
                        TextWidth = textWidth,
                    };
                    // A segment still ending in '\r' came from a "\r\n" break, so it is forced to
                    // be a full line whatever isline says.
                    if (s.EndsWith("\r"))
                    {
                        lable.IsOneLine = true;
                    }
                    listPrinterOut.Add(lable);
                }
                return;
            }
            PrintOutContentLable outContent = new PrintOutContentLable()
            {
                Text = text,
                ContentFont = font,
                IsOneLine = isline,
                TextWidth = textWidth,
            };
            listPrinterOut.Add(outContent);

        }

        /// <summary>
        /// win 打印机打印图片
        /// </summary>
        /// <param name="image"></param>
        public override void PrintImage(System.Drawing.Image image, Param.PrintImageParam imageParam)
        {
            // Same silent checks as the path overload. The label keeps the Image reference, and
            // the image is passed to WinPrinter only when ClosePrinter runs.
            if (_InitParam == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(_InitParam.PrinterName) || image == null)
            {
                return;
            }
            PrintOutContentLable lable = new PrintOutContentLable()
            {
                IsImage = true,
                Image = image,
                ImageWidthRate = imageParam.WidthRate,//图片大小比例
                ImageHeightRate = imageParam.HeightRate//图片大小比例
            };
            listPrinterOut.Add(lable);
        }
        #endregion
    }
}
