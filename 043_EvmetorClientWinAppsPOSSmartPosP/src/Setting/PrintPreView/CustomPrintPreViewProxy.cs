/*
 * Collects receipt print calls as layout entries instead of driving a printer. Text, divider and
 * image calls append PrintOutContentLable entries to listPrinterOut, and ClosePrinter copies each
 * queued entry as a PrintBlockData into the PrintContentData given to the constructor, so content
 * is queued first and ClosePrinter is called last. Text runs through a ColumnPrint variant, which
 * picks a font from the width and height factors, then WinPrintText, which pads or wraps each
 * line, then PrintOutText, which queues one entry per line. Widths are counted in encoded bytes
 * against _bytesOfLine. Beep, cut and cash drawer calls only play sounds, and DocumentPrint sends
 * a given list directly to a Windows printer.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.EquipmentOutPut;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView
{
    /// <summary>
    /// 自定义打印预览接口
    /// </summary>
    public class CustomPrintPreViewProxy : IPrinterDriver
    {
        #region 上下边距
        /// <summary>
        /// 上下边距
        /// </summary>
        int m_topmargin;
        /// <summary>
        /// 上下边距
        /// </summary>
        public int TopMargin
        {
            // DocumentPrint copies this into the DocumentChannel it creates, so it must be set
            // before that call to have any effect.
            get
            {
                return m_topmargin;
            }
            set
            {
                m_topmargin = value;
            }
        }
        #endregion

        #region 左右边距
        /// <summary>
        /// 左右边距
        /// </summary>
        int m_leftmargin;
        /// <summary>
        /// 左右边距
        /// </summary>
        public int LeftMargin
        {
            // Read only by DocumentPrint, together with TopMargin, when the DocumentChannel is
            // built.
            get
            {
                return m_leftmargin;
            }
            set
            {
                m_leftmargin = value;
            }
        }
        #endregion

        #region 变量声明
        /// <summary>
        /// 厨打数据对象
        /// </summary>
        PrintContentData m_printContentData;
        /// <summary>
        /// 打印行数据
        /// </summary>
        PrintLineData m_lineData;
        /// <summary>
        /// 块打印数据
        /// </summary>
        PrintBlockData m_block;
        /// <summary>
        /// Width arithmetic throughout relies on this encoding's byte counts. Under GB2312 an ASCII
        /// character is one byte and a Chinese character is two, so a 32-byte line holds 32 Latin
        /// letters or 16 Chinese characters. The constructor replaces this encoding only when a
        /// non-null encoding is passed.
        /// </summary>
        private readonly System.Text.Encoding _encoding = System.Text.Encoding.GetEncoding("GB2312"); //Encoding.Default;  系统是UTF-8，转换会出现位数不够情况；
        /// <summary>
        /// Full line budget in encoded bytes. The constructor always overwrites this default with
        /// its bytesOfLine argument. The budget sets the divider length and the PrintLine width,
        /// and it is the key for the paper width lookup in GetWinPrinterSize.
        /// </summary>
        private readonly int _bytesOfLine = 32;//58mm打印机为32个中文字（BytesOfChar）；
        /// <summary>
        /// Remaining byte budget on the current line, tested by BlockPrint and PrintTwoColumn. The
        /// constructor and PrintBlankLine set it back to the full _bytesOfLine.
        /// </summary>
        private int _bytesOfLeft = 32;
        private readonly IPrintChannel _printChannel;
        private readonly ChannelInitParam _InitParam;
        private readonly PrintCmdParam _printCmdParam = new PrintCmdParam();
        /// <summary>
        /// Queue of output entries in call order. The print, divider and image methods append to
        /// it, and ClosePrinter reads it without clearing it, so a second ClosePrinter call would
        /// add the same entries to ListPrint again.
        /// </summary>
        protected List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();
        /// <summary>
        /// Read only by DebugWrite, which logs laid-out text when the log configuration's
        /// SavePrintContent is anything other than "0".
        /// </summary>
        private readonly EasyConfig.Model.Config m_config = EasyConfig.EasyConfigCy.Instance.Config;
        private WinPrinter _winPrinter;
        /// <summary>
        /// Holds DebugWrite's text for a line that has not yet ended. It is prepended to the next
        /// entry logged with newLine and then emptied.
        /// </summary>
        private string m_debugStr = "";
        #endregion

        #region 初始化
        /// <summary>
        /// initParam must be non-null for every text call, because the ColumnPrint variants read
        /// PrinterNew without a check, while the image and document methods test it first. data
        /// must be non-null before ClosePrinter runs. bytesOfLine sets both the full and the
        /// remaining line budget, and encoding and printCmdParam keep their field defaults when
        /// passed as null.
        /// </summary>
        public CustomPrintPreViewProxy(ChannelInitParam initParam, int bytesOfLine, PrintContentData data, Encoding encoding = null, PrintCmdParam printCmdParam = null)
        {
            this._InitParam = initParam;
            this._bytesOfLine = bytesOfLine;
            this._bytesOfLeft = bytesOfLine;
            this._encoding = (null != encoding) ? encoding : this._encoding;
            this._printCmdParam = (null != printCmdParam) ? printCmdParam : this._printCmdParam;
            m_printContentData = data;
        }
        #endregion

        #region 打开/关闭打印连接
        /// <summary>
        /// 打开打印机
        /// </summary>
        public void OpenPrinter()
        {

        }
        /// <summary>
        /// 关闭打印机
        /// </summary>
        public void ClosePrinter()
        {
            //赋值操作
            m_lineData = new PrintLineData();
            // Each queued entry becomes a new PrintBlockData carrying its name, text, width, font,
            // line-end flag and image fields, appended to ListPrint in queue order.
            foreach (PrintOutContentLable item in listPrinterOut)
            {
                m_block = new PrintBlockData();
                m_block.Name = item.Name;
                m_block.Text = item.Text;
                m_block.BlockWidth = item.TextWidth;
                m_block.Font = item.ContentFont;
                m_block.NewLine = item.IsOneLine;
                m_block.IsImage = item.IsImage;
                m_block.Image = item.Image;
                m_block.ImageWidthRate = item.ImageWidthRate;
                m_block.ImageHeightRate = item.ImageHeightRate;
                // This is written on every pass with the same full-line budget, so ByteSize is
                // only set when at least one entry was queued; an empty queue leaves it as it was.
                m_printContentData.ByteSize = _bytesOfLine;
                m_printContentData.ListPrint.Add(m_block);
            }
        }

        public List<PrintOutContentLable> GetPrintList()
        {
            // Returns null. The queued entries reach the caller only through the PrintContentData
            // filled by ClosePrinter.
            return null;
        }
        #endregion

        #region 打印、蜂鸣、走纸
        /// <summary>
        /// 打印完成声音；
        /// </summary>
        public void PrintBeep()
        {
            // Plays a sound with this message in place of a printer beep. CutPaper and OpenCashBox
            // below follow the same pattern, so no paper or drawer action takes place.
            SysTool.playSound(1, "滴、滴、滴,打印完成");
        }
        /// <summary>
        /// 切纸
        /// </summary>
        public void CutPaper()
        {
            SysTool.playSound(1, "切纸");
        }
        /// <summary>
        /// 开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            SysTool.playSound(1, "开钱箱");
        }
        #endregion

        #region 打印机状态检测
        /// <summary>
        /// 检查打印机是否可打印；
        /// </summary>
        /// <returns></returns>
        public bool CheckIsPrint()
        {
            // Reports ready unconditionally; no device is queried.
            return true;
        }
        /// <summary>
        /// 检查打印机状态；
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterState()
        {
            // The state string is always empty; no device is queried.
            string rtnStr = string.Empty;
            return rtnStr;
        }
        #endregion

        #region 打印文字
        /// <summary>
        /// 串口打印文字(无排版)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="newLine">true 换行 false 不换行（行文字长度必须小于等于_bytesOfLine）</param>
        /// <param name="fontWith">字体宽度：1-4</param>
        /// <param name="fontHeigh">字体高度：1-3</param>
        public void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            //默认左对齐
            this.ColumnPrint(text, fontWith, fontHeigh, isBold, this._bytesOfLine, -1, true);
        }
        /// <summary>
        /// 串口打印文字(无排版)含特别的字体类型(自定义)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="diyFont">打印字体类型</param>
        /// <param name="newLine">true 换行 false 不换行（行文字长度必须小于等于_bytesOfLine）</param>
        /// <param name="fontWith">字体宽度：1-4</param>
        /// <param name="fontHeigh">字体高度：1-3</param>
        public void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            // Forwards with layout -1 (left) and the full line width. The newLine argument is not
            // passed on: ColumnPrint always receives true, so each call ends its queued line.
            this.ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, this._bytesOfLine, -1, true);
        }
        /// <summary>
        /// 串口打印两列文本,(一行2列，2列模式实现，只能一个高度类型)；
        /// </summary>
        /// <param name="text1">左边文字</param>
        /// <param name="text2">右边文字</param>
        /// <param name="fontWith">字体宽度：1-4</param>
        /// <param name="fontHeigh">字体高度：1-3</param>
        public void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // The two columns are concatenated with nothing between them. Any spacing comes from
            // the layout padding that PrintLine later applies to the whole line.
            string joinedText = text1 + text2;
            string firstTexts = GetFirstLineString(_bytesOfLeft, joinedText, fontWith);
            // GetFirstLineString returns the longest prefix whose encoded bytes fit in
            // _bytesOfLeft divided by fontWith, so a shorter prefix means the pair overflows one
            // line. Example: with _bytesOfLeft 32 and fontWith 2 the budget is 16 bytes; "合计" plus
            // "12.50" is 4 + 5 = 9 bytes and prints as one line, while a 20-byte pair is split.
            if (firstTexts.Length < joinedText.Length || (fontWith + fontHeigh == 3 && firstTexts.Length < (joinedText.Length * 14 / 18)))
            {//长度不够一行，分两行打；或者总宽度大于_bytesOfLeft*_bytesOfLeft===1*3的情况下；
                // On overflow each column gets its own full-width line with the same layout, so
                // text2 is not right-aligned unless layout asks for it.
                this.PrintLine(text1, fontWith, fontHeigh, isBold, layout);
                this.PrintLine(text2, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                this.PrintLine(joinedText, fontWith, fontHeigh, isBold, layout);
            }
        }
        /// <summary>
        /// 串口打印两列文本,(一行2列，2列模式实现，只能一个高度类型)(自定义)；
        /// </summary>
        /// <param name="text1">左边文字</param>
        /// <param name="text2">右边文字</param>
        /// <param name="diyFont">打印字体类型</param>
        /// <param name="fontWith">字体宽度：1-4</param>
        /// <param name="fontHeigh">字体高度：1-3</param>
        public void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            string joinedText = text1 + text2;
            string firstTexts = GetFirstLineString(_bytesOfLeft, joinedText, fontWith);
            // Same fit test as PrintTwoColumn. Only the font family given to each line differs.
            if (firstTexts.Length < joinedText.Length || (fontWith + fontHeigh == 3 && firstTexts.Length < (joinedText.Length * 14 / 18)))
            {//长度不够一行，分两行打；或者总宽度大于_bytesOfLeft*_bytesOfLeft===1*3的情况下；
                this.PrintLineForDiyFont(text1, diyFont, fontWith, fontHeigh, isBold, layout);
                this.PrintLineForDiyFont(text2, diyFont, fontWith, fontHeigh, isBold, layout);
            }
            else
            {
                this.PrintLineForDiyFont(joinedText, diyFont, fontWith, fontHeigh, isBold, layout);
            }
        }
        #endregion

        #region 按行打印，不足换行
        /// <summary>
        /// 按行打印，不足换行
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        public void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // Uses the whole line as the column width and passes newLine true, so the last queued
            // piece is marked as ending its line.
            this.ColumnPrint(text, fontWith, fontHeigh, isBold, this._bytesOfLine, layout, true);
        }
        /// <summary>
        /// 按行打印，不足换行(自定义)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="diyFont">打印字体类型</param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        public void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = -1)
        {
            // Same as PrintLine, except that the font is built from diyFont instead of the receipt
            // font.
            this.ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, this._bytesOfLine, layout, true);
        }
        #endregion

        #region 串口块状打印，不足转行打印(需要注意跨行时，至少保证留一格空格)；
        /// <summary>
        /// 块状打印，不足转行打印
        /// （使用该方式打印时，至少需要保持一格空格作为跨格用，否则可能会出现不可预知的错误）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="newLine"></param>
        /// <param name="diyFont">打印字体类型</param>
        public void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false, string diyFont = "")
        {
            // Null or empty text queues nothing and leaves the line budget untouched.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            //1.先计算；
            byte[] data = _encoding.GetBytes(text);
            // The text's width is its encoded byte count times fontWith. Example: 10 ASCII letters
            // at fontWith 4 need 40 bytes, more than a 32-byte remainder, so PrintBlankLine runs
            // first and resets the remainder to the full line.
            if (this._bytesOfLeft < data.Length * fontWith)
            {//判断是否够打，不够打，则空行，再打印；
                this.PrintBlankLine();
            }
            // A blank or whitespace diyFont selects the receipt font; any other value is used as
            // the font family name.
            if (string.IsNullOrWhiteSpace(diyFont))
            {
                this.Print(text, fontWith, fontHeigh, isBold, newLine);
            }
            else
            {
                this.PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
            }
        }
        #endregion

        #region 指定列宽打印
        /// <summary>
        /// 指定列宽打印
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout">0居中，大于0居右，小于0居左</param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        public void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // The font size comes from the width and height factors through the size table in
            // ToFontSize.
            System.Drawing.Font font = this.ToFontSize(fontWith, fontHeigh, isBold);
            if (!(this._InitParam.PrinterNew))
            {//pos大字时比小字更宽的问题解决20201221；
                double rate = 10.0 / 12;//中英文水平放缩尺寸（rate作为视觉上的缩小，打印如果仍按列宽需扩大1/rate）；
                // For printers without PrinterNew the column is narrowed by the factor 10/12 and
                // truncated. Example: a full 32-byte line becomes 26 and a 38-byte line becomes
                // 31.
                columnWidth = (int)(columnWidth * rate);
            }
            // text must be non-null, because it is trimmed without a check. Whitespace at both
            // ends, including line breaks, is removed before layout.
            this.WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        /// <summary>
        /// 指定列宽打印指定字体
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout">0居中，大于0居右，小于0居左</param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        public void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // Same sequence as the other ColumnPrint, with the font family supplied by the caller
            // instead of the receipt font.
            System.Drawing.Font font = this.ToFontSize(fontFamily, fontWith, fontHeigh, isBold);
            if (!(this._InitParam.PrinterNew))
            {//pos大字时比小字更宽的问题解决20201221；
                double rate = 10.0 / 12;//中英文水平放缩尺寸（rate作为视觉上的缩小，打印如果仍按列宽需扩大1/rate）；
                columnWidth = (int)(columnWidth * rate);
            }
            this.WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        /// <summary>
        /// 指定列宽打印(自定义)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout">0居中，大于0居右，小于0居左</param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        /// <param name="diyFont">打印字体类型</param>
        public void ColumnPrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // Behaves the same as the ColumnPrint overload that takes a font family, with diyFont
            // as that family name.
            System.Drawing.Font font = this.ToFontSize(diyFont, fontWith, fontHeigh, isBold);
            if (!(this._InitParam.PrinterNew))
            {//pos大字时比小字更宽的问题解决20201221；
                double rate = 10.0 / 12;//中英文水平放缩尺寸（rate作为视觉上的缩小，打印如果仍按列宽需扩大1/rate）；
                columnWidth = (int)(columnWidth * rate);
            }
            this.WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
        }
        #endregion

        #region 打印分割线,重置行字节数

        /// <summary>
        /// 打印行分割线
        /// </summary>
        public void PrintDivisionString()
        {
            // A fixed 9 pt font is used whatever the current text size. The dashes go straight to
            // SendLineText, which skips the width rescaling that ColumnPrint and WinPrintText
            // apply.
            System.Drawing.Font font = new System.Drawing.Font("宋体", 9);
            // The divider is _bytesOfLine single-byte dashes, for example 32, queued as one
            // line-ending entry with an empty name.
            this.SendLineText(this.GetStringWithChar("-", this._bytesOfLine), true, font, this._bytesOfLine, "");
        }

        /// <summary>
        /// 转字符串行分割线
        /// </summary>
        public string ToDivisionString()
        {
            // Queues nothing itself; it only returns the divider text for the caller to embed. A
            // partly used line, where the remaining budget differs from the full line, triggers
            // PrintBlankLine first.
            if (this._bytesOfLeft != this._bytesOfLine)
            {//换新行；
                this.PrintBlankLine();
            }
            StringBuilder temp = new StringBuilder("");
            for (int i = 0; i < this._bytesOfLine; i++)
            {
                temp.Append("-");
            }
            return temp.ToString();
        }

        /// <summary>
        /// 打印空行
        /// </summary>
        public void PrintBlankLine()
        {
            System.Drawing.Font font = new System.Drawing.Font("宋体", 9);
            this.SendLineText(this.GetStringWithChar("", this._bytesOfLine), true, font, this._bytesOfLine, "");
            // Resetting the remaining budget to a full line here is what BlockPrint and
            // ToDivisionString rely on to start a fresh line.
            this._bytesOfLeft = this._bytesOfLine;
        }

        /// <summary>
        /// 打印空格
        /// </summary>
        /// <param name="num">打印空格个数</param>
        public void PrintBlankSpace(int num = 1)
        {
            // Builds num spaces, or none when num is zero or less.
            StringBuilder temp = new StringBuilder("");
            for (int i = 0; i < num; i++)
            {
                temp.Append(" ");
            }
            // ColumnPrint trims the text before layout, so these spaces are removed again. The
            // width of what gets queued comes from the padding added for the full line, not from
            // num.
            this.Print(temp.ToString());
        }
        #endregion

        #region 打印图片
        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="imgPath">图片完整路径</param>
        /// <param name="imageParam">打印参数</param>
        public void PrintImage(string imgPath, PrintImageParam imageParam)
        {
            // The image is queued only for a configured Windows printer that has a name, and only
            // with a non-empty path; otherwise the call returns silently. imageParam must be
            // non-null, because its rates are read without a check.
            if (null == this._InitParam ||
                this._InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(this._InitParam.PrinterName) ||
                string.IsNullOrEmpty(imgPath))
            {
                return;
            }
            // The path is stored in Text. ClosePrinter copies it into the block's Text with
            // IsImage set, and no name is attached.
            PrintOutContentLable pritData = new PrintOutContentLable()
            {
                IsImage = true,
                Text = imgPath,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate
            };
            listPrinterOut.Add(pritData);
        }
        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="iamge"></param>
        /// <param name="imageParam"></param>
        public void PrintImage(System.Drawing.Image image, PrintImageParam imageParam)
        {
            // Same guards as the path overload, with a null Image taking the place of an empty
            // path.
            if (null == this._InitParam ||
                this._InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(this._InitParam.PrinterName) ||
                null == image)
            {
                return;
            }
            PrintOutContentLable pritData = new PrintOutContentLable()
            {
                IsImage = true,
                Image = image,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate
            };
            listPrinterOut.Add(pritData);
        }
        #endregion

        #region 批量打印
        /// <summary>
        /// 按纸张大小进行批量打印
        /// </summary>
        /// <param name="listPrint"></param>
        /// <param name="size"></param>
        public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            // Unlike the other print methods this one queues nothing. It prints the caller's list
            // at once, and only for a configured Windows printer that has a name.
            if (null == this._InitParam ||
                this._InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(this._InitParam.PrinterName))
            {
                return;
            }
            // The current LeftMargin and TopMargin values are captured here, so they must be set
            // before this call.
            DocumentChannel documentChannel = new DocumentChannel()
            {
                LeftMargin = m_leftmargin,
                TopMargin = m_topmargin
            };
            // size defaults to "40X30" and is passed to the channel as given.
            documentChannel.PrintOut(this._InitParam.PrinterName, listPrint, size);
        }
        #endregion

        #region 文字排版：默认填充空格

        /// <summary>
        /// 文字排版：默认填充空格
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="fontWith"></param>
        /// <param name="columnWidth">列宽;小于等于0时，不做排版</param>
        /// <param name="layout">0 中（两边补空格）, -1 左（右边补空格）   1 右（左边补空格）</param>
        /// <param name="fitChar">补填充字符（如‘ ’‘-’）</param>
        public string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
        {
            // The width used for padding is the encoded byte count multiplied by fontWith, while
            // the padding itself is single fill characters. Example: "AB" at fontWith 2 counts as
            // 4; in a 10-wide centred column the 6 spare slots become 3 fill characters on each
            // side. A columnWidth of zero or less returns the text unchanged.
            int textBytes = this._encoding.GetBytes(sendData).Length * fontWith;
            // The text is encoded, padded as bytes by the private TextLayout and decoded again, so
            // a fill character that encodes to two bytes contributes only its first byte per slot.
            return _encoding.GetString(this.TextLayout(this._encoding.GetBytes(sendData), textBytes, columnWidth, layout, fitChar));
        }
        #endregion

        #region 文字截取

        /// <summary>
        /// 分割打印文本列(块打印，分行打印)；
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        public List<string> BlockByte(string _oriString, int _byteLength)
        {
            // Returns an empty list for null or empty input.
            List<string> rtnStr = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(_oriString))
                {
                    return rtnStr;
                }
                // At most ten chunks are produced, and any text left after the tenth is dropped.
                // Example: "ABCDEFGHIJ" with a 4-byte budget gives "ABCD", "EFGH" and "IJ".
                for (int l = 10; l > 0; l--)
                {//10行切割；
                    string str = this.GetLineString(_oriString, _byteLength);
                    rtnStr.Add(str);
                    // The loop ends once a chunk equals the whole remaining text. With a budget
                    // below 1, GetLineString returns empty chunks, so ten empty strings are added.
                    if (null != str && str == _oriString)
                    {//文本打印完成；当str等于指定的字符串时；
                        break;
                    }
                    // Chunks are cut on character boundaries, so slicing by the chunk's character
                    // length keeps the remainder in step with what was taken.
                    _oriString = _oriString.Substring(str.Length);
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the chunks gathered so far are returned, so the
                // caller never sees the exception.
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.BlockByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), e.Message), GLogEnum.ALL);

            }
            return rtnStr;
        }
        #endregion

        #region 给硬件口打印Javabean
        /// <summary>
        /// 指定列宽打印
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout">0居中，大于0居右，小于0居左</param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="newLine"></param>
        /// <param name="IsItem"></param>
        /// <param name="fontMark"></param>
        public void CusColumnPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
        {
            // Same steps as ColumnPrint, but name is passed down so that each entry this call
            // queues carries it into PrintBlockData.Name.
            System.Drawing.Font font = this.ToFontSize(fontWith, fontHeigh, isBold);
            if (!this._InitParam.PrinterNew)
            {//pos大字时比小字更宽的问题解决20201221；
                double rate = 10.0 / 12;//中英文水平放缩尺寸（rate作为视觉上的缩小，打印如果仍按列宽需扩大1/rate）；
                columnWidth = (int)(columnWidth * rate);
            }
            this.WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar, name);
        }

        #endregion

        #region 打印分割线,重置行字节数(带名称)

        /// <summary>
        /// 打印行分割线
        /// </summary>
        public void CusPrintDivisionString(string name)
        {
            // Same divider as PrintDivisionString, with each queued entry tagged with name.
            System.Drawing.Font font = new System.Drawing.Font("宋体", 9);
            this.SendLineText(this.GetStringWithChar("-", this._bytesOfLine), true, font, this._bytesOfLine, name);
        }
        #endregion

        #region 指定列宽打印(带名称)
        /// <summary>
        /// Queues left-aligned, full-width, line-ending text tagged with name. It matches PrintLine
        /// with layout -1 apart from the name.
        /// </summary>
        public void CusPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            this.CusColumnPrint(name, text, fontWith, fontHeigh, isBold, this._bytesOfLine, -1, true);
        }
        #endregion

        #region 指定打印图片(带名称)
        /// <summary>
        /// 打印图片（带name，在界面上查找定位）
        /// </summary>
        /// <param name="customInfo"></param>
        public void CusPrintImage(string name, string imgPath, PrintImageParam imageParam, System.Drawing.Image image = null)
        {
            // Nothing is queued without a path or an Image.
            if (null == this._InitParam ||
                this._InitParam.PrinterType != PrinterTypeEnum.WIN ||
                string.IsNullOrEmpty(this._InitParam.PrinterName) ||
                (string.IsNullOrEmpty(imgPath) && null == image))
            {
                return;
            }
            // One entry can carry both a path and an Image: the path goes to Text and the Image to
            // Image. imageParam must be non-null here as well.
            PrintOutContentLable pritData = new PrintOutContentLable()
            {
                Name = name,
                IsImage = true,
                Text = imgPath,
                ImageWidthRate = imageParam.WidthRate,
                ImageHeightRate = imageParam.HeightRate,
                Image = image
            };
            listPrinterOut.Add(pritData);
        }
        #endregion

        #region 10；win特殊打印方法
        /// <summary>
        /// 发送windows端文本打印,缺少ColumnPrint参数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="layout">0居中，大于0居右，小于0居左</param>
        /// <param name="columnWidth">打印列宽，该列所占总列宽</param>
        /// <param name="newLine">新行</param>
        /// <param name="fontWith">字体宽度</param>
        /// <param name="fontHeight">字体高度</param>
        /// <param name="fitChar">补全字符填充</param>
        private void WinPrintText(string text, int layout, int columnWidth, bool newLine, System.Drawing.Font font, char fitChar = ' ', string name = "")
        {
            // Pieces are split on line feeds only, so a piece from "\r\n" input keeps its trailing
            // carriage return. PrintOutText later uses that carriage return as a line-end marker.
            string[] texts = text.Split('\n');
            // Every piece except the last ends its line; the last piece follows the caller's
            // newLine.
            bool rn = true;
            for (int i = 0; i < texts.Length; i++)
            {
                if (i == texts.Length - 1)
                {
                    rn = newLine;
                }
                // Only a non-empty piece of a centred, line-ending call with a font above 11 pt on
                // a printer without PrinterNew takes the pixel-based centring path.
                if (layout == 0 & newLine && font.Size > 11 && !this._InitParam.PrinterNew && texts[i].Length > 0)
                {//20220317大小不同时，错位（大字体>10.5时）的问题——针对居中带强制性打印空格增加大小字，用每行的6个英文的宽度进行定位打印；
                    // MakeAlignCenter centres by measured pixels against the paper width. Under
                    // the font table in ToFontSize, the 14 and 18 pt sizes reach this path and the
                    // 9 and 11 pt sizes do not.
                    this.SendLineText(MakeAlignCenter(texts[i], font, fitChar), rn, font, columnWidth, name);
                }
                else
                {
                    // All other pieces are padded or wrapped by byte counts scaled to the font's
                    // measured width.
                    this.SendLineText(this.GetWinPrintStringByFont(texts[i], layout, columnWidth, font, fitChar), rn, font, columnWidth, name);
                }
            }
        }
        /// <summary>
        /// Turns one line of text into its padded or wrapped form. Widths are first converted from
        /// the 9 pt baseline to the actual font by comparing the measured width of a dash in both.
        /// Example: if the dash in the chosen font is twice as wide, rate is 0.5, so a 26-byte
        /// column allows 13 bytes and the wrapping budget for a 32-byte line becomes 16.
        /// </summary>
        private string GetWinPrintStringByFont(string text, int layout, int width, System.Drawing.Font font, char fitChar = ' ')
        {
            //20220303针对58的小票机，小票大小不同时，每行会偏右1mm(2个英文字母的长度)，在smartposprox获取字符串（调用win或pos打印的位置动态调用）方法后增加根据字体大小的判断，调整列宽；
            if (width == this._bytesOfLine && !this._InitParam.PrinterNew)
            {
                // Applies only to a full-line width on printers without PrinterNew: two bytes are
                // taken off before scaling.
                width -= 2;
            }
            string baseAlphbet = "-";
            System.Drawing.Font baseFont = new System.Drawing.Font("宋体", 9);

            // The screen graphics context measures in millimetres. Only the ratio of the two
            // widths is used, so the unit cancels out.
            System.Drawing.Graphics gra = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            gra.PageUnit = System.Drawing.GraphicsUnit.Millimeter;

            var personalSize = gra.MeasureString(baseAlphbet, font);
            var baseSize = gra.MeasureString(baseAlphbet, baseFont);
            // The context and the baseline font are disposed here, but the caller's font is left
            // alone, since PrintOutText stores it on the queued entries.
            gra.Dispose();
            baseFont.Dispose();
            // Guards the division below against a zero measured width.
            if (personalSize.Width == 0)
            {
                personalSize.Width = 1;
            }
            var rate = (baseSize.Width / personalSize.Width);
            int wWidth = (int)(width * rate);
            // The wrapping budget is based on the whole line rather than the column, so wrapped
            // chunks can be wider than the column itself.
            int Bytes = (int)(this._bytesOfLine * rate);
            //end
            if (this._encoding.GetByteCount(text) > wWidth && wWidth > 0)
            {//超过判断长度，切割后分行打
                // Text wider than the scaled column, with a positive width, is split by BlockByte
                // into at most ten chunks joined with "\r\n". No padding is applied in this case.
                List<string> list = this.BlockByte(text, Bytes);
                int newBytes = this._encoding.GetByteCount(list.Last());
                text = string.Join("\r\n", list);
                // If even the last chunk is wider than the column, a trailing "\r\n" is added.
                // PrintOutText turns it into an extra empty entry after that chunk.
                if (newBytes > wWidth)
                {
                    text += "\r\n";
                }
            }
            else
            {
                // Printers with PrinterNew pad by encoded bytes through LeftByte, RightByte and
                // CenterByte, which also cut text that is too long.
                if (this._InitParam.PrinterNew)
                {//正常设置bytesOfLine=32，38；

                    if (layout < 0)
                    {
                        text = this.LeftByte(text, wWidth, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = this.RightByte(text, wWidth, fitChar);
                    }
                    else
                    {
                        text = this.CenterByte(text, wWidth, fitChar);
                    }
                }
                else
                {
                    // Other printers pad by character count with String.PadRight and PadLeft. Here
                    // a Chinese character counts as one slot, although it counted as two bytes in
                    // the width test above.
                    if (layout < 0)
                    {
                        text = text.PadRight(wWidth, fitChar);
                    }
                    else if (layout > 0)
                    {
                        text = text.PadLeft(wWidth, fitChar);
                    }
                    else
                    {//初级PaddingBoth
                        // Both sides get the same rounded-down share. Example: "AB" in 13 slots
                        // gets 5 fill characters on each side, 12 characters in total, and the odd
                        // slot is dropped.
                        int iIntval = (wWidth - text.Length) / 2;
                        text = "".PadLeft(iIntval, fitChar) + text;
                        text += "".PadLeft(iIntval, fitChar);
                    }
                }
            }
            return text;
        }
        /// <summary>
        /// 送行文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isline"></param>
        /// <param name="font"></param>
        private void SendLineText(string text, bool isline, System.Drawing.Font font, int textWidth, string name)
        {
            // Plain text is always sent as type 0.
            this.SendLineText(text, 0, isline, font, textWidth, name);
        }
        /// <summary>
        /// 送行文本(含内容类型)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textType">0文字，1图片</param>
        /// <param name="isline"></param>
        /// <param name="font"></param>
        private void SendLineText(string text, int textType, bool isline, System.Drawing.Font font, int textWidth, string name)
        {
            this.PrintOutText(this._encoding, text, textType, font, isline, textWidth, name);
        }
        /// <summary>
        /// 打印方式
        /// </summary>
        /// <param name="encoding"></param>
        /// <param name="text"></param>
        /// <param name="type">0文字，1图片</param>
        /// <param name="isline"></param>
        /// <param name="font"></param>
        private void PrintOutText(Encoding encoding, string text, int type, System.Drawing.Font font, bool isline, int textWidth, string name)
        {
            // Null or empty text queues nothing.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // Type 1 queues an image entry whose Text is the given string, without a font.
            if (type == 1)
            {
                PrintOutContentLable pritData = new PrintOutContentLable()
                {
                    Name = name,
                    Text = text,
                    IsImage = true,
                    IsOneLine = isline,
                    TextWidth = textWidth
                };
                listPrinterOut.Add(pritData);
            }
            else
            {
                // Text with line feeds becomes one entry per piece, each with the same name, font
                // and width.
                string[] contentArr = text.Split('\n');
                if (contentArr.Length > 1)
                {//多行引起的，
                    foreach (string item in contentArr)
                    {
                        PrintOutContentLable pritData = new PrintOutContentLable()
                        {
                            Name = name,
                            Text = item,
                            ContentFont = font,
                            IsOneLine = isline,
                            TextWidth = textWidth
                        };
                        // A piece ending in a carriage return came from "\r\n", so it is marked as
                        // ending its line even when the caller passed isline false. The carriage
                        // return stays in its Text.
                        if (item.EndsWith("\r"))
                        {
                            pritData.IsOneLine = true;
                        }
                        listPrinterOut.Add(pritData);
                    }
                }
                else
                {
                    PrintOutContentLable pritData = new PrintOutContentLable()
                    {
                        Name = name,
                        Text = text,
                        ContentFont = font,
                        IsOneLine = isline,
                        TextWidth = textWidth
                    };
                    listPrinterOut.Add(pritData);
                }
            }
        }
        #endregion

        #region 11；辅助类方法；

        #region 7；公共方法：获取可打印的第一行文本内容；（ColumnPrint 可能会用到）
        /// <summary>
        /// 获取一行打印（的文本包括\n符合）
        /// </summary>
        /// <returns></returns>
        private string GetFirstLineString(int bytesOfLine, string text, int fontWith = 1)
        {
            // Null or empty text yields an empty prefix.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // The budget is divided by fontWith, so wide fonts fit fewer bytes, and fontWith must
            // not be zero. Example: 32 bytes at fontWith 2 leave 16.
            bytesOfLine /= fontWith;
            if (bytesOfLine < 1)
            {//固定防空输入，避免取值问题
                return "";
            }
            byte[] byteData = this._encoding.GetBytes(text);
            if (byteData.Length <= bytesOfLine)
            {//文本短，直接全部返回
                return text;
            }
            else
            {//文本长，则分割
                // Copies exactly the budget's worth of leading bytes, which can end in the first
                // half of a two-byte character.
                byte[] temp = new byte[bytesOfLine];
                Array.Copy(byteData, temp, bytesOfLine);

                //打印的长度小于判断的字符串长度，在一个小数点时打印停顿问题；
                string firstTexts = _encoding.GetString(temp);
                // A split two-byte character decodes to a character that is not in the text, so
                // the prefix test fails and the last character is dropped. Example: "AB合计" with a
                // 3-byte budget decodes to AB plus a stray character, and the result is "AB".
                if (!(text.StartsWith(firstTexts)))
                {
                    firstTexts = firstTexts.Substring(0, firstTexts.Length - 1);
                }

                return firstTexts;
            }
        }
        #endregion

        #region 8；字节数组操作方法：_pNum:补充空格的数量；
        /// <summary>
        /// 字节数组拼接
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        private byte[] BytesAddBytes(byte[] array1, byte[] array2)
        {
            // A null array on either side returns the other array unchanged.
            if (null == array1)
            {
                return array2;
            }
            else if (null == array2)
            {
                return array1;
            }
            // When array1 has more than two bytes, array2 is at least as long and both start with
            // the same two bytes, array1's third byte is added to array2's third byte and array2
            // is returned modified. The byte addition wraps past 255 unless overflow checking is
            // on.
            if (array1.Length > 2 && (array2.Length >= array1.Length)
                && (array1[0] == array2[0] && array1[1] == array2[1]))
            {
                array2[2] += array1[2];
                return array2;
            }
            // In every other case the result is a new array holding array1 followed by array2.
            byte[] result = new byte[array1.Length + array2.Length];
            array1.CopyTo(result, 0);
            array2.CopyTo(result, array1.Length);
            return result;
        }
        /// <summary>
        /// 字节数组前端填充空格
        /// </summary>
        /// <param name="pNum">追加数量</param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(int pNum, byte[] data, char fitChar = ' ')
        {
            // Only the first byte of the encoded fill character is used, so a two-byte fill
            // character contributes half a character per slot.
            byte[] space = this._encoding.GetBytes(new char[] { fitChar });
            byte[] temp = new byte[data.Length + pNum];
            for (int i = 0; i < pNum; i++)
            {
                if (null != space && space.Count() > 0)
                {
                    temp[i] = space[0];
                }
                else
                {
                    // Byte 32, the ASCII space, is the fallback when the encoding yields no bytes
                    // for the fill character.
                    temp[i] = 32;
                }
            }
            data.CopyTo(temp, pNum);
            return temp;
        }
        /// <summary>
        /// 字节数组末端填充空格
        /// </summary>
        /// <param name="bNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(byte[] data, int bNum, char fitChar = ' ')
        {
            // Mirrors the leading overload: data is copied first and the last bNum slots are
            // filled from the end backwards. The two overloads are told apart only by argument
            // order, with the count first for leading fill and the array first for trailing fill.
            byte[] space = this._encoding.GetBytes(new char[] { fitChar });
            byte[] temp = new byte[data.Length + bNum];
            data.CopyTo(temp, 0);
            for (int i = 0; i < bNum; i++)
            {
                if (null != space && space.Count() > 0)
                {
                    temp[temp.Length - 1 - i] = space[0];
                }
                else
                {
                    temp[temp.Length - 1 - i] = 32;
                }
            }
            return temp;
        }
        #endregion

        #region 9；排版算法：0居中，大于0居右，小于0居左（含字体宽度影响，两个字体宽度，占两份空格）
        /// <summary>
        /// 排版
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="fontWith"></param>
        /// <param name="columnWidth">列宽</param>
        /// <param name="layout">0 中（两边补空格）, -1 左（右边补空格）   1 右（左边补空格）</param>
        private byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout, char fitChar = ' ')
        {
            // patch is the number of free slots. Zero or a negative value means the text already
            // fills or overflows the column, and it is returned as is without cutting.
            int patch = columnWidth - textBytes;
            if (patch <= 0)
            {
                return sendData;
            }
            // A positive layout fills on the left, which right-aligns the text; a negative layout
            // fills on the right, which left-aligns it.
            if (layout > 0)
            {
                sendData = this.BytesAddSpace(patch, sendData, fitChar);
            }
            else if (layout < 0)
            {
                sendData = this.BytesAddSpace(sendData, patch, fitChar);
            }
            else
            {
                // Centring puts the smaller half on the left. Example: 5 free slots give 2 before
                // the text and 3 after it.
                int patch1 = patch / 2;
                int patch2 = patch - patch1;
                sendData = this.BytesAddSpace(patch1, sendData, fitChar);
                sendData = this.BytesAddSpace(sendData, patch2, fitChar);
            }
            return sendData;
        }
        #endregion

        #region 12；枚举转化 打印字体：font
        /// <summary>
        /// 打印字体：font ，参照：ReceiptFont
        /// </summary>
        /// <param name="isBold"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        protected virtual System.Drawing.Font ToFontSize(int width, int height, bool isBold)
        {
            // Uses the configured receipt font family with the same size table as the overload
            // below.
            return this.ToFontSize(SysEnvironment.ReceiptFont, width, height, isBold);
        }
        /// <summary>
        /// 打印字体：font ，参照：ReceiptFont
        /// </summary>
        /// <param name="isBold"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        protected virtual System.Drawing.Font ToFontSize(string fontFamily, int width, int height, bool isBold)
        {
            // Point sizes by width factor: width 1 gives 9, or 11 when height is 2. Width 2 gives
            // 11, or 14 for height 2 and 18 for height 3. Width 3 gives 14 and width 4 gives 18
            // whatever the height, and any other width gives 9. A new Font is created on each call
            // and later stored with the queued entries.
            switch (width)
            {
                case 1://标准模式比较的是SMALLergtv
                    if (height == 2)
                    {
                        return new System.Drawing.Font(fontFamily, 11, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                    }
                    return new System.Drawing.Font(fontFamily, 9, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                case 2://标准模式比较的是SMALLergtv
                    if (height == 2)
                    {
                        return new System.Drawing.Font(fontFamily, 14, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                    }
                    if (height == 3)
                    {
                        return new System.Drawing.Font(fontFamily, 18, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                    }
                    return new System.Drawing.Font(fontFamily, 11, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                case 3:
                    return new System.Drawing.Font(fontFamily, 14, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                case 4://标准模式比较的是SMALLergtv
                    return new System.Drawing.Font(fontFamily, 18, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
                default:
                    return new System.Drawing.Font(fontFamily, 9, isBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            }
        }
        #endregion

        #region 13；补全字符：居中模式使用实验效果使用：居中模式使用64进制点阵来计算偏移量；
        /// <summary>
        /// Centres one line by measured pixels instead of byte counts, or wraps it into rows when
        /// it is wider than the paper. str must be non-empty, since its byte count is used as a
        /// divisor; WinPrintText only calls this method for non-empty pieces.
        /// </summary>
        private string MakeAlignCenter(string str, System.Drawing.Font font, char _fitChar = ' ')
        {
            if (null == font)
            {
                font = new System.Drawing.Font("黑体", 9, System.Drawing.FontStyle.Bold);
            }
            //字符串的显示宽度，单位为csspx（css标准）或者pt；
            System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(str, font);
            //字符串占用的字节数；
            int byteLen = this._encoding.GetByteCount(str);
            //点²数量：当前点阵（字符显示宽度）的个数，实际对应字节数
            double pointCount = (double)size.Width / byteLen;
            //替代当前显示宽度的（个数 为 _bytesOfLine）;行占的宽度
            int howMuchByte = (int)(this.PagePoints(_bytesOfLine) / pointCount + 0.6);
            // Before this test the code measures the string's pixel width and divides it by its
            // byte count to get pixels per byte. The paper width in pixels is then divided by that
            // figure, rounded by adding 0.6 and truncating. Example: a 58 mm line at 96 DPI is
            // about 219 pixels; an 8-byte string measuring 120 pixels costs 15 pixels per byte, so
            // 14.6 + 0.6 truncates to 15 bytes per line.
            if (howMuchByte > byteLen)
            {//58mm不需考虑换行；改进：当字体大于11时，再考虑行是否够用；
                // One byte of slack is taken off. With the example's 15 this leaves 14, and the
                // offset becomes (14 - 8) / 2 = 3 fill characters on each side.
                howMuchByte--;
                // On 38-byte lines with fonts above 11 pt, three more bytes are taken off.
                if (this._bytesOfLine == 38 && font.Size > 11)
                {//字体大小>9时，tppv需少3个，比要的占的宽度要大1mm的样子；
                    howMuchByte -= 3;
                }
                //居中的偏移量
                var index = (howMuchByte - byteLen) / 2;
                // The same count goes on both sides, so an odd remainder is dropped.
                str = "".PadLeft(index, _fitChar) + str + "".PadLeft(index, _fitChar);
            }
            else
            {//进行转行排版
                // Text too wide for one line is cut into rows of at most howMuchByte bytes. Each
                // row is followed by "\r\n" so that PrintOutText marks it as a line end.
                string newStr = str;
                string rowStr = "";
                StringBuilder middleStr = new StringBuilder();
                do
                {
                    // CutString takes the row from the start, counting wide characters as two
                    // bytes.
                    rowStr = this.CutString(newStr, 0, howMuchByte);
                    middleStr.Append(rowStr + "\r\n");
                    int prevByte = this._encoding.GetByteCount(rowStr);
                    // The rest after the row is taken by character position, with its remaining
                    // byte count as the limit. Its byte length is then recomputed for the loop
                    // test.
                    newStr = this.CutString(newStr, rowStr.Length, byteLen - prevByte);
                    byteLen = this._encoding.GetByteCount(newStr);
                }
                while (byteLen > howMuchByte);
                // Only the final row is centred; the earlier rows stay unpadded.
                int index2 = (howMuchByte - byteLen) / 2;
                middleStr.Append("".PadLeft(index2, _fitChar) + newStr + "".PadLeft(index2, _fitChar));
                str = middleStr.ToString();
            }

            return str;
        }

        /// <summary>
        /// 获取行数对应的点数：通过dpi计算获取行对应的px；
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        private double PagePoints(int width)
        {
            // Converts a byte budget to screen pixels: the paper width in millimetres from
            // GetWinPrinterSize, times the horizontal DPI, divided by 25.4 millimetres per inch.
            // Example: 32 bytes gives 58 mm, which at 96 DPI is about 219.2 pixels.
            double rate = 0;
            using (System.Drawing.Graphics gra = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                rate = gra.DpiX;
            }
            return (double)rate * GetWinPrinterSize(width) / 25.4;
        }

        /// <summary>
        /// 将打印的字节数，根据类型设置，换算成需要的mm数
        /// </summary>
        /// <param name="bytesOfLine"></param>
        /// <returns></returns>
        private int GetWinPrinterSize(int bytesOfLine)
        {
            switch (bytesOfLine)
            {
                case 32:
                    return 58; //58mm打印机为32个中文字（BytesOfChar）；
                case 40:
                    return 76;//win模式时 66 
                case 42:
                    return 80;
                default:
                    // Any other budget is taken as two millimetres per byte; for example, 38 bytes
                    // gives 76 mm.
                    return bytesOfLine * 2;
            }
        }
        /// <summary>
        /// Returns up to length characters from startIndex, where each character with a code above
        /// 128 uses up two of the length. Example: "合计AB" with length 4 returns "合计", because the
        /// two wide characters use all four. The string must have enough characters after
        /// startIndex, otherwise the indexer throws.
        /// </summary>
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
        #endregion

        #region 14；打印分割线辅助方法
        /// <summary>
        /// Repeats chr num times. An empty chr, or a num of zero or less, gives an empty string.
        /// </summary>
        private string GetStringWithChar(string chr, int num)
        {
            StringBuilder temp = new StringBuilder("");
            for (; num > 0; num--)
            {
                temp.Append(chr);
            }
            return temp.ToString();
        }
        #endregion

        #region 辅助 记录打印内容
        /// <summary>
        /// Logs text as it would be laid out, but only when the log configuration exists and
        /// SavePrintContent is not "0".
        /// </summary>
        private void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            if (null == m_config || null == m_config.logConfig || m_config.logConfig.SavePrintContent == "0")
            {
                return;
            }
            // A zero width is treated as 100 bytes for logging.
            if (columnWidth == 0)
            {
                columnWidth = 100;
            }
            List<string> lst = this.BlockByte(text, columnWidth);
            // Text that needs more than one chunk is logged chunk by chunk, followed by a line of
            // columnWidth spaces. Any pending partial line in m_debugStr is left untouched in this
            // case.
            if (null != lst && lst.Count > 1)
            {
                foreach (string item in lst)
                {
                    GLog.Instance.WriteLog(item, GLogEnum.RenewSale);
                }
                GLog.Instance.WriteLog(this.CenterByte("", columnWidth), GLogEnum.RenewSale);
            }
            else
            {
                // Single-chunk text is padded with the same byte-based helpers used for PrinterNew
                // printing.
                if (layout == 0)
                {
                    text = this.CenterByte(text, columnWidth);
                }
                else if (layout > 0)
                {
                    text = this.RightByte(text, columnWidth);
                }
                else if (layout < 0)
                {
                    text = this.LeftByte(text, columnWidth);
                }
                // Only a line-ending call writes to the log, prefixed by any text buffered from
                // earlier calls made without newLine.
                if (newLine)
                {
                    if (!string.IsNullOrEmpty(m_debugStr))
                    {
                        GLog.Instance.WriteLog(m_debugStr + text, GLogEnum.RenewSale);
                        m_debugStr = "";
                    }
                    else
                    {
                        GLog.Instance.WriteLog(text, GLogEnum.RenewSale);
                    }
                }
                else
                {
                    m_debugStr += text;
                }
            }
        }
        #endregion

        /// <summary>
        /// 左对齐:右边补空格
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        private string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Left-aligns by encoded bytes: shorter text gets (budget - bytes) fill characters on
            // the right.
            byte[] strByte = this._encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength < strByte.Length)
                {
                    byte[] cutStr = new byte[_byteLength];
                    Array.Copy(strByte, cutStr, _byteLength);
                    string strText = this._encoding.GetString(cutStr);
                    // Overlong text is cut to the budget's bytes and then loses its last
                    // character, whether or not that character was split. Example: "ABCDE" with
                    // budget 3 gives "ABC" and then "AB".
                    strText = strText.Substring(0, strText.Length - 1);
                    sb.Append(strText);
                }
                else
                {
                    sb.Append(_oriString);
                    for (int j = 0; j < _byteLength - strByte.Length; j++)
                    {
                        sb.Append(_fitChar);
                    }
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), e.Message), GLogEnum.ALL);
            }
            // On any exception the error has already been logged, and whatever was built so far,
            // usually nothing, is returned.
            return sb.ToString();
        }
        /// <summary>
        /// 右对齐:左边补空格
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        private string RightByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Right-aligns by encoded bytes: shorter text is preceded by (budget - bytes) fill
            // characters.
            byte[] strByte = this._encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength < strByte.Length)
                {
                    byte[] cutStr = new byte[_byteLength];
                    // Overlong text is copied from a window that stops one byte before the end,
                    // and then loses its last character. Example: "ABCDE" with budget 3 copies
                    // from index 1, giving "BCD" and then "BC".
                    Array.Copy(strByte, (strByte.Length - (_byteLength) - 1), cutStr, 0, _byteLength);
                    string strText = this._encoding.GetString(cutStr);
                    strText = strText.Substring(0, strText.Length - 1);
                    sb.Append(strText);
                }
                else
                {
                    for (int j = 0; j < _byteLength - strByte.Length; j++)
                    {
                        sb.Append(_fitChar);
                    }
                    sb.Append(_oriString);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), e.Message), GLogEnum.ALL);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 居中:居中对齐
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        private string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Centres by encoded bytes. A budget of zero returns the text unchanged.
            byte[] strByte = this._encoding.GetBytes(_oriString);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (_byteLength == 0)
                {
                    sb.Append(_oriString);
                }
                else if (_byteLength < strByte.Length)
                {
                    // Overlong text keeps a middle window of budget bytes starting half the excess
                    // in, then drops its last character. Example: "ABCDEFG" with budget 3 starts
                    // at index 2, giving "CDE" and then "CD".
                    int b = (strByte.Length - _byteLength) / 2;
                    byte[] cutStr = new byte[_byteLength];
                    Array.Copy(strByte, b, cutStr, 0, _byteLength);
                    string strText = this._encoding.GetString(cutStr);
                    strText = strText.Substring(0, strText.Length - 1);
                    sb.Append(strText);
                }
                else
                {
                    // Shorter text gets the rounded-down half of the spare bytes before it and the
                    // rest after it. Example: "AB" in 7 bytes gets 2 fill characters before and 3
                    // after.
                    int j = (_byteLength - strByte.Length) / 2;
                    for (int i = 0; i < j; i++)
                    {
                        sb.Append(_fitChar);
                    }
                    sb.Append(_oriString);
                    for (int k = 0; k < _byteLength - j - strByte.Length; k++)
                    {
                        sb.Append(_fitChar);
                    }
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("error from PrinterDriver.CenterByte,参数oriString[{0}],Length[{1}];原因{2}", _oriString, _byteLength.ToString(), e.Message), GLogEnum.ALL);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 分割打印文本列(块打印，分行打印)；
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_byteLength"></param>
        private string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            // Uses the same prefix rule as GetFirstLineString: the longest leading text whose
            // encoded bytes fit the budget divided by fontWith, with any character split at the
            // cut dropped. BlockByte calls it with fontWith 1.
            if (string.IsNullOrEmpty(_text))
            {
                return "";
            }
            _bytesOfLine /= fontWith;
            if (_bytesOfLine < 1)
            {//固定防空输入，避免取值问题
                return "";
            }
            byte[] byteData = this._encoding.GetBytes(_text);
            if (byteData.Length <= _bytesOfLine)
            {//文本短，直接全部返回
                return _text;
            }
            else
            {//文本长，则分割
                byte[] temp = new byte[_bytesOfLine];
                Array.Copy(byteData, temp, _bytesOfLine);

                //打印的长度小于判断的字符串长度，在一个小数点时打印停顿问题；
                string firstTexts = _encoding.GetString(temp);
                if (!(_text.StartsWith(firstTexts)))
                {
                    firstTexts = firstTexts.Substring(0, firstTexts.Length - 1);
                }

                return firstTexts;
            }
        }
        #endregion
    }
}
