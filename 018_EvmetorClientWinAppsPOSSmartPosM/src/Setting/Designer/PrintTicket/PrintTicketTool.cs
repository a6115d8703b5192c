/*
 * Lays out ticket text for fixed-width printing and holds the settings of one ticket field: its
 * name, value, size and font-size label. The character helpers pad, cut or split by character
 * count. The byte helpers measure text in GB2312 bytes, so a Chinese character takes two columns.
 * Each byte helper first replaces the shared static printProxy. When it reports a WIN printer in
 * DOCUMENT mode, the helper hands off to WinPrintText, which measures glyphs with GDI+ and then
 * pads, centres or wraps through GetWinPrintString, MakeAlignCenter, SplitLine and CutString.
 * Those methods read PrinterByte from whichever proxy was assigned last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket
{
    /// <summary>
    /// 打印小票工具集
    /// </summary>
    public class PrintTicketTool
    {
        /// <summary>
        /// Every byte count in this class comes from this encoding: ASCII characters give one byte
        /// and Chinese characters give two, which is how two-column characters are modelled.
        /// </summary>
        static Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// Default size of the field; these two values are only read and written through Width and
        /// Height here.
        /// </summary>
        private int m_width = 93;
        private int m_height = 88;
        private string m_name;
        private string m_value;
        private Font m_font = new System.Drawing.Font("宋体", 9); 
        /// <summary>
        /// The label that Font and FontsizeToInt translate; "小" gives a 9pt font and the code 1.
        /// </summary>
        private string m_fontsize = "小";
        /// <summary>
        /// Shared by all static helpers. LeftByte, RightByte, CenterByte and BlockByte replace it
        /// on each call, and GetWinPrintString, SplitLine and MakeAlignCenter read PrinterByte from
        /// the current instance.
        /// </summary>
        private static PrintTicketProxy printProxy = new PrintTicketProxy();

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// 高
        /// </summary>
        public int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        public string Fontsize
        {
            get
            {
                return m_fontsize;
            }
            set
            {
               m_fontsize = value;
            }
        }

        /// <summary>
        /// 图片对象
        /// </summary>
        public Image Image
        {
            get
            { 
                // Only the two picture field names load anything, and Value is then treated as a
                // file path. A load failure is logged and null is returned. Each read opens a new
                // Image, which the caller must dispose; Image.FromFile keeps the file open while
                // that image lives.
                Image image = null;
                if (m_name == "BillHeadPicPath" || m_name == "BillFootPicPath")
                {
                    try
                    {
                        image = System.Drawing.Image.FromFile(m_value);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("error from PrintTicketTool.Image:" + ex.Message, GLogEnum.ERROR);
                    }
                }
                return image;
                
            }
        }

        /// <summary>
        /// 字体对象
        /// </summary>
        public Font Font
        {
            get 
            {
                // Accepts two label sets ("小/大/倍宽/倍高" and "小号/中号/大号"). Any unknown or null label
                // falls back to 9pt. Each read creates a new Font that the caller owns.
                switch (m_fontsize)
                {
                    case "小": return new System.Drawing.Font("宋体", 9);
                    case "大": return new Font("宋体", 18);
                    case "倍宽": return new Font("宋体", 9);
                    case "倍高": return new Font("宋体", 9);

                    case "小号": return new Font("宋体", 9);
                    case "中号": return new Font("宋体", 11);
                    case "大号": return new Font("宋体", 14);
                    default:
                        return new Font("宋体", 9);
                }
            }
        }

        /// <summary>
        /// 字体大小编码
        /// </summary>
        public int FontsizeToInt
        {
            get
            {
                // Only "大" maps to 2; every other label, including 倍宽 and 倍高, maps to 1. The
                // result fits the _size divisor taken by the byte helpers.
                switch (m_fontsize)
                {
                    case "小": return 1;
                    case "大": return 2;
                    case "倍宽": return 1;
                    case "倍高": return 1;
                    default :
                        return 1;
                }
            }
        }
        /// <summary>
        /// 左对齐,用指定字符填充指定长度字符串(汉字算二长度)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_strLength">字符串长度</param>
        /// <param name="_fitChar">填充的字符</param>
        public static string LeftString(string _oriString, int _strLength, char _fitChar = ' ')
        {
            // Counts UTF-16 characters, so a Chinese character counts as one. For example,
            // ("abcdef", 3) gives "abc" and ("abc", 5, '*') gives "abc**". A negative length gives
            // "", and a null string throws.
            StringBuilder sb = new StringBuilder();
            if (_strLength <= _oriString.Length)
            {

                sb.Append(_oriString.Substring(0, Math.Max(_strLength, 0)));
            }
            else
            {
                sb.Append(_oriString);
                for (int i = 0; i < _strLength - _oriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 右对齐,用指定字符填充指定长度字符串(汉字算二长度)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_strLength">字符串长度</param>
        /// <param name="_fitChar">填充的字符</param>
        public static string RightString(string _oriString, int _strLength, char _fitChar = ' ')
        {
            // Truncation keeps the tail, so ("abcdef", 3) gives "def". Padding goes on the left,
            // so ("ab", 4, '0') gives "00ab".
            StringBuilder sb = new StringBuilder();
            if (_strLength <= _oriString.Length)
            {
                int length = Math.Max(_strLength, 0);
                sb.Append(_oriString.Substring((_oriString.Length - length), length));
            }
            else
            {
                for (int i = 0; i < _strLength - _oriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
                sb.Append(_oriString);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 中间对齐,用指定字符填充指定长度字符串(汉字算二长度)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_strLength">字符串长度</param>
        /// <param name="_fitChar">填充的字符</param>
        public static string CenterString(string _oriString, int _strLength, char _fitChar = ' ')
        {
            StringBuilder sb = new StringBuilder();
            if (_strLength <= _oriString.Length)
            {
                int length = Math.Max(_strLength, 0);
                // Keeps the middle slice: for ("abcdef", 3), from = (6-3)/2 = 1, giving "bcd".
                int from = (_oriString.Length - length) / 2;
                sb.Append(_oriString.Substring(from, length));
            }
            else
            {
                // Any odd pad character goes on the right: ("ab", 5, '*') has fitLength 1, giving
                // "*ab**".
                int fitLength = (_strLength - _oriString.Length) / 2;
                for (int i = 0; i < fitLength; i++)
                {
                    sb.Append(_fitChar);
                }
                sb.Append(_oriString);
                for (int i = 0; i < _strLength - fitLength - _oriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 分析分段字符串(汉字算二长度)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_strLength">字符串长度</param>
        public static List<string> BlockString(string _oriString, int _strLength)
        {
            List<string> blockList = new List<string>();
            // Null or empty input gives an empty list, not a list holding one empty string.
            if (string.IsNullOrEmpty(_oriString))
            {
                return blockList;
            }
            while (true)
            {
                // Chunks are character-sized. "abcdefg" with 3 gives ["abc","def","g"], and
                // "abcdef" gives ["abc","def"] with no empty tail. A length of zero or less
                // returns the whole string as one element.
                if (_oriString.Length <= _strLength || _strLength <= 0)
                {
                    break;
                }
                blockList.Add(_oriString.Substring(0, _strLength));
                _oriString = _oriString.Substring(_strLength);
            }
            blockList.Add(_oriString);
            return blockList;
        }

        /// <summary>
        /// 左对齐,用指定字符填充指定字节长度字符串(一个汉字算二字节)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_byteLength">字节长度</param>
        /// <param name="_fitChar">填充的字符</param>
        /// <param name="_size">字体大小 1=小 2=大 3=倍宽 4=倍高（用于位长计算）</param>
        public static string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ', int _size = 1, bool isItem = false)
        {
            // The proxy is rebuilt before the mode check, so the shared instance reflects the
            // printer at the time of this call.
            printProxy = new PrintTicketProxy();
            if (printProxy.PrinterType == PrinterType.WIN && printProxy.WinPrintType == WinPrintModel.DOCUMENT)
            {
                // Layout -1 selects left alignment in WinPrintText; that path ignores the byte
                // logic below.
                return WinPrintText(_oriString, -1, _byteLength, _size, _fitChar, isItem);
            }

            byte[] bytesOriString = _encoding.GetBytes(_oriString);
            // Integer division turns the column count into byte capacity for wider fonts: 32 with
            // size 2 gives 16. A size of zero or less leaves the width unchanged.
            if (_size > 0)
            {
                _byteLength = _byteLength / _size;
            }
            StringBuilder sb = new StringBuilder();
            // Copies the first n bytes and decodes them. The last decoded character is always
            // dropped, which removes a half character left by the cut. For "ab中文" (6 bytes), n=3
            // decodes to "ab" plus a partial character and yields "ab". n=4 decodes "ab中" and also
            // yields "ab".
            if (_byteLength < bytesOriString.Length)
            {
                byte[] bytesNewString = new byte[_byteLength];
                Array.Copy(bytesOriString, bytesNewString, _byteLength);
                string sNewString = _encoding.GetString(bytesNewString);
                sNewString = sNewString.Substring(0, (sNewString.Length - 1));
                sb.Append(sNewString);
            }
            else
            {
                sb.Append(_oriString);
                // The pad is measured in bytes, so "中a" (3 bytes) with n=6 gets three fill
                // characters and fills six columns.
                for (int i = 0; i < _byteLength - bytesOriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 右对齐,用指定字符填充指定字节长度字符串(一个汉字算二字节)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_byteLength">字节长度</param>
        /// <param name="_fitChar">填充的字符</param>
        /// <param name="_size">字体大小 1=小 2=大 3=倍宽 4=倍高（用于位长计算）</param>
        public static string RightByte(string _oriString, int _byteLength, char _fitChar = ' ', int _size = 1)
        {
            printProxy = new PrintTicketProxy();
            if (printProxy.PrinterType == PrinterType.WIN && printProxy.WinPrintType == WinPrintModel.DOCUMENT)
            {
                return WinPrintText(_oriString, 1, _byteLength, _size, _fitChar);
            }

                byte[] bytesOriString = _encoding.GetBytes(_oriString);
            if (_size > 0)
            {
                _byteLength = _byteLength / _size;
            }
            StringBuilder sb = new StringBuilder();
            if (_byteLength < bytesOriString.Length)
            {
                byte[] bytesNewString = new byte[_byteLength];
                // Takes the last n bytes. The first decoded character is dropped because the cut
                // may have started inside a two-byte character.
                Array.Copy(bytesOriString, (bytesOriString.Length - _byteLength), bytesNewString, 0, _byteLength);
                string sNewString = _encoding.GetString(bytesNewString);
                sNewString = sNewString.Substring(1);
                sb.Append(sNewString);
            }
            else
            {
                for (int i = 0; i < _byteLength - bytesOriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
                sb.Append(_oriString);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 中间对齐,用指定字符填充指定字节长度字符串(一个汉字算二字节)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_byteLength">字节长度</param>
        /// <param name="_fitChar">填充的字符</param>
        /// <param name="_size">字体大小 1=小 2=大 3=倍宽 4=倍高（用于位长计算）</param>
        public static string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ', int _size = 1)
        {
            printProxy = new PrintTicketProxy();
            if (printProxy.PrinterType == PrinterType.WIN && printProxy.WinPrintType == WinPrintModel.DOCUMENT)
            {
                return WinPrintText(_oriString, 0, _byteLength, _size, _fitChar);
            }

            byte[] bytesOriString = _encoding.GetBytes(_oriString);
            if (_size > 0)
            {
                _byteLength = _byteLength / _size;
            }
            StringBuilder sb = new StringBuilder();
            if (_byteLength < bytesOriString.Length)
            {
                // Takes n bytes from the middle, starting at (length-n)/2, then drops the last
                // decoded character as LeftByte does.
                int from = (bytesOriString.Length - _byteLength) / 2;
                byte[] bytesNewString = new byte[_byteLength];
                Array.Copy(bytesOriString, from, bytesNewString, 0, _byteLength);
                string sNewString = _encoding.GetString(bytesNewString);
                sNewString = sNewString.Substring(0, (sNewString.Length - 1));
                sb.Append(sNewString);
            }
            else
            {
                // Any odd pad byte goes on the right: "中" (2 bytes) with n=5 gets one fill
                // character before it and two after.
                int fitLength = (_byteLength - bytesOriString.Length) / 2;
                for (int i = 0; i < fitLength; i++)
                {
                    sb.Append(_fitChar);
                }
                sb.Append(_oriString);
                for (int i = 0; i < _byteLength - fitLength - bytesOriString.Length; i++)
                {
                    sb.Append(_fitChar);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 分析分段字符串(一个汉字算二字节)
        /// </summary>
        /// <param name="_oriString">原始字符串</param>
        /// <param name="_byteLength">字节长度</param>
        public static List<string> BlockByte(string _oriString, int _byteLength, int _size = 1)//size 3 4倍宽 倍高
        {
            List<string> blockList = new List<string>();
            Font font = new System.Drawing.Font("宋体", 9);
            printProxy = new PrintTicketProxy();
            if (printProxy.PrinterType == PrinterType.WIN && printProxy.WinPrintType == WinPrintModel.DOCUMENT)
            {
                font = ToFontSize(_size);
                // GetWinPrintString wraps with "\r\n", so after splitting on '\n' every line but
                // the last keeps a trailing '\r'. Empty input is not filtered on this path.
                string[] strList = GetWinPrintString(_oriString, -1, _byteLength, font).Split('\n');
                for (int i = 0; i < strList.Length; i++)
                {
                    blockList.Add(strList[i]);
                }
                return blockList;
            }
            
            // Limits the result to ten lines; any text past the tenth line is dropped.
            int count = 0;
            if (string.IsNullOrEmpty(_oriString))//BUG修复 打印为空的数据
            {
                return blockList;
            }

            // Same size division as LeftByte, applied before the line width is passed to
            // GetLineString.
            if (_size > 0)
            {
               _byteLength = _byteLength / _size;
            }

            while (true)
            {
                if (count >= 10) break;
                count++;
                // Each pass takes the longest prefix that fits and stops once the remainder fits
                // whole. If GetLineString returns "", as with n=1 and text that starts with a
                // Chinese character, nothing is consumed and the loop adds empty strings until the
                // count reaches 10.
                string newStr = GetLineString(_oriString, _byteLength);
                blockList.Add(newStr);
                if (newStr == _oriString) break;
                _oriString = _oriString.Substring(newStr.Length);
            }
           
            return blockList;
        }

        private static Font ToFontSize(int _size)
        {
            Font font = new Font("宋体", 9);
            // Numeric size codes map to 9, 11, 14 and 18pt. Any other value gives 9pt.
            switch (_size)
            {
                case 1:
                    return new Font("宋体", 9);
                case 2:
                    return new Font("宋体", 11);
                case 3:
                    return new Font("宋体", 14);
                case 4:
                    return new Font("宋体", 18);
                default:
                    return new Font("宋体", 9);
            }
        }

        /// <summary>
        /// 获取指定长度的中文字符串
        /// </summary>
        /// <param name="text">字符串字段</param>
        /// <param name="bytesOfLine">字节数长度</param>
        /// <returns></returns>
        static string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
        {
            // A fontWith of 0 throws DivideByZeroException. A line width under one byte after
            // division returns "".
            if (string.IsNullOrEmpty(_text))
                return "";
            _bytesOfLine = _bytesOfLine / fontWith;
            if (_bytesOfLine < 1)
            { 
                return "";
            }
            byte[] bytes = _encoding.GetBytes(_text);
            if (bytes.Length <= _bytesOfLine)
            {
                return _text;
            }
            byte[] bytesLine = new byte[_bytesOfLine];
            Array.Copy(bytes, bytesLine, _bytesOfLine);
            string line = _encoding.GetString(bytesLine);
            // If the decoded bytes are not a prefix of the text, the cut split a character and the
            // partial last character is removed. "ab中" with 3 bytes gives "ab"; with 4 bytes it
            // stays "ab中".
            if (!_text.StartsWith(line))
            {
                line = line.Substring(0, line.Length - 1);//如果字符串是汉字打印会多出一个字符，所以要去掉
            }
            return line;
        }

        /// <summary>
        /// 获取字符串字节数
        /// </summary>
        /// <param name="_oriString"></param>
        /// <param name="_size"></param>
        /// <returns></returns>
        public static int GetBytesCount(string _oriString, int _size = 1)
        {
            // A null string throws from GetBytes. For example, "中a" with size 2 gives (2+1)*2 = 6.
            byte[] bytesOriString = _encoding.GetBytes(_oriString);
            if (bytesOriString == null)
            {
                return 0;
            }
            return bytesOriString.Length * _size;//乘以的话会汉字会被加倍
        }
        /// <summary>
        /// 获取热敏打印机下的字符串
        /// </summary>
        /// <param name="text">字符串字段</param>
        /// <param name="layout">排序 -1左 0中 1右 2非配置</param>
        /// <param name="width"></param>
        /// <param name="fontsize"></param>
        /// <returns></returns>
        public static string GetWinPrintString(string text, int layout, int width, Font font, char _fitChar = ' ', bool isItem = false)
        {
            // A column as wide as the whole printer line loses two bytes as a margin.
            if (width == printProxy.PrinterByte)
            {
                width -= 2;
            }
            int chinesedisg = width - _encoding.GetByteCount(text);
            string encoding = "好";
            // Measures one Chinese glyph in millimetres, once in the requested font and once in
            // the 9pt baseline. The difference is the extra width each glyph takes in a larger
            // font; it is zero for 9pt.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            g.PageUnit = GraphicsUnit.Millimeter;
            SizeF textwith = g.MeasureString(encoding, font);//获取指定汉字和字体的宽度
            Font newFont = new Font("宋体", 9);
            SizeF newTextWith = g.MeasureString(encoding, newFont);//获取指定汉字和字体的宽度

            float chinesedis = textwith.Width - newTextWith.Width;//获取加粗的宽度
            newFont.Dispose();
            g.Dispose();
            // Free columns are the width minus the text's bytes, minus the glyph surplus for each
            // byte, plus 0.5 before the cast truncates toward zero. With width 20 and "合计" (4
            // bytes) at 9pt, the result is 16. A raw value between -0.5 and 0 still truncates to 0
            // and counts as fitting.
            chinesedisg = (int)((float)width - _encoding.GetByteCount(text) - _encoding.GetByteCount(text) * chinesedis + 0.5);   ////根据选择的字体，重新计算空格数量。
            if (chinesedisg >= 0)
            {
                // Two more columns are held back as a margin. For 16 free columns this leaves 14:
                // right alignment gets 15 leading fill characters, left alignment gets 14
                // trailing, and centring gets 7 leading and none trailing.
                if (chinesedisg >= 2)
                {
                    chinesedisg -= 2;
                }
                if (layout > 0)
                {
                    text = "".PadLeft(chinesedisg + 1, _fitChar) + text;
                }
                else if (layout < 0)
                {
                    text += "".PadLeft(chinesedisg, _fitChar);
                }
                else
                {
                    text = "".PadLeft((chinesedisg + 1) / 2, _fitChar) + text;
                }
            }
            else
            {
                // Text that does not fit is wrapped. Item lines wrap at the printer's full byte
                // width minus 2, whatever column width was passed in.
                if (isItem)//如果是商品
                {
                    text = SplitLine(text, printProxy.PrinterByte - 2, chinesedis);
                }
                else
                {
                    text = SplitLine(text, width, chinesedis);//字符串有长度限制 打印机是固定的打印长度
                }
            }
            return text;
        }

        /// <summary>
        /// 字符分段换行
        /// </summary>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        private static string SplitLine(string text,int width,float fontsize)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // Another two-byte margin for a full-width column, so an item line ends up
            // PrinterByte-4 bytes wide.
            if (width == (printProxy.PrinterByte - 2))
            {
                width -= 2;
            }
            int count = _encoding.GetByteCount(text);
            byte[] bytes = _encoding.GetBytes(text);
            // Per-line byte capacity, rounded down to an even number so a line can hold whole
            // two-byte characters. circle is the number of wrap passes.
            int mlen = width % 2 == 0 ? width : width - 1;
            int circle = count / width;
            // With a larger font the limit becomes a character count: width/(1.5+extra) below 1 mm
            // of extra, otherwise width/(0.5+extra). For width 28 and an extra of 0.5, that is
            // 28/2.0 = 14 characters per line. A negative extra skips this block but still uses
            // the character branch below.
            if (fontsize > 0)//说明有倍宽
            {
                mlen = mlen / 2;
                int fontsizeWith = 0;
                if (fontsize < 1)
                {
                    fontsizeWith = (int)(width / (1.5 + fontsize));
                }
                else
                {
                    fontsizeWith = (int)(width / (0.5 + fontsize));
                }
                mlen = fontsizeWith;
                circle = count / mlen;
            }
           
            string remaining = text, str = "";
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // Each pass emits at most one line. Passes where the remainder already fits emit
            // nothing, and whatever is left is handled after the loop.
            for (int i = 0; i < circle; i++)
            {
                string linestr = "";
                if (fontsize == 0)
                {
                    byte[] mybytes = new byte[mlen];
                    if (_encoding.GetByteCount(remaining) > mlen)
                    {
                        Array.Copy(_encoding.GetBytes(remaining), 0, mybytes, 0, mlen);
                        linestr = _encoding.GetString(mybytes);
                        //判断是否出现乱字符 就是中文
                        if (linestr.Substring(linestr.Length - 1) == "?")
                        {
                            // A trailing "?" marks a two-byte character cut in half. The half is
                            // dropped and one character from the remaining text is appended in its place.
                            linestr = linestr.Substring(0, linestr.Length - 1);
                            linestr += remaining.Substring(linestr.Length, 1);
                        }
                        remaining = remaining.Substring(linestr.Length, (remaining.Length - linestr.Length));
                        sb.Append(linestr + "\r\n");
                    }
                }
                else
                {
                    if(remaining.Length > mlen)
                    {
                        linestr = remaining.Substring(0, mlen);
                        remaining = remaining.Substring(linestr.Length, (remaining.Length - linestr.Length));
                        sb.Append(linestr + "\r\n");
                    }
                }
            }
            if ((width + 2) == printProxy.PrinterByte)
            {
                sb.Append(remaining + "\r\n");
            }
            else
            {
                // The last piece is padded with spaces to width-2 bytes. For width 26 and 10 bytes
                // left, that is 14 spaces; for 25 bytes left, chinn is -1 and one space is added.
                // PadLeft throws when the remainder exceeds width by more than 2 bytes, because
                // chinn+2 is then negative.
                int chinn = width - _encoding.GetByteCount(remaining) - 2;
                sb.Append(remaining + "".PadLeft(chinn < 0 ? (chinn + 2) : chinn));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 使内容横向居中对齐
        /// </summary>
        /// <param name="str">内容</param>
        /// <param name="font">字体样式</param>
        /// <param name="cloumnWidth">分栏宽度</param>
        /// <returns></returns>
        private static string MakeAlignCenter(string str, Font font, int cloumnWidth)//内容 字体 打印机实际字节长度
        {
            // Works in screen pixels. The text's rendered width divided by its byte count gives
            // pixels per column; pure single-byte text has its count doubled first.
            Size size = TextRenderer.MeasureText(str, font);
            int byteCount = _encoding.GetByteCount(str);
            if (byteCount == str.Length)
            {
                byteCount = byteCount * 2;
            }
            double scale = (double)size.Width / (double)byteCount;
            // totalRow is how many columns fit in the printable width, rounded with +0.6. For
            // example, 200 px over 10 bytes is 20 px per column; on a 32-byte printer at 96 dpi
            // PagePoints is about 219.2, so 219.2/20 + 0.6 truncates to 11.
            int totalRow = (int)((double)PagePoints(cloumnWidth) / scale + 0.6);
            if (totalRow >= byteCount)
            {
                totalRow -= 1;
                if (printProxy.PrinterByte == 38 && font.Size > 11)//小票打这个值,会超出打印机纸
                {
                    totalRow = totalRow - 3;
                }

                // With 11 columns and 10 bytes, totalRow drops to 10 and the padding is 0. With 22
                // columns it becomes 21, giving (21-10)/2 = 5 leading spaces.
                str = "".PadLeft((totalRow - byteCount) / 2) + str;
            }
            else
            {
                string remaining = str;
                string line = "";
                StringBuilder sb = new StringBuilder();
                // Wraps with CutString, where each character above 128 takes two columns, until
                // the remainder fits. The last piece is then centred as in the single-line case.
                do
                {
                    line = CutString(remaining, 0, totalRow);
                    sb.Append(line + "\r\n");
                    int strByteCount = _encoding.GetByteCount(line);
                    remaining = CutString(remaining, line.Length, (byteCount - strByteCount));
                    byteCount = _encoding.GetByteCount(remaining);
                }
                while (byteCount > totalRow);
                sb.Append("".PadLeft((totalRow - byteCount) / 2) + remaining);
                str = sb.ToString();
            }
            return str;
        }

        public static double PagePoints(int width)
        {
            double dpi = 0;
            // Uses the screen's horizontal DPI, not the printer's, to turn the paper width in
            // millimetres into pixels: 96 dpi with a 58 mm width gives 96*58/25.4 ≈ 219.2.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpi = g.DpiX;
            }

            return dpi * GetWinPrinterSize(width) / 25.4;//换算英寸 
        }


        /// <summary>
        /// 获取打印机可以打印的长度 与printer_paper.xml里的ByteOfLine 对应
        /// </summary>
        /// <returns></returns>
        public static int GetWinPrinterSize(int bytesOfLine)
        {
            // Byte counts 32, 38 and 42 map to fixed paper widths in millimetres. Any other count
            // is doubled, so 48 gives 96.
            switch (bytesOfLine)
            {
                case 32:
                    return 58;
                case 38:
                    return 76;
                case 42:
                    return 80;
                default:
                    return bytesOfLine * 2;
            }
        }

        /// <summary>
        /// 获取字符串(汉字算二乘一)
        /// </summary>
        /// <param name="str"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string CutString(string str, int startIndex, int length)
        {
            // Each character above 128 uses up one extra unit of the budget, so the loop returns
            // the longest run from startIndex that fits length columns. For "中文ab" with length 4,
            // two characters use the budget and the result is "中文". It throws if the string runs
            // out first, e.g. "ab" with length 4.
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
        /// 打印有相似排版的文字 工具
        /// </summary>
        /// <param name="text">要打印的文字</param>
        /// <param name="layout">布局 -1左 0中 1右</param>
        /// <param name="size">字体大小 1小 2大 3倍宽 4倍高</param>
        /// <param name="columnWidth">列宽</param>
        /// <param name="_fitChar">非配置说明 显示数量的时候不需要填充字符</param>
        /// <returns></returns>
        public static string WinPrintText(string text, int layout, int columnWidth, int size, char _fitChar,bool isItem = false)
        {
            // Each '\n'-separated line is laid out on its own, and the lines are joined again with
            // '\n'.
            string[] strList = text.Split('\n');
            string str = "";
            Font font = new System.Drawing.Font("宋体", 9);
            for (int i = 0; i < strList.Length; i++)
            {
                // Only centred lines get a font from size; the text "数量" stays at 9pt. Left and
                // right layouts always measure with 9pt, whatever the size.
                if (layout == 0)//对齐
                {
                    if (text != "数量")
                    {
                        font = ToFontSize(size);
                    }
                    // Size codes 3 and 4 centre by pixel measurement in MakeAlignCenter. Codes 1
                    // and 2 pad by byte count in GetWinPrintString, with a space as fill.
                    if (size > 2)
                    {
                        str += MakeAlignCenter(strList[i], font, columnWidth) + "\n";
                    }
                    else
                    {
                        str += GetWinPrintString(strList[i], layout, columnWidth, font, ' ' , isItem) + "\n";
                    }
                }
                else
                {
                    str += GetWinPrintString(strList[i], layout, columnWidth, font, _fitChar, isItem) + "\n";
                }
            }
            // Removes the '\n' added after the final line. Split always returns at least one
            // element, so str is never empty here.
            return str.Substring(0, str.Length - 1);
        }
    }
}
