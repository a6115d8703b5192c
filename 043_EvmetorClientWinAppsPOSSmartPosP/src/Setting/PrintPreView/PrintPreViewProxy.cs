/*
 * Stands in for a receipt printer so output can be previewed: every text, separator, blank-line
 * and image call is turned into PrintOutContentLable entries in listPrinterOut instead of being
 * sent to a device. Text calls funnel through ColumnPrint into WinPrintText, which pads or wraps
 * each line (by measured font width in GetWinPrintStringByFont, or by pixel centring in
 * MakeAlignCenter) and hands it to SendLineText and PrintOutText, which append the entries. All
 * width arithmetic counts bytes in the configured encoding, so a two-byte character takes two
 * columns. ClosePrinter must run after the output calls, because it copies the collected entries
 * into the PrintContentData given to the constructor. Beep, paper cut and cash drawer calls only
 * play a sound.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView
{
    /// <summary>
    /// 打印预览对象
    /// </summary>
    public class PrintPreViewProxy : IPrinterDriver
    {
        /// <summary>
        /// Margins are read only by DocumentPrint, which passes them to the DocumentChannel; the
        /// preview list ignores them.
        /// </summary>
        private int m_topmargin;
        private int m_leftmargin;
        /// <summary>
        /// Receives the preview blocks in ClosePrinter, so it must be non-null before that call.
        /// </summary>
        PrintContentData m_printContentData = null;
        PrintLineData m_lineData = null;
        /// <summary>
        /// Scratch reference for ClosePrinter; a new PrintBlockData is made for every entry, so the
        /// blocks added to ListPrint are separate objects.
        /// </summary>
        PrintBlockData m_block = null;

        private readonly IPrintChannel _printChannel;
        private readonly ChannelInitParam _InitParam;

        /// <summary>
        /// Used for every byte count and byte cut in this class; the constructor replaces it when
        /// an encoding is passed.
        /// </summary>
        private readonly Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// Line width in encoded bytes; the constructor always overwrites this default with its
        /// bytesOfLine argument.
        /// </summary>
        private readonly int _bytesOfLine = 32;
        /// <summary>
        /// Starts equal to the line width and is set back to it by PrintBlankLine; PrintTwoColumn,
        /// BlockPrint and ToDivisionString compare text or the line width against it.
        /// </summary>
        private int _bytesOfLeft = 32;
        private readonly PrintCmdParam _printCmdParam = new PrintCmdParam();
        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.EquipmentOutPut.WinPrinter _winPrinter;

        /// <summary>
        /// A null encoding or printCmdParam keeps the field defaults. initParam is not null-checked
        /// here; the image and DocumentPrint calls test it for null, but every ColumnPrint overload
        /// reads PrinterNew from it and throws a NullReferenceException if it is null.
        /// </summary>
        public PrintPreViewProxy(ChannelInitParam initParam, int bytesOfLine, PrintContentData data, Encoding encoding = null,
            PrintCmdParam printCmdParam = null)
        {
            _InitParam = initParam;
            _bytesOfLine = bytesOfLine;
            _bytesOfLeft = bytesOfLine;
            _encoding = encoding != null ? encoding : _encoding;
            _printCmdParam = printCmdParam != null ? printCmdParam : _printCmdParam;
            m_printContentData = data;
        }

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

        /// <summary>
        /// 获取已打印的内容
        /// </summary>
        protected List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();

        /// <summary>
        /// Read once when the object is created; DebugWrite checks it before logging anything.
        /// </summary>
        readonly EasyConfig.Model.Config m_config = EasyConfig.EasyConfigCy.Instance.Config;

        /// <summary>
        /// Holds DebugWrite text passed without a line break until the next call that ends a line.
        /// </summary>
        private string m_debugStr = "";

        /// <summary>
        /// Nothing needs opening because output only goes into listPrinterOut.
        /// </summary>
        public void OpenPrinter()
        {

        }

        /// <summary>
        /// Maps each collected entry to a PrintBlockData (TextWidth becomes BlockWidth, IsOneLine
        /// becomes NewLine). The list is not cleared, so a second call appends every entry again.
        /// The image width and height rates are not copied.
        /// </summary>
        public void ClosePrinter()
        {
            m_lineData = new PrintLineData();
            foreach (PrintOutContentLable printBlock in listPrinterOut)
            {
                m_block = new PrintBlockData();
                m_block.Text = printBlock.Text;
                m_block.BlockWidth = printBlock.TextWidth;
                m_block.Font = printBlock.ContentFont;
                m_block.NewLine = printBlock.IsOneLine;
                m_block.IsImage = printBlock.IsImage;
                m_block.Image = printBlock.Image;
                m_printContentData.ListPrint.Add(m_block);
            }
        }
        /// <summary>
        /// 获取打印列表
        /// </summary>
        /// <returns></returns>
        public List<PrintOutContentLable> GetPrintList()
        {
            return null;
        }

        /// <summary>
        /// 打印提示音
        /// </summary>
        public void PrintBeep()
        {
            // A sound stands in for the printer beep; nothing is added to the preview list.
            SysTool.playSound(1, "滴、滴、滴,打印完成");
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public void CutPaper()
        {
            // Only plays a sound; the preview gets no cut mark.
            SysTool.playSound(1, "切纸");
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            // Only plays a sound; no entry is added.
            SysTool.playSound(1, "开钱箱");
        }

        /// <summary>
        /// 检测打印机是否连接
        /// </summary>
        /// <returns></returns>
        public bool CheckIsPrint()
        {
            // Always reports a connected printer, since no device is involved.
            return true;
        }

        public string CheckPrinterState()
        {
            // An empty string is returned as the state for every call.
            return string.Empty;
        }

        /// <summary>
        /// 打印文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="newLine"></param>
        public void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            // The newLine argument is not passed on: the text always spans the full line width, is
            // left aligned (-1) and ends its line.
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
        }
        public void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            // Same as Print, but the font family comes from diyFont instead of the receipt font.
            ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
        }
        /// <summary>
        /// 打印双列
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        public void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // The two texts are joined with no separator. If GetFirstLineString, limited to
            // _bytesOfLeft divided by fontWith, returns fewer characters than the joined text,
            // each part is printed on its own line. Example: 20 ASCII characters at fontWith 2
            // with 32 bytes left gives a 16-character first line, so the parts split; 10
            // characters at fontWith 2 fit on one line.
            var text = text1 + text2;
            var firstLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
            //预估一行放不下时，分2行打印
            if ((firstLine.Length < text.Length) || ((fontWith + fontHeigh == 3) && (firstLine.Length < text.Length * 14/18)))
            {
                PrintLine(text1, fontWith, fontHeigh, isBold, layout);
                PrintLine(text2, fontWith, fontHeigh, isBold, layout);
                return;
            }
            PrintLine(text, fontWith, fontHeigh, isBold, layout);
        }
        public void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1,
            int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // Same split rule as PrintTwoColumn, with every line drawn in the diyFont family.
            var text = text1 + text2;
            var firstLine = GetFirstLineString(_bytesOfLeft, text, fontWith);
            //预估一行放不下时，分2行打印
            if ((firstLine.Length < text.Length) || ((fontWith + fontHeigh == 3) && (firstLine.Length < text.Length * 14 / 18)))
            {
                PrintLineForDiyFont(text1, diyFont, fontWith, fontHeigh, isBold, layout);
                PrintLineForDiyFont(text2, diyFont, fontWith, fontHeigh, isBold, layout);
                return;
            }
            PrintLineForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, layout);
        }
        /// <summary>
        /// 打印单行
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="layout"></param>
        public void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // The text spans the whole line width and always ends its line; layout follows
            // ColumnPrint (0 centre, above 0 right, below 0 left).
            ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
        }

        public void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
        }

        /// <summary>
        /// 打印纵列
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="newLine"></param>
        /// <param name="diyFont"></param>
        public void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            // Null or empty text prints nothing, not even the blank line below.
            if (string.IsNullOrEmpty(text))
                return;

            // The byte length is scaled by fontWith. Example: 20 bytes at double width need 40,
            // more than the 32 left on a 32-byte line, so a blank line is emitted first, which
            // also resets _bytesOfLeft.
            var data = _encoding.GetBytes(text);
            if (_bytesOfLeft < data.Length * fontWith)
            {
                PrintBlankLine();
            }
            // A null, empty or whitespace diyFont uses the receipt font through Print.
            if (string.IsNullOrWhiteSpace(diyFont))
                this.Print(text, fontWith, fontHeigh, isBold, newLine);
            else
                PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
        }

        /// <summary>
        /// 打印文本列
        /// </summary>
        /// <param name="text">要打印的内容</param>
        /// <param name="fontWith">字体宽度</param>
        /// <param name="fontHeigh">字体高度</param>
        /// <param name="isBold">是否粗体</param>
        /// <param name="columnWidth">列宽度</param>
        /// <param name="layout">0居中，大于0右对齐，小于0左对齐</param> 
        /// <param name="newLine">是否换行</param>
        /// <param name="IsItem">用于区分是打印菜品横线前的文本还是横线后的（菜品）文本</param>
        public void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // In the mode where PrinterNew is false, the column width is scaled and truncated: 32
            // becomes (int)26.67 = 26. Trim drops leading and trailing spaces the caller added,
            // because alignment is redone later from layout. Null text throws at Trim.
            Font font = ToFontSize(fontWith, fontHeigh, isBold);
            if (!_InitParam.PrinterNew)//过去用于标识打印模式，OPOS打印模式的或过去使用过的驱动打印模式的为false，运管/新模式为true
            {
                double fontWithRate = 0.8333333333333334;
                columnWidth = (int)(columnWidth * fontWithRate);
            }

            //打印文本
            WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }

        /// <summary>
        /// Same as the first ColumnPrint overload, but the caller names the font family.
        /// </summary>
        public void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            Font font = ToFontSize(fontFamily, fontWith, fontHeigh, isBold);
            if (!_InitParam.PrinterNew)//过去用于标识打印模式，OPOS打印模式的或过去使用过的驱动打印模式的为false，运管/新模式为true
            {
                double fontWithRate = 0.8333333333333334;
                columnWidth = (int)(columnWidth * fontWithRate);
            }

            //打印文本
            WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        /// <summary>
        /// diyFont is used directly as the font family name; the width scaling and layout rules
        /// match ColumnPrint.
        /// </summary>
        public void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            Font font = ToFontSize(diyFont, fontWith, fontHeigh, isBold);
            if (!_InitParam.PrinterNew)//过去用于标识打印模式，OPOS打印模式的或过去使用过的驱动打印模式的为false，运管/新模式为true
            {
                double fontWithRate = 0.8333333333333334;
                columnWidth = (int)(columnWidth * fontWithRate);
            }

            //打印文本
            WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        /// <summary>
        /// 打印分隔字符串
        /// </summary>
        public void PrintDivisionString()
        {
            // A full line of '-' in a fixed 9-point font, always ending the line; layout is not
            // applied and _bytesOfLeft is left unchanged.
            Font fontDefault = new Font("宋体", 9);
            SendLineText(GetStringWithChar("-", _bytesOfLine), true, fontDefault, _bytesOfLine);
        }

        /// <summary>
        /// 获取分隔字符串
        /// </summary>
        /// <returns></returns>
        public string ToDivisionString()
        {
            // Returns the separator text instead of recording it, but first ends a partly used
            // line with a blank line.
            if (_bytesOfLeft != _bytesOfLine)
                PrintBlankLine();

            System.Text.StringBuilder divisionStr = new System.Text.StringBuilder("");
            for (int i = 0; i < _bytesOfLine; i++)
                divisionStr.Append("-");
            return divisionStr.ToString();
        }
        /// <summary>
        /// 打印空白行，即换行符
        /// </summary>
        public void PrintBlankLine()
        {
            // The line of spaces is not empty, so PrintOutText records it; with a zero line width
            // the string is empty and nothing is added. Either way the remaining width goes back
            // to the full line.
            Font fontDefault = new Font("宋体", 9);
            SendLineText(GetStringWithChar(" ", _bytesOfLine), true, fontDefault, _bytesOfLine);
            _bytesOfLeft = _bytesOfLine;
        }

        /// <summary>
        /// 打印空格
        /// </summary>
        /// <param name="num"></param>
        public void PrintBlankSpace(int num = 1)
        {
            // Print trims its text, so these spaces are removed; what reaches the list is whatever
            // padding GetWinPrintStringByFont adds for a full-width left-aligned column.
            StringBuilder blankSpaceStr = new StringBuilder("");
            for (int i = 0; i < num; i++)
                blankSpaceStr.Append(" ");
            this.Print(blankSpaceStr.ToString(), 1, 1, false, false);
        }

        /// <summary>
        /// 打印背景图片
        /// </summary>
        /// <param name="imgPath"></param>
        /// <param name="imageParam"></param>
        public void PrintImage(string imgPath, PrintImageParam imageParam)
        {
            // Images are kept only for a WIN printer type with a printer name and a non-empty
            // path; otherwise the call does nothing. The path travels in Text. A null imageParam
            // throws when its rates are read.
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(_InitParam.PrinterName) ||
                string.IsNullOrEmpty(imgPath))
            {
                return;
            }
            PrintOutContentLable outLable = new PrintOutContentLable()
            {
                IsImage = true,
                Text = imgPath,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate
            };
            listPrinterOut.Add(outLable);
        }

        /// <summary>
        /// Same conditions as the path overload; the Image object itself is stored and ClosePrinter
        /// passes it on.
        /// </summary>
        public void PrintImage(Image image, PrintImageParam imageParam)
        {
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(_InitParam.PrinterName) ||
                image == null)
            {
                return;
            }
            PrintOutContentLable outLable = new PrintOutContentLable()
            {
                IsImage = true,
                Image = image,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate
            };
            listPrinterOut.Add(outLable);
        }

        /// <summary>
        /// 直接公用打印
        /// </summary>
        /// <param name="listPrint"></param>
        public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            // Bypasses the preview list: the given entries go straight to a DocumentChannel on the
            // named printer, with this object's margins and the size string passed through
            // unchanged.
            if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.WIN ||
                 string.IsNullOrEmpty(_InitParam.PrinterName))
            {
                return;
            }
            DocumentChannel channel = new DocumentChannel() { LeftMargin = m_leftmargin, TopMargin = m_topmargin };
            channel.PrintOut(_InitParam.PrinterName, listPrint, size);
        }

        #region 通用的字符串及字节数组处理

        /// <summary>
        /// 文本布局
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="fontWith"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout">大于0右对齐，小于0左对齐，0居中</param>
        /// <returns></returns>
        public string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
        {
            // The text's width is its byte count times fontWith, but the padding uses single-byte
            // fill characters. Example: "ab" at fontWith 2 counts as 4; in a 10-wide centred
            // column the 6 spare bytes become 3 before and 3 after, giving "   ab   ".
            int textBytes = _encoding.GetBytes(sendData).Length * fontWith;
            return _encoding.GetString(TextLayout(_encoding.GetBytes(sendData), textBytes, columnWidth, layout, fitChar));
        }

        /// <summary>
        /// 把值分块成指定长度的字符串集合(长度若为基数，应向上取整)
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        /// <returns></returns>
        public List<string> BlockByte(string _oriString, int _byteLength)
        {
            // Splits text into pieces of at most _byteLength bytes with GetLineString, which never
            // cuts a two-byte character. The counter stops after 10 pieces, so text beyond ten
            // pieces is not returned. Example: 70 ASCII characters at 32 bytes give pieces of 32,
            // 32 and 6. Null or empty input gives an empty list; an exception is logged and the
            // pieces built so far are returned.
            List<string> resultList = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(_oriString))
                    return resultList;
                int i;
                for (i = 10; i > 0; i--)
                {
                    string tempStr = GetLineString(_oriString, _byteLength);
                    resultList.Add(tempStr);
                    // A piece equal to the remaining text means the remainder fitted, so it is the
                    // last piece.
                    if (tempStr == _oriString)
                        break;
                    _oriString = _oriString.Substring(tempStr.Length);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.BlockByte,参数oriString[{0}],Length[{1}];原因{2}"
                    , _oriString, _byteLength.ToString(), err.Message), GLogEnum.Process);
            }
            return resultList;
        }

        #endregion 通用的字符串及字节数组处理

        #region 兼容自定义函数
        /// <summary>
        /// The name argument is ignored by every Cus method; they forward to the plain versions.
        /// </summary>
        public void CusColumnPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
        }
        public void CusPrintDivisionString(string name)
        {
            PrintDivisionString();
        }
        public void CusPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            Print(text, fontWith, fontHeigh, isBold, true);
        }
        /// <summary>
        /// A supplied Image takes priority over the path.
        /// </summary>
        public void CusPrintImage(string name, string imgPath, PrintImageParam imageParam, Image image = null)
        {
            if (image != null)
                PrintImage(image, imageParam);
            else
                PrintImage(imgPath, imageParam);
        }
        #endregion

        #region 窗口打印

        /// <summary>
        /// Text may contain several lines. Every piece except the last always ends its line; the
        /// last one uses the caller's newLine. Pieces split from "\r\n" keep their '\r'.
        /// </summary>
        private void WinPrintText(string text, int layout, int columnWidth, bool newLine, Font font, char fitChar = ' ')
        {
            //列表时可能会产生多行的值
            string[] lineStrs = text.Split('\n');
            bool _newLine;
            for (int i = 0; i < lineStrs.Length; i++)
            {
                if (i == lineStrs.Length - 1)
                    _newLine = newLine;
                else
                    _newLine = true;

                // Only centred, line-ending text in a font above 11 points (14 or 18 from
                // ToFontSize) in the mode where PrinterNew is false takes the pixel-measured
                // centring path. The single & gives the same result as && here because both sides
                // are plain bools.
                if (layout == 0 & newLine && font.Size > 11 && !_InitParam.PrinterNew)
                {
                    SendLineText(MakeAlignCenter(lineStrs[i], font, fitChar), _newLine, font, columnWidth);
                }
                else
                {
                    SendLineText(GetWinPrintStringByFont(lineStrs[i], layout, columnWidth, font, fitChar), _newLine, font, columnWidth);
                }
            }
        }

        /// <summary>
        /// 获取根据字体计算的打印方法
        /// </summary>
        /// <param name="text"></param>
        /// <param name="layout"></param>
        /// <param name="width"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private string GetWinPrintStringByFont(string text, int layout, int width, Font font, char fitChar = ' ')
        {
            //整行宽度时，所有显示均减掉2字符
            if (width == _bytesOfLine && !_InitParam.PrinterNew)
            {
                width = width - 2;
            }

            string sampleDash = "-";
            Font fontDefault = new Font("宋体", 9);

            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            graphics.PageUnit = GraphicsUnit.Millimeter;//测量单位为毫米

            // Measuring one "-" in millimetres in both fonts gives their width ratio. A zero width
            // is set to 1 so the division below cannot produce infinity.
            SizeF testSize = graphics.MeasureString(sampleDash, font);/*测量字符串长度*/
            SizeF defSize = graphics.MeasureString(sampleDash, fontDefault);/*测量字符串长度*/
            graphics.Dispose(); fontDefault.Dispose();
            if (testSize.Width == 0)
                testSize.Width = 1;
            float rate = defSize.Width / testSize.Width;/*计算默认字体与当前字体每字符宽度之比*/
            // Example: if the current font's dash is twice as wide as the 9-point default, rate is
            // 0.5, so a 30-wide column holds f = 15 characters and a full line holds w = 16.
            int f = (int)(width * rate);/*计算当前字体在一行中放置的字符数*/
            int w = (int)(_bytesOfLine * rate);
            // Text wider than the column is wrapped at the full-line count w, not the column count
            // f, and joined with "\r\n". If the last piece is still wider than f, an extra "\r\n"
            // is added so the next output starts on a new line.
            if (_encoding.GetByteCount(text) > f && f > 0)
            {
                List<string> lis = BlockByte(text, w);
                var lastByteCount = _encoding.GetByteCount(lis.Last());
                text = string.Join("\r\n", lis);
                if (lastByteCount > f)
                    text = text + "\r\n";
            }
            else if (!_InitParam.PrinterNew)
            {
                // Padding here counts characters, not bytes, so a two-byte character takes one pad
                // position. The text's byte count is at most f on this branch, so the centre
                // padding is never negative.
                if (layout < 0)//左对齐
                {
                    text = text.PadRight(f, fitChar);
                }
                else if (layout > 0)//右对齐
                {
                    text = text.PadLeft(f, fitChar);
                }
                else//居中
                {
                    int len = (f - text.Length) / 2;
                    text = "".PadLeft(len, fitChar) + text;
                    text = text + "".PadLeft(len, fitChar);
                }
            }
            else
            {
                // When PrinterNew is true, alignment is done in bytes by LeftByte, RightByte and
                // CenterByte.
                if (layout < 0)//左对齐
                {
                    text = LeftByte(text, f, fitChar);
                }
                else if (layout > 0)//右对齐
                {
                    text = RightByte(text, f, fitChar);
                }
                else//居中
                {
                    text = CenterByte(text, f, fitChar);
                }
            }
            return text;
        }

        #endregion 窗口打印

        #region 发送数据到打印机，类似于打印输出

        /// <summary>
        /// 发送打印文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isline">是否换行</param>
        /// <param name="font">字体</param>
        /// <param name="textWidth">文本宽度</param>
        private void SendLineText(string text, bool isline, Font font, int textWidth)
        {
            // Type 0 marks plain text; PrintOutText treats type 1 as an image entry.
            SendLineText(text, 0, isline, font, textWidth);
        }

        private void SendLineText(string text, int textType, bool isline, Font font, int textWidth)
        {
            PrintOutText(_encoding, text, textType, font, isline, textWidth);
        }

        /// <summary>
        /// Every entry keeps a reference to the caller's Font, so that font must not be disposed
        /// while the list or the preview uses it.
        /// </summary>
        private void PrintOutText(Encoding encoding, string text, int type, Font font, bool isline, int textWidth)
        {
            // Empty text adds no block.
            if (string.IsNullOrEmpty(text))
                return;
            PrintOutContentLable output;
            if (type == 1)
            {
                output = new PrintOutContentLable()
                {
                    Text = text,
                    IsImage = true,
                    IsOneLine = isline,
                    TextWidth = textWidth
                };
                listPrinterOut.Add(output);
                return;
            }
            // Multi-line text becomes one entry per piece, and empty pieces are kept. Example:
            // "ab\r\ncd" gives "ab\r", forced to end its line, and "cd", which uses isline;
            // "ab\r\n" gives "ab\r" and an empty entry.
            string[] lineStr = text.Split('\n');
            if (lineStr.Length > 1)
            {
                foreach (string str in lineStr)
                {
                    PrintOutContentLable outContent = new PrintOutContentLable()
                    {
                        Text = str,
                        ContentFont = font,
                        IsOneLine = isline,
                        TextWidth = textWidth
                    };
                    if (str.EndsWith("\r"))
                    {
                        outContent.IsOneLine = true;
                    }
                    listPrinterOut.Add(outContent);
                }
                return;
            }
            PrintOutContentLable outputLable = new PrintOutContentLable()
            {
                Text = text,
                ContentFont = font,
                IsOneLine = isline,
                TextWidth = textWidth
            };
            listPrinterOut.Add(outputLable);
            return;
        }
        #endregion 发送数据到打印机，类似于打印输出

        #region 类自有的功能

        /// <summary>
        /// 获取经字体修正后的第一行的字符串内容
        /// </summary>
        /// <param name="bytesOfLine"></param>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <returns></returns>
        private string GetFirstLineString(int bytesOfLine, string text, int fontWith = 1)
        {
            // A fontWith of 0 throws on the division. The first N bytes are decoded; if the cut
            // splits a two-byte character, the decoded result ends in a replacement character and
            // is no longer a prefix of text, so its last character is removed. Example: "a中" with
            // N = 2 decodes "a" plus half of 中, which is cut back to "a".
            if (string.IsNullOrEmpty(text))
                return "";
            bytesOfLine = bytesOfLine / fontWith;
            if (bytesOfLine < 1)
                return "";

            var data = _encoding.GetBytes(text);
            if (data.Length <= bytesOfLine)
                return text;

            var firstLineData = new byte[bytesOfLine];

            Array.Copy(data, firstLineData, bytesOfLine);
            var result = _encoding.GetString(firstLineData);

            if (!text.StartsWith(result))
                result = result.Substring(0, result.Length - 1);

            return result;
        }

        /// <summary>
        /// 两个byte[]合并(类似List<byte>.Add功能)
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        private byte[] BytesAddBytes(byte[] array1, byte[] array2)
        {
            // A null on either side returns the other array as it is. When both arrays start with
            // the same two bytes and the second is at least as long, the third byte of the first
            // is added into the second's third byte, which wraps past 255; array2 is changed in
            // place and returned, with no concatenation.
            if (array1 == null)
                return array2;
            if (array2 == null)
                return array1;
            //合并进度条
            if (array1.Length > 2 && array2.Length >= array1.Length && array1[0] == array2[0] && array1[1] == array2[1])
            {
                array2[2] += array1[2];
                return array2;
            }
            byte[] array = new byte[array1.Length + array2.Length];
            array1.CopyTo(array, 0);
            array2.CopyTo(array, array1.Length);
            return array;
        }

        /// <summary>
        /// 在字节前面补充指定数量的空格
        /// </summary>
        /// <param name="pNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(int pNum, byte[] data, char fitChar = ' ')
        {
            // Only the first encoded byte of fitChar is used, so a two-byte fill character
            // contributes its lead byte; byte 32 is the fallback when encoding yields nothing.
            var zero = _encoding.GetBytes(new[] { fitChar });
            var addSpace = new byte[data.Length + pNum];
            for (int i = 0; i < pNum; i++)
            {
                // 用填充字符补位，无法编码时用空格
                if (zero != null && zero.Count() > 0)
                    addSpace[i] = zero[0];
                else
                    addSpace[i] = 32;
            }
            data.CopyTo(addSpace, pNum);
            return addSpace;
        }

        /// <summary>
        /// 在字节后面补充指定数量的空格
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bNum"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(byte[] data, int bNum, char fitChar = ' ')
        {
            // Fills from the end backwards; the result matches filling forwards after the copied
            // data.
            var zero = _encoding.GetBytes(new[] { fitChar });
            var addSpace = new byte[data.Length + bNum];
            data.CopyTo(addSpace, 0);
            for (int i = 0; i < bNum; i++)
            {
                // 用填充字符补位，无法编码时用空格
                if (zero != null && zero.Count() > 0)
                    addSpace[addSpace.Length - 1 - i] = zero[0];
                else
                    addSpace[addSpace.Length - 1 - i] = 32;
            }
            return addSpace;
        }

        /// <summary>
        /// 文本布局
        /// </summary>
        /// <param name="sendData">文本字节数组</param>
        /// <param name="textBytes">文本占用长度</param>
        /// <param name="columnWidth">栏宽（文本所在列布局占用的宽度）</param>
        /// <param name="layout">文本在列中的布局（-1表示左对齐，1表示右对齐，0表示居中）</param>
        /// <returns></returns>
        private byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout, char fitChar = ' ')
        {
            // Text that already fills or overflows the column is returned unchanged, not cut.
            // Centring gives the odd byte to the right: 5 spare bytes become 2 before and 3 after.
            int emptyBytes = columnWidth - textBytes;
            if (emptyBytes <= 0)
                return sendData;

            if (layout > 0)
                sendData = BytesAddSpace(emptyBytes, sendData, fitChar);
            else if (layout < 0)
                sendData = BytesAddSpace(sendData, emptyBytes, fitChar);
            else
            {
                int fentBytes = emptyBytes / 2;
                int mendBytes = emptyBytes - fentBytes;
                sendData = BytesAddSpace(fentBytes, sendData, fitChar);
                sendData = BytesAddSpace(sendData, mendBytes, fitChar);
            }
            return sendData;
        }

        /// <summary>
        /// 按宽度和高度设置字号(在窗口打印中使用)
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="isBold"></param>
        /// <returns></returns>
        protected virtual Font ToFontSize(int width, int height, bool isBold)
        {
            // The family comes from SysEnvironment.ReceiptFont; only the size and bold style vary.
            return ToFontSize(SysEnvironment.ReceiptFont, width, height, isBold);
        }

        /// <summary>
        /// 按宽度和高度设置字号(在窗口打印中使用)
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="isBold"></param>
        /// <returns></returns>
        protected virtual Font ToFontSize(string fontFamily, int width, int height, bool isBold)
        {
            // Sizes in points: width 1 gives 11 at height 2 and 9 otherwise; width 2 gives 14 at
            // height 2, 18 at height 3 and 11 otherwise; width 3 gives 14 and width 4 gives 18
            // whatever the height; any other width gives 9. Each call returns a new Font.
            switch (width)
            {
                case 1:
                    if (height == 2)
                    {
                        return new Font(fontFamily, 11, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    else
                    {
                        return new Font(fontFamily, 9.0f, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
                case 2:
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
                case 3:
                    return new Font(fontFamily, 14, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 4:
                    return new Font(fontFamily, 18, isBold ? FontStyle.Bold : FontStyle.Regular);
                default:
                    return new Font(fontFamily, 9, isBold ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>
        /// 让指定字符串对齐中
        /// </summary>
        /// <param name="str"></param>
        /// <param name="_fitChar">文本补位时的填充字符</param>
        /// <returns></returns>
        private string MakeAlignCenter(string str, Font font, char _fitChar = ' ')
        {
            // Pixels per byte come from the rendered width. The line's pixel width divided by
            // that, plus 0.6 and truncated, gives how many bytes fit. Example: at 96 DPI a 32-byte
            // line is 58 mm, about 219.2 px; a 10-byte text 150 px wide gives 15 px per byte, and
            // 219.2/15 + 0.6 truncates to 15. Empty text returns at once.
            if (font == null)
            {
                font = new Font("黑体", 9, FontStyle.Bold);
            }
            var strSize = TextRenderer.MeasureText(str, font);
            var rnum = _encoding.GetByteCount(str);
            if (rnum == 0) return str;
            double rate = (double)strSize.Width / (double)rnum;
            int numRow = (int)(PagePoints(_bytesOfLine) / rate + 0.6);
            #region New Version
            // Continuing the example, 15 drops to 14, and (14-10)/2 = 2 fill characters go on each
            // side. On a 38-byte line with a font above 11 points, 3 more are taken off first.
            if (numRow > rnum)
            {
                numRow--;
                if (_bytesOfLine == 38 && font.Size > 11)
                    numRow = numRow - 3;
                var llen = (numRow - rnum) / 2;//左侧Padding
                str = "".PadLeft(llen, _fitChar) + str + "".PadLeft(llen, _fitChar);
            }
            else
            {
                // Text too wide is cut into rows of numRow bytes, each ending with "\r\n", until
                // the rest fits; only that last remainder is centred.
                var restText = str;
                string rowText = "";
                StringBuilder sb = new StringBuilder();
                do
                {
                    rowText = CutString(restText, 0, numRow);
                    sb.Append(rowText + "\r\n");
                    var i = _encoding.GetByteCount(rowText);
                    restText = CutString(restText, rowText.Length, rnum - i);
                    rnum = _encoding.GetByteCount(restText);
                } while (rnum > numRow);
                var llen = (numRow - rnum) / 2;//左侧Padding
                sb.Append("".PadLeft(llen, _fitChar) + restText + "".PadLeft(llen, _fitChar));
                str = sb.ToString();
            }
            #endregion
            return str;
        }

        /// <summary>
        /// 计算窗口打印参数
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        private double PagePoints(int width)
        {
            // Screen DPI times the width divided by 25.4 turns the value from GetWinPrinterSize,
            // taken as millimetres, into screen pixels.
            double _points = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                _points = g.DpiX;
            }
            return _points * GetWinPrinterSize(width) / 25.4;
        }

        /// <summary>
        /// 获取窗口打印的标准宽度
        /// </summary>
        /// <param name="bytesOfLine"></param>
        /// <returns></returns>
        private int GetWinPrinterSize(int bytesOfLine)
        {
            // Any width not listed is doubled, so 48 gives 96.
            switch (bytesOfLine)
            {
                case 32:
                    return 58;
                case 40:
                    return 76;
                case 42:
                    return 80;
                default:
                    return bytesOfLine * 2;
            }
        }

        /// <summary>
        /// Characters above code 128 count as two positions, so the loop stops sooner. Example:
        /// "中文ab" with length 4 returns "中文", which is 4 bytes.
        /// </summary>
        private string CutString(string str, int startIndex, int length)
        {
            int i;
            for (i = 0; i < length; i++)
            {
                if (str[i + startIndex] > 128)
                {
                    length--;
                }
            }
            return str.Substring(startIndex, i);
        }

        /// <summary>
        /// A count of zero or less gives an empty string.
        /// </summary>
        private string GetStringWithChar(string chr, int num)
        {
            StringBuilder retS = new StringBuilder("");
            while (num > 0)
            {
                retS.Append(chr);
                num--;
            }
            return retS.ToString();
        }

        /// <summary>
        /// 将文本信息保存到后台日志以便于做核对
        /// </summary>
        /// <param name="text"></param>
        private void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            // Logging is skipped when there is no config or log section, or when SavePrintContent
            // is "0"; a column width of 0 becomes 100.
            if (m_config == null || m_config.logConfig == null || m_config.logConfig.SavePrintContent == "0")
                return;
            if (columnWidth == 0)
                columnWidth = 100;
            var _blocks = BlockByte(text, columnWidth);
            // Text that splits into several pieces is logged piece by piece, followed by a line of
            // spaces the column width long as a separator; any buffered text in m_debugStr stays
            // buffered.
            if (_blocks != null && _blocks.Count > 1)
            {
                foreach (string block in _blocks)
                {
                    GLog.Instance.WriteLog(block, GLogEnum.Print);
                }
                GLog.Instance.WriteLog(CenterByte("", columnWidth), GLogEnum.Print);
            }
            else
            {
                if (layout == 0)
                    text = CenterByte(text, columnWidth);
                else if (layout > 0)
                    text = RightByte(text, columnWidth);
                else if (layout < 0)
                    text = LeftByte(text, columnWidth);

                // A line-ending call writes any buffered text in front of its own and clears the
                // buffer; other calls only add to the buffer.
                if (newLine)
                {
                    if (!string.IsNullOrEmpty(m_debugStr))
                    {
                        GLog.Instance.WriteLog(m_debugStr + text, GLogEnum.Print);
                        m_debugStr = "";
                    }
                    else
                        GLog.Instance.WriteLog(text, GLogEnum.Print);
                }
                else
                    m_debugStr += text;
            }
        }

        /// <summary>
        /// 按指定长度进行左截取
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        /// <returns></returns>
        private string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Truncation copies the first _byteLength bytes, decodes them and drops the final
            // character, so the result can be shorter than _byteLength. Shorter text is padded
            // with one fitChar per missing byte: "ab" at 5 gives "ab   ". Text exactly _byteLength
            // bytes long is returned as it is.
            var srcBitArray = _encoding.GetBytes(_oriString);
            StringBuilder result = new StringBuilder();
            try
            {
                if (_byteLength < srcBitArray.Length)
                {
                    byte[] bits = new byte[_byteLength];
                    Array.Copy(srcBitArray, bits, _byteLength);
                    string retStr = _encoding.GetString(bits);
                    retStr = retStr.Substring(0, retStr.Length - 1);
                    result.Append(retStr);  /*算法存在漏洞，暂时方案为末尾减一*/
                }
                else
                {
                    result.Append(_oriString);
                    for (int i = 0; i < _byteLength - srcBitArray.Length; i++)
                        result.Append(_fitChar);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}"
                    , _oriString, _byteLength.ToString(), err.Message), GLogEnum.Process);
            }
            return result.ToString();
        }

        /// <summary>
        /// 按指定长度进行右截取
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        /// <returns></returns>
        private string RightByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            var srcBitArray = _encoding.GetBytes(_oriString);
            StringBuilder result = new StringBuilder();
            try
            {
                if (_byteLength <= srcBitArray.Length)
                {
                    byte[] bits = new byte[_byteLength];
                    Array.Copy(srcBitArray, Math.Max(0, srcBitArray.Length - _byteLength - 1), bits, 0, _byteLength);
                    string retStr = _encoding.GetString(bits);
                    retStr = retStr.Substring(0, retStr.Length - 1);
                    result.Append(retStr);  /*算法存在漏洞，暂时方案为末尾减一*/
                }
                else
                {
                    // One fitChar per missing byte goes in front: "ab" at 5 gives "   ab".
                    for (int i = 0; i < _byteLength - srcBitArray.Length; i++)
                        result.Append(_fitChar);
                    result.Append(_oriString);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}"
                    , _oriString, _byteLength.ToString(), err.Message), GLogEnum.Process);
            }
            return result.ToString();
        }

        /// <summary>
        /// 按中间对齐进行计算
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        /// <returns></returns>
        private string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            var srcBitArray = _encoding.GetBytes(_oriString);
            StringBuilder result = new StringBuilder();
            try
            {
                // A zero width returns the text unchanged.
                if (_byteLength == 0)
                {
                    result.Append(_oriString);
                }
                else if (_byteLength < srcBitArray.Length)
                {
                    int x = (srcBitArray.Length - _byteLength) / 2;
                    result.Append(_oriString.Substring(x, _byteLength + x - 1));
                    byte[] bits = new byte[_byteLength];
                    Array.Copy(srcBitArray, x, bits, 0, _byteLength);
                    string retStr = _encoding.GetString(bits);
                    retStr = retStr.Substring(0, retStr.Length - 1);/*算法存在漏洞，暂时方案为末尾减一*/
                    result.Append(retStr);
                }
                else
                {
                    // Shorter text is padded with the smaller half on the left: "ab" at width 7
                    // gives 2 fill characters before and 3 after.
                    int fenLen = (_byteLength - srcBitArray.Length) / 2;
                    for (int i = 0; i < fenLen; i++)
                        result.Append(_fitChar);
                    result.Append(_oriString);
                    for (int i = 0; i < _byteLength - fenLen - srcBitArray.Length; i++)
                        result.Append(_fitChar);
                }
            }
            catch (Exception err)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.CenterByte,参数oriString[{0}],Length[{1}];原因{2}"
                    , _oriString, _byteLength.ToString(), err.Message), GLogEnum.Process);
            }
            return result.ToString();
        }

        /// <summary>
        /// Same byte cut as GetFirstLineString; BlockByte calls it with the default fontWith of 1,
        /// so the full byte limit applies.
        /// </summary>
        private string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            if (string.IsNullOrEmpty(_text))
                return "";
            _bytesOfLine = _bytesOfLine / fontWith;
            if (_bytesOfLine < 1)
                return "";

            var data = _encoding.GetBytes(_text);
            if (data.Length <= _bytesOfLine)
                return _text;

            var firstLineData = new byte[_bytesOfLine];

            Array.Copy(data, firstLineData, _bytesOfLine);
            var result = _encoding.GetString(firstLineData);

            if (!_text.StartsWith(result))
                result = result.Substring(0, result.Length - 1);

            return result;
        }
        #endregion
    }
}
