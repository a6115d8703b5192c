/*
 * Static string helpers. One turns the integers 0 to 12 into Chinese numeral text; the others test
 * for a suffix and strip it. RemoveTail cuts only when IsIncludeTail reports a match, so
 * "report.txt" with ".txt" becomes "report".
 */
using System;

namespace Microsoft.WinControls.Common
{
    public class NumericTool
    {
        /// <summary>
        /// Values outside 0 to 12, such as 13 or -1, fall through the switch and yield an empty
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
                // IndexOf only shows that the tail occurs somewhere; the suffix test below
                // decides. For "report.txt" and ".txt" the index is 6 and the last four characters
                // match, so the result is true.
                if (_text.IndexOf(_tail) >= 0)
                {
                    int _index = _text.Length - _tail.Length;
                    // Because the index must be above 0, text equal to the tail ("abc" with "abc")
                    // returns false. A tail longer than the text also returns false.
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
            if (IsIncludeTail(_text, _tail))
            {
                return _text.Substring(0, _text.Length - _tail.Length);
            }
            return _text;
        }
    }
}
