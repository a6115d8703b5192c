/*
 * General static helpers gathered in one class: reflection calls, checks on numbers, dates and
 * e-mail text, expression evaluation, zero padding, string and list conversion, character
 * normalization and extraction of brace fields. Both Calculate overloads evaluate through one
 * DataTable whose only column receives the expression as a computed Expression. They therefore
 * share that table and run under the type-wide lock that MethodImplOptions.Synchronized puts on
 * static methods. The object overload first rewrites a C#-style condition into DataTable
 * expression syntax and substitutes property values through ReplaceFields. IsNumeric, GetNumber
 * and RemoveNumber forward to NumericTool.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Common
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class Tool
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_methodName"></param>
        /// <param name="_paras"></param>
        /// <returns></returns>
        public static object InvokeMember(object _object, string _methodName, object[] _paras)
        {
            // Looks up the method by name on the object's runtime type and invokes it with _paras
            // as arguments. The result is the method's return value, and exceptions the method
            // throws reach the caller wrapped in TargetInvocationException.
            return _object.GetType().InvokeMember(_methodName, BindingFlags.InvokeMethod, null, _object, _paras);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_assemblyName"></param>
        /// <param name="_classFullName"></param>
        /// <param name="_methodName"></param>
        /// <param name="_paras"></param>
        /// <returns></returns>
        public static object InvokeMember(string _assemblyName, string _classFullName, string _methodName, object[] _paras)
        {
            // The target instance comes from Assemble.CreateInstance with the assembly and full
            // class names, and the call then proceeds as in the other overload.
            object _object = Assemble.CreateInstance(_assemblyName, _classFullName);
            return _object.GetType().InvokeMember(_methodName, BindingFlags.InvokeMethod, null/*Binder*/, _object, _paras);
        }
        /// <summary>
        /// 检查是否是数字
        /// </summary>
        /// <param name="_srcStr"></param>
        /// <param name="_isIncludeSign"></param>
        /// <returns></returns>
        public static bool IsNumeric(string _srcStr, bool _isIncludeSign)
        {
            return NumericTool.IsNumeric(_srcStr, _isIncludeSign);
        }

        /// <summary>
        /// 检查是否是日期
        /// </summary>
        /// <param name="_dateStr"></param>
        /// <returns></returns>
        public static bool IsDateTime(string _dateStr)
        {
            bool _isSuccess = true;
            try
            {
                // DateTime.Parse uses the current culture; any exception, including the one for
                // null, is caught and turned into false.
                DateTime.Parse(_dateStr);
            }
            catch
            {
                _isSuccess = false;
            }
            return _isSuccess;
        }

        /// <summary>
        /// 获取字符串占用的字节长度(中文字符占2个，英文占一个)
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static int GetStringLen(string _str)
        {
            // The result is the byte count under Encoding.Default, so the width of non-ASCII
            // characters depends on that platform encoding.
            byte[] _bytes = Encoding.Default.GetBytes(_str);
            return _bytes.Length;
        }

        /// <summary> 
        /// 验证Email地址 
        /// </summary> 
        /// <param name="_eamilAddress"></param> 
        /// <returns>true：验证成功false：验证失败</returns> 
        public static bool ValidEmail(string _eamilAddress)
        {
            return Regex.IsMatch(_eamilAddress, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }

        /// <summary>
        /// One shared DataTable holds a computed column; rows are cleared before each evaluation
        /// and calls are serialised because all callers share this state.
        /// </summary>
        private static DataTable m_dtCalculate;
        /// <summary>
        /// 简单计算
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string Calculate(string _expression)
        {
            // The table is created on first use with one string column named "expression"; the
            // other overload creates the same table, so either overload may run first.
            if (m_dtCalculate == null)
            {
                m_dtCalculate = new DataTable();
                DataColumn _dyColumn = new DataColumn("expression", typeof(string));
                m_dtCalculate.Columns.Add(_dyColumn);
            }
            DataTable _dt = m_dtCalculate;
            // Setting Expression makes the column computed, and an expression that DataTable
            // cannot parse throws here. With one fresh row the cell holds the result as text, so
            // "1+2*3" returns "7".
            _dt.Columns[0].Expression = _expression;
            _dt.Rows.Clear();
            _dt.Rows.Add(_dt.NewRow());
            return _dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Separators are tried in array order at each position, so "&gt;=" splits at "&gt;" and
        /// then at "=", and RemoveEmptyEntries removes the empty piece between them; "==" is listed
        /// before "=", so it splits as one separator.
        /// </summary>
        private static string[] m_sp1 = new string[] { "||", "&&", ">", ">=", "==", "<", "<=", "=", "!=" };
        /// <summary>
        /// 简单计算
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Calculate(object _data, string _expression)
        {
            if (m_dtCalculate == null)
            {
                m_dtCalculate = new DataTable();
                DataColumn _dyColumn = new DataColumn("expression", typeof(string));
                m_dtCalculate.Columns.Add(_dyColumn);
            }
            DataTable _dt = m_dtCalculate;
            // Parentheses are dropped before splitting, so (Age>"3") splits into Age and "3";
            // pieces at even indexes are taken as property paths and odd ones as the compared
            // values.
            string[] _spResult = _expression.Replace("(", "").Replace(")", "").Split(m_sp1, StringSplitOptions.RemoveEmptyEntries);

            string[] _fields = new string[_spResult.Length / 2];
            for (int i = 0; i < _spResult.Length; i++)
            {
                if (i % 2 == 0)
                {
                    int _k = i / 2;
                    _fields[_k] = _spResult[i];
                }
            }
            // C# operators become DataTable syntax. || becomes " OR ", && becomes "AND" with no
            // padding (so && needs spaces around it), == becomes =, != becomes <>, and double
            // quotes become single quotes.
            string _newExpression = _expression.Replace("||", " OR ").Replace("&&", "AND").Replace("==", "=").Replace("\"", "'").Replace("!=", "<>");
            Dictionary<string, string> _fieldValues = new Dictionary<string, string>();
            foreach (string _field in _fields)
            {
                string _property = _field.Replace(" ", "");
                string _value = Entity.GetComplexProperty<string>(_data, _property);
                // Each field path maps to its quoted string value, so comparisons are textual;
                // all paths are replaced in one pass that skips quoted literals.
                _fieldValues[_property] = "'" + (_value ?? "").Replace("'", "''") + "'";
            }
            _newExpression = ReplaceFields(_newExpression, _fieldValues);
            _dt.Columns[0].Expression = _newExpression;
            _dt.Rows.Clear();
            _dt.Rows.Add(_dt.NewRow());
            // Worked example: for data whose Status reads "A", Status=="A" becomes Status='A',
            // then 'A'='A' after substitution, and the cell reads "True"; any other text gives
            // false.
            if (_dt.Rows[0][0].ToString() == "True")
            {
                return true;
            }
            return false;
        }
        private static string ReplaceFields(string _expression, Dictionary<string, string> _fieldValues)
        {
            List<string> _names = new List<string>();
            foreach (string _name in _fieldValues.Keys)
            {
                // Empty names are skipped, because an empty alternative would match at every
                // position.
                if (_name.Length > 0)
                {
                    _names.Add(_name);
                }
            }
            if (_names.Count == 0)
            {
                return _expression;
            }
            // Longest names go first so that, at a given position, a longer path such as
            // "Order.Id" wins over its prefix "Order" in the regex alternation.
            _names.Sort((_a, _b) => _b.Length.CompareTo(_a.Length));
            List<string> _escaped = new List<string>();
            foreach (string _name in _names)
            {
                _escaped.Add(Regex.Escape(_name));
            }
            // The first alternative matches whole quoted literals, doubled quotes included, and
            // the evaluator returns them unchanged, so a field name inside a literal such as
            // 'Status' is not replaced.
            string _pattern = "'(?:[^']|'')*'|" + string.Join("|", _escaped.ToArray());
            return Regex.Replace(_expression, _pattern, _m => _m.Value.StartsWith("'") ? _m.Value : _fieldValues[_m.Value]);
        }
        /// <summary>
        /// 获得整数的2分之一，即是0.5，则返回1，不是整数.XXX，则返回三舍四入后的整数
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static int GetIntDivisionBy2(int _value)
        {
            int _result;
            // For odd values the half has a fraction and the result rounds up: 5 gives 3 and 4
            // gives 2. For negatives the difference is not positive, so -5 gives -2.
            if (((double)_value / 2) - (_value / 2) > 0)
            {
                _result = Convert.ToInt32(_value / 2) + 1;
            }
            else
            {
                _result = Convert.ToInt32(_value / 2);
            }
            return _result;
        }
        /// <summary>
        /// 获取GUID字符串
        /// <para>以字符F开始，共33个字符(自动去掉-号)，足够一般使用</para>
        /// </summary>
        /// <returns></returns>
        public static string GetGUID()
        {
            // Guid.ToString() gives 32 lowercase hex digits in groups separated by dashes; with
            // the dashes removed and "F" prepended, the result is 33 characters long.
            return "F" + System.Guid.NewGuid().ToString().Replace("-", "");
        }

        /// <summary>
        /// 将数字转成Code(自动加0，如001，002，0010等)
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_length"></param>
        /// <returns></returns>
        public static string ConvertToCode(string _value, int _length)
        {
            string _code = _value;
            int _codeLength = _length - _code.Length;
            // Zeros are prepended until _length is reached, so "7" with 3 gives "007"; a value
            // that is already as long or longer comes back unchanged, since the count is then zero
            // or negative.
            for (int i = 0; i < _codeLength; i++)
            {
                _code = "0" + _code;
            }
            return _code;
        }
        /// <summary>
        /// 将数字转成Code(自动加0，如001，002，0010等)
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_length"></param>
        /// <returns></returns>
        public static string ConvertToCode(decimal _value, int _length)
        {
            // The decimal is formatted with the current culture, so 7.5 with length 4 gives "07.5"
            // where the decimal separator is a point.
            return ConvertToCode(_value.ToString(), _length);
        }

        /// <summary>
        /// 提取字符串中的数字
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string GetNumber(string _str)
        {
            return NumericTool.GetNumber(_str);
        }
        /// <summary>
        /// 去掉字符串中的数字，只保留汉字，字母，符号..
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string RemoveNumber(string _str)
        {
            return NumericTool.RemoveNumber(_str);
        }
        /// <summary>
        /// 比较两个string是否相同
        /// <para>都为null或都为empty则返回true</para>
        /// </summary>
        /// <param name="_s1"></param>
        /// <param name="_s2"></param>
        /// <returns></returns>
        public static bool CompareString(string _s1, string _s2)
        {
            // Null and empty count as the same value; two non-empty strings compare with ordinal,
            // case-sensitive Equals.
            if (string.IsNullOrEmpty(_s1) && string.IsNullOrEmpty(_s2))
            {
                return true;
            }
            if (string.IsNullOrEmpty(_s1) && !string.IsNullOrEmpty(_s2))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(_s1) && string.IsNullOrEmpty(_s2))
            {
                return false;
            }
            return _s1.Equals(_s2);
        }

        /// <summary>
        /// 将使用逗号分开的编码转成'a','b','c'格式 
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string ConvertStringToInFormat(string _str)
        {
            // All spaces are removed, including those inside items, and empty items are dropped:
            // "a, b,,c" gives 'a','b','c', an item O'K becomes 'O''K', and input with no items
            // gives "".
            string[] _strs = _str.Replace(" ", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder _strBuilder = new StringBuilder();
            foreach (string _s in _strs)
            {
                _strBuilder.Append(",'" + _s.Replace("'", "''") + "'");
            }
            string _strIn = _strBuilder.ToString();
            if (!string.IsNullOrEmpty(_strIn))
            {
                return _strIn.Substring(1);
            }
            return "";
        }

        /// <summary>
        /// 判断ArrayList中是否存在某个对象
        /// <para>存在则返回true，反之false</para>
        /// </summary>
        /// <param name="_arrayList"></param>
        /// <param name="_serachObject"></param>
        /// <returns></returns>
        public static bool ArrayListExistValue(ArrayList _arrayList, object _serachObject)
        {
            for (int i = 0; i < _arrayList.Count; i++)
            {
                // Elements match by ToString, so the integer 1 matches the string "1".
                if (_arrayList[i].ToString() == _serachObject.ToString())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断数据中是否存在某个值
        /// <para>存在则返回true，反之false</para>
        /// </summary>
        /// <param name="_strs"></param>
        /// <param name="_serachValue"></param>
        /// <param name="_ignoreCase"></param>
        /// <returns></returns>
        public static bool ArrayExistValue(string[] _strs, string _serachValue, bool _ignoreCase = false)
        {
            if (_strs == null)
            {
                return false;
            }
            for (int i = 0; i < _strs.Length; i++)
            {
                if (_ignoreCase)
                {
                    // Both sides are trimmed, and lowered when _ignoreCase is set, so " Abc"
                    // matches "abc" only with _ignoreCase.
                    if (_strs[i].Trim().ToLower() == _serachValue.Trim().ToLower())
                    {
                        return true;
                    }
                }
                else
                {
                    if (_strs[i].Trim() == _serachValue.Trim())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 将JSON字符串转成Dictionary[]
        /// <para>如：{ a:"value1",b:"value2"}转成Dictionary[]</para>
        /// </summary>
        /// <param name="_json"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ConvertJsonStringToDictionary(string _json)
        {
            if (string.IsNullOrEmpty(_json))
            {
                return null;
            }
            // The first and last characters are removed only when the text opens with '{', and the
            // last one is taken to be the closing brace.
            if (_json.Substring(0, 1) == "{") {//去掉头尾pair符
                _json = _json.Substring(1, _json.Length - 2);
            }
            Dictionary<string, string> _keyValuePairs = new Dictionary<string, string>();
            // Items are split on commas outside double quotes and each item at its first colon, so
            // quoted values may hold commas or colons; nested objects still break; a duplicate key
            // throws from Add. Values keep their quotes while keys lose them.
            foreach (var _itemValue in Regex.Split(_json.ToString(), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"))
            {
                string[] _keyValue = _itemValue.Split(new char[] { ':' }, 2);
                // Worked example: {a:"v1",b:"x,y"} yields two items, a and b, and the comma inside
                // the second value stays part of that value.
                _keyValuePairs.Add(_keyValue[0].Trim().Replace("\"", ""), _keyValue[1].Trim());
            }
            return _keyValuePairs;
        }

        /// <summary>
        /// 将List转成字符串
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        public static string GetStringFromList(List<string> _list, string _spString)
        {
            StringBuilder _strBuilder = new StringBuilder();
            foreach (string _item in _list)
            {
                // Each item is prefixed with the separator, and the first separator is cut
                // afterwards: ["a","b"] with ", " gives "a, b", and an empty list gives "".
                _strBuilder.Append(_spString + _item);
            }
            string _str = _strBuilder.ToString();
            if (!string.IsNullOrEmpty(_str))
            {
                _str = _str.Substring(_spString.Length);
            }
            return _str;
        }

        /// <summary>
        /// 将字符串转成List
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_sp"></param>
        /// <returns></returns>
        public static List<string> ConvertStringToList(object _value, string _sp)
        {
            List<string> _result = new List<string>();
            if (_value == null || _value.ToString() == "")
            {
                return _result;
            }
            // Splits at every occurrence of the whole _sp string and drops empty pieces, so "a,,b"
            // with "," gives two items.
            string[] _spResult = _value.ToString().Split(new string[] { _sp }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string _s in _spResult)
            {
                _result.Add(_s);
            }
            return _result;
        }

        /// <summary>
        /// 将对象中的字符串属性转成List
        /// <para>可用于ids='a,b,c,"如果是被双引号包起来的识别为一个数据'，可同时识别ids='a','b','c','"如果是被双引号包起来的识别为一个数据'</para>
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_sp"></param>
        /// <returns></returns>
        public static List<string> ConvertPropertyToList(object _o, string _propertyName, string _sp)
        {
            List<string> _result = new List<string>();
            if (_o == null || _o.ToString() == "" || string.IsNullOrEmpty(_propertyName))
            {
                return _result;
            }
            // The property value comes from Entity.GetProperty and is split through its ToString
            // text; double quotes get no special handling, so quoted text is split at _sp like any
            // other text.
            object _value = Common.Entity.GetProperty(_o, _propertyName);
            if (_value == null || _value.ToString() == "")
            {
                return _result;
            }
            string[] _spResult = _value.ToString().Split(new string[] { _sp }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string _s in _spResult)
            {
                _result.Add(_s);
            }
            return _result;
        }

        /// <summary>
        /// 将字符串转成List
        /// <para>可用于ids='a,b,c,"如果是被双引号包起来的识别为一个数据'，可同时识别ids='a','b','c','"如果是被双引号包起来的识别为一个数据'</para>
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_sp"></param>
        /// <returns></returns>
        public static List<string> ConvertValueToList(string _value, string _sp)
        {
            List<string> _result = new List<string>();
            if (_value == null || _value.ToString() == "")
            {
                return _result;
            }
            // Splits the same way as ConvertStringToList: double quotes are not treated specially
            // and empty pieces are dropped.
            string[] _spResult = _value.ToString().Split(new string[] { _sp }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string _s in _spResult)
            {
                _result.Add(_s);
            }
            return _result;
        }

        /// <summary>
        /// 将字符串中的双字节转成单字节
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string ConvertDoublueByteChar(string _str)
        {
            if (string.IsNullOrEmpty(_str))
            {
                return _str;
            }
            // The listed separators, full-width or ASCII, all become commas, and ASCII spaces are
            // removed before the letter and digit mappings run; "a；b c" gives "a,bc".
            _str = _str.Replace("，", ",").Replace("；", ",").Replace(";", ",").Replace(":", ",").Replace("：", ",").Replace("、", ",").Replace("/", ",").Replace("\\", ",").Replace("|", ",").Replace(" ", "");
            // Full-width Latin letters and digits map one by one to their ASCII forms, so "ＡＢ１"
            // becomes "AB1".
            _str = _str.Replace("Ａ", "A").Replace("Ｂ", "B").Replace("Ｃ", "C").Replace("Ｄ", "D").Replace("Ｅ", "E").Replace("Ｆ", "F").Replace("Ｇ", "G").Replace("Ｈ", "H").Replace("Ｉ", "I").Replace("Ｊ", "J");
            _str = _str.Replace("Ｋ", "K").Replace("Ｌ", "L").Replace("Ｍ", "M").Replace("Ｎ", "N").Replace("Ｏ", "O").Replace("Ｐ", "P").Replace("Ｑ", "Q").Replace("Ｒ", "R").Replace("Ｓ", "S").Replace("Ｔ", "T");
            _str = _str.Replace("Ｕ", "U").Replace("Ｖ", "V").Replace("Ｗ", "W").Replace("Ｘ", "X").Replace("Ｙ", "Y").Replace("Ｚ", "Z");
            _str = _str.Replace("ａ", "a").Replace("ｂ", "b").Replace("ｃ", "c").Replace("ｄ", "d").Replace("ｅ", "e").Replace("ｆ", "f").Replace("ｇ", "g").Replace("ｈ", "h").Replace("ｉ", "i").Replace("ｊ", "j");
            _str = _str.Replace("ｋ", "k").Replace("ｌ", "l").Replace("ｍ", "m").Replace("ｎ", "n").Replace("ｏ", "o").Replace("ｐ", "p").Replace("ｑ", "q").Replace("ｒ", "r").Replace("ｓ", "s").Replace("ｔ", "t");
            _str = _str.Replace("ｕ", "u").Replace("ｖ", "v").Replace("ｗ", "w").Replace("ｘ", "x").Replace("ｙ", "y").Replace("ｚ", "z");
            _str = _str.Replace("０", "0").Replace("１", "1").Replace("２", "2").Replace("３", "3").Replace("４", "4").Replace("５", "5").Replace("６", "6").Replace("７", "7").Replace("８", "8").Replace("９", "9");
            return _str;
        }

        /// <summary>
        /// 获取表达式中的Pair{}中的字段（j0{regionName} + j1{cityName}）
        /// </summary>
        /// <param name="_expression"></param>
        /// <returns></returns>
        public static string GetExpressionFields(string _expression)
        {
            StringBuilder _strBuilder = new StringBuilder();
            int _Pair = _expression.IndexOf('{');
            // Each pass cuts the text after the next '{' and takes everything up to the following
            // '}', so each '{' needs a later '}'; "j0{regionName} + j1{cityName}" gives
            // "regionName,cityName".
            while (_Pair >= 0)
            {
                _expression = _expression.Substring(_Pair + 1);
                string _stra = _expression.Substring(0, _expression.IndexOf('}'));
                _strBuilder.Append("," + _stra);
                _Pair = _expression.IndexOf('{');
            }
            string _str = _strBuilder.ToString();
            if (!string.IsNullOrEmpty(_str))
            {
                return _str.Substring(1);
            }
            return "";
        }
    }
}
