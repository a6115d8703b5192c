/*
 * Converts loosely typed values, including null, DBNull and strings with currency symbols, into
 * strings, integers, decimals and dates, returning a caller-supplied default when conversion is
 * not possible. Other members deep-copy objects through binary serialization and map Windows Forms
 * key codes plus a shift flag to the character typed. The rest supply file-dialog filter strings
 * for images and video and test paths against the same extensions. All members are static and
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace EVMETOR.UnionPay
{
    public class VELTEVIKString
    {
        /// <summary>
        /// Null and DBNull give the default unchanged, and any other value gives its trimmed
        /// ToString.
        /// </summary>
        public static String TryToString(object obj, String defaultValue)
        {
            String rs = defaultValue;
            if (!Convert.IsDBNull(obj) && obj != null)
                rs = obj.ToString().Trim();
            return rs;
        }

        public static int TryToInt32(object obj, int defaultValue)
        {
            int rs = defaultValue;
            // A failed TryParse overwrites rs with 0, which is why the default is restored
            // afterwards. For null or DBNull the condition stops early and rs keeps the default.
            // So "  42 " gives 42, while "4.2" gives the default.
            if (!Convert.IsDBNull(obj) && obj != null && !int.TryParse(obj.ToString().Trim(), out rs))
                rs = defaultValue;
            return rs;
        }

        /// <summary>
        /// 对象的深度克隆
        /// </summary>
        /// <returns></returns>
        public static T DeepCopy<T>(T obj) where T : class
        {
            // The object graph must be serializable by BinaryFormatter, or Serialize throws. The
            // copy is rebuilt from bytes, so it shares no references with the source.
            if (obj == null) return null;
            object retval = null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, obj);
                // Serialize leaves the position at the end of the stream, so it must be rewound
                // before Deserialize can read anything.
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                retval = bf.Deserialize(ms);
                ms.Close();
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
            return (T)retval;
        }

        public static string ParseKeyCode(bool bShift, System.Windows.Forms.Keys keyCode)
        {
            string text = "";
            // Letter keys are named "A" to "Z", so the name itself is the character. Its case is
            // settled again at the end of the method.
            if (keyCode >= System.Windows.Forms.Keys.A && keyCode <= System.Windows.Forms.Keys.Z)
                text = bShift ? keyCode.ToString() : keyCode.ToString().ToLower();
            else if (keyCode >= System.Windows.Forms.Keys.D0 && keyCode <= System.Windows.Forms.Keys.D9)
            {
                if (bShift)
                {
                    // Shifted digits follow the US keyboard layout, for example D2 gives "@".
                    switch (keyCode)
                    {
                        case System.Windows.Forms.Keys.D0:
                            text = ")"; break;
                        case System.Windows.Forms.Keys.D1:
                            text = "!"; break;
                        case System.Windows.Forms.Keys.D2:
                            text = "@"; break;
                        case System.Windows.Forms.Keys.D3:
                            text = "#"; break;
                        case System.Windows.Forms.Keys.D4:
                            text = "$"; break;
                        case System.Windows.Forms.Keys.D5:
                            text = "%"; break;
                        case System.Windows.Forms.Keys.D6:
                            text = "^"; break;
                        case System.Windows.Forms.Keys.D7:
                            text = "&"; break;
                        case System.Windows.Forms.Keys.D8:
                            text = "*"; break;
                        case System.Windows.Forms.Keys.D9:
                            text = "("; break;
                    }
                }
                else
                {
                    // Digit keys are named "D0" to "D9", so the character at index 1 is the digit.
                    text = keyCode.ToString();
                    text = text.Substring(1, 1);
                }
            }
            else if (keyCode >= System.Windows.Forms.Keys.NumPad0 && keyCode <= System.Windows.Forms.Keys.NumPad9)
            {
                // Numpad keys are named "NumPad0" to "NumPad9", so index 6 holds the digit. Shift
                // does not change the result.
                text = keyCode.ToString();
                text = text.Substring(6, 1);
            }
            else
            {
                // Navigation keys return their enum names, such as "Delete". Keys not listed here
                // leave text as "".
                switch (keyCode)
                {
                    case System.Windows.Forms.Keys.Down:
                    case System.Windows.Forms.Keys.Up:
                    case System.Windows.Forms.Keys.Right:
                    case System.Windows.Forms.Keys.Left:
                    case System.Windows.Forms.Keys.Home:
                    case System.Windows.Forms.Keys.End:
                    case System.Windows.Forms.Keys.Tab:
                    case System.Windows.Forms.Keys.Insert:
                    case System.Windows.Forms.Keys.Delete:
                        text = keyCode.ToString();
                        break;
                    case System.Windows.Forms.Keys.Space:
                        text = " "; break;
                    case System.Windows.Forms.Keys.Add:
                        text = "+"; break;
                    case System.Windows.Forms.Keys.Subtract:
                        text = "-"; break;
                    case System.Windows.Forms.Keys.Divide:
                        text = "/"; break;
                    case System.Windows.Forms.Keys.Multiply:
                        text = "*"; break;
                    case System.Windows.Forms.Keys.Decimal:
                        text = "."; break;
                    case System.Windows.Forms.Keys.OemMinus:
                        if (bShift)
                            text = "_";
                        else
                            text = "-";
                        break;
                    case System.Windows.Forms.Keys.Oemplus:
                        if (bShift)
                            text = "+";
                        else
                            text = "=";
                        break;
                    case System.Windows.Forms.Keys.OemCloseBrackets:
                        if (bShift)
                            text = "}";
                        else
                            text = "]";
                        break;
                    case System.Windows.Forms.Keys.OemOpenBrackets:
                        if (bShift)
                            text = "{";
                        else
                            text = "[";
                        break;
                    case System.Windows.Forms.Keys.OemSemicolon:
                        if (bShift)
                            text = ":";
                        else
                            text = ";";
                        break;
                    case System.Windows.Forms.Keys.OemQuotes:
                        if (bShift)
                            text = "\"";
                        else
                            text = "'";
                        break;
                    case System.Windows.Forms.Keys.OemPipe:
                        if (bShift)
                            text = "|";
                        else
                            text = @"\";
                        break;
                    case System.Windows.Forms.Keys.Oemcomma:
                        if (bShift)
                            text = "<";
                        else
                            text = ",";
                        break;
                    case System.Windows.Forms.Keys.OemPeriod:
                        if (bShift)
                            text = ">";
                        else
                            text = ".";
                        break;
                    case System.Windows.Forms.Keys.OemQuestion:
                        if (bShift)
                            text = "?";
                        else
                            text = "/";
                        break;
                }
            }
            // Case folding applies to every result, so navigation names also change: Home gives
            // "home" without shift and "HOME" with it. Symbols are unaffected.
            if (bShift) return text.ToUpper();
            return text.ToLower();
        }

        /// <summary>
        /// Uses the file-dialog filter format, description|pattern, with several patterns joined by
        /// ';'.
        /// </summary>
        public static String VideoFormat { get { return "视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI"; } }

        public static String PicFormat { get { return "图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP"; } }

        /// <summary>
        /// Offers three choices in order: images and video together, images only, and video only.
        /// </summary>
        public static String VideoAndPicFormat { get { return "图片和视频(*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP)|*.WMV;*.MP4;*.AVI;*.JPG;*.PNG;*.JPEG;*.BMP|图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP|视频(*.WMV;*.MP4;*.AVI)|*.WMV;*.MP4;*.AVI"; } }


        public static bool CheckPic(string path)
        {
            bool isCheck = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // The pattern is matched against the lowercased, trimmed path and anchored at the
                // end. So "photo.JPG " matches, but "photo.jpg.txt" does not.
                System.Text.RegularExpressions.Regex filter = new System.Text.RegularExpressions.Regex(@"\.(jpg|jpeg|png|bmp)$");
                if (filter.IsMatch(path.ToLower().Trim()))
                {
                    isCheck = true;
                }
            }
            return isCheck;
        }

        public static bool CheckVideo(string path)
        {
            bool isCheck = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // The same end-anchored, case-insensitive check, for the video extensions.
                System.Text.RegularExpressions.Regex filter = new System.Text.RegularExpressions.Regex(@"\.(mp4|avi|wmv)$");
                if (filter.IsMatch(path.ToLower().Trim()))
                {
                    isCheck = true;
                }
            }
            return isCheck;
        }


        public static bool CheckVideoOrPic(string path)
        {
            bool isCheck = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // Accepts the union of the image and video extensions listed in VideoAndPicFormat.
                System.Text.RegularExpressions.Regex filter = new System.Text.RegularExpressions.Regex(@"\.(mp4|avi|wmv|jpg|jpeg|png|bmp)$");
                if (filter.IsMatch(path.ToLower().Trim()))
                {
                    isCheck = true;
                }
            }
            return isCheck;
        }

        /// <summary>
        /// Keeps matching paths in their original order and drops null, blank and unmatched
        /// entries. A null list gives an empty list, never null.
        /// </summary>
        public static List<string> CheckPlayFileFormat(List<string> paths)
        {
            List<string> paths2 = new List<string>();
            if (paths != null)
            {
                foreach (string item in paths)
                {
                    if (CheckVideoOrPic(item))
                    {
                        paths2.Add(item);
                    }
                }
            }
            return paths2;
        }

        /// <summary>
        /// 转换DateTime
        /// </summary>
        /// <returns>转换失败或遇到空值返回默认值</returns>
        public static DateTime TryDateTime(object obj, DateTime defDt)
        {
            try
            {
                // Null, DBNull and the empty string give the default.
                if (object.Equals(obj, System.DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
                {
                    return defDt;
                }
                // Dates before 1973-01-01 also give the default, but passed through "yyyy-MM-dd
                // HH:mm:ss", which drops fractional seconds. The catch below returns the default
                // untouched, for example when text cannot be read as a date.
                if (Convert.ToDateTime(obj) < Convert.ToDateTime("1973-01-01"))
                {
                    return Convert.ToDateTime(defDt.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    return Convert.ToDateTime(obj);
                }
            }
            catch
            {
                return defDt;
            }
        }
        /// <summary>
        /// 转换decimal类型 防止出现 ￥  $ 等等字符
        /// </summary>
        public static decimal TryDec(object obj)
        {
            return TryDec(obj, 0);
        }
        /// <summary>
        /// 转换decimal类型 防止出现 ￥  $ 等等字符
        /// </summary>
        public static decimal TryDec(object obj, decimal defDec)
        {
            // Null, DBNull and the empty string give the default. A whitespace-only string gets
            // past these checks, fails to parse and also gives the default.
            decimal rsDec = 0;
            if (obj == null)
            {
                return defDec;
            }
            if (object.Equals(obj, System.DBNull.Value))
            {
                return defDec;
            }
            if (string.Empty.Equals(obj))
            {
                return defDec;
            }

            // Every "￥" and "$" is removed wherever it appears, and the rest is parsed with the
            // current culture. Under a culture with ',' for thousands, "￥1,234.50" gives 1234.50.
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (decimal.TryParse(obj.ToString(), out rsDec))
            {
                return rsDec;
            }
            return defDec;
        }

        /// <summary>
        /// 转换int类型
        /// </summary>
        public static int TryInt(object obj)
        {
            // Failed conversions return 0.
            return TryInt(obj, 0);
        }
        /// <summary>
        /// 转换int类型
        /// </summary>
        public static int TryInt(object obj, int defInt)
        {
            int rsInt = 0;
            if (obj == null)
            {
                return defInt;
            }
            if (object.Equals(obj, System.DBNull.Value))
            {
                return defInt;
            }
            if (string.Empty.Equals(obj))
            {
                return defInt;
            }
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            // Text containing a dot is read as a decimal first, so "5.0" becomes "5"; "3.7" keeps
            // its fraction, which int.TryParse still rejects, so the default is returned.
            // Text like "1.2.3" that cannot be read is left as it is and also gives the default.
            decimal rsDec;
            if (obj.ToString().Contains(".") && decimal.TryParse(obj.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out rsDec) && rsDec == decimal.Truncate(rsDec))
            {
                obj = decimal.Truncate(rsDec);
            }
            // The default integer style rejects thousands separators. So "1,000" gives the
            // default, while "1,000.0" passes through the decimal step as 1000 and parses. Values
            // outside the int range also give the default.
            if (int.TryParse(obj.ToString(), out rsInt))
            {
                return rsInt;
            }
            return defInt;
        }
        /// <summary>
        /// 将对象转换为字符串
        /// </summary>
        public static string TryStr(object obj)
        {
            return TryStr(obj, string.Empty);
        }
        /// <summary>
        /// 将对象转换为字符串
        /// </summary>
        public static string TryStr(object obj, string defstr)
        {
            // Unlike TryDec, an empty string is not swapped for the default; it comes back as "".
            if (object.Equals(obj, System.DBNull.Value) || obj == null)
            {
                return defstr;
            }
            else
            {
                return obj.ToString().Trim();
            }
        }
        /// <summary>
        /// 转换 long
        /// </summary>
        public static long TryInt64(object obj)
        {
            return TryInt64(obj, 0);
        }
        /// <summary>
        /// 转换 long
        /// </summary>
        public static long TryInt64(object obj, int defInt)
        {
            // The default parameter is an int, so defaults must fit in the int range even though
            // the result is a long.
            long rsInt = 0;
            if (obj == null)
            {
                return defInt;
            }
            if (object.Equals(obj, System.DBNull.Value))
            {
                return defInt;
            }
            if (string.Empty.Equals(obj))
            {
                return defInt;
            }
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            // Dotted text is reparsed as decimal, as in TryInt; input it cannot read is left as
            // it is.
            decimal rsDec;
            if (obj.ToString().Contains(".") && decimal.TryParse(obj.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out rsDec) && rsDec == decimal.Truncate(rsDec))
            {
                obj = decimal.Truncate(rsDec);
            }
            // The long range lets "3000000000" convert here, where TryInt would return its
            // default.
            if (long.TryParse(obj.ToString(), out rsInt))
            {
                return rsInt;
            }
            return defInt;
        }

        /// <summary>
        /// Keeps the last num characters: ("123456", 4) gives "3456". Strings no longer than num
        /// come back unchanged, and a null str throws on the Length read.
        /// </summary>
        public static string GetLastStr(string str, int num)
        {
            int strLen = 0;
            if (str.Length > num)
            {
                strLen = str.Length - num;
                str = str.Substring(strLen, num);
            }
            return str;
        }
    }
}
