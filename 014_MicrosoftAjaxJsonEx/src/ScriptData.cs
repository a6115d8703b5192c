/*
 * Reads values out of a JSON text by converting it once into an XmlDocument and then walking that
 * tree with dotted, bracket-indexed paths such as "orders[2].price". Every scalar getter goes
 * through GetJsonValue, which resolves a path one segment at a time and keeps each resolved prefix
 * in a per-instance cache, so sibling paths share work. GetObject and GetList build typed objects
 * by reflection. SetPropertyValue picks a getter from the property's type name, and
 * GetPropertyJsPath redirects a property to another JSON path when a JsonMappingData entry
 * matches. Nested classes and lists recurse through CreateChildObject. GetTable walks to an array
 * node and turns its items into DataTable rows, with CreateTable taking columns from the first
 * item and FillTable copying each item's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Data;
using Microsoft.AjaxJson;
using System.Drawing;
using Microsoft.Common;

namespace Microsoft.AjaxJsonEx
{
    /// <summary>
    /// 脚本数据，将json转化为指定的数据类型。
    /// </summary>
    public class ScriptData
    {
        /// <summary>
        /// json节点
        /// </summary>
        private XmlDocument m_document = null;
        /// <summary>
        /// 数据根节点
        /// </summary>
        private XmlNode m_rootNode = null;
        /// <summary>
        /// ','分割符
        /// </summary>
        private char[] m_sp1 = new char[] { ',' };
        /// <summary>
        /// ':'分割符
        /// </summary>
        private char[] m_sp2 = new char[] { ':' };
        /// <summary>
        /// " as "分割符
        /// </summary>
        private string[] m_spas = new string[] { " as " };
        /// <summary>
        /// '[',']'字符集
        /// </summary>
        private char[] m_signs = new char[] { '[', ']' };
        /// <summary>
        /// 路径缓存
        /// </summary>
        private Dictionary<string, XmlNode> m_cache = new Dictionary<string, XmlNode>();

        /// <summary>
        /// Keeps only the converted XmlDocument. Every later read walks that document and nothing
        /// here modifies it, which is what lets the path cache stay valid for the whole life of the
        /// instance.
        /// </summary>
        public ScriptData(string _json)
        {
            IJavaScriptObject v_jsObj = new JSONParser().GetJSONObject(_json);
            // The rest of the class expects this XML to have a root element named root whose first
            // child holds the top-level items. Named members are expected as property elements
            // with a name attribute, and nested containers as object and array elements.
            m_document = JavaScriptUtil.ConvertIJavaScriptObjectToXml(v_jsObj);
        }
        #region GetSimpleValue

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public int GetInt(string _jsPath)
        {
            // A missing path (null) and an empty value both read as 0. Any other text goes to
            // Convert.ToInt32, so "12.5" or "abc" throws FormatException.
            string v_value = GetJsonValue(_jsPath, true);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToInt32(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public long GetLong(string _jsPath)
        {
            // Same rules as GetInt, but widened to Int64 so values past the Int32 range, such as
            // "3000000000", parse.
            string v_value = GetJsonValue(_jsPath, true);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToInt64(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public decimal GetDecimal(string _jsPath)
        {
            // Convert.ToDecimal parses with the current culture, so under a culture whose decimal
            // separator is a comma, "1.5" can be misread or rejected.
            string v_value = GetJsonValue(_jsPath, true);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToDecimal(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public string GetString(string _jsPath)
        {
            // Returns the node's trimmed inner text, or null when the path resolves to no node.
            return GetJsonValue(_jsPath, true);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public DateTime GetDateTime(string _jsPath)
        {
            // An empty or missing value yields DateTime.Now rather than a fixed default, so two
            // reads of the same missing path give different results. Otherwise the path is read
            // again and parsed by Convert.ToDateTime with the current culture.
            string v_value = GetJsonValue(_jsPath, true);
            if (string.IsNullOrEmpty(v_value))
                return DateTime.Now;
            else
                return Convert.ToDateTime(GetJsonValue(_jsPath, true));
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public bool GetBoolean(string _jsPath)
        {
            // Only an exactly empty string counts as true. A null from a missing path is passed to
            // Convert.ToBoolean, which maps null to false. Text other than true or false, in any
            // casing, throws FormatException.
            string v_value = GetJsonValue(_jsPath, true);
            if (v_value == "")
                return true;
            else
                return Convert.ToBoolean(GetJsonValue(_jsPath, true));
        }
        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <param name="_trueValue">以此值为true作为判断，此外均为false</param>
        public bool GetBoolean(string _jsPath, object _trueValue)
        {
            // A second argument whose static type is bool binds to GetBoolean(string, bool)
            // instead, so this overload is reached only with other argument types. The match is
            // plain trimmed string equality against _trueValue.ToString(): _trueValue 1 matches "
            // 1 " but not "1.0".
            string v_value = GetJsonValue(_jsPath, true);
            bool v_ret = false;
            if (v_value.ToString().Trim()
                == _trueValue.ToString().Trim())
            {
                v_ret = true;
            }
            return v_ret;
        }

        /// <summary>
        /// 获取简单属性值数组
        /// </summary>
        /// <returns>该属性值数组</returns>
        public ArrayList GetArray()
        {
            // For the root, "length" counts the children of the root's first child, so this form
            // suits JSON whose top level is an array. Each element is then read by index as "[0]",
            // "[1]", and so on.
            int v_count = GetInt("length");
            ArrayList v_value = new ArrayList();
            for (int v_idx = 0; v_idx < v_count; v_idx++)
            {
                // Each entry is the element's trimmed text, or null for a missing element. A
                // nested object comes back as its concatenated inner text, not as a structure.
                v_value.Add(GetJsonValue("[" + v_idx.ToString() + "]", true));
            }
            return v_value;
        }

        /// <summary>
        /// 获取简单属性值数组
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值数组</returns>
        public ArrayList GetArray(string _jsPath)
        {
            // Builds a count path such as "tags.length" and looks it up through the throwing
            // GetInt.
            int v_count = GetInt(_jsPath + ".length");
            ArrayList v_value = new ArrayList();
            for (int v_idx = 0; v_idx < v_count; v_idx++)
            {
                // Elements are addressed as "tags[0]", "tags[1]", ..., which GetJsonValue turns
                // into the same cache keys as "tags.0", "tags.1".
                v_value.Add(GetJsonValue(_jsPath + "[" + v_idx.ToString() + "]", true));
            }
            return v_value;
        }
        #endregion

        #region GetSimpleValue with exception
        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public int GetInt(string _jsPath, bool _isThrowException)
        {
            // _isThrowException governs only the lookup. Text that is present but is not an
            // integer still throws from Convert.ToInt32 either way.
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToInt32(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public long GetLong(string _jsPath, bool _isThrowException)
        {
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToInt64(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public decimal GetDecimal(string _jsPath, bool _isThrowException)
        {
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            if (string.IsNullOrEmpty(v_value))
                return 0;
            else
                return Convert.ToDecimal(v_value);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public string GetString(string _jsPath, bool _isThrowException)
        {
            return GetJsonValue(_jsPath, _isThrowException);
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public DateTime GetDateTime(string _jsPath, bool _isThrowException)
        {
            // Only the first lookup honours _isThrowException. The parse re-reads the same path
            // with exceptions on, after the first read has already found text there.
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            if (string.IsNullOrEmpty(v_value))
                return DateTime.Now;
            else
                return Convert.ToDateTime(GetJsonValue(_jsPath, true));
        }

        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值的字符串形式</returns>
        public bool GetBoolean(string _jsPath, bool _isThrowException)
        {
            // Empty text and "1" give true, and "0" gives false. Other text goes through
            // Convert.ToBoolean after a second lookup. When the first lookup recorded the path as
            // missing, the second one returns the cached null and the result is false.
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            if (v_value == "" || v_value == "1")
                return true;
            else if (v_value == "0")
                return false;
            else
                return Convert.ToBoolean(GetJsonValue(_jsPath, true));
        }
        /// <summary>
        /// 获取简单属性值
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <param name="_trueValue">以此值为true作为判断，此外均为false</param>
        public bool GetBoolean(string _jsPath, object _trueValue, bool _isThrowException)
        {
            // A null value from a missing path gives false. Otherwise trimmed string equality
            // against _trueValue decides.
            string v_value = GetJsonValue(_jsPath, _isThrowException);
            bool v_ret = false;
            if (v_value != null && v_value.ToString().Trim()
                == _trueValue.ToString().Trim())
            {
                v_ret = true;
            }
            return v_ret;
        }

        /// <summary>
        /// 获取简单属性值数组
        /// </summary>
        /// <returns>该属性值数组</returns>
        public ArrayList GetArray(bool _isThrowException)
        {
            // The count comes from GetInt("length"), which always looks up with exceptions on.
            // _isThrowException applies only to reading each element.
            int v_count = GetInt("length");
            ArrayList v_value = new ArrayList();
            for (int v_idx = 0; v_idx < v_count; v_idx++)
            {
                v_value.Add(GetJsonValue("[" + v_idx.ToString() + "]", _isThrowException));
            }
            return v_value;
        }

        /// <summary>
        /// 获取简单属性值数组
        /// </summary>
        /// <param name="_jsPath">属性的Json路径，属性名和数组用"."连接，数字需要用"[]"括住</param>
        /// <returns>该属性值数组</returns>
        public ArrayList GetArray(string _jsPath, bool _isThrowException)
        {
            // Here the length lookup also honours _isThrowException, so with it false a missing
            // array gives an empty list.
            int v_count = GetInt(_jsPath + ".length", _isThrowException);
            ArrayList v_value = new ArrayList();
            for (int v_idx = 0; v_idx < v_count; v_idx++)
            {
                v_value.Add(GetJsonValue(_jsPath + "[" + v_idx.ToString() + "]", _isThrowException));
            }
            return v_value;
        }
        #endregion

        #region GetObject without mapping

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(bool _isThrowException) where T : class,new()
        {
            // All GetObject overloads end in the six-parameter version. This one reads from the
            // root, with no field filter, no mapping, and lists processed.
            return this.GetObject<T>(null, null, false, null, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象（类型在运行时给出）
        /// </summary>
        /// <param name="_type">复杂对象类型</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public object GetObject(Type _type, bool _isThrowException)
        {
            // Finds the six-parameter generic GetObject by its exact parameter types and closes it
            // over _type at run time. _type must therefore meet the class and new() constraints,
            // or MakeGenericMethod throws ArgumentException.
            MethodInfo v_method = typeof(ScriptData).GetMethod("GetObject", new Type[] { typeof(string), typeof(string), typeof(bool), typeof(List<JsonMappingData>), typeof(bool), typeof(bool) });
            // Exceptions raised inside the invoked method arrive wrapped in
            // TargetInvocationException, unlike with a direct generic call.
            return v_method.MakeGenericMethod(_type).Invoke(this, new object[] { null, null, false, null, _isThrowException, false });
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _jsPath, bool _isThrowException) where T : class,new()
        {
            return this.GetObject<T>(_jsPath, null, false, null, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _fields, bool _isInclude, bool _isThrowException) where T : class,new()
        {
            return this.GetObject<T>(null, _fields, _isInclude, null, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _jsPath, string _fields, bool _isInclude, bool _isThrowException) where T : class,new()
        {
            return this.GetObject<T>(_jsPath, _fields, _isInclude, null, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(List<JsonMappingData> _mappingList, bool _isThrowException) where T : class,new()
        {
            // A mapping list alone can redirect properties to other JSON paths; GetPropertyJsPath
            // shows how its entries are matched.
            return this.GetObject<T>(null, null, false, _mappingList, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _jsPath, List<JsonMappingData> _mappingList, bool _isThrowException) where T : class,new()
        {
            return this.GetObject<T>(_jsPath, null, false, _mappingList, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _fields, bool _isInclude, List<JsonMappingData> _mappingList, bool _isThrowException) where T : class,new()
        {
            return this.GetObject<T>(null, _fields, _isInclude, _mappingList, _isThrowException, false);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public T GetObject<T>(string _jsPath, string _fields, bool _isInclude, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            // With _fields null or empty, no property is filtered. Otherwise it is split on
            // commas: "Id, Name" gives "Id" and " Name", and the spaces are trimmed when compared.
            string[] v_arr = null;
            if (!string.IsNullOrEmpty(_fields))
                v_arr = _fields.Split(m_sp1);
            Type v_classType = typeof(T);
            // Only public properties are visited, as Type.GetProperties() returns them, and each
            // one is set through SetPropertyValue. Fields of T are ignored.
            PropertyInfo[] v_properties = v_classType.GetProperties();
            // T is created with its parameterless constructor, so any property that is never
            // assigned keeps whatever that constructor gave it.
            T v_ret = new T();
            foreach (PropertyInfo v_property in v_properties)
            {
                string v_filedName = v_property.Name;
                bool v_flag = false;
                if (v_arr != null)
                {
                    foreach (string v_field in v_arr)
                    {
                        if (v_field.Trim().ToLower() == v_filedName.Trim().ToLower())
                        {
                            // When _isInclude is false, a property whose name equals a listed
                            // field, compared trimmed and case-insensitively, sets v_flag and is
                            // skipped.
                            v_flag = _isInclude ? false : true;
                            break;
                        }
                    }
                }
                if (!v_flag)
                {
                    // Empty object paths mean top-level matching in the mapping. _jsPath serves
                    // both as the root for mapped source paths and as the base for unmapped ones,
                    // so property Name under path "data" reads "data.Name". The bool result is not
                    // checked, so a swallowed failure simply leaves that property at its
                    // constructor value.
                    SetPropertyValue(v_ret, v_property, "", "", _jsPath, _jsPath, _mappingList, _isThrowException,_isnotProcessList);
                }
            }

            return v_ret;
        }
        #endregion

        #region GetList without mapping

        /// <summary>
        /// 获取复杂对象列表
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">列表的Json路径，列表属性直接用"."连接</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public List<T> GetList<T>(string _jsPath, bool _isThrowException) where T : class,new()
        {
            // Delegates with no mapping and with lists processed.
            return this.GetList<T>(_jsPath, null, _isThrowException, false);
        }

        #endregion

        #region GetObject with mapping
        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(null, null, false, null, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(string _fields, bool _isInclude, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(null, _fields, _isInclude, null, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(string _jsPath, string _fields, bool _isInclude, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(_jsPath, _fields, _isInclude, null, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(null, null, false, _mappingList, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">对象的Json路径，对象属性直接用"."连接</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(string _jsPath, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(_jsPath, null, false, _mappingList, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_fields">赋值属性串(属性名用","隔开)</param>
        /// <param name="_isInclude">包含还是排除，true包含，false排除</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public T GetObject<T>(string _fields, bool _isInclude, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetObject<T>(null, _fields, _isInclude, _mappingList, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象列表
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">列表的Json路径，列表属性直接用"."连接</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public List<T> GetList<T>(string _jsPath, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            return this.GetList<T>(_jsPath, null, _isThrowException, _isnotProcessList);
        }

        /// <summary>
        /// 获取复杂对象列表
        /// </summary>
        /// <typeparam name="T">复杂对象类型</typeparam>
        /// <param name="_jsPath">列表的Json路径，列表属性直接用"."连接</param>
        /// <param name="_mappingList">The mapping list.</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        public List<T> GetList<T>(string _jsPath, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList) where T : class,new()
        {
            // With exceptions off, a missing list reads as length 0, which gives an empty list instead of null.
            int v_length = GetInt(_jsPath + ".length", _isThrowException);
            List<T> v_ret = new List<T>();
            for (int v_idx = 0; v_idx < v_length; v_idx++)
            {
                string v_path = _jsPath + "[" + v_idx.ToString() + "]";
                // GetObject always returns a new T, so the result has exactly v_length entries,
                // even for items whose properties were all missing. _fields is null, so no
                // property is filtered.
                T v_item = GetObject<T>(v_path, null, true, _mappingList, _isThrowException, _isnotProcessList);
                v_ret.Add(v_item);
            }
            return v_ret;
        }
        #endregion

        #region GetTable
        /// <summary>
        /// 取表格对象
        /// </summary>
        /// <param name="_jsPath">列表属性的Json路径，属性直接用"."连接</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public DataTable GetTable(string _jsPath, bool _isThrowException)
        {
            // Uses "table" as the table name and passes no mapping.
            return GetTable(_jsPath, "table", null, _isThrowException);
        }

        /// <summary>
        /// 取表格对象
        /// </summary>
        /// <param name="_jsPath">列表属性的Json路径，属性直接用"."连接</param>
        /// <param name="_tableName">新建表的名称</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public DataTable GetTable(string _jsPath, string _tableName, bool _isThrowException)
        {
            return GetTable(_jsPath, _tableName, null, _isThrowException);
        }

        /// <summary>
        /// 取表格对象
        /// </summary>
        /// <param name="_jsPath">列表属性的Json路径，属性直接用"."连接</param>
        /// <param name="_tableName">新建表的名称</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        public DataTable GetTable(string _jsPath, string _tableName, List<JsonMappingData> _mappingList, bool _isThrowException)
        {
            // Unlike GetJsonValue, this walk uses no cache. It starts at the root element and
            // resolves the path segment by segment.
            XmlNode v_xmlNode = this.GetRootNode();
            // Splitting on '.', '[' and ']' turns "data.rows[0].items" into "data", "rows", "0"
            // and "items".
            string[] v_arr = _jsPath.Split(new char[] { '.', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            XmlNode v_tableNode = v_xmlNode;
            int i=0;
            foreach (string v_item in v_arr)
            {
                if (IsNumeric(v_item, false))
                {
                    int idx = int.Parse(v_item);
                    // A numeric segment indexes the current node's children directly, without the
                    // root or object handling that GetJsonValue applies.
                    v_tableNode = v_tableNode.ChildNodes[idx];
                }
                else
                {
                    XmlNode v_childNode = GetNode(v_tableNode, v_item, _isThrowException);
                    // Because && binds tighter than ||, this reads as: child is null, or (its
                    // markup equals its parent's and this is not the first named segment). Either
                    // case ends the lookup with null instead of a table.
                    if (v_childNode == null || v_childNode.OuterXml.Equals((v_tableNode.OuterXml)) && i > 0) return null;
                    v_tableNode = v_childNode;
                    i++;
                }
            }
            // Columns come from the first item only, so members that appear only in later items
            // get no column. A table with no columns, such as an empty array, yields null.
            DataTable v_ret = CreateTable(v_tableNode, _tableName, _mappingList);
            if (v_ret == null || v_ret.Columns.Count == 0)
            {
                return null;
            }
            // Every child of the table node becomes one row, in document order.
            FillTable(v_ret, v_tableNode, _jsPath, _mappingList, null);
            return v_ret;
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// 建立复杂对象
        /// </summary>
        /// <param name="_rootPath">json的根路径</param>
        /// <param name="_jsPath">子节点对象的java script路径</param>
        /// <param name="_childObjectPath">子节点对象的在orm对象中的路径</param>
        /// <param name="_childObjectMatchPath">子节点对象在mappingList中的匹配路径</param>
        /// <param name="_type">子节点对象的类型</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        private object CreateChildObject(string _rootPath, string _jsPath, string _childObjectPath, string _childObjectMatchPath, Type _type, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList)
        {
            // A child is null when its path reads as null or empty text. An object whose members
            // all have empty text also counts as empty, because the test reads the concatenated
            // inner text.
            if (string.IsNullOrEmpty(GetString(_jsPath, false)))
            {
                return null;
            }
            Object v_ret = Assemble.CreateInstance(_type);
            PropertyInfo[] v_properties = _type.GetProperties();
            bool v_flag = true;
            foreach (PropertyInfo v_property in v_properties)
            {
                // _rootPath stays the top-level path used for mapped lookups. _jsPath, such as
                // "data.orders[2]", is the base for unmapped ones.
                if (this.SetPropertyValue(v_ret, v_property, _childObjectPath, _childObjectMatchPath, _rootPath, _jsPath, _mappingList, _isThrowException, _isnotProcessList))
                {
                    v_flag = false;
                }
            }
            // v_flag stays true only if no property was set successfully, which includes a _type
            // with no public properties; the instance is then discarded and null returned. A
            // property whose value was merely missing still counts as set, since SetPropertyValue
            // reports false only for swallowed exceptions.
            return v_flag ? null : v_ret;
        }

        /// <summary>
        /// 取根节点,解析json时，都会生成根节点
        /// </summary>
        private XmlNode GetRootNode()
        {
            // Caches the root element after the first call. GetJsonValue fills the same field
            // itself, so either one may initialise it.
            if (m_rootNode != null)
                return m_rootNode;
            m_rootNode = m_document.SelectNodes("/root")[0];
            return m_rootNode;
        }
        /// <summary>
        /// 转换节点为属性节点
        /// </summary>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        private XmlNode GetNode(XmlNode _node, string _attrName, bool _isThrowException)
        {
            // Takes the first element matching the XPath that GetXpath builds for this node and
            // name. No match either throws with the attribute name or returns null.
            string v_xpath = GetXpath(_node, _attrName);
            XmlNodeList v_nodes = _node.SelectNodes(v_xpath);
            if (v_nodes.Count > 0)
            {
                _node = v_nodes[0];
            }
            else
            {
                if (_isThrowException)
                {
                    throw new Exception("the attribute is not exist: " + _attrName);
                }
                else
                {
                    return null;
                }
            }
            // If the found node wraps an array, the result steps into it: the n-th array item for
            // a "name[n]" form, otherwise the array element itself. Paths from GetJsonValue and
            // GetTable never carry brackets here, because both split them off first.
            if (_node.InnerXml.Length >= 7 && _node.InnerXml.Substring(0, 7) == "<array>")
            {
                string[] v_arr = _attrName.Split(new char[] { '[', ']' });
                if (v_arr.Length > 1)
                {
                    // Splitting "tags[2]" on the brackets gives "tags", "2" and "", so index 1
                    // holds the number.
                    int v_idx = Convert.ToInt32(v_arr[1]);
                    _node = _node.ChildNodes[0].ChildNodes[v_idx];
                }
                else
                {
                    _node = _node.ChildNodes[0];
                }
            }
            return _node;
        }

        /// <summary>
        /// 根据不同的数据结构生成XPATH
        /// </summary>
        private string GetXpath(XmlNode _node, string _attrName)
        {
            // The trimmed name is quoted with single quotes in the XPath, as in
            // property[@name='title']. A direct child property is preferred over every other form.
            _attrName = _attrName.Trim();
            string v_xpath = string.Format("property[@name='{0}']", _attrName);
            if (_node.SelectNodes(v_xpath).Count > 0)
                return v_xpath;
            // When the node's content starts with an object element, its members sit one level
            // down, so the lookup moves to object/property and drops any "[n]" suffix from the
            // name.
            if (_node.InnerXml.Length >= 8 && _node.InnerXml.Substring(0, 8) == "<object>")
            {
                if (_attrName.IndexOf("[") < 0)
                {
                    v_xpath = string.Format("object/property[@name='{0}']", _attrName);
                }
                else
                {
                    v_xpath = string.Format("object/property[@name='{0}']", _attrName.Split(new char[] { '[' })[0]);
                }
            }
            else if (_node.InnerXml.Length >= 9 && _node.InnerXml.Substring(0, 9) == "<PropertyInfo")
            {
                string[] v_arr = _attrName.Split(new char[] { '[' });
                v_xpath = string.Format("property[@name='{0}']", v_arr[0]);
            }
            else if (_node.InnerXml.Length >= 7 && _node.InnerXml.Substring(0, 7) == "<array>")
            {
                // For an array the XPath "." selects the node itself, and GetNode then steps into
                // its array element.
                v_xpath = ".";
            }
            // If no branch applies, the direct property XPath is returned even though it matched
            // nothing, so GetNode reports the name as missing.
            return v_xpath;
        }

        /// <summary>
        /// 通过mapping映射返回属性的json路径
        /// </summary>
        /// <param name="_rootJsPath">属性相对于json对象的路径</param>
        /// <param name="_jsPath">属性对应的json路径</param>
        /// <param name="_propertyPath">属性在orm对象中的路径</param>
        /// <param name="_propertyMatchPath">属性在mappingList中的匹配路径</param>
        /// <param name="_propertyInfo">属性变量</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        private string GetPropertyJsPath(string _rootJsPath, string _jsPath, string _propertyPath, string _propertyMatchPath, PropertyInfo _propertyInfo, List<JsonMappingData> _mappingList)
        {
            // Entries are tried in list order and the first hit wins. Within each entry a Fields
            // alias is checked first, then its TargetPath. With no hit, the default is _jsPath
            // plus the property name, such as "data.Price".
            string v_item = _propertyInfo.Name;
            //如果mapping不为空，且在mapping中找到源匹配结果，那么使用新的对应关系取属性json路径

            if (_mappingList != null && _mappingList.Count > 0)
            {
                string[] arr1, arr2;
                foreach (JsonMappingData v_json in _mappingList)
                {
                    if (!string.IsNullOrEmpty(v_json.Fields))
                    {
                        arr1 = v_json.Fields.Split(m_sp1, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string v_tmp in arr1)
                        {
                            arr2 = v_tmp.Split(m_spas, StringSplitOptions.RemoveEmptyEntries);
                            // A Fields item "src as Prop" maps property Prop to the JSON member
                            // src, and a bare item "Prop" also matches. The entry applies only
                            // when its TargetPath equals the object's match path, such as
                            // "Orders[idx]" for list items or "" at top level. The result is
                            // relative to the current _jsPath, so "data.orders[2]" becomes
                            // "data.orders[2].src".
                            if (_propertyMatchPath.Equals(v_json.TargetPath) && ((arr2.Length == 2 && arr2[1].Equals(v_item)) || arr2[0].Equals(v_item)))
                            {
                                return string.IsNullOrEmpty(_jsPath) ? arr2[0] : _jsPath + "." + arr2[0];
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(_propertyMatchPath))
                    {
                        // Nested properties match on the full match path, such as TargetPath
                        // "Orders[idx].Price" for a Price property inside list items.
                        if (v_json.TargetPath.Equals(_propertyMatchPath + "." + v_item))
                        {
                            if (string.IsNullOrEmpty(_rootJsPath))
                            {
                                return v_json.SourcePath;
                            }
                            // Mapped sources are relative to the root JSON path, not to the
                            // current object, with list indices filled in. Root "data", SourcePath
                            // "list[idx].cost" and property path "Orders[2]" give
                            // "data.list[2].cost". An empty SourcePath yields the root path
                            // itself.
                            return _rootJsPath + (string.IsNullOrEmpty(v_json.SourcePath) ? "" : ".") + ReplacePlaceSign(v_json.SourcePath, _propertyPath);
                        }
                    }
                    else if (v_json.TargetPath.Equals(v_item))
                    {
                        // At top level a mapping matches when its TargetPath is the bare property
                        // name.
                        if (string.IsNullOrEmpty(_rootJsPath))
                        {
                            return v_json.SourcePath;
                        }
                        return _rootJsPath + (string.IsNullOrEmpty(v_json.SourcePath) ? "" : ".") + ReplacePlaceSign(v_json.SourcePath, _propertyPath);
                    }
                }
            }
            // Fallback when no mapping applies: the property name appended to the current path, or
            // the name alone at the root.
            return string.IsNullOrEmpty(_jsPath) ? v_item : _jsPath + "." + v_item;
        }

        /// <summary>
        /// 根据json路径取属性的字符串形式属性值
        /// </summary>
        /// <param name="_jsPath">属性对应的json路径</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        private string GetJsonValue(string _jsPath, bool _isThrowException)
        {
            // Lazily sets the same root field that GetRootNode uses.
            if (this.m_rootNode == null)
            {
                this.m_rootNode = m_document.SelectNodes("/root")[0];
            }
            XmlNode v_ret = m_rootNode;
            // Dots and brackets both act as separators, so "a[1].b" yields a, 1 and b. Empty
            // pieces, such as the one between "]" and ".", are dropped.
            string[] v_arr = _jsPath.Split(new char[] { '.', '[', ']' },StringSplitOptions.RemoveEmptyEntries);
            string v_idxPath = "";
            for (int i = 0; i < v_arr.Length; i++)
            {
                string v_item = v_arr[i];
                // Cache keys join the segments with dots, so "a[1].b" and "a.1.b" share the keys
                // "a", "a.1" and "a.1.b". Each prefix is therefore resolved only once per
                // instance.
                v_idxPath = string.IsNullOrEmpty(v_idxPath) ? v_item : v_idxPath + "." + v_item;
                bool v_inCache = m_cache.ContainsKey(v_idxPath);
                if (v_inCache)
                {
                    // A prefix cached as null was missing before, so the lookup ends with null
                    // without calling GetNode again. A later call with _isThrowException true then
                    // also returns null for that path rather than throwing.
                    v_ret = m_cache[v_idxPath];
                    if (v_ret == null)
                    {
                        return null;
                    }
                }
                else
                {
                    if (IsNumeric(v_item, false))
                    {
                        int v_idx = int.Parse(v_item);
                        if (v_ret.Name == "root")
                        {
                            // At the root, the index goes through the root's first child, so "[0]"
                            // on a top-level array is its first item.
                            v_ret = v_ret.ChildNodes[0].ChildNodes[v_idx];
                        }
                        else if (v_ret.Name == "array")
                        {
                            v_ret = v_ret.ChildNodes[v_idx];
                        }
                        else if (v_ret.ChildNodes.Count == 1 && v_ret.SelectNodes("object").Count == 1)
                        {
                            // A node that only wraps a single object element is indexed inside
                            // that object. If the chosen child itself only wraps an object, the
                            // walk steps into it too, so the next name segment is looked up among
                            // its properties.
                            v_ret = v_ret.ChildNodes[0].ChildNodes[v_idx];
                            if (v_ret.ChildNodes.Count == 1 && v_ret.SelectNodes("object").Count == 1)
                            {
                                v_ret = v_ret.ChildNodes[0];
                            }
                        }
                        else
                        {
                            // Otherwise the index picks a direct child. Past the end, ChildNodes
                            // yields null, which is cached below and returned.
                            v_ret = v_ret.ChildNodes[v_idx];
                        }
                    }
                    else if (v_item != "length")
                    {
                        // With _isThrowException true, GetNode throws for a missing name and
                        // nothing is cached. With it false, the miss is cached as null.
                        v_ret = GetNode(v_ret, v_item, _isThrowException);
                        if (v_ret == null)
                        {
                            m_cache.Add(v_idxPath, v_ret);
                            return null;
                        }
                    }
                    else
                    {
                        // "length" returns at once as an element count, so any segments after it
                        // are ignored. A JSON member literally named length therefore cannot be
                        // read by path.
                        if (v_ret != m_rootNode)
                        {
                            // Only an array node or a node wrapping a single object has a count.
                            // Anything else, such as a scalar, reports "0".
                            int v_cnt = 0;
                            if (v_ret.Name == "array")
                            {
                                v_cnt = v_ret.ChildNodes.Count;
                            }
                            else if (v_ret.ChildNodes.Count == 1 && v_ret.SelectNodes("object").Count == 1)
                            {
                                v_cnt = v_ret.ChildNodes[0].ChildNodes.Count;
                            }
                            return v_cnt.ToString();
                        }
                        // At the root the count comes from the root's first child, which matches
                        // how numeric segments index the root.
                        return v_ret.ChildNodes[0].ChildNodes.Count.ToString();
                    }
                    // Every resolved prefix is cached, including a null from an out-of-range
                    // index.
                    m_cache.Add(v_idxPath, v_ret);
                }
                if (v_ret == null)
                    return null;
            }
            // The result is the trimmed concatenation of all text under the node. For an object or
            // array that is the joined text of its members, not JSON.
            return v_ret.InnerText.Trim();
        }
        /// <summary>
        /// 从json对象里为复杂对象的属性赋值
        /// </summary>
        /// <param name="_obj">orm对象</param>
        /// <param name="_propertyInfo">属性变量</param>
        /// <param name="_propertyPath">属性在orm对象中的路径</param>
        /// <param name="_propertyMatchPath">属性在mappingList中的匹配路径</param>
        /// <param name="_rootJsPath">属性相对于json对象的路径</param>
        /// <param name="_jsPath">属性对应的json路径</param>
        /// <param name="_mappingList">属性映射(参考使用说明中的属性绑定)</param>
        /// <param name="_isThrowException">if throw exception while parsing occurs error.</param>
        /// <param name="_isnotProcessList">if not process list.</param>
        private bool SetPropertyValue(object _obj, PropertyInfo _propertyInfo, string _propertyPath, string _propertyMatchPath, string _rootJsPath, string _jsPath, List<JsonMappingData> _mappingList, bool _isThrowException, bool _isnotProcessList)
        {
            if (_propertyInfo == null) return false;
            // Dispatch is on the property type's short name, lowercased, such as "int32",
            // "datatable" or "list`1".
            string v_item = _propertyInfo.PropertyType.Name;
            // The JSON path is computed once, through the mapping if one matches, before the type
            // switch.
            string v_jsProperty = GetPropertyJsPath(_rootJsPath, _jsPath, _propertyPath, _propertyMatchPath, _propertyInfo, _mappingList);
            bool v_ret = true;
            // Any exception in the switch, including parse failures from Convert or char.Parse, is
            // rethrown when _isThrowException is true. Otherwise it becomes a false result, and
            // the property is not assigned.
            try
            {
                switch (v_item.ToLower())
                {
                    case "string":
                        _propertyInfo.SetValue(_obj, GetString(v_jsProperty, _isThrowException), null);
                        break;
                    case "int32":
                        _propertyInfo.SetValue(_obj, GetInt(v_jsProperty, _isThrowException), null);
                        break;
                    case "int64":
                    case "long":
                        _propertyInfo.SetValue(_obj, GetLong(v_jsProperty, _isThrowException), null);
                        break;
                    case "decimal":
                        _propertyInfo.SetValue(_obj, GetDecimal(v_jsProperty, _isThrowException), null);
                        break;
                    case "single":
                    case "float":
                        // Single and Double go through GetDecimal and a cast. Convert.ToDecimal
                        // does not accept exponent notation, so text such as "1e-5" fails here.
                        _propertyInfo.SetValue(_obj, (float)GetDecimal(v_jsProperty, _isThrowException), null);
                        break;
                    case "double":
                        _propertyInfo.SetValue(_obj, (double)GetDecimal(v_jsProperty, _isThrowException), null);
                        break;
                    case "boolean":
                    case "bool":
                        _propertyInfo.SetValue(_obj, GetBoolean(v_jsProperty, _isThrowException), null);
                        break;
                    case "char":
                        // char.Parse needs exactly one character, so empty, null or
                        // multi-character text throws and lands in the catch below.
                        _propertyInfo.SetValue(_obj, char.Parse(GetString(v_jsProperty, _isThrowException)), null);
                        break;
                    case "color":
                        string v_color = GetString(v_jsProperty, _isThrowException);
                        Color v_clr = System.Drawing.Color.Empty;
                        if (!string.IsNullOrEmpty(v_color))
                        {
                            // A leading "#" means hex RGB. "#FF8000" parses to 0x00FF8000, whose
                            // alpha byte is 0, so the colour is rebuilt from R, G and B alone to
                            // make it opaque (255, 128, 0). Any other text is treated as a colour
                            // name.
                            if (v_color.Substring(0, 1).Equals("#"))
                            {
                                v_color = v_color.Substring(1);
                                v_clr = Color.FromArgb(Convert.ToInt32(v_color, 16));
                                byte r = v_clr.R;
                                byte g = v_clr.G;
                                byte b = v_clr.B;
                                v_clr = Color.FromArgb(r, g, b);
                            }
                            else
                            {
                                v_clr = System.Drawing.Color.FromName(v_color);
                            }
                        }
                        _propertyInfo.SetValue(_obj, v_clr, null);
                        break;
                    case "datatable":
                        // The table is named after its path with dots turned into underscores, so
                        // "data.rows" becomes "data_rows". No mapping is passed on.
                        _propertyInfo.SetValue(_obj, GetTable(v_jsProperty, v_jsProperty.Replace('.', '_'), _isThrowException), null);
                        break;
                    case "arraylist":
                        object v_arrList = Assemble.CreateInstance(_propertyInfo.PropertyType);
                        // The count uses the throwing GetInt, and each element's trimmed text is
                        // then added through Assemble.Call with the name Add.
                        int v_length = GetInt(v_jsProperty + ".length");
                        for (int v_idx = 0; v_idx < v_length; v_idx++)
                        {
                            string v_path = v_jsProperty + "[" + v_idx.ToString() + "]";
                            string v_value = GetJsonValue(v_path, _isThrowException);
                            Assemble.Call(v_arrList, "Add", v_value);
                        }
                        _propertyInfo.SetValue(_obj, v_arrList, null);
                        break;
                    // Byte arrays are skipped, so the property keeps its constructor value.
                    case "byte[]":
                        break;
                    default:
                        if (_propertyInfo.PropertyType.IsEnum)
                        {
                            // Enums are read as integers, so the JSON must carry the numeric
                            // value; a member name such as "Red" fails to parse.
                            _propertyInfo.SetValue(_obj, GetInt(v_jsProperty, _isThrowException), null);
                        }
                        else if (v_item.Substring(v_item.Length - 2) == "[]")
                        {
                            // Any other array type is filled by FillArray from the string elements
                            // at the path.
                            FillArray(_obj, v_jsProperty, _propertyInfo);
                        }
                        else if (v_item.Length > 5 && v_item.Substring(0, 5) == "List`" && !_isnotProcessList)
                        {
                            // Lists are read only when _isnotProcessList is false. The length
                            // lookup never throws, and an empty or missing array leaves the
                            // property untouched rather than setting an empty list.
                            int v_listLength = GetInt(v_jsProperty + ".length",false);
                            if (v_listLength > 0)
                            {
                                object v_objArr = Assemble.CreateInstance(_propertyInfo.PropertyType);
                                Type v_subType = Entity.GetListItemType(_propertyInfo.PropertyType);
                                // Element types whose full name starts with "System." are treated
                                // as scalars converted from text. Any other element type becomes a
                                // child object built by reflection.
                                bool v_usimpFlag = v_subType.FullName.IndexOf("System.") == 0;
                                object v_subObj = null;
                                for (int v_idx = 0; v_idx < v_listLength; v_idx++)
                                {
                                    // propertyPath carries the real index, such as "Orders[2]",
                                    // for ReplacePlaceSign. propertyMatchPath uses the literal
                                    // "[idx]", such as "Orders[idx]", so one mapping entry covers
                                    // every item.
                                    string propertyPath = (!string.IsNullOrEmpty(_propertyPath)?_propertyPath+"."+_propertyInfo.Name:_propertyInfo.Name)+ "[" + v_idx.ToString() + "]";
                                    string propertyMatchPath = (!string.IsNullOrEmpty(_propertyMatchPath)?_propertyMatchPath+"."+_propertyInfo.Name:_propertyInfo.Name) + "[idx]";
                                    string v_path = v_jsProperty + "[" + v_idx.ToString() + "]";
                                    if (v_usimpFlag)
                                    {
                                        v_subObj = this.ConvertValue(GetJsonValue(v_path, _isThrowException), v_subType);
                                    }
                                    else
                                    {
                                        v_subObj = this.CreateChildObject(_rootJsPath,v_path, propertyPath, propertyMatchPath, v_subType, _mappingList, _isThrowException, _isnotProcessList);
                                    }
                                    // Null results, from missing scalars or from child objects
                                    // that are empty or all failed, are left out. The list can
                                    // therefore be shorter than the JSON array, and positions can
                                    // shift.
                                    if (v_subObj != null)
                                    {
                                        Assemble.Call(v_objArr, "Add", v_subObj);
                                    }
                                }

                                _propertyInfo.SetValue(_obj, v_objArr, null);
                            }
                        }
                        else if (!_propertyInfo.PropertyType.FullName.Substring(0, 6).Equals("System"))
                        {
                            // Types whose full name does not start with "System" are treated as
                            // nested classes. The object and match paths grow by the property
                            // name, so "Customer" becomes "Customer.Address".
                            _propertyPath = !string.IsNullOrEmpty(_propertyPath) ? _propertyPath + "." + _propertyInfo.Name : _propertyInfo.Name;
                            _propertyMatchPath = !string.IsNullOrEmpty(_propertyMatchPath) ? _propertyMatchPath + "." + _propertyInfo.Name : _propertyInfo.Name;
                            // The child is always built with exceptions off, whatever
                            // _isThrowException says, and a null child is assigned as is.
                            Object v_child = CreateChildObject(_rootJsPath, v_jsProperty, _propertyPath, _propertyMatchPath, _propertyInfo.PropertyType, _mappingList, false, _isnotProcessList);
                            _propertyInfo.SetValue(_obj, v_child, null);
                        }
                        else
                        {
                            // Any remaining System type is given the raw string. SetValue accepts
                            // that only if the property can hold a string; otherwise the exception
                            // goes to the catch.
                            _propertyInfo.SetValue(_obj, GetString(v_jsProperty, _isThrowException), null);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (_isThrowException)
                {
                    throw ex;
                }
                // A swallowed failure is reported as false, which CreateChildObject uses to tell
                // whether any property was set.
                v_ret = false;
            }
            return v_ret;
        }
        /// <summary>
        /// 根据表格节点创建表
        /// </summary>
        private DataTable CreateTable(XmlNode _tableNode, string _tableName, List<JsonMappingData> _mappingList)
        {
            // An array with no items produces no table.
            if (_tableNode.ChildNodes.Count == 0)
            {
                return null;
            }
            // The first item is the template: each of its members becomes a column, named by the
            // member element's first attribute.
            XmlNode v_rowNode = _tableNode.ChildNodes[0];
            if (string.IsNullOrEmpty(_tableName))
            {
                _tableName = "newTable";
            }
            DataTable v_ret = new DataTable(_tableName);
            foreach (XmlNode v_colNode in v_rowNode.ChildNodes)
            {
                string v_column = v_colNode.Attributes[0].Value;
                // The column type follows the name of the member's first child element: string,
                // number (decimal) or boolean. Anything else is a string column unless its text
                // contains "datetime" in any casing, which gives a DateTime column; a member with
                // no child is a string column.
                string v_type = v_colNode.ChildNodes[0] == null ? "string" : v_colNode.ChildNodes[0].Name;
                // A member named by a mapping's SourcePath gets no column of its own.
                // CreateColumnsByMapping adds columns for its Fields instead.
                if (_mappingList != null && GetMapping(_mappingList, v_column) != null)
                {
                }
                else
                {
                    DataColumn v_col = null;
                    switch (v_type.ToLower())
                    {
                        case "string":
                            v_col = new DataColumn(v_column, typeof(string));
                            break;
                        case "number":
                            v_col = new DataColumn(v_column, typeof(Decimal));
                            break;
                        case "boolean":
                            v_col = new DataColumn(v_column, typeof(Boolean));
                            break;
                        default:
                            if (v_colNode.ChildNodes[0].InnerText.ToLower().IndexOf("datetime") >= 0)
                            {
                                v_col = new DataColumn(v_column, typeof(DateTime));
                            }
                            else
                            {
                                v_col = new DataColumn(v_column, typeof(string));
                            }
                            break;
                    }
                    if (v_col != null)
                    {
                        v_ret.Columns.Add(v_col);
                    }
                }
            }
            // Mapping columns are added only when at least one plain column exists. A table whose
            // every member is mapped therefore stays empty, and GetTable returns null.
            if (v_ret != null && v_ret.Columns.Count != 0)
            {
                CreateColumnsByMapping(v_ret, _mappingList);
            }
            return v_ret;
        }

        /// <summary>
        /// 填充DataTable数据行
        /// </summary>
        private void FillTable(DataTable _dt, XmlNode _tableNode, string _attbibute, List<JsonMappingData> _mappingList, Type _t)
        {
            // Each child of the table node becomes one row. Members missing from an item leave
            // their cell unset.
            for (int i = 0; i < _tableNode.ChildNodes.Count; i++)
            {
                XmlNode v_rowNode = _tableNode.ChildNodes[i];
                DataRow v_row = _dt.NewRow();
                for (var j = 0; j < _dt.Columns.Count; j++)
                {
                    DataColumn v_col = _dt.Columns[j];
                    // Columns captioned "mapping" come from mapping Fields and are filled in the
                    // second pass below, not from a member with the same name.
                    if (v_col.Caption.Equals("mapping"))
                    {
                        continue;
                    }
                    // The cell value is the item's direct property with the column's name, and
                    // only the first match is used.
                    XmlNodeList v_cellNodeList = v_rowNode.SelectNodes(string.Format("./property[@name='{0}']", v_col.ColumnName.Trim()));
                    SetRowValue(v_cellNodeList, v_row, _attbibute, v_col, i);
                }
                if (_mappingList != null)
                {
                    string[] v_arr;
                    string v_item;
                    XmlNodeList v_cellNodeList = null;
                    foreach (JsonMappingData v_json in _mappingList)
                    {
                        if (string.IsNullOrEmpty(v_json.Fields)) continue;
                        v_arr = v_json.Fields.Split(m_sp1);
                        // The mapped member is found by SourcePath as a direct property of the
                        // item, and each field by name inside its object element. SourcePath
                        // "user" with Fields "name:string,age:int" fills columns name and age from
                        // user's name and age.
                        v_cellNodeList = v_rowNode.SelectNodes(string.Format("./property[@name='{0}']", v_json.SourcePath));
                        foreach (string v_tmp in v_arr)
                        {
                            // Here a field is written as "name" or "name:type" and split on ':',
                            // unlike the " as " alias form that object mapping uses.
                            v_item = v_tmp.Split(m_sp2)[0];
                            // The nested lookup runs only when exactly one member matched
                            // SourcePath; otherwise the list is null and the cell is left unset.
                            var v_childCellNodeList = v_cellNodeList.Count==1?v_cellNodeList[0].SelectNodes(string.Format("./object/property[@name='{0}']", v_item.Trim())):null;
                            SetRowValue(v_childCellNodeList, v_row, v_json.SourcePath+"."+v_item, _dt.Columns[v_item], i);
                        }
                    }
                }
                _dt.Rows.Add(v_row);
            }
        }
        /// <summary>
        /// 为表格赋值
        /// </summary>
        private void SetRowValue(XmlNodeList _nodes, DataRow _row, string _attbibute, DataColumn _dc, int _idx)
        {
            // With no matching node, the cell keeps the new row's default: DBNull unless the
            // column defines a default value.
            if (_nodes == null || _nodes.Count == 0) return;
            // Dispatch uses the column's CLR type name. DateTime columns and int columns from
            // mapping fall to the default branch, which stores the trimmed text.
            switch (_dc.DataType.Name.ToLower())
            {
                case "string":
                    _row[_dc.ColumnName] = _nodes[0].InnerText.Trim();
                    break;
                case "decimal":
                    // An empty decimal cell is stored as 0 rather than left unset.
                    if (!string.IsNullOrEmpty(_nodes[0].InnerText))
                        _row[_dc.ColumnName] = Convert.ToDecimal(_nodes[0].InnerText.Trim());
                    else
                        _row[_dc.ColumnName] = 0;
                    break;
                case "boolean":
                    // Convert.ToBoolean accepts only true or false text, so a value such as 1
                    // throws.
                    _row[_dc.ColumnName] = Convert.ToBoolean(_nodes[0].InnerText.Trim());
                    break;
                default:
                    _row[_dc.ColumnName] = _nodes[0].InnerText.Trim();
                    break;
            }
        }

        /// <summary>
        /// 根据字段名称查询匹配映射关系
        /// </summary>
        private JsonMappingData GetMapping(List<JsonMappingData> _mappingList, string _name)
        {
            if (_mappingList == null) return null;
            foreach (JsonMappingData v_jsd in _mappingList)
            {
                // The match is exact and case-sensitive on SourcePath, and the first matching
                // entry wins.
                if (v_jsd.SourcePath.Equals(_name))
                {
                    return v_jsd;
                }
            }
            return null;
        }

        /// <summary>
        /// 生成mapping中配置的额外的列
        /// </summary>
        private void CreateColumnsByMapping(DataTable _dt, List<JsonMappingData> _mappingList)
        {
            if (_mappingList == null) return;
            string[] v_arr, v_arr1;
            Type v_type;
            DataColumn v_col;
            foreach (JsonMappingData v_json in _mappingList)
            {
                if (string.IsNullOrEmpty(v_json.Fields)) continue;
                // Fields is a comma list of "name" or "name:type", such as
                // "age:int,active:boolean". The recognised types are int or int32, decimal and
                // boolean, in any casing; any other type, or none, gives a string column.
                v_arr = v_json.Fields.Split(m_sp1);
                foreach (string v_item in v_arr)
                {
                    v_arr1 = v_item.Split(m_sp2);
                    v_type = typeof(string);
                    if (v_arr1.Length >= 2)
                    {
                        switch (v_arr1[1].ToLower())
                        {
                            case "int":
                            case "int32":
                                v_type = typeof(int);
                                break;
                            case "decimal":
                                v_type = typeof(Decimal);
                                break;
                            case "boolean":
                                v_type = typeof(Boolean);
                                break;
                            default:
                                break;
                        }
                    }
                    // A name already present as a column is not added again, so a plain member
                    // with that name keeps its own type and is not captioned "mapping".
                    if (!_dt.Columns.Contains(v_arr1[0]))
                    {
                        v_col = new DataColumn(v_arr1[0], v_type);
                        // The caption marks the column, so FillTable's first pass skips it and
                        // fills it only from the mapping.
                        v_col.Caption = "mapping";
                        _dt.Columns.Add(v_col);
                    }
                }
            }
        }

        /// <summary>
        /// 根据属性名取属性变量
        /// </summary>
        private PropertyInfo GetPropertyInfo(object _obj, string _propertyName)
        {
            // Returns the first public property whose name matches exactly (case-sensitive), or
            // null.
            PropertyInfo[] v_properties = _obj.GetType().GetProperties();
            foreach (PropertyInfo v_item in v_properties)
            {
                if (v_item.Name == _propertyName)
                {
                    return v_item;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断是否为数值
        /// </summary>
        /// <param name="_isIncludeSign">是否包含正负号</param>
        private bool IsNumeric(string _srcStr, bool _isIncludeSign)
        {
            bool v_ret = true;
            // Every character must satisfy Char.IsNumber, which also accepts non-ASCII number
            // characters. An empty string passes because the loop never runs. With _isIncludeSign,
            // '+' and '-' are allowed at any position, so "1-2" passes.
            for (int v_idx = 0; v_idx < _srcStr.Length; v_idx++)
            {
                if (_isIncludeSign)
                {
                    if (!Char.IsNumber(_srcStr[v_idx]) && _srcStr[v_idx] != '+' && _srcStr[v_idx] != '-')
                    {
                        v_ret = false;
                        break;
                    }
                }
                else
                {
                    if (!Char.IsNumber(_srcStr[v_idx]))
                    {
                        v_ret = false;
                        break;
                    }
                }
            }
            return v_ret;
        }

        /// <summary>
        /// 给数组属性赋值
        /// </summary>
        private void FillArray(object _obj, string _jsProperty, PropertyInfo _propertyInfo)
        {
            // Elements are read as strings through GetArray, with exceptions on, and then
            // converted to the element type.
            ArrayList v_arr = GetArray(_jsProperty);
            object v_lastObj = null;
            // Only string, Int32, Int64, Decimal, Double and Boolean arrays are converted. For any
            // other element type v_lastObj stays null, and the property is set to null.
            switch (_propertyInfo.PropertyType.Name.ToLower())
            {
                case "string[]":
                    v_lastObj = ConvertToArray<string>(v_arr);
                    break;
                case "int32[]":
                    v_lastObj = ConvertToArray<int>(v_arr);
                    break;
                case "int64[]":
                case "long[]":
                    v_lastObj = ConvertToArray<long>(v_arr);
                    break;
                case "decimal[]":
                    v_lastObj = ConvertToArray<decimal>(v_arr);
                    break;
                case "double[]":
                    v_lastObj = ConvertToArray<double>(v_arr);
                    break;
                case "boolean[]":
                case "bool[]":
                    v_lastObj = ConvertToArray<bool>(v_arr);
                    break;
            }
            _propertyInfo.SetValue(_obj, v_lastObj, null);
        }

        /// <summary>
        /// 把ArrayList转换成任意类型的数组
        /// </summary>
        private T[] ConvertToArray<T>(ArrayList _list)
        {
            // One slot per list entry. A null entry from a missing element converts to null for
            // string but throws for value types.
            T[] v_ret = new T[_list.Count];
            for (int v_idx = 0; v_idx < _list.Count; v_idx++)
            {
                // Each item is converted to T with Convert.ChangeType. The items from GetArray
                // are strings.
                v_ret[v_idx] = (T)Convert.ChangeType(_list[v_idx], typeof(T));
            }
            return v_ret;
        }

        /// <summary>
        /// 转换子类型为对象值
        /// </summary>
        private object ConvertValue(object _item, Type _itemType)
        {
            // Null or empty text comes back unchanged.
            if (_item != null && _item.ToString() != "")
            {
                // Only Int32, Int64, Decimal and Double are converted. Any other type, such as
                // Boolean or DateTime, gets the string back.
                if (_itemType.Name.ToLower().Equals("int32"))
                {
                    _item = Convert.ToInt32(_item.ToString());
                }
                else if (_itemType.Name.ToLower().Equals("long") || _itemType.Name.ToLower().Equals("int64"))
                {
                    _item = Convert.ToInt64(_item.ToString());
                }
                else if (_itemType.Name.ToLower().Equals("decimal"))
                {
                    _item = Convert.ToDecimal(_item.ToString());
                }
                else if (_itemType.Name.ToLower().Equals("double"))
                {
                    _item = Convert.ToDouble(_item.ToString());
                }
            }
            return _item;
        }

        /// <summary>
        /// 用来替换中括号替换列表达式中的符号
        /// </summary>
        /// <param name="_source">需要替换的来源</param>
        /// <param name="_target">需要替换的目标</param>
        private string ReplacePlaceSign(string _source, string _target)
        {
            // Both strings are cut at brackets, and each numeric piece of _target overwrites the
            // source piece at the same position. Source "list[idx].cost" gives list, idx and
            // .cost; target "Orders[2]" gives Orders and 2; so idx becomes 2.
            string[] v_sources = _source.Split(m_signs, StringSplitOptions.RemoveEmptyEntries);
            string[] v_targets = _target.Split(m_signs, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < v_targets.Length; i++)
            {
                if (IsNumeric(v_targets[i], false))
                {
                    v_sources[i] = v_targets[i];
                }
            }
            // The rebuild wraps numeric pieces in brackets and appends the rest unchanged, giving
            // "list[2].cost". A placeholder that was not replaced, such as idx, loses its
            // brackets.
            StringBuilder v_sb = new StringBuilder();
            foreach (string v_item in v_sources)
            {
                if (IsNumeric(v_item, false))
                {
                    v_sb.Append("[" + v_item + "]");
                }
                else
                {
                    v_sb.Append(v_item);
                }
            }
            return v_sb.ToString();
        }

        #endregion
    }
}
