/*
 * Measures and lays out text for fixed-width printing: a character that encodes to more than one
 * byte takes two columns, and any other takes one. Text_Length and Text_Length2 count columns with
 * Encoding.Default. FormatLenStr, FormatLenStrs and NewParseContextByLine use GB2312 byte counts
 * to truncate, pad, split into lines or insert one break. The shorter FormatLenStr overloads all
 * forward to the four-argument version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    ///  打印将汉字处理2位，英文处理1位
    /// </summary>
    public static class TextHelper
    {
        /// <summary>
        /// 文本长度
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static int Text_Length(string Text)
        {
            int num = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                // Each character is encoded on its own. If 中 encodes to two bytes, "A中" counts 1 +
                // 2 = 3.
                if (Encoding.Default.GetBytes(Text.Substring(i, 1)).Length > 1)
                {
                    num += 2;
                }
                else
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// 文本长度
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="fontSize">打印的字体</param>
        /// <returns></returns>
        public static int Text_Length2(string Text, int fontSize)
        {
            int num = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                if (Encoding.Default.GetBytes(Text.Substring(i, 1)).Length > 1)  //判断是不是中文字符，中文是2，英语是1
                {
                    // Font size 81 doubles every width, so "A中" measures 2 + 4 = 6 with it and 3
                    // without it.
                    num += fontSize == 81 ? 2*2 : 2;
                }
                else
                {
                    num += fontSize == 81 ? 2 : 1;
                }
            }
            return num;
        }

        /// <summary>
        /// 不足够的字符串右补位
        /// </summary>
        /// <param name="content">参数文本</param>
        /// <param name="length">统一的长度</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length)
        {
            return FormatLenStr(content, length, " ", true);
        }

        /// <summary>
        ///  按给定的Lenth来
        /// </summary>
        /// <param name="content"></param>
        /// <param name="length"></param>
        /// <param name="isleft">true在右侧补足空格，false在左侧补足控格</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, bool isleft)
        {
            // The flag is inverted before it is forwarded, so isleft true puts the padding before
            // the text and false puts it after.
            return FormatLenStr(content, length, " ", !isleft);
        }

        /// <summary>
        /// 不足够的字符串右补位
        /// </summary>
        /// <param name="content">参数文本</param>
        /// <param name="length">统一的长度</param>
        /// <param name="padchar">补充的字符</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, string padchar)
        {
            return FormatLenStr(content, length, padchar, true);
        }

        /// <summary>
        /// 按给定的Lenth来
        /// </summary>
        /// <param name="content"></param>
        /// <param name="length"></param>
        /// <param name="isleft">true在右侧补足空格，false在左侧补足控格，null均衡两侧</param>
        /// <param name="padchar">补充的字符</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, string padchar, bool? isleft)
        {
            var encoding = Encoding.GetEncoding("GB2312");
            StringBuilder st = new StringBuilder();
            int len = 0;
            // Over-long text is cut to at most length - 2 bytes before padding, and a two-byte
            // character that would cross that limit is left out whole. For example, "ABCDEFGHIJ"
            // with length 8 keeps "ABCDEF" (6 bytes) and pads it back to 8.
            if (encoding.GetByteCount(content) > length)
            {

                foreach (char item in content)
                {                
                    int byteCount = encoding.GetByteCount(new char[] { item });
                    if (len + byteCount > length-2)
                    {
                        break;
                    }
                    st.Append(item);
                    len += byteCount;
                }
            }
            else
            {
                st.Append(content);
                len = encoding.GetByteCount(content);
            }
            // Text exactly length bytes long gets no padding. padchar.PadRight(n, padchar[0])
            // yields exactly n characters only when padchar has at most n characters, and an empty
            // padchar throws on padchar[0].
            if (len < length)
            {
                // With isleft null, only the left side gets (length - len) / 2 pad characters and
                // nothing is added on the right. For example, len 4 and length 10 give 3 leading
                // pads and a 7-column result.
                if (isleft==true)
                {
                    st.Append(padchar.PadRight(length - len, padchar[0]));
                }
                else if (isleft == false)
                {
                    st.Insert(0, padchar.PadLeft(length - len, padchar[0]));
                }
                else
                {
                    //居中显示
                    st.Insert(0, padchar.PadLeft((length - len)/2, padchar[0]));
                }
            }
            return st.ToString();
        }

        /// <summary>
        /// Records whether the next character leaves the current FormatLenStrs line under its
        /// limit, fills it exactly, or would push it past the limit.
        /// </summary>
        public enum issamelength
        {
            none,
            same,
            larger
        }

        /// <summary>
        /// 不足够的字符串右补位
        /// </summary>
        /// <param name="content">参数文本</param>
        /// <param name="length">统一的长度</param>
        /// <param name="maxlength">每行的最大长度</param>
        /// <param name="firstfixLen">长度固定的第一行，</param>
        /// <returns></returns>
        public static string[] FormatLenStrs(string content, int length,int maxlength,int firstfixLen)
        {
            Encoding encoding = Encoding.GetEncoding("GB2312");
            List<string> list = new List<string>();
            StringBuilder st = new StringBuilder();
            int len = 0;
            bool isfirst = false;
            issamelength issam = issamelength.none;
            if (encoding.GetByteCount(content) > firstfixLen)
            {
                foreach (char item in content)
                {
                    
                    int byteCount = encoding.GetByteCount(new char[] { item });

                    // isfirst is false only while the first line is being filled, so the limit
                    // switches from firstfixLen to maxlength once that line is emitted.
                    if (len + byteCount == (!isfirst ? firstfixLen : maxlength))
                    {
                        issam= issamelength.same;
                    }
                    if (len + byteCount > (!isfirst ? firstfixLen : maxlength))
                    {
                        issam = issamelength.larger;
                    }
                    // On overflow, the line is emitted without the character, which starts the
                    // next line; on an exact fit, the character is added and the full line
                    // emitted. "ABCDEFG" with firstfixLen 3 and maxlength 2 gives "ABC", "DE",
                    // "FG". "中中中" with 3 and 4 gives "中", "中中".
                    if (issam==issamelength.larger)
                    {
                        list.Add(st.ToString());
                        st.Remove(0, st.Length);
                        st.Append(item);
                        len = byteCount;
                        isfirst = true;
                        issam = issamelength.none;
                    }
                    else if (issam == issamelength.same)
                    {
                        st.Append(item);
                        list.Add(st.ToString());
                        st.Remove(0, st.Length);
                        len = 0;
                        issam = issamelength.none;
                        isfirst = true;
                    }
                    else 
                    {
                        st.Append(item);
                        len += byteCount;   
                    }
                }
            }
            else
            {
                // Text that fits the first line comes back as a single element. The builder is
                // cleared so the final check below does not add it twice.
                st.Append(content);
                list.Add(st.ToString());
                st.Remove(0, st.Length);
                len = encoding.GetByteCount(content);
            }
            // Adds the unfinished last line. An exact fit on the final character leaves the
            // builder empty, so no empty element is added.
            if (st.Length>0)
            {
                list.Add(st.ToString());
            }
            
            return list.ToArray();
        }


       


        /// <summary>
        /// 给定的字符，不超指定的长度，手动换行
        /// </summary>
        /// <param name="content"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string NewParseContextByLine(string content, int length)
        {
            Encoding encoding = Encoding.GetEncoding("GB2312");
            StringBuilder st = new StringBuilder();
            int len = 0;
            bool isChange = false;
            // At most one break is inserted, before the first character that would push the byte
            // count past length. After that, isChange stops further checks and the rest is copied
            // as is, so "ABCDE" with length 3 becomes "ABC" + Environment.NewLine + "DE".
            if (encoding.GetByteCount(content) > length)
            {
                foreach (char item in content)
                {
                    int byteCount = encoding.GetByteCount(new char[] { item });
                    if (!isChange && len + byteCount > length)
                    {
                        // When that character is itself \n or \r, no extra break is added, because
                        // the text already breaks there.
                        switch (item)
                        {
                            case '\n' :
                            case '\r' :
                                break;
                            default :
                                    st.Append(Environment.NewLine);
                                break;
                        }
                        isChange = true;
                    }
                    st.Append(item);
                    len += byteCount;
                }
            }
            else
            {
                st.Append(content);
                len = encoding.GetByteCount(content);
            }

            return st.ToString();
        }
    }


}
