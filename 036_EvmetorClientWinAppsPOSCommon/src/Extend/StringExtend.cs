/*
 * String helpers for fitting text into receipts and screen layouts. The byte-based helpers count
 * characters in an encoding where CJK characters take two bytes. The Font-based helpers measure
 * text in millimetres on a screen Graphics, then estimate how many characters fit from the average
 * character width. Most helpers return the input unchanged for blank input or on failure, so they
 * are not meant to throw.
 */
using System;
using System.Drawing;
using System.Text;

namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    public static class StringExtend
    {
        /// <summary>
        /// 判断字符串是否为null和空
        /// </summary>
        public static bool IsNullOrEmpty(this string str)
        {
            // Being an extension method, this can be called on a null reference and returns true.
            return String.IsNullOrEmpty(str);
        }


        /// <summary>
        /// 得到字符串字节数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetByteCount(this string str)
        {

            // In GB2312, ASCII characters count as one byte and Chinese characters as two, so
            // "ab中" gives 4.
            return Encoding.GetEncoding("GB2312").GetByteCount(str);
        }

        /// <summary>
        /// 根据字符串字节数重复text得到字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetStringByByteCount(this string str, string text)
        {
            string result = string.Empty;
            int count = Encoding.GetEncoding("GB2312").GetByteCount(str);
            // Repeats text once per byte of str. For example, "ab中" with "-" gives "----", a line
            // as wide as the text on a fixed-width output.
            for (int i = 0; i < count; i++)
            {
                result += text;
            }
            return result;
        }

        /// <summary>
        /// 将字符串转为时间，如果非时间字符串则返回当前时间
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this string str)
        {
            DateTime result;
            // Parsing uses the current culture. Text that does not parse returns the current local
            // time rather than throwing.
            if (!DateTime.TryParse(str, out result))
            {
                result = DateTime.Now;
            }
            return result;
        }

        /// <summary>
        /// 获取一个字符串的真正显示结果(目的明码规格的可以展示识别，"－"在明码的宽度中被识别为一个字符)
        /// </summary>
        /// <param name="str">需要显示的字符串</param>
        /// <param name="font"></param>
        /// <param name="defaultWidth">在realStr水平方向的显示宽度</param>
        /// <returns>realStr的在明码中的显示结果</returns>
        public static string ToRealStr(this string str, Font font, float defaultWidth)
        {

            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }
            SizeF sizef;
            // Graphics.FromHwnd(IntPtr.Zero) gives a screen Graphics. Setting PageUnit to
            // millimetres means defaultWidth must be given in millimetres.
            using (Graphics grap = Graphics.FromHwnd(IntPtr.Zero))
            {
                grap.PageUnit = GraphicsUnit.Millimeter;
                sizef = grap.MeasureString(str, font);
            }
            //先获取一个可能的平均宽度
            float tempWidth = sizef.Width / str.Length;
            // Estimates how many characters fit. Measured 30 mm for 10 characters gives 3 mm each,
            // so a 20 mm width allows 6.
            int tempCount = (int)(defaultWidth / tempWidth);
            if (str.Length > tempCount)
            {
                // Overflow by more than one character keeps tempCount−1 characters plus "...".
                // With 10 characters and 6 fitting, the first 5 are kept. Overflow by exactly one
                // (7 characters) keeps tempCount−2, here 4, because the estimate can be off.
                if (((str.Length - tempCount) > 1))
                {
                    // Math.Max guards tempCount of 0 or 1, so the result never has a negative
                    // length and is at least "...".
                    return str.Substring(0, Math.Max(0, tempCount - 1)) + "...";
                }
                else
                {
                    //判断的字符串超出了，但是显示出来的字符串却有可能超出范围，故此需要防止显示出来的"..."超出了范围
                    return str.Substring(0, Math.Max(0, tempCount - 2)) + "...";
                }
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Returns the measured width in millimetres, the same unit ToRealStr compares against.
        /// </summary>
        public static float ToRealStrWidth(this string str, Font font)
        {

            // A null or empty string is not checked here and goes straight to MeasureString.
            using (Graphics grap = Graphics.FromHwnd(IntPtr.Zero))
            {
                grap.PageUnit = GraphicsUnit.Millimeter;
                SizeF sizef = grap.MeasureString(str, font);
                return sizef.Width;
            }

        }

       
        /// <summary>
        /// Cuts str to at most num bytes in the system default encoding and appends defaultStr. A
        /// string that already fits is returned without a suffix.
        /// </summary>
        public static string GetSubStr(this string str, int num,string defaultStr="..")
        {
            try
            {
                // Any exception, such as GetBytes on a null string, is caught below and returns
                // str itself.
                var middle = System.Text.Encoding.Default.GetBytes(str);
                if (middle.Length > num)
                {
                    var sub = System.Text.Encoding.Default.GetString(middle, 0, num);
                    // A cut through a multi-byte character decodes to a replacement character that
                    // differs from the original at that index, so it is dropped. In a double-byte
                    // code page, "ab中文" with num 3 decodes as "ab" plus a replacement and returns
                    // "ab..".
                    if (sub.Length > 0 && sub.Length <= str.Length && sub[sub.Length - 1] != str[sub.Length - 1])
                    {
                        sub = sub.Substring(0, sub.Length - 1);
                    }
                    return sub + defaultStr;

                }
                return str;
            }
            catch (Exception)
            {
                // Swallowing the error means callers always get a string back, the input itself
                // when truncation fails.
                return str;
            }
        }

        /// <summary>
        /// 获取一个字符串的真正显示结果(目的明码规格的可以展示识别，"－"在明码的宽度中被识别为一个字符)
        /// </summary>
        /// <param name="str">需要显示的字符串</param>
        /// <param name="font"></param>
        /// <param name="defaultWidth">在realStr水平方向的显示宽度</param>
        /// <returns>realStr的在明码中的显示结果</returns>
        public static string GetSubStr(this string str, Font font, float defaultWidth,string defaultStr = "..")
        {
            try
            {
                if (string.IsNullOrWhiteSpace(str))
                {
                    return str;
                }
                SizeF sizef;
                using (Graphics grap = Graphics.FromHwnd(IntPtr.Zero))
                {
                    grap.PageUnit = GraphicsUnit.Millimeter;
                    sizef = grap.MeasureString(str, font);
                }
                //先获取一个可能的平均宽度
                float tempWidth = sizef.Width / str.Length;
                // Uses the same average-width estimate as ToRealStr. Unlike ToRealStr, it keeps
                // all tempCount characters and leaves no room for the suffix.
                int tempCount = (int)(defaultWidth / tempWidth);
                if (str.Length > tempCount)
                {
                    // With 3 mm per character and a 20 mm width, a 10-character string becomes its
                    // first 6 characters plus "..".
                    return str.Substring(0, tempCount) + defaultStr;
                }
                else
                {
                    return str;
                }
            }
            catch (Exception)
            {
                return str;
            }
        }
    }
}
