/*
 * Holds one line of receipt text together with its size and style flags, and provides static
 * helpers that lay text out in fixed-width columns. Width is counted in bytes of Encoding.Default
 * rather than in characters, so a character that encodes to two bytes fills two columns. The
 * layout constructors pass the text through PrintStrAlign, and for size 3 (double width) they
 * first shrink the column width by a printer-specific divisor. The Split and GetPrintString
 * helpers break long text into several PrintString lines, and SplitWithMaxByteCountMult either
 * joins two parts on one line or hands them to SplitWithMaxByteCount2.
 */
using EVMETOR.Core;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace EVMETOR.Hardware.Printer
{
    //打印基类
    [System.Serializable]
    public class PrintString
    {
        #region 变量

        /// <summary>
        /// The text sent to the printer; it starts as an empty string, so PrtSrt is never null
        /// unless a caller sets it to null.
        /// </summary>
        private string _prtSrt = "";
        private bool _isBigSize;
        /// <summary>
        /// Size code: 1 for normal, 3 for double width; 1 is the default when a constructor does
        /// not set it.
        /// </summary>
        private int _StrSize = 1;
        private FontStyle _Style;
        /// <summary>
        /// Text scale factor; it defaults to 1 and is set only by the scale constructor or the
        /// FontSizeTimes setter.
        /// </summary>
        private double _fontSizeTimes = 1;
        private bool _isBigAndBold;
        #endregion

        #region 构造函数

        /// <summary>
        /// Leaves PrtSrt empty, StrSize at 1 and every flag false.
        /// </summary>
        public PrintString()
        { }

        public PrintString(string strPrt)
        {
            // Stores the text as given, with no padding and with the default size 1.
            _prtSrt = strPrt;
        }

        //交行加粗打印,关联字符串
        public PrintString(string strPrt, bool isBigAndBold)
        {
            // Stores the text unpadded and leaves StrSize at 1, so only the IsBigAndBold flag
            // marks this line as special.
            this._isBigAndBold = isBigAndBold;
            _prtSrt = strPrt;
        }

        public PrintString(string strPrt, double fontSizeTimes, FontStyle fontStyle)
        {
            // Only the scale and style are set here; StrSize stays 1, IsBigSize stays false and
            // the text is not padded.
            this._fontSizeTimes = fontSizeTimes;
            this._Style = fontStyle;
            _prtSrt = strPrt;
        }

        //普通打印输出构造函数，不考虑格式问题
        public PrintString(string strPrt, int intSize)
        {
            _StrSize = intSize;
            // IsBigSize becomes true only for size 3; sizes 1 and 2 both leave it false.
            _isBigSize = _StrSize == 3 ? true : false;
            _prtSrt = strPrt;
        }

        public PrintString(string strPrt, int intLen, int intSize)
        {
            _StrSize = intSize;
            _isBigSize = _StrSize == 3 ? true : false;
            // The text is padded to the column width at construction, and that width is halved for
            // size 3.
            _prtSrt = GetSizeStr(strPrt, intLen, intSize);
        }

        //按交行大小输入处理宽度格式
        public string GetSizeStr(string strPrt, int intLen, int intSize)
        {
            // Double-width characters take two columns each, so the width is halved with integer
            // division; for example, intLen 33 pads to 16.
            if (intSize == 3)
                strPrt = PrintStrAlign(strPrt, intLen / 2, ContentAlignment.MiddleLeft);
            else
                strPrt = PrintStrAlign(strPrt, intLen, ContentAlignment.MiddleLeft);
            return strPrt;
        }

        //输出的字符串
        public string PrtSrt
        {
            // Returns the stored text as is; callers that set PrtSrt directly bypass all padding.
            get { return _prtSrt; }
            set { _prtSrt = value; }
        }

        /// <summary>
        /// 太仓定制 此属性为true时加粗 <= 3
        /// </summary>
        public bool IsTaiCangCustomized { get; set; }

        /// <summary>
        /// true=交行 <= 3 交行
        /// false=标准 <= 1 标准
        /// </summary>
        public bool IsBigSize
        {
            // Constructors set this to true only for size 3 or isBigSize true, and
            // SplitWithMaxByteCount sets it directly while leaving StrSize at 1; changing StrSize
            // later does not update it.
            get { return _isBigSize; }
            set { _isBigSize = value; }
        }

        /// <summary>
        /// 文字样式，正常、加粗、斜体、下划线、删除符
        /// </summary>
        public FontStyle Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        /// <summary>
        /// 是否打印交行粗体字符串
        /// </summary>
        public bool IsBigAndBold
        {
            get
            {
                return _isBigAndBold;
            }

            set
            {
                _isBigAndBold = value;
            }
        }

        /// <summary>
        /// 设置文字大小
        /// 1为普通文本、2为加粗文本、3为加倍高宽文本
        /// </summary>
        public int StrSize
        {
            // The setter changes only the size code; it neither re-pads PrtSrt nor updates
            // IsBigSize, so callers must keep the two in step themselves.
            get { return _StrSize; }
            set { _StrSize = value; }
        }

        /// <summary>
        /// 一维码打印是字符文本放大倍数设置，针对贸工小票专门添加，默认为1，取值范围1-100
        /// </summary>
        public double FontSizeTimes
        {
            // No clamping is applied here, despite the stated range of 1 to 100.
            get { return _fontSizeTimes; }
            set { _fontSizeTimes = value; }
        }

        #endregion

        #region 构造函数
        //小票打印初始化文本
        public PrintString(string strPrt, int intLen, bool isWindowPrinter, bool isHzPrinter, ContentAlignment align, int size,
            bool isSmart, FontStyle style = FontStyle.Regular)
        {
            // For size 3 the column width is divided by a printer-dependent factor before padding.
            // With intLen 32 this gives 16 for a Windows printer, 17 for an Hz printer (32 / 1.8
            // is 17.77, truncated) and 25 when isSmart is set (32 / 1.26 is 25.39). If size is 3,
            // isSmart is false and neither printer flag is set, no branch assigns PrtSrt, so the
            // line stays empty.
            _StrSize = size;
            _isBigSize = false;
            if (size == 3)
            {
                _isBigSize = true;
                if (isSmart == false)
                {
                    if (isWindowPrinter)
                    {
                        _prtSrt = PrintStrAlign(strPrt, intLen / 2, align);
                    }
                    else if (isHzPrinter)
                    {
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                    }
                }
                else
                {
                    _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.26), align);
                }
            }
            else
            {
                // Any size other than 3 pads to the full intLen.
                _prtSrt = PrintStrAlign(strPrt, intLen, align);
            }
            _Style = style;
        }

        public PrintString(string strPrt, int intLen, System.Drawing.ContentAlignment align)
        {
            // Pads only; StrSize stays 1 and IsBigSize stays false.
            _prtSrt = PrintStrAlign(strPrt, intLen, align);
        }

        /// <summary>
        /// 添加 bool isWindowPrinter、bool isHzPrinter
        /// </summary>
        public PrintString(string strPrt, int intLen, bool isWindowPrinter, bool isHzPrinter, ContentAlignment align, bool isBigSize, FontStyle style = FontStyle.Regular)
        {
            // The bool overload maps isBigSize onto size code 3 or 1 so that StrSize and IsBigSize
            // agree.
            _StrSize = isBigSize == true ? 3 : 1;
            _isBigSize = isBigSize;
            if (isBigSize)
            {
                if (isWindowPrinter)
                {
                    // This overload divides by 1.23 for a Windows printer, not by 2 as the isSmart
                    // overloads do. For example, 32 / 1.23 is 26.01, truncated to 26.
                    _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.23), align);
                }
                else if (isHzPrinter)
                {
                    _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                }
            }
            else
            {
                _prtSrt = PrintStrAlign(strPrt, intLen, align);
            }
            _Style = style;
        }

        /// <summary>
        /// 添加 bool isWindowPrinter、bool isHzPrinter、isSmart
        /// </summary>
        public PrintString(string strPrt, int intLen, bool isWindowPrinter, bool isHzPrinter, ContentAlignment align, bool isBigSize, bool isSmart, FontStyle style = FontStyle.Regular)
        {
            // Same logic as the int-size constructor with isSmart, but driven by the isBigSize
            // flag. A big-size line with isSmart false and neither printer flag set is left empty.
            _StrSize = isBigSize == true ? 3 : 1;
            _isBigSize = isBigSize;
            if (isBigSize)
            {
                if (isSmart == false)
                {
                    if (isWindowPrinter)
                    {
                        _prtSrt = PrintStrAlign(strPrt, intLen / 2, align);
                    }
                    else if (isHzPrinter)
                    {
                        _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.8), align);
                    }
                }
                else
                {
                    _prtSrt = PrintStrAlign(strPrt, (int)(intLen / 1.26), align);
                }
            }
            else
            {
                _prtSrt = PrintStrAlign(strPrt, intLen, align);
            }
            _Style = style;
        }
        #endregion

        #region 构造函数
        //调整打印字体位置，居左显示、居右显示

        #region 注释
        /// <summary>
        /// 调整打印格式位置
        /// 根据调整宽度strPrt而改变字符串添加多余空格
        /// 新改变''号为空格
        /// 在进行表格打印时发现根据比例对
        /// 齐时出错了，修改了一下的计算方式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="intLen"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        public static string PrintStrAlign(string str, int intLen, ContentAlignment align)
        {
            // Null and whitespace-only input both become an empty string, so they come back as a
            // run of spaces intLen bytes long.
            if (string.IsNullOrWhiteSpace(str))
                str = "";
            int len_sub = 0;
            // The byte count and the character count are both kept, because the padding target is
            // a character count derived from a byte width.
            int byteLen = Encoding.Default.GetByteCount(str);
            int oldLen = str.Length;
            // A zero width always yields an empty string, whatever the text.
            if (intLen == 0)
            {
                str = "";
            }
            else
            {
                // Padding happens only while the character count is below intLen; this method
                // never shortens text, so text that is already intLen characters or longer comes
                // back unchanged even when it takes more bytes.
                if (str.Length < intLen)
                {
                    switch (align)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                        default:

                            if (str.Length < intLen)
                            {
                                // Each space is one byte, so the target length is set to reach
                                // intLen bytes. For two characters of two bytes each with intLen
                                // 10: byteLen 4, oldLen 2, len_sub 8, so six spaces are appended
                                // and the result is 10 bytes.
                                len_sub = intLen - byteLen + oldLen;
                                // The result is clamped at 0 because PadRight throws on a negative
                                // width; a target below the current length leaves the string
                                // unchanged.
                                str = str.PadRight(len_sub < 0 ? 0 : len_sub, ' ');
                            }
                            break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:

                            // Centering needs at least two bytes of free space; otherwise the text
                            // is returned unpadded.
                            if (byteLen + 1 < intLen)
                            {
                                //字节处理
                                len_sub = (intLen - byteLen) / 2 + oldLen;
                                // Half the free bytes go on the left. For "AB" with intLen 7: (7 -
                                // 2) / 2 + 2 gives 4, so the result is "  AB".
                                str = str.PadLeft(len_sub < 0 ? 0 : len_sub, ' ');
                                // The byte count is measured again after left padding, so the
                                // right fill is exact; in the "AB" example three spaces follow,
                                // giving 7 bytes in all.
                                byteLen = Encoding.Default.GetByteCount(str);
                                if (byteLen < intLen)
                                {
                                    str += PrintString.GetEmptyChar(intLen - byteLen);
                                }
                            }
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            if (str.Length < intLen)
                            {
                                len_sub = intLen - byteLen + oldLen;
                                // Right alignment uses the same byte-based target as left
                                // alignment but puts the spaces in front.
                                str = str.PadLeft(len_sub < 0 ? 0 : len_sub, ' ');
                            }
                            break;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// 由于日志列过大，发生截断问题，特在此新增按byte长度来截取字符串
        /// 调整打印格式位置
        /// 根据调整宽度strPrt而改变字符串添加多余空格
        /// 新改变''号为空格
        /// 在进行表格打印时发现根据比例对
        /// 齐时出错了，修改了一下的计算方式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="intLen"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        public static string PrintStrAlignEx(string str, int intLen, ContentAlignment align)
        {
            //将字符串原格式化
            string result = PrintStrAlign(str, intLen, align);

            //若格式化后的字符串byte长度大于intLen则进行截取
            if (Encoding.Default.GetByteCount(result) > intLen)
            {
                // Shortening happens only when padding left the result wider than intLen bytes;
                // the cut is done by GetString(intLen).
                result = result.GetString(intLen);

                //若出现截取后的长度还是小于intlen,则填充一个空格
                if (Encoding.Default.GetByteCount(result) < intLen)
                    return result + " ";
                else
                    return result;
                
            }
            else
                return result;
        }


        /// <summary>
        /// Unlike the three-argument overload, null input is not replaced here, so
        /// Encoding.GetByteCount throws on null. Left and right padding test the byte count rather
        /// than the character count, so text already at intLen bytes is not padded.
        /// </summary>
        public static string PrintStrAlign(string str, int intLen, ContentAlignment align, bool isByte)
        { 
            int len_sub = 0;
            int byteLen = Encoding.Default.GetByteCount(str);
            int oldLen = str.Length;


            if (intLen == 0)
            {
                str = "";
            }
            else
            {
                if (str.Length < intLen)
                {
                    switch (align)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                        default:

                            // Padding is skipped once the byte width reaches intLen, even if there
                            // are fewer characters than intLen.
                            if (byteLen < intLen)
                            {
                                len_sub = intLen - byteLen + oldLen;
                                str = str.PadRight(len_sub < 0 ? 0 : len_sub, ' ');
                            }
                            break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:

                            // Centering follows the same two-step scheme as the three-argument
                            // overload: half the free bytes go on the left, then the right side is
                            // filled to exactly intLen bytes.
                            if (byteLen + 1 < intLen)
                            {
                                //字节处理
                                len_sub = (intLen - byteLen) / 2 + oldLen;
                                str = str.PadLeft(len_sub < 0 ? 0 : len_sub, ' ');
                                byteLen = Encoding.Default.GetByteCount(str);
                                if (byteLen < intLen)
                                {
                                    str += PrintString.GetEmptyChar(intLen - byteLen);
                                }
                            }
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            if (byteLen < intLen)
                            {
                                len_sub = intLen - byteLen + oldLen;
                                str = str.PadLeft(len_sub < 0 ? 0 : len_sub, ' ');
                            }
                            break;
                    }
                }
            }
            return str;
        }

        #endregion

        /// <summary>
        /// 交行打印空格字符，与列宽格式分开否则交行字符是标准字符的1倍宽度。
        /// </summary>
        /// <param name="count">空格字符长度</param>
        /// <returns>小票打印处理后的字符串</returns>
        public static string GetEmptyChar(int count)
        {
            // The result is built by repeated concatenation; a count of zero or less returns an
            // empty string.
            string empty = string.Empty;
            for (int i = 0; i < count; i++)
            {
                empty += " ";
            }
            return empty;
        }

        /// <summary>
        /// 递归方法在小票中打印物料名称
        /// 把大于1行的字符串分隔成行
        /// </summary>
        /// <param name="strs">字符串数组</param>
        /// <param name="index">0</param>
        /// <param name="intLen">小票设定宽度</param>
        /// <param name="listOut">PrintString集合，用于打印输出</param>
        /// <returns>返回的多行小票处理后的字符串集合</returns>
        public static void PrintStrBreak(string[] strs, int index, int intLen, List<PrintString> listOut)
        {
            // An index past the end of the array stops the recursion with nothing added.
            if (index > strs.Length - 1)
                return;

            string tmpStr = string.Empty;
            string tmpStr2 = string.Empty;
            // Every element except the last is packed into lines of at most intLen bytes. The
            // first piece of each line is always taken, even if it alone is too wide, so the
            // recursion always moves forward.
            for (int i = index; i < strs.Length - 1; i++)
            { 
                tmpStr += strs[i];
                if (Encoding.Default.GetByteCount(tmpStr) <= intLen || i == index)
                {
                    tmpStr2 += strs[i];
                    // The next-to-last element closes the current line; control then falls through
                    // to emit the final element.
                    if (i == strs.Length - 2)
                    {
                        listOut.Add(new PrintString(tmpStr2));
                        break;
                    }
                    continue;
                }
                listOut.Add(new PrintString(tmpStr2));
                // Recursion restarts at the piece that overflowed, so it opens the next line. For
                // pieces "AAAA", "BBBB", "CC", "9.00" and intLen 8, the lines are "AAAABBBB" and
                // "CC", then "9.00" padded on the left to 32 characters, emitted by the deepest
                // call only.
                PrintStrBreak(strs, i, intLen, listOut);
                return;
            }
            // The last element always gets its own line, right-aligned in 32 characters no matter
            // what intLen is.
            listOut.Add(new PrintString(strs[strs.Length - 1].PadLeft(32, ' ')));    
        }
       
        /// <summary>
        /// 交行打印的时候截取最大交行打印最大行的的字符串
        /// </summary>
        /// <returns></returns>
        public static List<PrintString> GetPrintString(int maxByteCount, string strPrint,int size)
        {
            List<PrintString> output = new List<PrintString>();
            //交行打印
            if (size == 3)
                maxByteCount = maxByteCount / 2;
            //若打印字符串字节数原小于打印设定的最大字节数
            if (Encoding.Default.GetByteCount(strPrint) <= maxByteCount)
            {
                // Text that fits comes back as a single line with the given size code, unpadded.
                output.Add(new PrintString(strPrint, size));
                return output;
            }
            else
            {
                string tmp = string.Empty;
                // Greedy split, one character at a time: when adding the next character would
                // exceed the budget, the current line is closed and that character starts a new
                // one. With a budget of 3, "ABCDEFG" becomes "ABC", "DEF", "G".
                for (int i = 0; i < strPrint.Length; i++)
                {
                    char c = strPrint[i];
                    if (Encoding.Default.GetByteCount(tmp + c.ToString()) > maxByteCount)
                    {
                        output.Add(new PrintString(tmp, size));
                        tmp = c.ToString();
                    }
                    else
                    {
                        tmp = tmp + c.ToString();
                    }

                    //打印最后其他字符串行
                    if (i == strPrint.Length - 1 && !string.IsNullOrEmpty(tmp))
                    {
                        output.Add(new PrintString(tmp, size));
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// 小票打印的时候截取最大打印最大行的的字符串
        /// </summary>
        /// <returns></returns>
        public static List<PrintString> SplitWithMaxByteCount(string partFirst, int maxByteCount, bool isBigSize = false, decimal sCount = 1)
        {
            List<PrintString> output = new List<PrintString>();
            string tmp = string.Empty;
            // A zero or negative multiplier is treated as 1, so the byte budget is never divided
            // away.
            if (sCount <= 0) sCount = 1;
            for (int i = 0; i < partFirst.Length; i++)
            {
                char c = partFirst[i];
                // Each character's bytes are weighted by sCount, so with maxByteCount 10 and
                // sCount 2 each line holds at most 5 bytes. No early fit check exists, and an
                // empty input returns an empty list.
                if ((Encoding.Default.GetByteCount(tmp + c.ToString()) * sCount) > maxByteCount)
                {
                    // Lines are created unpadded, with IsBigSize set but StrSize left at 1.
                    output.Add(new PrintString(tmp) { IsBigSize = isBigSize });
                    tmp = c.ToString();
                }
                else
                {
                    tmp = tmp + c.ToString();
                }

                //打印最后其他字符串行
                if (i == partFirst.Length - 1 && !string.IsNullOrEmpty(tmp))
                {
                    output.Add(new PrintString(tmp) { IsBigSize = isBigSize });
                }
            }
            return output;
        }

        #endregion

        #region V3166代码
        public static List<PrintString> SplitWithMaxByteCount2(string partFirst, int itemWidth, int sizetype = 1, string alignment = "0", string overflag = "2")
        {
            List<PrintString> output = new List<PrintString>();
            // Null or empty text returns an empty list, so callers must accept zero lines.
            if (string.IsNullOrEmpty(partFirst))
                return output;
            string tmp = string.Empty;
            //宽度调整为倍宽时打印单字符为两个字符
            int width = 1;
            // Size 3 doubles each byte, because characters and padding spaces both print at double
            // width.
            if (sizetype == 3)
                width = 2;
            for (int i = 0; i < partFirst.Length; i++)
            {
                char c = partFirst[i];
                // Same greedy split as GetPrintString, except that the byte count is multiplied by
                // width instead of the budget being halved.
                if ((Encoding.Default.GetByteCount(tmp + c.ToString()) * width) > itemWidth)
                {
                    output.Add(new PrintString(tmp, sizetype));
                    tmp = c.ToString();
                }
                else
                {
                    tmp = tmp + c.ToString();
                }

                //打印最后其他字符串行
                if (i == partFirst.Length - 1 && !string.IsNullOrEmpty(tmp))
                {
                    output.Add(new PrintString(tmp, sizetype));
                }
            }

            // Padding to itemWidth is applied only to a single line, or to the last line under the
            // default overflow mode; the other modes return unpadded lines.
            if (output.Count > 0)
            {
                if (output.Count == 1)
                {
                    PrintString print = output[0];
                    //1右对齐
                    if (alignment == "1")
                    {
                        // Free space is divided by width, because each space is also doubled. For
                        // itemWidth 20 and "ABC" at size 3: (20 - 6) / 2 gives 7 spaces in front.
                        int padCount = (itemWidth - Encoding.Default.GetByteCount(print.PrtSrt) * width) / width;
                        print.PrtSrt = "".PadLeft(padCount, ' ') + print.PrtSrt;
                    }
                    else if (alignment == "2") //2居中对齐
                    {
                        // Centering halves the right-alignment count with integer division; in the
                        // same example, 7 / 2 gives 3 spaces on the left and no fill on the right.
                        int padCount = (itemWidth - Encoding.Default.GetByteCount(print.PrtSrt) * width) / width / 2;
                        print.PrtSrt = "".PadLeft(padCount, ' ') + print.PrtSrt;
                    }
                    else //默认为0左对齐
                    {
                        int padCount = (itemWidth - Encoding.Default.GetByteCount(print.PrtSrt) * width) / width;
                        print.PrtSrt += "".PadLeft(padCount, ' ');
                    }
                }
                else
                {
                    //处理打印位严重溢出
                    //overflag：0禁止溢出，1再多打印一行，2行截取后打印

                    if (overflag == "0") //不允许溢出时，产生了溢出，解决方案，截取最大长度
                    {
                        //直接截取之前可打印的第一行并输出
                        string temp = output[0].PrtSrt;
                        // Mode "0" keeps only the first line that fits and drops the rest,
                        // rebuilding it unpadded with the same size code.
                        output = new List<PrintString>() { new PrintString(temp, sizetype) };
                        return output;
                    }
                    else if (overflag == "1")
                    {
                        //从右往左打印。一行。例如dcms打印DEMO
                        tmp = string.Empty;
                        output = new List<PrintString>();
                        // Mode "1" scans backwards from the last character, prepending characters
                        // until the next one would overflow, so it keeps the tail that fits. For
                        // "ABCDEFGH" with itemWidth 5 at size 1 the result is "DEFGH". The total
                        // is known to overflow here, so the break is reached before the index runs
                        // off the start.
                        for (int i = partFirst.Length - 1; i < partFirst.Length; i--)
                        {
                            char c = partFirst[i];
                            if ((Encoding.Default.GetByteCount(tmp + c.ToString()) * width) > itemWidth)
                            {
                                output.Add(new PrintString(tmp, sizetype));
                                break;
                            }
                            else
                            {
                                tmp = c.ToString() + tmp;
                            }
                        }

                        // Fallback for the case where the backward scan ended without adding a
                        // line while holding text.
                        if (output.Count == 0 && tmp != "")
                        {
                            output.Add(new PrintString(tmp, sizetype));
                        }
                        return output;
                    }
                    else
                    {
                        //2对超过的字符串进行截取，截取后小票格式对齐
                        PrintString p = output[output.Count - 1];
                        // Any overflag other than "0" or "1" keeps every line and pads only the
                        // last one by the alignment code, so the earlier lines stay unpadded.
                        if (alignment == "1")
                        {
                            int padCount = (itemWidth - Encoding.Default.GetByteCount(p.PrtSrt) * width) / width;
                            p.PrtSrt = "".PadLeft(padCount, ' ') + p.PrtSrt;
                        }
                        else if (alignment == "2")
                        {
                            int padCount = (itemWidth - Encoding.Default.GetByteCount(p.PrtSrt) * width) / width / 2;
                            p.PrtSrt = "".PadLeft(padCount, ' ') + p.PrtSrt;
                        }
                        else
                        {
                            int padCount = (itemWidth - Encoding.Default.GetByteCount(p.PrtSrt) * width) / width;
                            p.PrtSrt += "".PadLeft(padCount, ' ');
                        }

                    }
                }
            }
            return output;
        }


        /// <summary>
        /// 左边列表中的某些列用分页栏打印出来，其他项用两个物品分别处理
        /// </summary>
        /// <param name="partFirst"></param>
        /// <param name="partSencond"></param>
        /// <param name="itemWidth"></param>
        /// <param name="sizetype">列大小：1小字体，2大字体，其它超大字体</param>
        /// <param name="alignment">列对齐方式[0/1/2][左/右/居中]</param>
        /// <param name="overflag">列超出处理方式[0/1/2]，0溢出数据不打印，1溢出下一行打印，2溢出数据截取</param>
        /// <returns></returns>
        public static List<PrintString> SplitWithMaxByteCountMult(string partFirst, string partSencond, int itemWidth, int sizetype = 0, string alignment = "0", string overflag="2")
        {
            List<PrintString> output = new List<PrintString>();
            // Two empty parts give an empty list.
            if (string.IsNullOrEmpty(partFirst) && string.IsNullOrEmpty(partSencond))
            {
                return output;
            }

            if (string.IsNullOrEmpty(partFirst) || string.IsNullOrEmpty(partSencond))
            {
                // If only one part is present, it is laid out alone through
                // SplitWithMaxByteCount2.
                return PrintString.SplitWithMaxByteCount2(partFirst + partSencond, itemWidth, sizetype, alignment, overflag);
            }
            else
            {
                //倍宽调整下 char按+2处理
                int width = 1;
                // The default sizetype here is 0, which gives width 1 and size code 0, whereas
                // SplitWithMaxByteCount2 defaults to 1.
                if (sizetype == 3)
                    width = 2;
                if ((Encoding.Default.GetByteCount(partFirst + partSencond.ToString()) * width) > itemWidth)
                {
                    // When the two parts cannot share one line, each is split on its own, and all
                    // lines of the first part come before those of the second.
                    List<PrintString> printList1 = PrintString.SplitWithMaxByteCount2(partFirst, itemWidth, sizetype, alignment, overflag);
                    List<PrintString> printList2 = PrintString.SplitWithMaxByteCount2(partSencond, itemWidth, sizetype, alignment, overflag);
                    output.AddRange(printList1);
                    output.AddRange(printList2);
                }
                else
                {
                    // Spaces between the parts push the second part to the right edge. For
                    // itemWidth 32 with "Total" and "12.50" at width 1: (32 - 10) / 1 gives 22
                    // spaces, and the line fills exactly 32 bytes.
                    int num = (itemWidth - Encoding.Default.GetByteCount(partFirst + partSencond.ToString()) * width) / width;
                    PrintString p = new PrintString(string.Format("{0}{1}{2}", partFirst, "".PadLeft(num, ' '), partSencond), sizetype);
                    output.Add(p);
                }
            }
            return output;
        }

        #endregion

        #region [打印设备命令字段]

        /// <summary>
        /// 打印控制指令
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// 打印机收到的这一行（编码后的文字和指令）
        /// </summary>
        public byte[] Body { get; set; }

        /// <summary>
        /// 打印控制指令描述
        /// </summary>
        public string CommandDesc { get; set; }

        /// <summary>
        /// 是否是打印内容
        /// </summary>
        public bool IsContent { get; set; }

        /// <summary>
        /// 控制指令样式(V3085版本)
        /// Font -1-普通1 2 3-大小 4-横向打印 6-打印位置
        /// V31886版本存放特殊内容、如barcode，四小票采用字节数组形式存储
        /// 本字段暂时不用
        /// </summary>
        public string CommandStyle { get; set; }

        #endregion
    }
}
