/*
 * Measures and lays out receipt text where a character's width is its byte count in a multi-byte
 * code page. Text_Length and Text_Length2 count 1 or 2 per character using the system default
 * encoding. The formatting methods use GB2312, where ASCII takes one byte and Chinese characters
 * take two. FormatLenStr fits one string to a fixed width. FormatLenStrs wraps a string into lines
 * with a separate first-line width. NewParseContextByLine inserts a single line break.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Web;
using Microsoft.Win32;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public static class TextHelper
    {
        /// <summary>
        /// Counts 2 for any character that the default encoding writes as more than one byte, and 1
        /// otherwise. On a code page where 中 takes two bytes, "ab中" gives 4.
        /// </summary>
        public static int Text_Length(string Text)
        {
            int textLen = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                Byte[] buffer = Encoding.Default.GetBytes(Text.Substring(i, 1));
                if (buffer.Length > 1)
                    textLen += 2;
                else textLen += 1;
            }
            return textLen;
        }

        /// <summary>
        /// Works like Text_Length, except that every width doubles when fontSize is 0x51, so "ab中"
        /// gives 8 instead of 4.
        /// </summary>
        public static int Text_Length2(string Text, int fontSize)
        {
            int textLen = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                Byte[] buffer = Encoding.Default.GetBytes(Text.Substring(i, 1));
                if (buffer.Length > 1)
                    textLen += 2 * (fontSize == 0x51 ? 2 : 1);
                else textLen += (fontSize == 0x51 ? 2 : 1);
            }
            return textLen;
        }

        /// <summary>
        /// 生成固定长度的字符串
        /// </summary>
        /// <param name="content">字符串</param>
        /// <param name="length">长度（需要）</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length)
        {
            // Pads on the right with spaces.
            return FormatLenStr(content, length, " ", true);
        }
        /// <summary>
        /// 生成固定长度的字符串
        /// </summary>
        /// <param name="content">字符串</param>
        /// <param name="length">长度（需要）</param>
        /// <param name="isleft"> 默认两边靠左</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, bool isleft)
        {
            // The flag is inverted: isleft true puts the padding in front, so the text ends
            // right-aligned, and false pads on the right.
            return FormatLenStr(content, length, " ", !isleft);
        }
        /// <summary>
        /// 生成固定长度的字符串
        /// </summary>
        /// <param name="content">字符串</param>
        /// <param name="length">填充标准字符,长度（需要）</param>
        /// <param name="padchar">缺少长度时用什么字符填充，一个字符长。</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, string padchar)
        {
            // Pads on the right with padchar.
            return FormatLenStr(content, length, padchar, true);
        }
        /// <summary>
        /// 生成固定长度的字符串
        /// </summary>
        /// <param name="content">字符串</param>
        /// <param name="length">填充标准字符,长度（需要）</param>
        /// <param name="padchar">缺少长度时用什么字符填充，一个字符长。strchar.GetByteCount方法</param>
        /// <param name="isleft">缺少长度时位于哪个方向</param>
        /// <returns></returns>
        public static string FormatLenStr(string content, int length, string padchar, bool? isleft)
        {
            //按GB2312的格式，构造Encoding静态对象
            Encoding StrEncoding = Encoding.GetEncoding("gb2312");

            // Text wider than length is cut so that at most length - 2 bytes remain, and padding
            // then brings it back up to length. For example, "abcdef" with length 5 keeps "abc"
            // and adds two pad characters. When isleft is null, only half the gap is prefixed, so
            // the result is shorter than length.
            StringBuilder preManage = new StringBuilder();
            int lenthLength = 0;

            //截断文本，因为一个中文占两个字符
            if (StrEncoding.GetByteCount(content) > length)
            {
                foreach (char 一字符 in content)
                {
                    int 一字符长度 = StrEncoding.GetByteCount(new char[] { 一字符 });
                    // A character whose bytes would pass length - 2 ends the copy, so a two-byte
                    // character is dropped whole rather than split.
                    if (lenthLength + 一字符长度 > length - 2)
                    {
                        break;
                    }
                    preManage.Append(一字符);
                    lenthLength = lenthLength + 一字符长度;
                }
            }
            else
            {
                preManage.Append(content);
                lenthLength = StrEncoding.GetByteCount(content);
            }
            //用空格补全长度
            if (lenthLength < length)
            {
                if (isleft == true)
                {
                    // PadRight(n, padchar[0]) returns n characters only if padchar is one
                    // character long; a longer padchar returns at least its own length. An empty
                    // padchar throws at padchar[0].
                    preManage.Append(padchar.PadRight(length - lenthLength, padchar[0]));
                }
                else if (isleft == false)
                {
                    preManage.Insert(0, padchar.PadLeft(length - lenthLength, padchar[0]));
                }
                else
                {
                    // Uses integer division: a gap of 4 prefixes 2 characters and nothing is
                    // appended. For a gap of 1, PadLeft(0) returns padchar unchanged, so one
                    // character is still prefixed.
                    preManage.Insert(0, padchar.PadLeft((length - lenthLength) / 2, padchar[0]));
                }
            }

            return preManage.ToString();
        }

        /// <summary>
        /// Wraps content by GB2312 width: the first line holds up to firstfixLen bytes and later
        /// lines up to maxlength. For example, "abcdefg" with firstfixLen 3 and maxlength 2 gives
        /// "abc", "de", "fg". Content that already fits in firstfixLen comes back as a single item.
        /// </summary>
        public static string[] FormatLenStrs(string content, int length, int maxlength, int firstfixLen)
        {
            //按GB2312的格式，构造Encoding静态对象
            Encoding StrEncoding = Encoding.GetEncoding("gb2312");

            List<string> preManages = new List<string>();
            StringBuilder preManage = new StringBuilder();
            int lenthLength = 0;

            bool isLine = false;
            issamelength is2 = issamelength.none;

            //截断文本，因为一个中文占两个字符
            if (StrEncoding.GetByteCount(content) > firstfixLen)
            {
                foreach (char 一字符 in content)
                {
                    int step = StrEncoding.GetByteCount(new char[] { 一字符 });

                    // Both tests use the limit of the current line: firstfixLen until the first
                    // line closes, maxlength afterwards.
                    if (lenthLength + step == (isLine == false ? firstfixLen : maxlength))
                        is2 = issamelength.same;

                    if (lenthLength + step > (isLine == false ? firstfixLen : maxlength))
                        is2 = issamelength.larger;

                    // The character would overflow the line, so the line closes without it and the
                    // character opens the next line with its own width.
                    if (is2 == issamelength.larger)
                    {
                        preManages.Add(preManage.ToString());
                        preManage.Remove(0, preManage.Length);
                        preManage.Append(一字符);
                        lenthLength = step;
                        // 第一次到达2
                        isLine = true;
                        is2 = issamelength.none;
                    }
                    else if (is2 == issamelength.same)
                    {
                        preManage.Append(一字符);
                        preManages.Add(preManage.ToString());
                        preManage.Remove(0, preManage.Length);
                        lenthLength = 0;
                        is2 = issamelength.none;
                        // 第一次到达2
                        isLine = true;
                    }
                    else
                    {
                        preManage.Append(一字符);
                        lenthLength = lenthLength + step;
                    }
                }
            }
            else
            {
                // Clearing the buffer here keeps the final check from adding the same text a
                // second time.
                preManage.Append(content);
                preManages.Add(preManage.ToString());
                preManage.Remove(0, preManage.Length);
                lenthLength = StrEncoding.GetByteCount(content);
            }

            // Adds the unfinished last line, if there is one.
            if (preManage.Length > 0)
            {
                preManages.Add(preManage.ToString());
            }


            return preManages.ToArray();
        }

        /// <summary>
        /// Compares the running width plus the next character against the line limit: none means it
        /// still fits with room to spare, same means an exact fit and larger means an overflow.
        /// </summary>
        public enum issamelength
        {
            none = 0,
            same = 1,
            larger = 2
        }



        /// <summary>
        /// Inserts at most one Environment.NewLine, before the first character that would push the
        /// GB2312 width past length. Everything after it follows unbroken, however long. For
        /// example, "abcdef" with length 4 gives "abcd", a line break, then "ef". No break is added
        /// if that character is itself '\n' or '\r'.
        /// </summary>
        public static string NewParseContextByLine(string content, int length)
        {

            //按GB2312的格式，构造Encoding静态对象
            Encoding StrEncoding = Encoding.GetEncoding("gb2312");

            StringBuilder preManage = new StringBuilder();
            int lenthLength = 0;

            bool isLine = false;


            //截断文本，因为一个中文占两个字符
            if (StrEncoding.GetByteCount(content) > length)
            {
                foreach (char 一字符 in content)
                {
                    int step = StrEncoding.GetByteCount(new char[] { 一字符 });

                    if (isLine == false && lenthLength + step > length)
                    {
                        if (一字符 != '\n' && 一字符 != '\r')
                            preManage.Append(Environment.NewLine);

                        isLine = true;
                    }
                    preManage.Append(一字符);
                    lenthLength = lenthLength + step;

                }
            }
            else
            {
                preManage.Append(content);
                lenthLength = StrEncoding.GetByteCount(content);
            }
            return preManage.ToString();
        }

    }
}
