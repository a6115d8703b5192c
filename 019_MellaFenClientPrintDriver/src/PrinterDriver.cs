/*
 * Formats text into bytes and sends them through a channel chosen by PrinterType. Text is encoded
 * (GB2312 unless another encoding is given), wrapped to a fixed number of bytes per line, and
 * surrounded by font commands from PrintCmdParam before each write. _bytesOfLeft counts the bytes
 * left on the current printed line and is shared by every print method, so the order of calls
 * decides where text lands. OpenPrinter must run before printing, and DocumentChannel handles
 * images and styled documents for Windows printers.
 */
using System;
using System.Net.Sockets;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using System.Text;
using System.Collections.Generic;

namespace MellaFen.Client.PrintDriver
{
    public class PrinterDriver
    {
        /// <summary>
        /// The encoding and command set fall back to the field initialisers, GB2312 and a new
        /// PrintCmdParam, which run before this body. A PrinterType not listed leaves _printChannel
        /// null, so any later method that writes to the channel throws NullReferenceException.
        /// </summary>
        public PrinterDriver(ChannelInitParam initParam, int bytesOfLine, System.Text.Encoding encoding = null, PrintCmdParam printCmdParam = null)
        {
            _InitParam = initParam;
            _bytesOfLine = bytesOfLine;
            // The driver assumes it starts at the beginning of an empty line.
            _bytesOfLeft = bytesOfLine;
            _encoding = encoding != null ? encoding : _encoding;
            _printCmdParam = printCmdParam != null ? printCmdParam : _printCmdParam;

            switch (initParam.PrinterType)
            {
                case PrinterTypeEnum.TCP:
                    _printChannel = new SocketChannel();
                    break;
                case PrinterTypeEnum.WIN:
                    _printChannel = new WinspoolChannel();
                    break;
                case PrinterTypeEnum.LPT:
                    _printChannel = new LptChannel();
                    break;
                case PrinterTypeEnum.COM:
                    _printChannel = new ComChannel();
                    break;
                default:
                    break;
            }
        }
        private Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// 一行字节数
        /// </summary>
        private int _bytesOfLine = 32;
        /// <summary>
        /// 剩余字节数
        /// </summary>
        private int _bytesOfLeft = 32;
        private PrintCmdParam _printCmdParam = new PrintCmdParam();
        private IPrintChannel _printChannel;
        /// <summary>
        /// Kept for opening the channel and for the Windows-only checks in PrintImage and
        /// DocumentPrint.
        /// </summary>
        private ChannelInitParam _InitParam;
        #region Property
        // 上边距默认为0
        private int m_topmargin;
        /// <summary>
        /// Margins in millimetres. Only DocumentPrint passes them on, to DocumentChannel;
        /// raw-channel printing ignores them.
        /// </summary>
        public int TopMargin
        {
            get { return m_topmargin; }
            set { m_topmargin = value; }
        }
        // 左边距默认为0
        private int m_leftmargin;
        public int LeftMargin
        {
            get { return m_leftmargin; }
            set { m_leftmargin = value; }
        }
        #endregion Property
        #region 基本打印功能 -- Print()
        /// <summary>
        /// 打印 -- 自动换行
        /// </summary>
        /// <param name="pString">需要打印的内容</param>
        /// <param name="fontWith">内容的宽度（1--1倍，2--2倍，以此类推）</param>
        /// <param name="fontHeigh">内容的高度（同上）</param>
        /// <param name="isBlod">内容是否需要使用加粗效果</param>
        public void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Each pass takes the longest prefix that fits the bytes left on the line. If the rest
            // of text fits, it is sent without a line break so the next call continues the same
            // line. Otherwise the prefix is sent with a new line, the count resets to a full line,
            // and the loop goes on with the rest. Example with a 32-byte line, 20 bytes left and
            // 30 ASCII bytes: 20 bytes and a new line are sent, then 10 bytes, leaving 22.
            while (true)
            {
                // If fewer than fontWith bytes remain, the prefix is empty, so only a line break
                // goes out and the text starts on a fresh line.
                string printStr = GetFirstLineString(_bytesOfLeft, text, fontWith);
                byte[] sendData = _encoding.GetBytes(printStr);
                if (printStr == text)
                {
                    // The count is taken before TextFont adds command bytes, so those bytes are
                    // not counted against the line; doubled width counts each byte twice.
                    _bytesOfLeft -= sendData.Length * fontWith;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    if (newLine)
                    {
                        sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                        _bytesOfLeft = _bytesOfLine;
                    }
                    _printChannel.Write(sendData);
                    return;
                }
                else
                {
                    _bytesOfLeft = _bytesOfLine;
                    sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                    _printChannel.Write(sendData);
                    text = text.Substring(printStr.Length);
                }
            }
        }
        /// <summary>
        /// 打印 -- 强制换行
        /// </summary>
        /// <param name="pString">需要打印的内容</param>
        /// <param name="fontWith">内容的宽度（1--1倍，2--2倍，以此类推）</param>
        /// <param name="fontHeigh">内容的高度（同上）</param>
        /// <param name="isBlod">内容是否需要使用加粗效果</param>
        public void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Works like Print, but every piece, the last one included, ends with a new line. The
            // first piece still gets only the bytes left on the current line.
            while (true)
            {
                string printStr = GetFirstLineString(_bytesOfLeft, text, fontWith);

                byte[] sendData = _encoding.GetBytes(printStr);
                sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
                sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                _printChannel.Write(sendData);
                _bytesOfLeft = _bytesOfLine;

                if (printStr == text)
                {
                    break;
                }
                text = text.Substring(printStr.Length);
            }
            _bytesOfLeft = _bytesOfLine;
        }
        #endregion	基本打印功能 -- Print()
        #region 分块打印功能 -- BlockPrint()
        /// <summary>
        /// 分块打印 -- 强制分块
        /// 此方法与 Print() 类似，但是保证文本都不会分到两块去打印长的文本
        /// </summary>
        /// <param name="pString">需要打印的内容</param>
        /// <param name="fontWith">内容的宽度（1--1倍，2--2倍，以此类推）</param>
        /// <param name="fontHeigh">内容的高度（同上）</param>
        /// <param name="isBlod">内容是否需要使用加粗效果</param>
        public void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            byte[] textData = _encoding.GetBytes(text);
            // If the whole text, times fontWith, does not fit in the bytes left, a line break
            // comes first so the text begins a line. Text longer than a full line is still wrapped
            // by Print.
            if (_bytesOfLeft < (textData.Length * fontWith))
            {
                PrintBlankLine();
            }

            Print(text, fontWith, fontHeigh, isBold, newLine);

            List<string> list = BlockByte(text, _bytesOfLeft);
            foreach (string item in list)
            {
            }
        }
        #endregion	分块打印功能-BlockPrint()
        #region 按列打印功能 -- ColumnPrint()
        /// <summary>
        /// 按列打印
        /// </summary>
        /// <param name="pString">需要打印的内容</param>
        /// <param name="fontWith">内容的宽度（1--1倍，2--2倍，以此类推）</param>
        /// <param name="fontHeigh">内容的高度（同上）</param>
        /// <param name="isBlod">内容是否需要使用加粗效果</param>
        /// <param name="columnWidth">本次打印内容所在列的宽度（从右边开始）</param>
        /// <param name="layout">布局（-1--左对齐，0--居中对齐，1--右对齐）</param>
        /// <param name="newLine">打印完成之后是否换行（true--换；false--不换）</param>
        public void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            // An empty text becomes one space, so the column still takes its width and padding.
            if (string.IsNullOrEmpty(text))
            {
                text = " ";
            }
            byte[] sendData = _encoding.GetBytes(text);
            // 列打印
            ColumnWrite(sendData, fontWith, fontHeigh, isBold, columnWidth, layout, newLine);

            DebugWrite(text, columnWidth, layout, newLine);
        }
        #endregion	按列打印功能-ColumnPrint()
        #region 其他打印功能 -- Print()
        /// <summary>
        /// 打印分割线 
        /// </summary>
        public void PrintDivisionString()
        {
            // A partly used line is ended first, so the dashes, one per byte of the line, fill a
            // line of their own.
            if (_bytesOfLeft != _bytesOfLine)
            {
                PrintBlankLine();
            }
            StringBuilder text = new StringBuilder("");

            for (int i = 0; i < _bytesOfLine; i++)
            {
                text.Append("-");
            }

            byte[] sendData = _encoding.GetBytes(text.ToString());

            _printChannel.Write(BytesAddBytes(sendData, _printCmdParam.NewLine));

            DebugWrite(text.ToString(), _bytesOfLine, -1, true);
        }
        /// <summary>
        /// 生成分割线字符串
        /// </summary>
        public string ToDivisionString()
        {
            // This check can write a line break to the printer, although the method only returns
            // the string.
            if (_bytesOfLeft != _bytesOfLine)
            {
                PrintBlankLine();
            }
            StringBuilder text = new StringBuilder("");

            for (int i = 0; i < _bytesOfLine; i++)
            {
                text.Append("-");
            }

            return text.ToString();
        }
        /// <summary>
        /// 打印空行
        /// </summary>
        public void PrintBlankLine()
        {
            // Resets the count so the next text starts on a full line.
            _printChannel.Write(_printCmdParam.NewLine);
            _bytesOfLeft = _bytesOfLine;
        }
        /// <summary>
        /// 打印1个或者若干个空格
        /// </summary>
        /// <param name="num">打印空格的数量</param>
        public void PrintBlankSpace(int num = 1)
        {
            StringBuilder text = new StringBuilder("");

            for (int i = 0; i < num; i++)
            {
                text.Append(" ");
            }

            // Going through Print keeps the spaces counted in _bytesOfLeft; a num of 0 or less
            // prints nothing.
            Print(text.ToString());
        }
        /// <summary>
        /// 打印机蜂鸣
        /// </summary>
        public void PrintBeep()
        {
            _printChannel.Write(_printCmdParam.BeepCmd);
        }
        /// <summary>
        /// 切纸
        /// </summary>
        public void CutPaper()
        {
            _printChannel.Write(_printCmdParam.CutPaperCmd);
        }
        /// <summary>
        /// 打开打印机通道
        /// </summary>
        public void OpenPrinter()
        {
            _printChannel.Open(_InitParam);
        }
        /// <summary>
        /// 关闭打印机通道
        /// </summary>
        public void ClosePrinter()
        {
            _printChannel.Close();
        }
        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            // The channel is opened for this write and closed in finally even if the write throws,
            // so it ends closed whatever its state before.
            _printChannel.Open(_InitParam);

            try
            {
                _printChannel.Write(_printCmdParam.OpenCashBoxCmd);
            }
            finally
            {
                _printChannel.Close();
            }
        }
        /// <summary>
        /// 文本布局
        /// </summary>
        /// <param name="columnWidth"></param>
        /// <param name="sendData"></param>
        /// <param name="textBytes"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        public string TextLayout(string sendData, int fontWith, int columnWidth, int layout)
        {
            // Pads plain text to columnWidth by the same rules as column printing, counting its
            // width as encoded bytes times fontWith. The padded bytes are decoded back to a
            // string, and no font commands are added.
            int textBytes = _encoding.GetBytes(sendData).Length * fontWith;
            return _encoding.GetString(TextLayout(_encoding.GetBytes(sendData), textBytes, columnWidth, layout));
        }
        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="imgPath">打印图片路径</param>
        public void PrintImage(string imgPath)
        {
            if (null == _InitParam)
            {
                return;
            }

            if (_InitParam.PrinterType != PrinterTypeEnum.WIN)
            {
                return;
            }

            if (string.IsNullOrEmpty(_InitParam.PrinterName))
            {
                return;
            }

            if (string.IsNullOrEmpty(imgPath))
            {
                return;
            }

            // The image goes to DocumentChannel as a single image entry, which draws it 25 mm
            // square and centred across the page.
            List<PrintOutContentLable> printContent = new List<PrintOutContentLable> {
                new PrintOutContentLable(){IsImage=true,Text=imgPath}
            };
            // The raw channel is closed while PrintDocument prints to the same printer name. It is
            // opened again afterwards, so it ends open even if it was closed before.
            _printChannel.Close();
            DocumentChannel documentChannel = new DocumentChannel();
            documentChannel.PrintOut(_InitParam.PrinterName, printContent);
            _printChannel.Open(_InitParam);
        }
        /// <summary>
        /// 按照自定义样式打印文档
        /// </summary>
        /// <param name="listPrint"></param>
        public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
        {
            if (null == _InitParam)
            {
                return;
            }

            if (_InitParam.PrinterType != PrinterTypeEnum.WIN)
            {
                return;
            }

            if (string.IsNullOrEmpty(_InitParam.PrinterName))
            {
                return;
            }

            // A new DocumentChannel receives this driver's margins. size is "widthXheight" in
            // millimetres, 40 by 30 by default, and a null or empty list prints nothing.
            new DocumentChannel { LeftMargin = m_leftmargin, TopMargin= m_topmargin }.PrintOut(_InitParam.PrinterName, listPrint,size);
        }
        #endregion 其他打印功能 -- Print()
        #region 私有方法
        /// <summary>
        /// 字节处理-列打印
        /// </summary>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="sendData"></param>
        private void ColumnWrite(byte[] sendData, int fontWith, int fontHeigh, bool isBold, int columnWidth, int layout, bool newLine)
        {
            // textBytes is the printed width, so padding and line counting treat double-width text
            // as twice its encoded length.
            int textBytes = sendData.Length * fontWith;

            // The column uses its own width or the text width, whichever is larger. Going past the
            // end wraps the count onto the next line: with a 32-byte line, 10 bytes left and 12
            // taken, -2 becomes 30.
            _bytesOfLeft -= (columnWidth > textBytes) ? columnWidth : textBytes;
            while (_bytesOfLeft <= 0)
            {
                _bytesOfLeft += _bytesOfLine;
            }

            // Layout runs after the font commands, so the padding spaces sit outside them and
            // print at normal size.
            sendData = TextFont(sendData, fontWith, fontHeigh, isBold);
            sendData = TextLayout(sendData, textBytes, columnWidth, layout);

            if (newLine)
            {
                sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                _bytesOfLeft = _bytesOfLine;
            }
            // 列宽大于0且小于文本字节--换行处理
            if (columnWidth > 0 && columnWidth < textBytes)
            {
                if (!newLine)
                {
                    sendData = BytesAddBytes(sendData, _printCmdParam.NewLine);
                }
                // Text wider than its column ends the line, and the next line starts with
                // columnWidth spaces, so later columns line up to the right. Example: column 8, 12
                // text bytes, 32-byte line gives the text, a new line, 8 spaces, and 24 bytes
                // left.
                sendData = BytesAddSpace(sendData, columnWidth);
                _bytesOfLeft = _bytesOfLine - columnWidth;
            }

            _printChannel.Write(sendData);
        }
        /// <summary>
        /// Returns the longest prefix of text whose encoded bytes fit in bytesOfLine / fontWith. It
        /// cuts the encoded bytes at that count and decodes them. If the cut splits a multi-byte
        /// character, the decoded text no longer matches the start of text and its last character
        /// is dropped, so "AB中" cut at 3 GB2312 bytes gives "AB". A limit below 1 returns an empty
        /// string.
        /// </summary>
        private string GetFirstLineString(int bytesOfLine, string text, int fontWith = 1)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            bytesOfLine = bytesOfLine / fontWith;
            if (bytesOfLine < 1)
            {
                return "";
            }
            byte[] data = _encoding.GetBytes(text);
            if (data.Length <= bytesOfLine)
            {
                return text;
            }
            byte[] outByte = new byte[bytesOfLine];
            Array.Copy(data, outByte, bytesOfLine);
            string outString = _encoding.GetString(outByte);
            if (!text.StartsWith(outString))
            {
                outString = outString.Substring(0, outString.Length - 1);
            }
            return outString;
        }
        /// <summary>
        /// 字节数组拼接方法
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        private byte[] BytesAddBytes(byte[] array1, byte[] array2)
        {
            // If either array is null, the other array itself is returned, not a copy.
            if (array1 == null)
            {
                return array2;
            }
            if (array2 == null)
            {
                return array1;
            }
            // When both arrays start with the same two bytes, and array1 has at least three bytes
            // and is no longer than array2, array1's third byte is added into array2's. array2 is
            // changed in place and returned. TextFont relies on this to fold width and height into
            // one command, so 0x10 then 0x01 gives 0x11.
            if (array1.Length > 2 && array2.Length >= array1.Length && array1[0] == array2[0] && array1[1] == array2[1])
            {
                array2[2] += array1[2];
                return array2;
            }
            byte[] retArray = new byte[array1.Length + array2.Length];
            array1.CopyTo(retArray, 0);
            array2.CopyTo(retArray, array1.Length);
            return retArray;
        }
        /// <summary>
        /// 字节数组拼接空格方法一，前置位
        /// </summary>
        /// <param name="pNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(int pNum, byte[] data)
        {
            byte[] nData = new byte[data.Length + pNum];
            for (int i = 0; i < pNum; i++)
            {
                nData[i] = Convert.ToByte(' ');
            }
            data.CopyTo(nData, pNum);
            return nData;
        }
        /// <summary>
        /// 字节数组拼接空格方法二，后置位
        /// </summary>
        /// <param name="pNum"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] BytesAddSpace(byte[] data, int bNum)
        {
            byte[] nData = new byte[data.Length + bNum];
            data.CopyTo(nData, 0);
            for (int i = 0; i < bNum; i++)
            {
                nData[nData.Length - 1 - i] = Convert.ToByte(' ');
            }
            return nData;
        }
        /// <summary>
        /// 布局处理
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="textBytes"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        private byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout)
        {
            // spaceNum is the padding needed. If it is zero or less, which includes a columnWidth
            // of 0, the bytes come back unchanged.
            int spaceNum = columnWidth - textBytes;
            if (spaceNum <= 0)
            {
                return sendData;
            }
            // A layout above 0 pads in front (right-aligned), and a layout below 0 pads behind
            // (left-aligned).
            if (layout > 0)
            {
                sendData = BytesAddSpace(spaceNum, sendData);
            }
            else if (layout < 0)
            {
                sendData = BytesAddSpace(sendData, spaceNum);
            }
            else
            {
                // Centring puts the smaller half in front, so 5 spaces give 2 before and 3 after.
                int higeNum = spaceNum / 2;
                int lowNum = spaceNum - higeNum;
                sendData = BytesAddSpace(higeNum, sendData);
                sendData = BytesAddSpace(sendData, lowNum);
            }
            return sendData;
        }

        /// <summary>
        /// 字体格式化
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <returns></returns>
        private byte[] TextFont(byte[] sendData, int fontWith, int fontHeigh, bool isBold)
        {
            // Each extra width or height step prepends another command, and BytesAddBytes folds
            // repeats into the first one: fontWith 3 gives 0x20, and height 2 then makes it 0x21.
            // Bold goes in front of these, and the reset commands follow the text so later output
            // returns to normal size and weight.
            for (int i = 1; i < fontWith; i++)
            {
                //加倍宽度
                sendData = BytesAddBytes(_printCmdParam.FontDoubleWidthCmd, sendData);
            }
            for (int i = 1; i < fontHeigh; i++)
            {
                //加倍高度
                sendData = BytesAddBytes(_printCmdParam.FontDoubleHeightCmd, sendData);
            }
            if (isBold)
            {
                //加粗
                sendData = BytesAddBytes(_printCmdParam.FontBoldCmd, sendData);
            }
            if (fontWith > 1 || fontHeigh > 1)
            {
                //取消倍宽倍高
                sendData = BytesAddBytes(sendData, _printCmdParam.FontSizeNormalCmd);
            }
            if (isBold)
            {
                //取消加粗
                sendData = BytesAddBytes(sendData, _printCmdParam.FontBoldNormalCmd);
            }
            return sendData;
        }
        #endregion	私有辅助方法
        #region 调试接口
        /// <summary>
        /// 写入调试接口
        /// </summary>
        /// <param name="text"></param>
        /// <param name="columnWidth"></param>
        /// <param name="layout"></param>
        /// <param name="newLine"></param>
        private void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
        {
            List<string> debugList = BlockByte(text, columnWidth);
            // 列宽大于0且小于文本字节--换行处理
            if (debugList != null && debugList.Count > 1)
            {
                foreach (var item in debugList)
                {

                }
            }
            else
            {
                if (layout == 0)
                {
                    text = CenterByte(text, columnWidth, ' ');
                }
                else if (layout > 0)
                {
                    text = RightByte(text, columnWidth, ' ');
                }
                else if (layout < 0)
                {
                    text = LeftByte(text, columnWidth, ' ');
                }
            }
        }
        ///<summary>
        ///	左对齐
        ///</summary>
        ///<param name="_oriString">设定原始的字符创</param>
        ///<param name="_byteLength">设定返回的字符串长度</param>
        ///<param name="_fitChar">设定补充的字符，单个字符</param>
        public string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Fits a string to _byteLength encoded bytes. A longer string is cut at the end,
            // dropping a split last character. A shorter one is padded with _fitChar after it, so
            // "abc" to 5 gives "abc  ". An exception returns whatever was built so far.
            byte[] buffer = _encoding.GetBytes(_oriString);
            StringBuilder builder = new StringBuilder();
            try
            {
                if (_byteLength <= buffer.Length)
                {
                    byte[] outByte = new byte[_byteLength];
                    Array.Copy(buffer, outByte, _byteLength);
                    string outString = _encoding.GetString(outByte);
                    if (!_oriString.StartsWith(outString))
                    {
                        outString = outString.Substring(0, outString.Length - 1);
                    }
                    builder.Append(outString);
                }
                else
                {
                    builder.Append(_oriString);
                    for (int i = 0; i < _byteLength - buffer.Length; i++)
                    {
                        builder.Append(_fitChar);
                    }
                }
            }
            catch (Exception)
            {
            }
            return builder.ToString();
        }
        ///<summary>
        ///	右对齐
        ///</summary>
        ///<param name="_oriString"></param>
        ///<param name="_byteLength"></param>
        ///<param name="_fitChar"></param>
        public string RightByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // Keeps the last _byteLength bytes, dropping the first character if the cut splits
            // one, or pads in front with _fitChar.
            byte[] buffer = _encoding.GetBytes(_oriString);
            StringBuilder builder = new StringBuilder();
            try
            {
                if (_byteLength <= buffer.Length)
                {
                    byte[] outByte = new byte[_byteLength];
                    Array.Copy(buffer, buffer.Length - _byteLength, outByte, 0, _byteLength);
                    string outString = _encoding.GetString(outByte);
                    if (!_oriString.EndsWith(outString))
                    {
                        outString = outString.Substring(1);
                    }
                    builder.Append(outString);
                }
                else
                {
                    for (int i = 0; i < _byteLength - buffer.Length; i++)
                    {
                        builder.Append(_fitChar);
                    }
                    builder.Append(_oriString);
                }
            }
            catch (Exception)
            {
            }
            return builder.ToString();
        }

        ///<summary>
        ///	居中对齐
        ///</summary>
        ///<param name="_oriString"></param>
        ///<param name="_byteLength"></param>
        ///<param name="_fitChar"></param>
        public string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ')
        {
            // A width of 0 returns the string unchanged. A wider target pads with the smaller half
            // in front, so "ab" to 7 gives 2 fill characters, "ab", then 3.
            byte[] buffer = _encoding.GetBytes(_oriString);
            StringBuilder builder = new StringBuilder();
            try
            {
                if (_byteLength == 0)
                {
                    builder.Append(_oriString);
                }
                else if (_byteLength < buffer.Length)
                {
                    int subLength = (buffer.Length - _byteLength) / 2;
                    byte[] outByte = new byte[_byteLength];
                    Array.Copy(buffer, subLength, outByte, 0, _byteLength);
                    string outString = _encoding.GetString(outByte);
                    outString = outString.Substring(0, outString.Length - 1);
                    builder.Append(outString);
                }
                else
                {
                    int prefixLength = (_byteLength - buffer.Length) / 2;
                    for (int i = 0; i < prefixLength; i++)
                    {
                        builder.Append(_fitChar);
                    }
                    builder.Append(_oriString);
                    int suffixLength = _byteLength - prefixLength - buffer.Length;
                    for (int i = 0; i < suffixLength; i++)
                    {
                        builder.Append(_fitChar);
                    }
                }
            }
            catch (Exception)
            {
            }
            return builder.ToString();
        }
        ///<summary>
        ///	单位长度分块
        ///</summary>
        ///<param name="_oriString"></param>
        ///<param name="_byteLength"></param>
        public List<string> BlockByte(string _oriString, int _byteLength)
        {
            // Splits a string into pieces of at most _byteLength encoded bytes using GetLineString
            // and stops after 10 pieces, so longer text keeps only its first 10. A width below 1
            // makes every piece empty, which gives 10 empty strings.
            List<string> retList = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(_oriString))
                {
                    return retList;
                }

                for (int i = 10; i > 0; i--)
                {
                    string lineStr = GetLineString(_oriString, _byteLength);
                    retList.Add(lineStr);
                    if (lineStr == _oriString)
                    {
                        break;
                    }
                    _oriString = _oriString.Substring(lineStr.Length);
                }
            }
            catch (Exception)
            {
            }
            return retList;
        }
        /// <summary>
        /// Makes the same byte-limited cut as GetFirstLineString, with the text as the first
        /// argument and the limit divided by fontWith.
        /// </summary>
        private string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            if (string.IsNullOrEmpty(_text))
            {
                return "";
            }
            _bytesOfLine = _bytesOfLine / fontWith;
            if (_bytesOfLine < 1)
            {
                return "";
            }
            byte[] data = _encoding.GetBytes(_text);
            if (data.Length <= _bytesOfLine)
            {
                return _text;
            }
            byte[] outByte = new byte[_bytesOfLine];
            Array.Copy(data, outByte, _bytesOfLine);
            string outString = _encoding.GetString(outByte);
            if (!_text.StartsWith(outString))
            {
                outString = outString.Substring(0, outString.Length - 1);
            }
            return outString;
        }
        #endregion	调试接口
    }
}
