/*
 * Static helpers for numeric text: culture-based formatting with an optional plus sign and group
 * separators, trimming of trailing zeros, character-level numeric checks, range checks, digit
 * extraction and removal, and lenient decimal parsing. CheckRange and ParseDecimal both rely on
 * IsNumeric, so changing which characters it accepts changes what they accept. GetTimeSeed and
 * GetId derive numbers from the tenths of seconds elapsed since a fixed local start date. The
 * remaining methods map small integers to Chinese numerals and test for or strip string suffixes.
 */
using System;
using System.Globalization;
using System.Text;
namespace Microsoft.Common
{
    /// <summary>
    /// 数值类工具 
    /// </summary>
    public class NumericTool
    {
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_decimalPlace"></param>
        /// <param name="_isAddSign"></param>
        /// <param name="_isSplit"></param>
        /// <returns></returns>
        public static string Format(decimal _value, int _decimalPlace, bool _isAddSign = false, bool _isSplit = false)
        {
            // The "N" format uses the current culture, so the group separator and decimal mark
            // follow the thread culture; the culture's group separator is stripped below.
            string _str = _value.ToString("N" + _decimalPlace);
            // A plus sign is added only when the text does not already start with a sign, so zero
            // becomes "+0.00" with two places and negative values keep their minus.
            if (_isAddSign && !string.IsNullOrEmpty(_str) && _str.Substring(0, 1) != "+" && _str.Substring(0, 1) != "-")
            {
                _str = "+" + _str;
            }
            if (!_isSplit)
            {
                // Worked in en-US: 1234.5 with two places formats as "1,234.50" and becomes
                // "1234.50" here, or "+1234.50" with _isAddSign.
                _str = _str.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
            }
            return _str;
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_decimalPlace"></param>
        /// <param name="_isAddSign"></param>
        /// <param name="_isSplit"></param>
        /// <returns></returns>
        public static string Format(object _value, int _decimalPlace, bool _isAddSign = false, bool _isSplit = false)
        {
            // Null, or a value whose text is empty, gives "" before any parsing; other text goes
            // through decimal.Parse with the current culture, which throws FormatException when
            // the text is not a number.
            if (_value == null || _value.ToString() == "")
            {
                return "";
            }
            string _str = decimal.Parse(_value.ToString()).ToString("N" + _decimalPlace);
            if (_isAddSign && !string.IsNullOrEmpty(_str) && _str.Substring(0, 1) != "+" && _str.Substring(0, 1) != "-")
            {
                _str = "+" + _str;
            }
            if (!_isSplit)
            {
                _str = _str.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
            }
            return _str;
        }
        /// <summary>
        /// 删除末尾的0
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string TrimTailZero(string _str)
        {
            // This runs only when a point appears after the first character. Zeros become spaces
            // so that TrimEnd removes the trailing ones, then the inner spaces become zeros again;
            // "10.00" becomes "1 ." and then "10.".
            if (_str.IndexOf(".") > 0)
            {
                _str = _str.Replace("0", " ").TrimEnd();
                _str = _str.Replace(" ", "0");
            }
            if (_str == "." || _str == "")
            {
                return "";
            }
            // A trailing point left by the trimming is dropped, so "10." ends as "10" and "0.00"
            // as "0"; text without a point, such as "100", comes back unchanged.
            if (_str.Substring(_str.Length - 1, 1) == ".")
            {
                _str = _str.Substring(0, _str.Length - 1);//小数点前有数字
            }
            return _str;
        }
        /// <summary>
        /// 检查是否是数字
        /// </summary>
        /// <param name="_srcStr"></param>
        /// <param name="_isIncludeSign"></param>
        /// <returns></returns>
        public static bool IsNumeric(string _srcStr, bool _isIncludeSign)
        {
            // Empty text passes, because the loop never runs.
            bool _success = true;
            for (int i = 0; i < _srcStr.Length; i++)
            {
                char _char = _srcStr[i];
                // Full-width digits, signs and the ideographic full stop are rejected first, since
                // char.IsNumber would accept full-width digits.
                if (_char == '０' || _char == '１' || _char == '２' || _char == '３' || _char == '４' || _char == '５' || _char == '６' || _char == '７' || _char == '８' || _char == '９' || _char == '－' || _char == '＋' || _char == '。')
                {
                    _success = false;//全角不可用
                    break;
                }
                if (_isIncludeSign)
                {
                    // With signs allowed, '+' or '-' may appear only at index 0 and '.' at any
                    // later index, any number of times: "-12.5" and "1.2.3" pass, while ".5" and
                    // "1-2" fail.
                    if (char.IsNumber(_char) || (i == 0 && _srcStr[i] == '+') || (i == 0 && _char == '-') || (i > 0 && _char == '.'))
                    {
                        continue;
                    }
                    else
                    {
                        _success = false;
                        break;
                    }
                }
                else
                {
                    // Without signs, only characters that char.IsNumber accepts pass, so "12"
                    // passes and "1.5" fails.
                    if (!char.IsNumber(_char))
                    {
                        _success = false;
                        break;
                    }
                }
            }
            return _success;
        }
        /// <summary>
        /// 检查是否在指定数字范围
        /// </summary>
        /// <param name="_srcStr"></param>
        /// <param name="_min"></param>
        /// <param name="_max"></param>
        /// <param name="_isIncludeSign"></param>
        /// <returns></returns>
        public static bool CheckRange(string _srcStr, decimal _min, decimal _max, bool _isIncludeSign)
        {
            // An empty string counts as numeric, so text that does not parse returns false here.
            bool _isNumberic = IsNumeric(_srcStr, _isIncludeSign);
            if (!_isNumberic)
            {
                return _isNumberic;
            }
            decimal _value;
            if (!decimal.TryParse(_srcStr, out _value))
            {
                return false;
            }
            // Both bounds are inclusive: with a range of 1 to 10, "10" passes and "10.01" fails.
            if (_value < _min || _value > _max)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 提取字符串中的数字
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string GetNumber(string _str, bool _isIncludeSign = false)
        {
            StringBuilder _strBuilder = new StringBuilder();
            foreach (char item in _str)
            {
                // Only ASCII digits are kept; with _isIncludeSign, '-' and '.' are also kept
                // wherever they occur, so "a-1.2b3" gives "-1.23".
                if (item >= '0' && item <= '9')
                {
                    _strBuilder.Append(item);
                }
                else if (_isIncludeSign)
                {
                    if (item == '-' || item == '.')
                    {
                        _strBuilder.Append(item);
                    }
                }
            }
            return _strBuilder.ToString();
        }
        /// <summary>
        /// 去掉字符串中的数字，只保留汉字，字母，符号..
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string RemoveNumber(string _str)
        {
            StringBuilder _strBuilder = new StringBuilder();
            foreach (char item in _str)
            {
                // ASCII digits are dropped and every other character is kept, full-width digits
                // included; "A1b2" gives "Ab".
                if (item >= '0' && item <= '9')
                {
                }
                else
                {
                    _strBuilder.Append(item);
                }
            }
            return _strBuilder.ToString();
        }
        /// <summary>
        /// 将字符转transferString化为decimal
        /// <para>非decimal识别的字符串将转化为0</para>
        /// </summary>
        /// <param name="_str"></param>
        /// <param name="_isIncludeSign"></param>
        /// <returns></returns>
        public static decimal ParseDecimal(string _str, bool _isIncludeSign)
        {
            if (string.IsNullOrEmpty(_str))
            {
                return 0;
            }
            // The numeric check runs with signs and points allowed; text it rejects, such as
            // "12a", gives 0 instead of an exception.
            if (!IsNumeric(_str, true))
            {
                return 0;
            }
            // A trailing point is cut, so "12." parses as 12; "." alone becomes "" and returns 0.
            if (_str.Substring(_str.Length - 1, 1) == ".")
            {
                _str = _str.Substring(0, _str.Length - 1);
            }
            if (_str == "")
            {
                return 0;
            }
            else
            {
                return decimal.Parse(_str);
            }
        }
        /// <summary>
        /// 获取2019-07-01日期到当前时间的秒数
        /// </summary>
        /// <param name="_scale">（倍数）-放大的倍数</param>
        /// <returns></returns>
        public static long GetTimeSeed(int _scale)
        {
            // Elapsed time is rounded to one decimal and formatted with the invariant culture,
            // then the point is removed, which gives tenths of a second; 123.46 seconds becomes
            // "123.5", then 1235, and with _scale 10 the result is 12350.
            string _second = Math.Round((DateTime.Now - DateTime.Parse("2019-07-01")).TotalSeconds, 1).ToString("0.0", CultureInfo.InvariantCulture).Replace(".", "");
            return _scale * long.Parse(_second);
        }

        /// <summary>
        /// 获取2019-07-01日期到当前时间的秒数做为种子的唯一Id
        /// </summary>
        /// <param name="_scale">（倍数）-放大的倍数</param>
        /// <param name="_tailId">尾数Id</param>
        /// <returns></returns>
        public static long GetId(int _scale, long _tailId)
        {
            string _second = Math.Round((DateTime.Now - DateTime.Parse("2019-07-01")).TotalSeconds, 1).ToString("0.0", CultureInfo.InvariantCulture).Replace(".", "");
            // The tail width is the digit count of _scale minus one, so _scale 1000 allows three
            // digits and _scale 1 allows none.
            int _tailMaxLength = _scale.ToString().Length - 1;//获取尾数最大长度
            string _tail = _tailId.ToString();
            if (_tail.Length > _tailMaxLength)
            {
                // A tail that is too long keeps its rightmost digits and a short one is
                // zero-padded: with width 3, 12345 gives "345" and 7 gives "007", and a tenths
                // count of 1235 with tail "007" yields 1235007.
                _tail = _tail.Substring(_tail.Length - _tailMaxLength);//截断，取右边的规定字符串
            }
            _tail = _tail.PadLeft(_tailMaxLength, '0');
            ///最终id=_second + _tail
            return long.Parse(_second.ToString() + _tail);
        }

        /// <summary>
        /// Only the values 0 to 12 have a Chinese numeral here; any other value returns an empty
        /// string.
        /// </summary>
        public static string ConvertNumberToChinese(int _vaue)
        {
            string _text = "";
            switch (_vaue)
            {
                case 0:
                    _text = "零";
                    break;
                case 1:
                    _text = "一";
                    break;
                case 2:
                    _text = "二";
                    break;
                case 3:
                    _text = "三";
                    break;
                case 4:
                    _text = "四";
                    break;
                case 5:
                    _text = "五";
                    break;
                case 6:
                    _text = "六";
                    break;
                case 7:
                    _text = "七";
                    break;
                case 8:
                    _text = "八";
                    break;
                case 9:
                    _text = "九";
                    break;
                case 10:
                    _text = "十";
                    break;
                case 11:
                    _text = "十一";
                    break;
                case 12:
                    _text = "十二";
                    break;
            }
            return _text;
        }


        public static bool IsIncludeTail(string _text,string _tail)
        {
            if (!string.IsNullOrEmpty(_text) && !string.IsNullOrEmpty(_tail))
            {
                if (_text.IndexOf(_tail) >= 0)
                {
                    // The text must be strictly longer than the tail, so equal strings return
                    // false; the suffix is then checked with ordinal Equals.
                    int _index = _text.Length - _tail.Length;
                    if (_index > 0)
                    {
                        string _textTail = _text.Substring(_index);
                        if (_tail.Equals(_textTail))return true;
                    }
                }
            }
            return false;
        }

        public static string RemoveTail(string _text, string _tail)
        {
            // Removes the suffix once: "abcabc" with "abc" gives "abc", while "abc" with "abc"
            // stays unchanged because IsIncludeTail needs a longer text.
            if (IsIncludeTail(_text, _tail))
            {
                return _text.Substring(0, _text.Length - _tail.Length);
            }
            return _text;
        }
    }
}
