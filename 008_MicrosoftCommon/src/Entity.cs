/*
 * Static reflection helpers that read and write members of arbitrary objects by name or dotted
 * path, and build lists, dictionaries, tree rows, id strings, summaries and paging results on top
 * of those reads and writes. GetProperty and SetProperty are the core, and nearly every other
 * method resolves member values through them, so their rules flow into the filters, joins, id
 * strings and change detection below. Those rules include missing members reading as null and
 * empty numeric input being written as zero. Path syntax is shared: '.' separates nested members,
 * and a segment such as Items[Code='A'] selects one list item, parsed by GetSummaryExpressionInfo.
 * DataRow and DataTable inputs are recognised by type name and read through their columns instead
 * of reflection. The only shared static fields are two separator arrays used by Split.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using System.Collections;
using Microsoft.Common.Delegates;

namespace Microsoft.Common {
    /// <summary>
    /// 包含对象属性查找，数据转换，列表转换；数据合并；数据取值；比较对象是否有修改等功能
    /// </summary>
    public class Entity {
        /// <summary>
        /// Separator for dotted member paths, passed to Split in both GetProperty overloads.
        /// </summary>
        private static char[] m_sp1 = new char[] { '.' };
        /// <summary>
        /// Separator for the comma-joined key names in ConvertListToDictionary.
        /// </summary>
        private static char[] m_sp2 = new char[] { ',' };

        /// <summary>
        /// 获取类型的指定属性或字段。
        /// </summary>
        /// <param name="_type">指定类型的实例</param>
        /// <param name="_propertyName">类型的属性名或字段名</param>
        /// <returns>获取对象属性或字段的值（如果属性名或字段指向一个静态字段，返回 null）</returns>
        public static object GetProperty(Type _type, string _propertyName) {
            // Resolves the name against the type alone. The target handed to InvokeMember is
            // _value, which starts as null, so the first segment is read as a static member. An
            // instance member reached with a null target makes InvokeMember throw, and the catch
            // turns that into null. A field or property of each name must exist before
            // InvokeMember is tried; otherwise null is returned at once.
            object _value = null;
            try {
                BindingFlags _bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField | BindingFlags.GetProperty;

                // A dot after the first character switches to path mode; a name beginning with a
                // dot has IndexOf 0 and is looked up whole. Each segment is checked, invoked on
                // the value from the previous segment, and the type is advanced to that value's
                // runtime type. So 'Current.Name' reads the static Current and then Name on the
                // object it returns.
                if (_propertyName.IndexOf(".") > 0) {
                    string[] _pNames = _propertyName.Split(m_sp1);
                    for (int i = 0; i < _pNames.Length; i++) {
                        if (_type.GetProperty(_pNames[i], _bf) == null && _type.GetField(_pNames[i], _bf) == null) { 
                            return null;
                        } else { 
                            _value = _type.InvokeMember(_pNames[i], _bf, null,
                                _value, null);
                            // A null at any segment ends the walk with null, so a missing
                            // intermediate object and a null final value look the same to callers.
                            if (_value == null) { 
                                return null;
                            }
                            _type = _value.GetType();
                        }
                    }
                } else {
                    if (_type.GetProperty(_propertyName, _bf) == null && _type.GetField(_propertyName, _bf) == null) {
                        return null;
                    } else { 
                        _value = _type.InvokeMember(_propertyName, _bf, null,
                            _value, null);
                        if (_value == null) { 
                            return null;
                        }
                    }
                }
            } catch (Exception _ex) {
                // Any reflection failure is swallowed and reported as null, including a getter
                // that throws or an ambiguous name match.
                _value = null;
            }

            return _value;
        }

        /// <summary>
        /// 获取指定对象的指定属性或字段的值
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        /// <returns>获取对象属性或字段的值（如果_object为null 或 对象的属性名目找不到，返回 null）。</returns>
        public static object GetProperty(object _object, string _propertyName) {
            // A null object or an empty name reads as null, the same result as a missing member,
            // which GetValue later turns into a default such as 0 or the empty string.
            if (_object == null || string.IsNullOrEmpty(_propertyName)) {
                return null;
            }

            //动态类型不能使用GetProperty，需要先判断是否是动态类型，然后再使用GetProperty
            Type _type = _object.GetType();

            //读取动态类型
            if (_type.Name == "DataRow") {
                // Rows are recognised by the runtime type name. A column of the requested name is
                // returned as stored, which can be DBNull rather than null. When no such column
                // exists the code falls through and reflects over the DataRow object itself.
                DataRow _dr = _object as DataRow;
                if (_dr.Table.Columns.Contains(_propertyName)) {
                    return _dr[_propertyName];
                }
            }

            object _value = null;

            try {
                BindingFlags _bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField | BindingFlags.GetProperty;

                // Path mode again triggers only when the first dot is past index 0. Example:
                // 'Order.Customer.Name' splits into three segments; _value starts as the object
                // itself, becomes its Order, then that Order's Customer, and finally the
                // Customer's Name. _type follows the runtime type of each step, so members
                // declared only on a subclass are found.
                if (_propertyName.IndexOf(".") > 0) {
                    string[] _pNames = _propertyName.Split(m_sp1);

                    _value = _object;
                    for (int i = 0; i < _pNames.Length; i++) {
                        // Every segment must exist as a field or property on the current type; the
                        // first unknown segment returns null rather than throwing.
                        if (_type.GetProperty(_pNames[i], _bf) == null && _type.GetField(_pNames[i], _bf) == null) { 
                            return null;
                        } else { 
                            _value = _type.InvokeMember(_pNames[i], _bf, null,
                                _value, null);
                            if (_value == null) { 
                                return null;
                            }
                            _type = _value.GetType();
                        }
                    }
                } else {
                    if (_type.GetProperty(_propertyName, _bf) == null && _type.GetField(_propertyName, _bf) == null) {
                        return null;
                    } else { 
                        // Single names are invoked directly on _object. The flags also allow
                        // static and non-public members, so those are readable here as well.
                        _value = _type.InvokeMember(_propertyName, _bf, null,
                            _object, null);
                        if (_value == null) { 
                            return null;
                        }
                    }
                }
            } catch (Exception _ex) {
                // As in the Type overload, exceptions from reflection or from the member's getter
                // become null.
                _value = null;
            }

            return _value;
        }


        /// <summary>
        /// 获取指定对象的指定属性或字段的值，支持包含列表及属性的级联获取
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        public static object GetComplexProperty(object _object, string _propertyName) {
            // Chooses between plain member access and list-item selection. For
            // 'Order.Items[Code='A01'].Price' the part before '[' ('Order.Items') is read as an
            // ordinary path. The rest ('[Code='A01'].Price') goes to
            // GetChildListItemPropertyValue, which finds the single matching item and reads Price
            // from it.
            object _value = null;
            //具有子列表项带有级联的属性, 只有列表类支持，从列表类中查找一项
            if (IsIncludeListChildItemFilter(_propertyName)) {
                string _parentName = _propertyName.Substring(0, _propertyName.IndexOf("["));
                object _parentObject = GetProperty(_object, _parentName);
                string _compareRule = _propertyName.Substring(_propertyName.IndexOf("["));
                _value = GetChildListItemPropertyValue(_parentObject, _compareRule);
            } else {
                // Names lacking the full '[', ']', '.', '=' pattern, including bracketed names
                // without a dot, go through GetProperty unchanged.
                _value = Entity.GetProperty(_object, _propertyName);
            }
            return _value;
        }

        /// <summary>
        /// 获取指定对象的指定属性或字段的值
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        /// <returns>获取对象属性或字段的值（如果_object为null 或 对象的属性名目找不到，返回 null）。</returns>
        public static T GetProperty<T>(object _object, string _propertyName, T _emptyValue = null) where T : class {
            // Missing members, null objects and null values return _emptyValue, which defaults to
            // null.
            object v = GetProperty(_object, _propertyName);
            if (v == null) {
                return _emptyValue;
            }

            // Non-null values pass through ConvertValue and then an 'as' cast, so a value that is
            // neither converted to T nor already a T gives null instead of an exception. For T =
            // string the value's ToString text is returned.
            return ConvertValue<T>(v) as T;

        }


        /// <summary>
        /// 获取指定对象的指定属性或字段的值
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        /// <returns>获取对象属性或字段的值（如果_object为null 或 对象的属性名目找不到，返回 null）。</returns>
        public static T GetValue<T>(object _object, string _propertyName) {
            // Unlike GetProperty<T>, a missing value is not special-cased: ConvertValue receives
            // null and yields 0, 0L, 0m, 0d, '\0' or the empty string for the types it knows. For
            // any other T the raw value is cast directly, so it must already be a T.
            object v = GetProperty(_object, _propertyName);

            return (T)ConvertValue<T>(v);
        }

        /// <summary>
        /// 获取指定对象的指定属性或字段的值，支持包含列表及属性的级联获取
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        public static T GetComplexProperty<T>(object _object, string _propertyName) where T : class {
            // Same as GetProperty<T> but read through GetComplexProperty, so bracketed list
            // filters are allowed. There is no empty-value fallback; for T = string a missing
            // value becomes the empty string, and a failed conversion gives null.
            object v = GetComplexProperty(_object, _propertyName);

            return ConvertValue<T>(v) as T;
        }

        /// <summary>
        /// 获取指定对象的指定属性或字段的值，支持包含列表及属性的级联获取
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象属性或字段</param>
        public static T GetComplexValue<T>(object _object, string _propertyName) {
            // GetValue counterpart of GetComplexProperty, with the same defaults for missing
            // values as GetValue.
            object v = GetComplexProperty(_object, _propertyName);

            return (T)ConvertValue<T>(v);
        }

        #region GetValue func
        /// <summary>
        /// Converts a looked-up value to T by matching T's short type name, so Nullable&lt;int&gt;,
        /// named Nullable`1, falls into the default branch and comes back unconverted. The numeric
        /// branches parse the value's text. A missing member or a DBNull cell gives empty text and
        /// therefore zero. Text such as '12.5' for Int32 makes int.Parse throw FormatException.
        /// </summary>
        private static object ConvertValue<T>(object _o) {
            Type _t = typeof(T);
            object _re = null;

            switch (_t.Name) {
                case "Int32":
                    if (_o != null && _o.ToString() != "") {
                        _re = int.Parse(_o.ToString());
                    } else {
                        _re = 0;
                    }

                    break;
                case "Int64":
                    if (_o != null && _o.ToString() != "") {
                        _re = Int64.Parse(_o.ToString());
                    } else {
                        _re = 0L;
                    }

                    break;
                case "Decimal":
                    if (_o != null && _o.ToString() != "") {
                        _re = Decimal.Parse(_o.ToString());
                    } else {
                        _re = Decimal.Zero;
                    }

                    break;
                case "Double":
                    if (_o != null && _o.ToString() != "") {
                        _re = Double.Parse(_o.ToString());
                    } else {
                        _re = 0d;
                    }

                    break;
                case "Char":
                    if (_o != null && _o.ToString() != "") {
                        // The Char case returns the first character as a boxed char, so the (T)
                        // cast in GetValue succeeds for T = char.
                        _re = _o.ToString()[0];
                    } else {
                        _re = '\0';
                    }

                    break;
                case "String"://此处容易报错
                    if (_o != null && _o.ToString() != "") {
                        _re = _o.ToString();
                    } else {
                        _re = "";
                    }

                    break;
                default:
                    // Every other type, object included, returns the value as it is, with null
                    // staying null.
                    _re = _o;
                    break;
            }
            return _re;
        }

        #endregion

        #region SetValue func

        /// <summary>
        /// 设置指定对象的属性或字段的值
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象的属性或字段</param>
        /// <param name="_value">新的属性或字段值</param>
        public static void SetProperty(object _object, string _propertyName, object _value) {
            // Convenience overload that writes empty numeric input as zero.
            SetProperty(_object, _propertyName, _value, true);
        }

        /// <summary>
        /// 设置指定对象的属性或字段的值
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象的属性或字段</param>
        /// <param name="_value">新的属性或字段值</param>
        /// <param name="_numericEmptyAsZero">设置数值型属性的值,当_value为空时设置为0</param>
        public static void SetProperty(object _object, string _propertyName, object _value, bool _numericEmptyAsZero) {
            // A null target is ignored.
            if (_object == null) {
                return;
            }

            //动态类型不能使用GetProperty，需要先判断是否是动态类型，然后再使用GetProperty
            Type _type = _object.GetType();

            //读取动态类型
            if (_type.Name == "DataRow") {
                // For anything named DataRow the name is treated as a column, and an unknown
                // column is ignored. Unlike the read path, there is no fallback to reflection on
                // the row object. The value is stored without any of the conversions below.
                DataRow _dr = _object as DataRow;
                if (_dr.Table.Columns.Contains(_propertyName)) {
                    _dr[_propertyName] = _value;
                }
                return;
            }


            //路径定位
            string[] _propertyArray = _propertyName.Split(new char[] { '.' });
            // These flags omit Static, so writes reach instance fields and properties only,
            // including non-public ones, whereas GetProperty can also read static members.
            BindingFlags _bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty;
            // Intermediate segments are read with InvokeMember and must be non-null. No objects
            // are created on the way; GetPropertyParent and GetPropertyObject are the methods that
            // create them.
            for (int i = 0; i < _propertyArray.Length - 1; i++) {
                // Each intermediate segment is invoked on _type, which follows _object down the
                // path; after the loop, _propertyName holds the last segment.
                _object = _type.InvokeMember(_propertyArray[i],
                    _bf, null, _object, new object[] { });
                _type = _object.GetType();
                _propertyName = _propertyArray[i + 1];
            }

            //字段存在时
            if (_type.GetField(_propertyName, _bf) != null) {
                System.Reflection.FieldInfo _fi = _object.GetType().GetField(_propertyName, _bf);

                string _fieldTypeName = _fi.FieldType.Name;
                if (_fieldTypeName.ToLower() == "string") {
                    // A string field receives the value's text, and null becomes the empty string;
                    // the property branch below keeps null instead.
                    _fi.SetValue(_object, _value == null ? "" : _value.ToString());
                } else if (_fieldTypeName.ToLower() == "int32") {
                    if (_value != null && _value.ToString() != "") {
                        // Integer members take only the text before the first dot, which truncates
                        // rather than rounds: 12.7 becomes '12' and then 12, and -3.9 becomes -3.
                        // Text that still isn't an integer makes Convert.ToInt32 throw.
                        string _tVal = _value.ToString().Split(new char[] { '.' })[0];
                        _fi.SetValue(_object, Convert.ToInt32(_tVal));
                    } else if (_numericEmptyAsZero) {
                        // With _numericEmptyAsZero false, null or empty input leaves the member's
                        // current value untouched.
                        _fi.SetValue(_object, 0);
                    }
                } else if (_fieldTypeName.ToLower() == "int64") {
                    if (_value != null && _value.ToString() != "") {
                        string _tVal = _value.ToString().Split(new char[] { '.' })[0];
                        _fi.SetValue(_object, Convert.ToInt64(_tVal));
                    } else if (_numericEmptyAsZero) {
                        _fi.SetValue(_object, 0);
                    }
                } else if (_fieldTypeName.ToLower() == "decimal") {
                    if (_value != null && _value.ToString() != "") {
                        // Decimal and double members parse the full text with Convert in the
                        // current culture, so '12.7' keeps its fraction here.
                        _fi.SetValue(_object, Convert.ToDecimal(_value.ToString()));
                    } else if (_numericEmptyAsZero) {
                        _fi.SetValue(_object, 0m);
                    }
                } else if (_fieldTypeName.ToLower() == "double") {
                    if (_value != null && _value.ToString() != "") {
                        _fi.SetValue(_object, Convert.ToDouble(_value.ToString()));
                    } else if (_numericEmptyAsZero) {
                        _fi.SetValue(_object, 0);
                    }
                } else if (_fieldTypeName.ToLower() == "boolean") {
                    // Null or empty text gives false; other values go through Convert.ToBoolean.
                    _fi.SetValue(_object, _value != null && _value.ToString() != "" && Convert.ToBoolean(_value));
                } else {
                    try {
                        // Text for a Nullable target is converted to its underlying type first;
                        // for all other types a mismatch is swallowed, leaving the member unchanged.
                        Type _nt = Nullable.GetUnderlyingType(_fi.FieldType);
                        if (_nt != null && _value is string) {
                            _value = (string)_value == "" ? null : Convert.ChangeType(_value, _nt);
                        }
                        _fi.SetValue(_object, _value);
                    } catch { }
                }
            } else {//属性存在
                // Reached when no field matched. The property must exist and have a setter,
                // otherwise the call returns without effect, so a misspelled name is silently
                // ignored.
                System.Reflection.PropertyInfo _pi = _object.GetType().GetProperty(_propertyName, _bf);
                if (_pi == null || !_pi.CanWrite) {
                    return;
                }
                if (_pi.PropertyType.Name.ToLower() == "string") {
                    // String properties receive null for null input and the value's text
                    // otherwise.
                    _pi.SetValue(_object, _value == null ? null : _value.ToString(), null);
                } else if (_pi.PropertyType.Name.ToLower() == "int32") {
                    if (_value != null && _value.ToString() != "") {
                        string _tVal = _value.ToString().Split(new char[] { '.' })[0];
                        _pi.SetValue(_object, Convert.ToInt32(_tVal), null);
                    } else if (_numericEmptyAsZero) {
                        _pi.SetValue(_object, 0, null);
                    }
                } else if (_pi.PropertyType.Name.ToLower() == "int64") {
                    if (_value != null && _value.ToString() != "") {
                        string _tVal = _value.ToString().Split(new char[] { '.' })[0];
                        _pi.SetValue(_object, Convert.ToInt64(_tVal), null);
                    } else if (_numericEmptyAsZero) {
                        _pi.SetValue(_object, 0, null);
                    }
                } else if (_pi.PropertyType.Name.ToLower() == "decimal") {
                    if (_value != null && _value.ToString() != "") {
                        _pi.SetValue(_object, Convert.ToDecimal(_value.ToString()), null);
                    } else if (_numericEmptyAsZero) {
                        // Decimal properties get a decimal zero here, matching the 0m used in the
                        // field branch.
                        _pi.SetValue(_object, decimal.Parse("0"), null);
                    }
                } else if (_pi.PropertyType.Name.ToLower() == "double") {
                    if (_value != null && _value.ToString() != "") {
                        _pi.SetValue(_object, Convert.ToDouble(_value.ToString()), null);
                    } else if (_numericEmptyAsZero) {
                        _pi.SetValue(_object, 0, null);
                    }
                } else if (_pi.PropertyType.Name.ToLower() == "boolean") {
                    // Null or empty text gives false; other values go through Convert.ToBoolean.
                    _pi.SetValue(_object, _value != null && _value.ToString() != "" && Convert.ToBoolean(_value), null);
                } else {
                    try {
                        // Text for a Nullable target is converted to its underlying type first;
                        // other mismatched types are swallowed here.
                        Type _nt = Nullable.GetUnderlyingType(_pi.PropertyType);
                        if (_nt != null && _value is string) {
                            _value = (string)_value == "" ? null : Convert.ChangeType(_value, _nt);
                        }
                        _pi.SetValue(_object, _value, null);
                    } catch { }
                }
            }

        }

        /// <summary>
        /// 设置指定的值，支持包含列表及属性的级联设置, 此方法目前只支持设置列表中的一项的方法
        /// </summary>
        /// <param name="_object">指定对象的实例</param>
        /// <param name="_propertyName">对象的属性或字段</param>
        /// <param name="_value">新的属性或字段值</param>
        public static void SetComplexProperty(object _object, string _propertyName, object _value) {
            //具有子列表项带有级联的属性, 只有列表类支持，从列表类中查找一项
            if (IsIncludeListChildItemFilter(_propertyName)) {
                // Same split as in GetComplexProperty: the path before '[' is read to get the
                // list. The filter and member name go to SetChildListItemPropertyValue, which
                // writes only when exactly one item matches.
                string _parentName = _propertyName.Substring(0, _propertyName.IndexOf("["));
                object _parentObject = GetProperty(_object, _parentName);
                string _compareRule = _propertyName.Substring(_propertyName.IndexOf("["));
                SetChildListItemPropertyValue(_parentObject, _compareRule, _value);
            } else {
                // Plain names and dotted paths go to SetProperty, with empty numeric input written
                // as zero.
                SetProperty(_object, _propertyName, _value);
            }

        }

        /// <summary>
        /// 设置指定的值，支持包含列表及属性的级联设置, 此方法目前只支持设置列表中的一项的方法
        /// </summary>
        /// <param name="_list">指定对象的列表</param>
        /// <param name="_valuePropertyName">对象的属性或字段</param>
        /// <param name="_value">新的属性或字段值</param>
        public static void SetListItemValue<T>(List<T> _list, string _valuePropertyName, string _value, string _searchPropertyName, string _searchValues) {
            // A null list or empty search values do nothing.
            if (string.IsNullOrEmpty(_searchValues) || _list == null) {
                return;
            }

            // Search values are comma separated with no trimming, so 'A, B' searches for 'A' and '
            // B'.
            string[] vals = _searchValues.Split(',');

            foreach (T _item in _list) {
                // Each item's search member is read as a string, with a missing member becoming
                // empty. Items whose value Tool.ArrayExistValue finds among the search values get
                // _value written through SetProperty, with all of its conversions.
                string v = Entity.GetValue<string>(_item, _searchPropertyName);
                if (Tool.ArrayExistValue(vals, v)) {
                    Entity.SetProperty(_item, _valuePropertyName, _value);
                }
            }
        }

        /// <summary>
        /// 获取快捷对象上一级某一属性的显示值 ，没有的话可创建属性
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_propertyName"></param>
        /// <returns></returns>
        public static object GetPropertyParent(object _obj, string _propertyName, bool _isCreateWhenNull = true) {
            // Walks every segment but the last and returns the object that owns the last one, so
            // 'Order.Customer.Name' returns the Customer. Empty segments from doubled dots are
            // dropped by RemoveEmptyEntries. With _isCreateWhenNull, missing intermediate objects
            // are created so the caller can then set the last member.
            string[] _pNames = _propertyName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _pNames.Length - 1; i++) {
                string n = _pNames[i];

                 

                Type _type = _obj.GetType();
                PropertyInfo _pf = null;
                //处理带子列表的come=id情况
                if (n.IndexOf("[") > 0) {
                    string _n = n.Substring(0, n.IndexOf("["));
                    _pf = _type.GetProperty(_n);
                } else {
                    _pf = _type.GetProperty(n);
                }

                if (_pf == null) { 
                    return null; 
                }

                // The current value is read by the bare property name, so the bracket filter plays
                // no part in this read.
                object _p = GetProperty(_obj, _pf.Name);
                if (_p == null) {
                    if (_isCreateWhenNull) {
                        // A null member is created from the property's declared type when allowed;
                        // otherwise the walk returns null.
                        _p = Assemble.CreateInstance(_pf.PropertyType);
                    } else {
                        return null;
                    }
                }
                  
                // Writes _p back through SetProperty using the segment text n as the member name.
                Entity.SetProperty(_obj, n, _p);
                

                //继续修改
                if (n.IndexOf("[") > 0) {
                    // The bracket text is parsed into a field name and value; for
                    // 'Items[Code='A']' these are Code and A.
                    SummaryExpressionInfo _expInfo = GetSummaryExpressionInfo(n);

                    // ConvertObjectToList copies the items into a new List<object> used only for
                    // the lookup; a new item is added to the list held by _p.
                    List<object> _data = ConvertObjectToList<object>(_p);

                    // Looks up the first list item whose member text equals the value, using
                    // GetChildList's exact text equality.
                    object _parentObject = Entity.GetChildObject(_data, _expInfo.FieldName, _expInfo.FieldValue);

                    if (_parentObject == null) {
                        if (_isCreateWhenNull) {
                            // The item is created with the element type of the real list held by _p.
                            _parentObject = Assemble.CreateInstance(_p.GetType().GetGenericArguments()[0]);
                            // A new item gets its filter member set to the filter value, so a
                            // later walk with the same segment finds it instead of creating
                            // another.
                            Entity.SetProperty(_parentObject, _expInfo.FieldName, _expInfo.FieldValue);

                            // The item is added by calling Add by name through Assemble.Call on
                            // the list object.
                            Assemble.Call(_p, "Add", _parentObject);
                        } else {
                            return null;
                        }
                    }

                    _p = _parentObject;
                }

                // The next segment is resolved against the selected child object or list item.
                _obj = _p;
            }

            return _obj;
        }

        /// <summary>
        /// 获取快捷对象上一级某一属性的显示值 ，没有的话可创建属性
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_propertyName"></param>
        /// <returns></returns>
        public static object GetPropertyObject(object _obj, string _propertyName) {
            // Unlike GetPropertyParent, every segment is walked, including the last, and the final
            // object is returned. A member that does not exist returns null. A null value is
            // replaced with a new instance of the property's declared type and written back
            // through SetProperty, so 'Order.Customer' returns an existing or new Customer.
            string[] _pNames = _propertyName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _pNames.Length; i++) {
                string n = _pNames[i];

                // Only public properties are found; fields and bracket filters are not handled in
                // this walk.
                PropertyInfo _pf = _obj.GetType().GetProperty(n);

                if (_pf == null) { return null; }

                object _p = GetProperty(_obj, n);
                if (_p == null) {
                    _p = Assemble.CreateInstance(_pf.PropertyType);

                }
                Entity.SetProperty(_obj, n, _p);

                //继续修改
                _obj = _p;
            }

            return _obj;
        }


        #endregion
        #region Entity Func

        /// <summary>
        /// 通过实际的对象复制新的不同类型的对象
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <typeparam name="S">源对象类型</typeparam>
        /// <param name="_src"></param>
        /// <returns>目标对象</returns>
        public static T CreateObject<S, T>(S _src)
            where S : class, new()
            where T : class, new() {
            // A null source yields null rather than an empty target.
            if (_src == null) {
                return default(T);
            }

            // The new target is filled by RefreshObject, which copies T's public properties by
            // name from the source.
            return Entity.RefreshObject<T, S>(new T(), _src);
        }

        /// <summary>
        /// 使用新的对象刷新源对象的数据
        /// </summary>
        /// <typeparam name="S">源对象类型</typeparam>
        /// <typeparam name="N">新对象类型</typeparam>
        /// <param name="_srcData">源对象</param>
        /// <param name="_newData">新对象</param>
        /// <returns>源对象</returns>
        public static S RefreshObject<S, N>(S _srcData, N _newData)
            where S : class, new()
            where N : class, new() {
            // Either argument being null returns null, not the unchanged source.
            if (_newData == null || _srcData == null) {
                return default(S);
            }

            // The property list comes from the target, so the copy is driven by target names. For
            // each target property the same name is read from the new data. A name the new data
            // lacks reads as null and is still written, which sets strings to null, numbers to
            // zero and booleans to false. Example: copying from an object with only Name into one
            // with Name and Qty leaves Qty as 0.
            PropertyInfo[] _pinfo = _srcData.GetType().GetProperties();

            foreach (PropertyInfo p in _pinfo) {
                // The read goes through GetProperty, so non-public and static members of the new
                // data also count as matches.
                object _v = GetProperty(_newData, p.Name);
                SetProperty(_srcData, p.Name, _v);
            }

            return _srcData;
        }

        /// <summary>
        /// 使用新的对象刷新源对象的数据
        /// </summary>
        /// <typeparam name="S">源对象类型</typeparam>
        /// <typeparam name="N">新对象类型</typeparam>
        public static List<T> CreateList<T>(object _osrcList, Type _newType, string _mapping = "", bool _isOnlyMapping = false) where T : class, new() {
            // Each source item, enumerated from any IEnumerable, produces one new instance of
            // _newType cast to T; an instance that is not a T becomes null.
            List<object> _srcList = ConvertObjectToList<object>(_osrcList);

            // Mapping text such as 'Src as Dest,Src2 Dest2,Same' becomes source-to-destination
            // name pairs; an empty mapping gives an empty dictionary.
            Dictionary<string, string> _dic = CreateMappingDictionary(_mapping);

            List<T> _newList = new List<T>();
            foreach (object _src in _srcList) {
                T _newData = Assemble.CreateInstance(_newType) as T;
                // A full same-name copy runs unless _isOnlyMapping is set and a mapping is given;
                // with both, only the mapped members are filled.
                if (!_isOnlyMapping || string.IsNullOrEmpty(_mapping)) {
                    _newData = Entity.RefreshObject<T, object>(_newData, _src);
                }
                 

                // Mapped members are applied after the full copy, so they override same-name
                // values. Example: mapping 'Code as ProductCode' reads Code from the source item
                // and writes it to ProductCode on the new item.
                if (!string.IsNullOrEmpty(_mapping)) {
                    foreach (string _key in _dic.Keys) {
                        object _v = Entity.GetValue<object>(_src, _key);
                        SetProperty(_newData, _dic[_key], _v);
                    }
                }
                _newList.Add(_newData);
            }

            return _newList;
        }

        /// <summary>
        /// Non-generic form producing plain objects; each item is still an instance of _newType.
        /// </summary>
        public static List<object> CreateList(object _osrcList, Type _newType, string _mapping = "") {
            return CreateList<object>(_osrcList, _newType, _mapping);
        }

        #region Sort List
        /// <summary>
        /// 按规则排序快捷对象的列表
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="_list">列表的快捷对象</param>
        /// <param name="_sortRules">排序类型及规则(example：PI_ID ASC,PI_ParentId ASC)</param>
        /// <returns>目标对象列表</returns>
        public static List<T> Sort<T>(List<T> _list, string _sortRules) where T : class {
            // Sorts into a new list by default, leaving the input order unchanged.
            return Sort(_list, _sortRules, true);
        }

        /// <summary>
        /// 按规则排序快捷对象的列表
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="_list">列表的快捷对象</param>
        /// <param name="_sortRules">排序类型及规则(example：PI_ID ASC,PI_ParentId ASC)</param>
        /// <param name="_isCreateNewInstance">是否创建新的对象</param>
        /// <returns>目标对象列表</returns>
        public static List<T> Sort<T>(List<T> _list, string _sortRules, bool _isCreateNewInstance) where T : class {
            // Uses string as the column type, so every sort key compares as text.
            return Sort(_list, _sortRules, typeof(string), _isCreateNewInstance);
        }

        /// <summary>
        /// 按规则排序快捷对象的列表, 如果是表达日期进行排序要求学syte SystemFramework.DateTime 对象，而不能用系统的DateTime对象，因为会有类型转换的错误
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="_list">列表的快捷对象</param>
        /// <param name="_sortRules">排序类型及规则(example：PI_ID ASC,PI_ParentId ASC)</param>
        /// <param name="_type">列类型</param>
        /// <param name="_isCreateNewInstance">是否创建新的对象</param>
        /// <returns>目标对象列表</returns>
        public static List<T> Sort<T>(List<T> _list, string _sortRules, Type _type, bool _isCreateNewInstance) where T : class {
            // Rules use DataView sort syntax, one 'Name ASC' or 'Name DESC' per comma. One
            // temporary column is made per rule, named by the first word of the rule and typed by
            // _type.
            string[] _rules = _sortRules.Split(',');
            DataTable _data = new DataTable();

            //创建临时数据表
            DataColumn _dc = null;
            foreach (string k in _rules) {
                _dc = new DataColumn(k.Split(' ')[0], _type);
                _data.Columns.Add(_dc);
            }
            // Recno stores each item's original position. It maps sorted rows back to objects and,
            // appended as the last sort key, keeps items with equal keys in their original order.
            _dc = new DataColumn("Recno", typeof(int));
            _data.Columns.Add(_dc);

            //为临时表赋值
            for (int i = 0; i < _list.Count; i++) {
                DataRow _dr = _data.NewRow();
                _dr["Recno"] = i;
                foreach (string k in _rules) {
                    string _fieldName = k.Split(' ')[0];
                    // Values are stored as their ToString text. With string columns, ids 9, 10 and
                    // 2 sort ascending as 10, 2, 9, because text compares character by character.
                    _dr[_fieldName] = Entity.GetProperty(_list[i], _fieldName).ToString();

                }
                _data.Rows.Add(_dr);
            }

            //排序
            DataView _dv = _data.DefaultView;
            _dv.Sort = _sortRules + ",Recno ASC";

            //获取排序后的对象列表
            List<T> _sortList = new List<T>();
            // Rows are read back in view order and each Recno picks the original object, so the
            // result holds the same instances, not copies.
            for (int i = 0; i < _dv.Count; i++) {
                int _idx = int.Parse(_dv[i]["Recno"].ToString());
                _sortList.Add(_list[_idx]);
            }


            if (!_isCreateNewInstance) {
                // i is decremented and incremented on every pass, so it stays 0 and the loop
                // removes the first item until the list is empty. The sorted items are then added
                // back, reordering the caller's list in place.
                for (int i = 0; i < _list.Count; i--, i++) {
                    _list.RemoveAt(0);
                }

                foreach (T _item in _sortList) {
                    _list.Add(_item);
                }

                // With _isCreateNewInstance false, the returned list is the caller's own list
                // object.
                _sortList = _list;
            }

            return _sortList;
        }
        #endregion

        /// <summary>
        /// 设置主列表的子列表
        /// </summary>
        /// <typeparam name="M">主列表类</typeparam>
        /// <typeparam name="N">子列表类</typeparam>
        /// <param name="_primarylist">主列表对象</param>
        /// <param name="_chList">子列表对象</param>
        /// <param name="_propertyName">主列表对象用于保存子列表对象的属性字段</param>
        /// <param name="_primaryLinkName">主列表关系链接字段</param>
        /// <param name="_childLinkName">子列表关系链接字段</param>
        public static void JoinPrimaryChild<M, N>(List<M> _primarylist, List<N> _chList, string _propertyName, string _primaryLinkName, string _childLinkName)
            where M : class, new()
            where N : class, new() {
            // The relation kind is fixed once from the declared type of _propertyName on M. A
            // List-typed property collects every matching child; any other property receives the
            // first matching child.
            bool _isListRelation = Entity.IsList(typeof(M), _propertyName);

            foreach (M _pObj in _primarylist) {
                // An existing child list is kept and appended to; a missing one is created and
                // attached.
                List<N> _list = (Entity.GetProperty(_pObj, _propertyName) as List<N>);
                if (_isListRelation && _list == null) {
                    _list = new List<N>();
                    Entity.SetProperty(_pObj, _propertyName, _list);
                }

                // A single-key join compares the ToString text of the primary and child link
                // values, so 5 and '5' match. Example: an order with Id 7 collects every line
                // whose OrderId reads as '7'.
                if (_primaryLinkName.IndexOf(",") < 0) {//单个字段联合
                    string _primaryValue = Entity.GetProperty(_pObj, _primaryLinkName).ToString();
                    foreach (N _chObj in _chList) {
                        string _childValue = Entity.GetProperty(_chObj, _childLinkName).ToString();
                        if (_primaryValue.Equals(_childValue)) {
                            if (_isListRelation) {
                                _list.Add(_chObj);
                            } else {
                                // For a single-object relation the first match is assigned and the
                                // search for this primary item stops.
                                Entity.SetProperty(_pObj, _propertyName, _chObj);
                                break;
                            }
                        }
                    }
                } else {//多个字段联合
                    string[] _pNames = _primaryLinkName.Split(',');
                    string[] _cNames = _childLinkName.Split(',');
                    // Composite keys pair names by position: 'A,B' on the primary against 'X,Y' on
                    // the child means A=X and B=Y. Unequal name counts throw.
                    if (_pNames.Length != _cNames.Length) {
                        throw new Exception("primary link field and child link field must is same count！");
                    }

                    string[] _pValues = new string[_pNames.Length];
                    for (int i = 0; i < _pNames.Length; i++) {
                        // Primary values are read once per primary item through GetValue<string>,
                        // so a missing value becomes the empty string and matches a missing child
                        // value.
                        _pValues[i] = Entity.GetValue<string>(_pObj, _pNames[i]);
                    }
                    foreach (N _chObj in _chList) {
                        bool _isSame = true;
                        for (int i = 0; i < _cNames.Length; i++) {
                            string _v = Entity.GetValue<string>(_chObj, _cNames[i]);
                            // A child matches only when every key pair is equal.
                            if (!_pValues[i].Equals(_v)) {
                                _isSame = false;
                                break;
                            }
                        }
                        if (_isSame) {
                            if (_isListRelation) {
                                _list.Add(_chObj);
                            } else {
                                Entity.SetProperty(_pObj, _propertyName, _chObj);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将列表对象转行为树行数据集合
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcList">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static List<TreeRowData> ConvertListToTreeRowList<T>(List<T> _srcList, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, bool _isAttachmentSource) where T : class, new() {

            // Forwards with the folder, check, icon and status column names left null, so those
            // TreeRowData members stay unset.
            return Entity.ConvertListToTreeRowList(_srcList, _typeColName, _idColName, _textColName, _parentColName, _tipColName, _idxColName, null, null, null, null, null, _isAttachmentSource);
        }


        /// <summary>
        /// 将列表对象转行为树行数据集合
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcList">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static List<TreeRowData> ConvertListToTreeRowList<T>(List<TreeRowData> _list, List<T> _srcList, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, bool _isAttachmentSource) where T : class, new() {

            // Same as above but appends to the given list; a null list is replaced with a new one
            // by the called overload.
            return Entity.ConvertListToTreeRowList(_list, _srcList, _typeColName, _idColName, _textColName, _parentColName, _tipColName, _idxColName, null, null, null, null, null, _isAttachmentSource);
        }


        /// <summary>
        /// 将列表对象转行为树行数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcData">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static TreeRowData ConvertDataToTreeRow<T>(T _data, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, bool _isAttachmentSource) where T : class, new() {

            // Single-item form with the same five optional columns left null.
            return Entity.ConvertDataToTreeRow(_data, _typeColName, _idColName, _textColName, _parentColName, _tipColName, _idxColName, null, null, null, null, null, _isAttachmentSource);
        }

        /// <summary>
        /// 将列表对象转行为树行数据集合
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcList">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_folderCN">转化后的是否是文件夹</param>
        /// <param name="_checkCN">转化后的是否选中</param>
        /// <param name="_iconExpandedCN">转化后的展开图标</param>
        /// <param name="_iconCollapsedCN">转化后的折叠图标</param>
        /// <param name="_statusCN">转化后的状态</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static List<TreeRowData> ConvertListToTreeRowList<T>(List<T> _srcList, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource) where T : class, new() {
            // Builds one TreeRowData per item, in source order.
            List<TreeRowData> _list = new List<TreeRowData>();
            foreach (T _item in _srcList) {
                TreeRowData _row = Entity.ConvertDataToTreeRow(_item, _typeColName, _idColName, _textColName, _parentColName, _tipColName, _idxColName, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource);
                _list.Add(_row);
            }
            return _list;
        }

        /// <summary>
        /// 将列表对象转行为树行数据集合
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_list">树形列表</param>
        /// <param name="_srcList">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_folderCN">转化后的是否是文件夹</param>
        /// <param name="_checkCN">转化后的是否选中</param>
        /// <param name="_iconExpandedCN">转化后的展开图标</param>
        /// <param name="_iconCollapsedCN">转化后的折叠图标</param>
        /// <param name="_statusCN">转化后的状态</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static List<TreeRowData> ConvertListToTreeRowList<T>(List<TreeRowData> _list, List<T> _srcList, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource) where T : class, new() {
            // Rows are appended after any rows already in _list, and the same list object is
            // returned.
            if (_list == null) {
                _list = new List<TreeRowData>();
            }
            foreach (T _item in _srcList) {
                TreeRowData _row = Entity.ConvertDataToTreeRow(_item, _typeColName, _idColName, _textColName, _parentColName, _tipColName, _idxColName, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource);
                _list.Add(_row);
            }
            return _list;
        }

        /// <summary>
        /// 将列表对象转行为树行数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcData">列表</param>
        /// <param name="_typeColName">转化后的行类型</param>
        /// <param name="_idColName">转化后的标识</param>
        /// <param name="_textColName">转化后的显示</param>
        /// <param name="_parentColName">转化后的上一级标识</param>
        /// <param name="_tipColName">转化后的提示</param>
        /// <param name="_idxColName">转化后的顺序</param>
        /// <param name="_folderCN">转化后的是否是文件夹</param>
        /// <param name="_checkCN">转化后的是否选中</param>
        /// <param name="_iconExpandedCN">转化后的展开图标</param>
        /// <param name="_iconCollapsedCN">转化后的折叠图标</param>
        /// <param name="_statusCN">转化后的状态</param>
        /// <param name="_isAttachmentSource">是否附件数据</param>
        /// <returns>树形列表</returns>
        public static TreeRowData ConvertDataToTreeRow<T>(T _srcData, string _typeColName, string _idColName, string _textColName, string _parentColName, string _tipColName, string _idxColName, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource) where T : class, new() {

            //表转树列表
            TreeRowData _row = new TreeRowData();
            // Every column name is resolved as a public or non-public instance property on the
            // item's runtime type; fields are not read. A null or empty column name skips that
            // member, and a named column with a null value leaves it at its default.
            BindingFlags _bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                          BindingFlags.GetField | BindingFlags.GetProperty;

            PropertyInfo _p;
            Type _t = _srcData.GetType();
            object _pValue = null;

            //类型
            if (!string.IsNullOrEmpty(_typeColName)) {
                _p = _t.GetProperty(_typeColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Type = _pValue.ToString();
                    }
                } else {
                    // The type column alone has a fallback: when no such property exists, the
                    // given name itself becomes the row type, so passing 'folder' tags every row
                    // with that text.
                    _row.Type = _typeColName;
                }
            }

            //标识
            if (!string.IsNullOrEmpty(_idColName)) {
                _p = _t.GetProperty(_idColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Id = _pValue.ToString();
                    }
                }
            }

            //显示
            if (!string.IsNullOrEmpty(_textColName)) {
                _p = _t.GetProperty(_textColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Text = _pValue.ToString();
                    }
                }
            }

            //上一级标识
            if (!string.IsNullOrEmpty(_parentColName)) {
                _p = _t.GetProperty(_parentColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.ParentId = _pValue.ToString();
                    }
                }
            }

            //提示
            if (!string.IsNullOrEmpty(_tipColName)) {
                _p = _t.GetProperty(_tipColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Tip = _pValue.ToString();
                    }
                }
            }

            //顺序
            if (!string.IsNullOrEmpty(_idxColName)) {
                _p = _t.GetProperty(_idxColName, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        string s = _pValue.ToString();
                        if (!string.IsNullOrEmpty(s)) {
                            // The order value is parsed as an int. Empty text leaves Idx at its
                            // default, and non-integer text makes int.Parse throw.
                            _row.Idx = int.Parse(s);
                        }
                    }
                }
            }

            //文件夹标识
            if (!string.IsNullOrEmpty(_folderCN)) {
                _p = _t.GetProperty(_folderCN, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.IsFolder = _pValue.ToString();
                    }
                }
            }

            //选中
            if (!string.IsNullOrEmpty(_checkCN)) {
                _p = _t.GetProperty(_checkCN, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Checked = _pValue.ToString();
                    }
                }
            }

            //展开图标
            if (!string.IsNullOrEmpty(_iconExpandedCN)) {
                _p = _t.GetProperty(_iconExpandedCN, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.IconExpanded = _pValue.ToString();
                    }
                }
            }

            //折叠图标
            if (!string.IsNullOrEmpty(_iconCollapsedCN)) {
                _p = _t.GetProperty(_iconCollapsedCN, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.IconCollapsed = _pValue.ToString();
                    }
                }
            }

            //状态
            if (!string.IsNullOrEmpty(_statusCN)) {
                _p = _t.GetProperty(_statusCN, _bf);
                if (_p != null) {
                    _pValue = _p.GetValue(_srcData, new object[] { });
                    if (_pValue != null) {
                        _row.Status = _pValue.ToString();
                    }
                }
            }

            //空标识
            _p = _t.GetProperty("IsFolder", BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public);
            // A public static IsFolder property, matched case-insensitively, is checked last, so
            // it overrides any value set from _folderCN.
            if (_p != null) {
                _pValue = _p.GetValue(_srcData, new object[] { });
                if (_pValue != null) {
                    _row.IsFolder = _pValue.ToString();
                }
            }

            // When requested, the row keeps a reference to the source item itself.
            if (_isAttachmentSource) {
                _row.Source = _srcData;
            }

            return _row;
        }

        /// <summary>
        /// 将列表对象转化为数据对象
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcData">目标数据对象。目标数据对象不为空时，修改目标对象数据值</param>
        /// <param name="_optionList">列表</param>
        /// <param name="_propertyName">保存数据对象属性名的列表对象字段</param>
        /// <param name="_valueName">保存数据对象值的列表对象字段</param>
        /// <returns>转化后的数据对象</returns>
        public static T ConvertOptionListToData<T>(T _srcData, object _optionList, string _propertyName, string _valueName) where T : class, new() {
            // A null option list returns a fresh T, even when _srcData was supplied.
            if (_optionList == null) {
                return new T();
            }

            // The cast relies on IEnumerable<object> covariance, which holds for sequences of
            // reference types such as lists of class instances.
            IEnumerable<object> _list = _optionList as IEnumerable<object>;

            if (_srcData == null) {
                // A null target is created through Assemble.CreateInstance; otherwise the given
                // object is filled in place.
                _srcData = Assemble.CreateInstance(typeof(T)) as T;
            }

            foreach (object _item in _list) {
                object n = GetValue<object>(_item, _propertyName);
                object v = GetValue<object>(_item, _valueName);

                // Each option item supplies a member name and a value. Example: items with Name
                // 'Qty', Value '3' and Name 'Code', Value 'A1' set Qty to 3 and Code to 'A1' on
                // the target. The writes use SetProperty's conversions, so names may also be
                // dotted paths.
                Entity.SetProperty(_srcData, n.ToString(), v);
            }

            return _srcData;
        }


        /// <summary>
        /// 将列表转化为实例对象列表集合
        /// </summary>
        /// <typeparam name="T">实例类型</typeparam>
        /// <param name="_list">列表</param>
        /// <returns></returns>
        public static List<T> ConvertObjectToList<T>(object _list) where T : class {
            // A null source gives an empty list rather than null.
            if (_list == null) {
                return new List<T>();
            }
            // The source is enumerated through the non-generic IEnumerable, so arrays, lists and
            // other collections are accepted. Each element is cast to T, and an element that is
            // not a T throws InvalidCastException.
            IEnumerable _ieList = _list as IEnumerable;
            List<T> cList = new List<T>();
            // The result is a new list, so adding to or removing from it does not change the
            // source collection; the items themselves are shared.
            foreach (T _item in _ieList) {
                cList.Add(_item);
            }

            return cList;
        }

        /// <summary>
        /// 将实例对象列表集合转换为对象列表
        /// </summary>
        /// <typeparam name="T">实例类型</typeparam>
        /// <param name="_list">列表</param>
        /// <returns></returns>
        public static List<object> ConvertToObjectList<T>(List<T> _list) where T : class {
            // Copies the references into a List<object>; a null list gives an empty one.
            if (_list == null) {
                return new List<object>();
            }

            List<object> _objList = new List<object>();
            foreach (T _item in _list) {
                _objList.Add(_item);
            }

            return _objList;
        }


        /// <summary>
        /// 判断类型的属性是否是列表
        /// </summary>
        /// <param name="_type">类型</param>
        /// <param name="_propertyName">属性名或字段名</param>
        /// <returns></returns>
        public static bool IsList(Type _type, string _propertyName) {
            // Scans the type's public properties for the exact, case-sensitive name, then tests
            // the short name of its declared type.
            PropertyInfo[] _pInfos = _type.GetProperties();
            foreach (PropertyInfo _pInfo in _pInfos) {

                //数据集合的转换
                if (_pInfo.Name.Equals(_propertyName)) {
                    string _dataField = _type.GetProperty(_propertyName).PropertyType.Name;
                    // The test is textual: the type name must start with 'List' and be longer than
                    // five characters. List<T> is named 'List`1' and passes; IList<T> ('IList`1')
                    // and arrays do not.
                    if (_dataField.Length > 5 && _dataField.Substring(0, 4) == "List") {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取类型的列表里项的类型
        /// </summary>
        /// <param name="_listType">类型</param>
        /// <returns></returns>
        public static Type GetListItemType(Type _listType) {
            // Calls GetGenericArguments by name through Assemble.Call on the Type object and takes
            // the first argument, so for List<Order> the result is Order.
            Type[] _types = (Type[])Assemble.Call(_listType, "GetGenericArguments");

            return _types[0];
        }

        /// <summary>
        /// 将列表转换为字典类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static Dictionary<string, T> ConvertListToDictionary<T>(IList _list, string _idPropertyName) where T : class { 
            // Null or empty input gives an empty dictionary.
            if (_list == null || _list.Count == 0) {
                return new Dictionary<string, T>();
            }

            Dictionary<string, T> _dic = new Dictionary<string, T>();
            // A comma after the first character switches to composite keys.
            bool _isMultiKey = _idPropertyName.IndexOf(",") > 0;

            string[] _idPropertyNames = null;

            foreach (T _item in _list) {
                if (!_isMultiKey) {
                    string _id = Entity.GetValue<string>(_item, _idPropertyName);
                    // When two items share a key the first one is kept and later ones are skipped,
                    // so this also removes duplicates by key.
                    if (!_dic.ContainsKey(_id)) {
                        _dic.Add(_id, _item);
                    }
                } else {
                    if (_idPropertyNames == null) {
                        _idPropertyNames = _idPropertyName.Split(m_sp2);
                    }
                    string _ids = "";
                    foreach (string keyName in _idPropertyNames) {
                        string _id = Entity.GetValue<string>(_item, keyName);
                        // Composite key parts are joined with underscores. Example: names
                        // 'Year,Code' with values 2020 and 'A1' build '_2020_A1', and the leading
                        // underscore is removed to give '2020_A1'. Missing parts read as empty
                        // strings, giving keys such as '2020_'.
                        _ids = _ids + "_" + _id;
                    }
                    if (!string.IsNullOrEmpty(_ids)) {
                        _ids = _ids.Substring(1);
                    }
                    if (!_dic.ContainsKey(_ids)) {
                        _dic.Add(_ids, _item);
                    }
                }
            }
            return _dic;
        }
        /// <summary>
        /// 将列表转换为整型键的字典类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static Dictionary<int, T> ConvertListToIntDictionary<T>(IList _list, string _idPropertyName) where T : class {
            if (_list == null || _list.Count == 0) {
                return new Dictionary<int, T>();
            }

            Dictionary<int, T> _dic = new Dictionary<int, T>();


            foreach (T _item in _list) {
                // GetValue<int> turns a missing or empty id into 0, so every such item competes
                // for key 0 and only the first is kept. Non-numeric text makes int.Parse throw.
                int _id = Entity.GetValue<int>(_item, _idPropertyName);
                if (!_dic.ContainsKey(_id)) {
                    _dic.Add(_id, _item);
                }
            }
            return _dic;
        }

        /// <summary>
        /// 将列表转换为长整型键的字典类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static Dictionary<long, T> ConvertListToLongDictionary<T>(IList _list, string _idPropertyName) where T : class {
            if (_list == null || _list.Count == 0) {
                return new Dictionary<long, T>();
            }

            Dictionary<long, T> _dic = new Dictionary<long, T>();


            foreach (T _item in _list) {
                // Same as the int form: missing ids map to 0L and duplicates keep the first item.
                long _id = Entity.GetValue<long>(_item, _idPropertyName);
                if (!_dic.ContainsKey(_id)) {
                    _dic.Add(_id, _item);
                }
            }
            return _dic;
        }


        /// <summary>
        /// 将列表转换为Guid键的字典类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static Dictionary<Guid, T> ConvertListToGuidDictionary<T>(IList _list, string _idPropertyName) where T : class {
            if (_list == null || _list.Count == 0) {
                return new Dictionary<Guid, T>();
            }

            Dictionary<Guid, T> _dic = new Dictionary<Guid, T>();


            foreach (T _item in _list) {
                // Guid has no conversion branch in ConvertValue, so the id member must already
                // hold a Guid for the cast in GetValue to succeed.
                Guid _id = Entity.GetValue<Guid>(_item, _idPropertyName);
                if (!_dic.ContainsKey(_id)) {
                    _dic.Add(_id, _item);
                }
            }
            return _dic;
        }

        /// <summary>
        /// 获取没有重复的数据集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<T> GetDistnctList<T>(IList _list, string _idPropertyName) where T : class {
            // Removes duplicates by key through ConvertListToDictionary, keeping the first item
            // for each key; the items are read back from the dictionary's Values.
            Dictionary<string, T> _dic = ConvertListToDictionary<T>(_list, _idPropertyName);
            List<T> _newList = new List<T>();
            foreach (T _item in _dic.Values) {
                _newList.Add(_item);
            }

            return _newList;
        }
        #region 获取带有修改状态的列表

        /// <summary>
        /// 获取修改后的列表对象
        /// </summary>
        /// <typeparam name="T">列表类型</typeparam>
        /// <param name="_srcList">修改后的列表</param>
        /// <param name="_initList">原始列表</param>
        /// <param name="_idPropertyName">列表唯一标识</param>
        /// <param name="_statusColName">状态保存字段名序（示例：ST_Status）</param>
        /// <param name="_compareHandler">列表项目值比较函数</param>
        /// <param name="_exFields">需要额外比较的字段，使用者自己确认需要检查的范围。如果为空，默认比较所有字段</param>
        /// <param name="_isIncluedDeleted">状态是否全部更改</param>
        /// <returns>修改后的列表</returns>
        public static List<T> GetModifyList<T>(List<T> _srcList, List<T> _initList, string _idPropertyName, string _statusColName, EntityCompareDelegate<T> _compareHandler, string _exFields, bool _isIncluedDeleted) where T : class {
            //列表对象集合
            Dictionary<string, T> _dicOldList = ConvertListToDictionary<T>(_initList, _idPropertyName);
            List<T> _statusList;
            //初始化状态属性
            if (_statusColName.IndexOf(".") > 0) {
                // A dotted status path such as 'State.Status' needs its parent object to exist
                // before SetComplexProperty can write into it. So the first segment is created on
                // every changed item where it is null.
                string _parentName = _statusColName.Substring(0, _statusColName.IndexOf("."));

                //初始化对象
                foreach (T _newObj in _srcList) {
                    object _newPO = Entity.GetProperty(_newObj, _parentName);
                    if (_newPO == null) {

                        // The parent is created from the public property's declared type.
                        _newPO = Assemble.CreateInstance(_newObj.GetType().GetProperty(_parentName).PropertyType);
                        Entity.SetProperty(_newObj, _parentName, _newPO);
                    }
                }
            }

            //插入新增数据到新的列表中
            _statusList = new List<T>();
            // First pass over the changed list: items with no id, or with an id absent from the
            // initial list, are marked 'new' and moved to the result.
            for (int i = 0; i < _srcList.Count; i++) {
                T _newObj = _srcList[i];
                object _id = Entity.GetProperty(_newObj, _idPropertyName);

                //不存在ID的为新增加 或 存在ID但是原始列表中不存在的数据
                if (_id == null || (_id != null && !_dicOldList.ContainsKey(_id.ToString()))) {
                    Entity.SetComplexProperty(_newObj, _statusColName, "new");
                    _statusList.Add(_newObj);

                    // The item is removed from _srcList itself, so the caller's list is shortened
                    // and afterwards holds only items that existed initially. i is stepped back so
                    // the next item, now at this index, is not skipped.
                    _srcList.RemoveAt(i);
                    i--;
                }
            }

            //插入删除数据
            if (_isIncluedDeleted) {
                // Deletion check: the remaining changed items are indexed by id, and every initial
                // item whose id is not among them is marked 'delete'. The status is written on the
                // initial-list object, which is the one added to the result.
                Dictionary<string, T> _dicModiffedList = ConvertListToDictionary<T>(_srcList, _idPropertyName);

                foreach (T _oldObj in _initList) {
                    object _keyObj = Entity.GetProperty(_oldObj, _idPropertyName);
                    if (!_dicModiffedList.ContainsKey(_keyObj.ToString())) {
                        Entity.SetComplexProperty(_oldObj, _statusColName, "delete");
                        _statusList.Add(_oldObj);
                    }
                }
            }

            //更改状态的数据插入新的列表中
            foreach (T _newObj in _srcList) {
                // Every remaining item has a non-null id found in the initial list, since all
                // others were moved out in the first pass.
                string _id = Entity.GetProperty(_newObj, _idPropertyName).ToString();

                if (_dicOldList.ContainsKey(_id)) {
                    T _oldObj = _dicOldList[_id];
                    // The handler receives the initial and changed item plus _exFields and must
                    // return true when the item counts as changed; only then is it marked
                    // 'update'. Unchanged items are left out of the result.
                    if (_compareHandler(_oldObj, _newObj, _exFields)) {
                        Entity.SetComplexProperty(_newObj, _statusColName, "update");
                        _statusList.Add(_newObj);
                    }
                }
            }

            // The result lists new items first, then deleted, then updated. Example with deletions
            // included: initial ids 1,2,3 and changed ids 2,3 (edited),4 give [4 new, 1 delete, 3
            // update] and leave the caller's changed list as 2,3.
            return _statusList;
        }



        /// <summary>
        /// 分离出有修改状态的对象列表
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_srcList">列表</param>
        /// <param name="_modifyStatusPropertyName">修改状态的属性名</param>
        /// <returns>修改后的对象列表</returns>
        public static ModifySplitResult<T> SplitModifyList<T>(List<T> _srcList, string _modifyStatusPropertyName) where T : class {
            // Sorts items into three lists by the text of their status member.
            ModifySplitResult<T> _result = new ModifySplitResult<T>();

            foreach (T _item in _srcList) {
                object v = GetProperty(_item, _modifyStatusPropertyName);

                if (v != null) {
                    // Matching is exact and case-sensitive: 'new', 'add' and 'insert' count as
                    // new. A null status, or any other text including the empty string, leaves the
                    // item out of all three lists.
                    switch (v.ToString()) {
                        case "new":
                        case "add":
                        case "insert":
                            _result.NewList.Add(_item);
                            break;
                        case "update":
                            _result.UpdateList.Add(_item);
                            break;
                        case "delete":
                            _result.DeleteList.Add(_item);
                            break;
                    }
                }
            }

            return _result;
        }
        #endregion


        /// <summary>
        /// 对排序算法后的列表进行重新组号
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_groupPropertyName">分组字段名</param>
        /// <param name="_groupIndexName">分组序列的字段名</param>
        public static void SetListGroupIndex<T>(List<T> _list, string _groupPropertyName, string _groupIndexName) {
            if (_list == null) {
                return;
            }

            // Numbers consecutive runs of equal group values, so the list is expected to be sorted
            // by the group member already.
            int _groupIndex = 0;
            string _preGroupValue = "";
            for (int i = 0; i < _list.Count; i++) {
                T _item = _list[i];
                string _v = GetValue<string>(_item, _groupPropertyName);
                // The counter rises only when the value differs from a non-empty previous value.
                // Example: values A, A, B, B, A get 0, 0, 1, 1, 2. Values '', X, Y get 0, 0, 1,
                // because the change away from an empty value does not count.
                if (!string.IsNullOrEmpty(_preGroupValue) && _preGroupValue != _v) {
                    _groupIndex++;
                }

                // The index is written into _groupIndexName; the next item is compared with the
                // original text held in _preGroupValue.
                SetProperty(_item, _groupIndexName, _groupIndex);
                _preGroupValue = _v;
            }
        }


        /// <summary>
        /// 获取列表的某一列的统计值
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_colName">需要计算的对象属性名</param>
        /// <returns></returns>
        public static decimal GetSumValue<T>(List<T> _list, string _colName) where T : class, new() {
            // Sums every item, with no filter.
            return GetSumValue(_list, _colName, null, null);
        }
        /// <summary>
        /// 获取列表的某一列的统计值
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_colName">需要计算的对象属性名</param>
        /// <param name="_filterColName">用于过滤的对象属性名</param>
        /// <param name="_filterValue">值</param>
        /// <returns></returns>
        public static decimal GetSumValue<T>(List<T> _list, string _colName, string _filterColName, string _filterValue) where T : class, new() {
            // Starts at zero, which is also the result for a null or empty list.
            decimal _re = 0;
            if (_list == null) {
                return _re;
            }
            if (_filterValue == null) {
                _filterValue = "";
            }
            for (int i = 0; i < _list.Count; i++) {
                //数据过滤
                if (!string.IsNullOrEmpty(_filterColName)) {
                    // A filter compares the member's text with _filterValue exactly. A null member
                    // compares as the empty string, so a null or empty _filterValue selects items
                    // where the member is missing or empty.
                    object _oVal = Entity.GetProperty(_list[i], _filterColName);
                    if (_oVal == null) {
                        _oVal = "";
                    }

                    if (_oVal.ToString() != _filterValue) {
                        continue;
                    }
                }

                //累加
                object oVal = Entity.GetProperty(_list[i], _colName);
                if (oVal != null && oVal.ToString() != "") {
                    // Non-empty values are parsed with decimal.Parse in the current culture; null
                    // or empty values add nothing. Example: values '1.5', '' and 2 give 3.5.
                    decimal _val = decimal.Parse(oVal.ToString());
                    _re = _re + _val;
                }
            }


            return _re;
        }

        /// <summary>
        /// 移除列表中的某些值
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_filterColName">用于过滤的对象属性名</param>
        /// <param name="_filterValue">过滤值</param>
        /// <returns></returns>
        public static void Remove<T>(List<T> _list, string _filterColName, string _filterValue) where T : class, new() {
            // A null list does nothing.
            if (_list == null) {
                return;
            }
            if (_filterValue == null) {
                _filterValue = "";
            }
            for (int i = 0; i < _list.Count; i++) {
                // Without a filter column every item matches, so the list is emptied.
                if (!string.IsNullOrEmpty(_filterColName)) {
                    object _oVal = Entity.GetProperty(_list[i], _filterColName);
                    if (_oVal == null) {
                        _oVal = "";
                    }

                    if (_oVal.ToString() != _filterValue) {
                        continue;
                    }
                }

                // Removal happens in place; i is stepped back so the item that moves into this
                // slot is tested next.
                _list.RemoveAt(i);
                i--;
            }
        }


        /// <summary>
        /// 获取列表的主键拼接字符串
        /// </summary>
        /// <param name="_list">ID列表</param>
        /// <returns>拼接字符串</returns>
        public static string GetIDS(List<int> _list, bool _isIncludeSign = false) {
            // Joins ids with commas, each wrapped in single quotes when _isIncludeSign is set: [3,
            // 5] gives 3,5 or '3','5'. An empty list gives the empty string.
            string _re = "";
            foreach (int _item in _list) {
                if (_isIncludeSign) {
                    _re = _re + ",'" + _item.ToString() + "'";
                } else {
                    _re = _re + "," + _item.ToString();
                }
            }
            if (!string.IsNullOrEmpty(_re)) {
                // Each entry was added with a leading comma, which is removed once here.
                _re = _re.Substring(1);
            }

            return _re;
        }
        /// <summary>
        /// 获取列表的主键拼接字符串， 没Linq前使用手段
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_idColName">标识列名</param>
        /// <param name="_isIncludeSign">是否包含引号</param>
        /// <returns>拼接字符串</returns>
        public static string GetIDS<T>(List<T> _list, string _idColName, bool _isIncludeSign = false) where T : class, new() {

            // The two nulls bind to the string-filter overload, since string is a more specific
            // parameter type than object, so no filtering is applied.
            return GetIDS(_list, _idColName, null, null, _isIncludeSign);

        }
        /// <summary>
        /// 获取列表的主键拼接字符串， 没Linq前使用手段
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_idColName">标识列名</param>
        /// <param name="_filterColName">用于过滤的列名</param>
        /// <param name="_filterValue">过滤的值，防止重复数据</param>
        /// <param name="_isIncludeSign">是否包含引号</param>
        /// <returns>拼接字符串</returns>
        public static string GetIDS<T>(List<T> _list, string _idColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) where T : class, new() {
            string _re = "";
            if (_list == null) {
                return _re;
            }

            // Tracks ids already emitted, so each distinct id text appears once, in first-seen
            // order.
            Dictionary<string, bool> _dic = new Dictionary<string, bool>();

            if (_filterValue == null) {
                _filterValue = "";
            }
            for (int i = 0; i < _list.Count; i++) {

                //数据过滤
                if (!string.IsNullOrEmpty(_filterColName)) {
                    object _oVal = Entity.GetProperty(_list[i], _filterColName);
                    if (_oVal == null) {
                        _oVal = "";
                    }

                    if (_oVal.ToString() != _filterValue) {
                        continue;
                    }
                }

                //返回结果
                object _o = Entity.GetProperty(_list[i], _idColName);
                // Null and empty ids are skipped.
                if (_o != null && _o.ToString() != "") {
                    string _k = _o.ToString();

                    //防止重复数据
                    if (!_dic.ContainsKey(_k)) {
                        if (_isIncludeSign) {
                            _re = _re + ",'" + _k + "'";
                        } else {
                            _re = _re + "," + _k;
                        }
                    }
                    _dic[_k] = true;
                }
            }
            if (!string.IsNullOrEmpty(_re)) {
                _re = _re.Substring(1);
            }

            return _re;
        }

        /// <summary>
        /// 获取列表的主键拼接字符串， 没Linq前使用手段
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_list">对象列表</param>
        /// <param name="_idColName">标识列名</param>
        /// <param name="_filterColName">用于過濾的列名</param>
        /// <param name="_filterValue">过滤的值，防止重复数据</param>
        /// <param name="_isIncludeSign">是否包含引号</param>
        /// <returns>拼接字符串</returns>
        public static string GetIDS<T>(List<T> _list, string _idColName, string _filterColName, object _filterValue, bool _isIncludeSign = false) where T : class, new() {
            string _re = "";
            if (_list == null) {
                return _re;
            }

            Dictionary<string, bool> _dic = new Dictionary<string, bool>();

            if (_filterValue == null) {
                _filterValue = "";
            }
            for (int i = 0; i < _list.Count; i++) {

                //数据过滤
                if (!string.IsNullOrEmpty(_filterColName)) {
                    // This overload compares the filter value's ToString text, so passing 5
                    // matches a member whose text is '5'.
                    if (Entity.GetProperty(_list[i], _filterColName).ToString() != _filterValue.ToString()) {
                        continue;
                    }
                }

                //返回结果
                object _o = Entity.GetProperty(_list[i], _idColName);
                if (_o != null && _o.ToString() != "") {
                    string _k = _o.ToString();

                    //防止重复数据
                    if (!_dic.ContainsKey(_k)) {
                        if (_isIncludeSign) {
                            _re = _re + ",'" + _k + "'";
                        } else {
                            _re = _re + "," + _k;
                        }
                    }
                    _dic[_k] = true;
                }
            }
            if (!string.IsNullOrEmpty(_re)) {
                _re = _re.Substring(1);
            }

            return _re;
        }


        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <param name="_list">数据列表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_formartStr">返回结果的格式，这是列名的下一级属性的拼接格式</param> 
        /// <param name="_isIncludeSign">是否包含字符串</param>
        /// <returns></returns>
        public static string GetValueString(object _list, string _colName, string _tailColName = null, bool _isIncludeSign = false) {
            // Forwards with no filter and the default comma separator.
            return GetValueString(_list, _colName, _tailColName, null, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary> 
        /// <param name="_list">数据列表</param>
        /// <param name="_textColName">文字显示的列名</param>
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetValueString(object _list, string _textColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) {
            // Forwards with no tail columns.
            return GetValueString(_list, _textColName, null, _filterColName, _filterValue, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary> 
        /// <param name="_list">数据列表</param>
        /// <param name="_textColName">文字显示的列名</param>
        /// <param name="_tailColName">用于显示尾巴的列名</param>
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetValueString(object _list, string _textColName, string _tailColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) {
            return GetValueString(_list, _textColName, _tailColName, _filterColName, _filterValue, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary> 
        /// <param name="_list">数据列表</param>
        /// <param name="_textColName">文字显示的列名</param>
        /// <param name="_tailColName">用于显示尾巴的列名</param>
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetValueString(object _list, string _textColName, string _tailColName, string _filterColName, string _filterValue, string _spChar, bool _isIncludeSign = false) {
            // A null list returns the empty string; an empty collection passes this check and
            // simply yields no entries.
            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return "";
            }
            StringBuilder _re = new StringBuilder();

            if (_filterValue == null) {
                _filterValue = "";
            }

            string[] _tailColNames = null;
            // The separator defaults to a comma and is used only between main entries; tail values
            // inside parentheses are always joined with commas.
            if (string.IsNullOrEmpty(_spChar)) {
                _spChar = ",";
            }
            if (!string.IsNullOrEmpty(_tailColName)) {
                // Tail column names are comma separated, with empty names dropped.
                _tailColNames = _tailColName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // A DataTable is read through its columns by name; any other source is enumerated as a
            // collection and read with GetProperty.
            if (_list.GetType().Name == "DataTable") {
                DataTable _dt = _list as DataTable;
                foreach (DataRow _item in _dt.Rows) {
                    //数据过滤
                    if (!string.IsNullOrEmpty(_filterColName)) {
                        // Row filtering compares the column text with _filterValue; a DBNull cell
                        // reads as the empty string.
                        if (_item[_filterColName].ToString() != _filterValue.ToString()) {
                            continue;
                        }
                    }
                    string _mtext = _item[_textColName].ToString();
                    if (!string.IsNullOrEmpty(_mtext)) {
                        if (!_isIncludeSign) {
                            // The separator is prepended to every entry and the leading separator
                            // is stripped at the end.
                            _re.Append(_spChar + _mtext.Trim());
                        } else {
                            _re.Append(_spChar + "'" + _mtext.Trim() + "'");
                        }

                        //尾巴数据
                        if (!string.IsNullOrEmpty(_tailColName)) {
                            // Non-empty tail values are trimmed, joined with commas and appended
                            // in parentheses after the entry. Example: text 'Pen' with tail values
                            // 'red' and '' appends 'Pen(red)'. With no non-empty tail value,
                            // nothing follows the text.
                            StringBuilder _tail = new StringBuilder();
                            foreach (string t in _tailColNames) {
                                string _s = _item[t].ToString();
                                if (!string.IsNullOrEmpty(_s)) {
                                    _tail.Append("," + _s.Trim());
                                }

                            }
                            string tStr = _tail.ToString();
                            if (!string.IsNullOrEmpty(tStr)) {
                                _re.AppendFormat("({0})", tStr.Substring(1));
                            }
                        }
                    }


                }

            } else {

                // Non-table sources go through ConvertObjectToList, so any enumerable is accepted.
                List<object> _olist = ConvertObjectToList<object>(_list);
                foreach (object _item in _olist) {
                    //数据过滤
                    if (!string.IsNullOrEmpty(_filterColName)) {
                        object _oVal = Entity.GetProperty(_item, _filterColName);
                        if (_oVal == null) {
                            _oVal = "";
                        }

                        if (_oVal.ToString() != _filterValue) {
                            continue;
                        }
                    }

                    //返回结果
                    object _o = Entity.GetProperty(_item, _textColName);
                    // Items whose text member is missing or empty contribute nothing, including
                    // their tail values.
                    if (_o != null && !string.IsNullOrEmpty(_o.ToString())) {
                        if (!_isIncludeSign) {
                            _re.Append(_spChar + _o.ToString().Trim());
                        } else {
                            _re.Append(_spChar + "'" + _o.ToString().Trim() + "'");
                        }

                        //尾巴数据
                        if (!string.IsNullOrEmpty(_tailColName)) {
                            StringBuilder _tail = new StringBuilder();
                            foreach (string t in _tailColNames) {
                                // Tail values here are read through GetValue<string>, so missing
                                // members become empty and are skipped.
                                string _s = Entity.GetValue<string>(_item, t);
                                if (!string.IsNullOrEmpty(_s)) {
                                    _tail.Append("," + _s.Trim());
                                }

                            }
                            string tStr = _tail.ToString();
                            if (!string.IsNullOrEmpty(tStr)) {
                                _re.AppendFormat("({0})", tStr.Substring(1));
                            }
                        }

                    }
                }
            }

            // Example: texts 'A' and 'B' with separator ';' build ';A;B', and removing the first
            // separator leaves 'A;B'.
            string _rs = _re.ToString();
            if (!string.IsNullOrEmpty(_rs)) {
                // Removes the leading separator added before the first entry.
                _rs = _rs.Substring(_spChar.Length);
            }

            return _rs;
        }


        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <param name="_list">数据列表</param>
        /// <param name="_colName">列名</param>
        /// <param name="_formartStr">返回结果的格式，这是列名的下一级属性的拼接格式</param> 
        /// <param name="_isIncludeSign">是否包含字符串</param>
        /// <returns></returns>
        public static string GetDistinctValueString(object _list, string _colName, string _tailColName = null, bool _isIncludeSign = false) {
            // Forwards with no filter and the default separator.
            return GetDistinctValueString(_list, _colName, _tailColName, null, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <param name="_list">数据列表</param> 
        /// <param name="_textColName">文字显示的列名</param> 
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetDistinctValueString(object _list, string _textColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) {
            return GetDistinctValueString(_list, _textColName, null, _filterColName, _filterValue, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <param name="_list">数据列表</param> 
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetDistinctValueString(object _list, string _textColName, string _tailColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) {
            return GetDistinctValueString(_list, _textColName, _tailColName, _filterColName, _filterValue, null, _isIncludeSign);
        }

        /// <summary>
        /// 获取指定对象的属性或字段的值的组合字符串，字段是对象的列表即可 此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <param name="_list">数据列表</param> 
        /// <param name="_filterColName">用于过滤的对象属性</param>
        /// <param name="_filterValue">过滤的值</param>
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetDistinctValueString(object _list, string _textColName, string _tailColName, string _filterColName, string _filterValue, string _spChar, bool _isIncludeSign = false) {

            // Builds the full joined text first and then removes repeated entries.
            return GetDistinctValueString(GetValueString(_list, _textColName, _tailColName, _filterColName, _filterValue, _spChar, _isIncludeSign));
        }
        /// <summary>
        /// 获取字符串中不重复的结果
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string GetDistinctValueString(string _str) {
            string _re = "";
            if (!string.IsNullOrEmpty(_str)) {
                // Splits on commas whatever separator built the text, and keeps the first
                // occurrence of each piece in order: 'A,B,A,C' becomes 'A,B,C'. Pieces are
                // compared exactly, so ' A' and 'A' both stay.
                string[] _vals = _str.Split(',');
                Dictionary<string, bool> _dic = new Dictionary<string, bool>();
                foreach (string id in _vals) {
                    if (!_dic.ContainsKey(id)) {
                        _re = _re + "," + id;
                        _dic.Add(id, true);
                    }
                }
                _re = _re.Substring(1);
            }

            return _re;
        }

        /// <summary>
        /// 此方法必须配合获取嵌套的方法使用，如：从对象数组中获取属性为X1的对象数据，然后再从该相对象的子数组中属性X2为2013的数据进行比较判断，此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <typeparam name="C"></typeparam>
        /// <typeparam name="N"></typeparam>
        /// <param name="_list"></param>
        /// <param name="_childListName"></param>
        /// <param name="_childFilterName"></param>
        /// <param name="_childFilterValue"></param>
        /// <param name="_nestListName"></param>
        /// <param name="_nestFilterName"></param>
        /// <param name="_nestFilterValue"></param>
        /// <returns></returns>
        public static List<P> GetSourceList<P, C, N>(List<P> _list, string _childListName, string _childFilterName, string _childFilterValue, string _nestListName, string _nestFilterName, string _nestFilterValue)
            where P : class
            where C : class
            where N : class {

            // A null list gives a new empty list.
            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return new List<P>();
            }


            foreach (P _item in _list) {
                // A parent's child member is used only if it is a List<C>; other values are left
                // alone.
                List<C> _clist = GetProperty(_item, _childListName) as List<C>;
                if (_clist != null) {
                    // This call resolves to the two-type overload. It first keeps the children
                    // whose _childFilterName equals _childFilterValue, then filters each kept
                    // child's nest list the same way. The filtered child list is written back onto
                    // the parent, so the parents in _list are changed in place.
                    _clist = GetSourceList<C, N>(_clist, _childFilterName, _childFilterValue, _nestListName, _nestFilterName, _nestFilterValue);
                    SetProperty(_item, _childListName, _clist);
                }
            }

            // Returns the same list object with every parent kept; only their child lists were
            // replaced.
            return _list;
        }

        /// <summary>
        /// 此方法必须配合获取嵌套的方法使用，如：从对象数组中获取属性为X1的对象数据，然后再从该相对象的子数组中属性X2为2013的数据进行比较判断，此方法不推荐使用，建议使用数据表和LINQ方法操作数据
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <typeparam name="C"></typeparam>
        /// <param name="_list"></param>
        /// <param name="_filterName"></param>
        /// <param name="_filterValue"></param>
        /// <param name="_childListName"></param>
        /// <param name="_childFilterName"></param>
        /// <param name="_childFilterValue"></param>
        /// <returns></returns>
        public static List<P> GetSourceList<P, C>(List<P> _list, string _filterName, string _filterValue, string _childListName, string _childFilterName, string _childFilterValue)
            where P : class
            where C : class {

            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return new List<P>();
            }

            // Keeps only parents whose filter member equals the value; a null or empty filter name
            // keeps them all. Each kept parent's child list is then replaced with its filtered
            // version, and these parents are the original objects.
            List<P> _cList = GetChildList(_list, _filterName, _filterValue);
            foreach (P _item in _cList) {
                List<C> _clist = GetProperty(_item, _childListName) as List<C>;
                if (_clist != null) {
                    _clist = GetChildList<C>(_clist, _childFilterName, _childFilterValue, "=");
                    SetProperty(_item, _childListName, _clist);
                }
            }

            return _cList;
        }

        /// <summary>
        /// 从实例对象集合中获取子列表的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childName">子列表属性名字，如果为null或空，表示第一层的对象集合</param>
        public static List<C> GetChildList<P, C>(List<P> _list, string _childName)
            where P : class
            where C : class {
            // No filter: returns every child of every parent, flattened into one list.
            return GetChildList<P, C>(_list, _childName, null, null);
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中符合条件的的所有对象集合
        /// </summary>
        /// <typeparam name="T">实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_filterName">从属性名</param> 
        /// <param name="_filterValue">属性值</param>
        /// <param name="_compareSign">对比符号,支持=,>,>=,<,<=,<>,!= 等操作</param>
        /// <returns></returns>
        public static List<T> GetChildList<T>(List<T> _list, string _filterName, string _filterValue, string _compareSign = "=") {
            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return new List<T>();
            }

            // A null or empty filter name returns the input list object itself, not a copy.
            if (string.IsNullOrEmpty(_filterName)) {
                return _list;
            }

            List<T> _cList = new List<T>();
            if (_filterValue == null) {
                _filterValue = "";
            }


            foreach (T _item in _list) {
                // The filter member is read with GetComplexProperty, so it may be a dotted path or
                // a bracketed list filter; null compares as the empty string.
                object _o = Entity.GetComplexProperty(_item, _filterName);
                if (_o == null) { _o = ""; }

                // Equality uses exact text. Ordering signs compare the ToString text with
                // string.CompareTo, which is textual and culture-sensitive, so '10' counts as less
                // than '9'. An unknown sign matches nothing and gives an empty list.
                switch (_compareSign) {
                    case "":
                    case "==":
                    case "=":
                        if (_o.ToString() == _filterValue.ToString()) {
                            _cList.Add(_item);
                        }
                        break;
                    case "!=":
                    case "<>":
                        if (_o.ToString() != _filterValue.ToString()) {
                            _cList.Add(_item);
                        }
                        break;
                    case ">":
                        if (_o.ToString().CompareTo(_filterValue.ToString()) > 0) {
                            _cList.Add(_item);
                        }
                        break;
                    case ">=":
                        if (_o.ToString().CompareTo(_filterValue.ToString()) >= 0) {
                            _cList.Add(_item);
                        }
                        break;
                    case "<":
                        if (_o.ToString().CompareTo(_filterValue.ToString()) < 0) {
                            _cList.Add(_item);
                        }
                        break;
                    case "<=":
                        if (_o.ToString().CompareTo(_filterValue.ToString()) <= 0) {
                            _cList.Add(_item);
                        }
                        break;
                }
            }
            return _cList;
        }
        /// <summary>
        /// 从实例对象集合中获取子列表中符合条件的的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childName">子列表属性名字，如果为null或空，表示第一层的对象集合，单值时获取对象属性</param>
        /// <param name="_childFilterName">从属性名</param> 
        /// <param name="_childFilterValue">属性值</param> 
        public static List<C> GetChildList<P, C>(List<P> _list, string _childName, string _childFilterName, string _childFilterValue)
            where P : class
            where C : class {
            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return new List<C>();
            }

            List<C> _cList = new List<C>();
            foreach (P _item in _list) {
                // The child is read with GetComplexProperty, so _childName may be a path or a list
                // filter.
                object v = GetComplexProperty(_item, _childName);



                // List children are filtered by equality and flattened into the result; a null
                // filter name keeps them all.
                if (v is List<C>) {
                    List<C> _cs = GetChildList<C>(v as List<C>, _childFilterName, _childFilterValue, "=");
                    if (_cs != null) {
                        foreach (C _c in _cs) {
                            _cList.Add(_c);
                        }
                    }

                } else if (v != null) {
                    // A single non-list value is added as one entry; a value that is not a C is
                    // added as null.
                    _cList.Add(v as C);
                }
            }

            return _cList;
        }

        /// <summary>
        /// 获取子列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_data"></param>
        /// <param name="_childListName"></param>
        /// <param name="_comparePropertyName"></param>
        /// <param name="_compareValue"></param>
        /// <param name="_isCreateWhenEmpty"></param>
        /// <returns></returns>
        public static T GetChildList<T>(object _data, string _childListName, string _comparePropertyName, string _compareValue, bool _isCreateWhenEmpty = true)
            where T : class, new() {
            // Finds a child item by one member's text, creating the list and the item when
            // missing. A null list member is replaced with a new List<T> and attached through
            // SetProperty.
            object v = GetProperty(_data, _childListName);
            if (v == null) {
                v = new List<T>();
                SetProperty(_data, _childListName, v);
            }

            List<T> _list = v as List<T>;

            T _childItem = null;
            foreach (T i in _list) {
                object _propertyValue = GetProperty(i, _comparePropertyName);

                // The first item whose member text equals _compareValue is returned; items with a
                // null member do not match.
                if (_propertyValue != null && _propertyValue.ToString() == _compareValue.ToString()) {
                    _childItem = i;
                    break;
                }
            }

            if (_childItem == null && _isCreateWhenEmpty) {
                // With _isCreateWhenEmpty, a new T with its compare member set to _compareValue is
                // appended, so the next lookup with the same value finds it. Example: looking up
                // Code 'A1' in an empty list creates one item with Code 'A1', adds it and returns
                // it.
                _childItem = new T();
                Entity.SetProperty(_childItem, _comparePropertyName, _compareValue);

                _list.Add(_childItem);
            }

            return _childItem;
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_childFilterName">子列表属性名字，用于过滤用的属性名称</param>
        /// <param name="_childFilterValue">子列表属性名字，用于过滤用的属性值（等于）</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        public static List<C> GetChildList<P, C, N>(List<P> _list, string _childListName, string _childFilterName, string _childFilterValue, string _nestListName, string _nestFilterName, string _nestFilterValue)
            where P : class
            where C : class
            where N : class {
            if (_list == null || string.IsNullOrEmpty(_list.ToString())) {
                return new List<C>();
            }

            // Collects and filters the children first, then replaces that list with the result of
            // Serial.Copy cast to List<C>; the nest lists below are filtered on those items.
            List<C> _cList = GetChildList<P, C>(_list, _childListName, _childFilterName, _childFilterValue);

            _cList = Serial.Copy(_cList) as List<C>;

            //循环获取列表下面的属性的指定的对象集合
            foreach (C _item in _cList) {
                List<N> _clist = GetProperty(_item, _nestListName) as List<N>;
                if (_clist != null) {
                    // Each child's nest list is replaced by its filtered version.
                    _clist = GetChildList<N>(_clist, _nestFilterName, _nestFilterValue, "=");
                    SetProperty(_item, _nestListName, _clist);
                }
            }

            return _cList;
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        public static List<N> CopyNestChildList<P, C, N>(List<P> _list, string _childListName, string _nestListName)
            where P : class
            where C : class
            where N : class {

            // Copy variant with no filters: every grandchild of every child.
            return GetNestChildList<P, C, N>(_list, _childListName, null, null, _nestListName, null, null, true);
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_childFilterName">子列表属性名字，用于过滤用的属性名称</param>
        /// <param name="_childFilterValue">子列表属性名字，用于过滤用的属性值（等于）</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        public static List<N> CopyNestChildList<P, C, N>(List<P> _list, string _childListName, string _childFilterName, string _childFilterValue, string _nestListName, string _nestFilterName, string _nestFilterValue)
            where P : class
            where C : class
            where N : class {
            return GetNestChildList<P, C, N>(_list, _childListName, _childFilterName, _childFilterValue, _nestListName, _nestFilterName, _nestFilterValue, true);
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        public static List<N> GetNestChildList<P, C, N>(List<P> _list, string _childListName, string _nestListName)
            where P : class
            where C : class
            where N : class {

            // Non-copy variant with no filters.
            return GetNestChildList<P, C, N>(_list, _childListName, null, null, _nestListName, null, null, false);
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_childFilterName">子列表属性名字，用于过滤用的属性名称</param>
        /// <param name="_childFilterValue">子列表属性名字，用于过滤用的属性值（等于）</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        public static List<N> GetNestChildList<P, C, N>(List<P> _list, string _childListName, string _childFilterName, string _childFilterValue, string _nestListName, string _nestFilterName, string _nestFilterValue)
            where P : class
            where C : class
            where N : class {
            return GetNestChildList<P, C, N>(_list, _childListName, _childFilterName, _childFilterValue, _nestListName, _nestFilterName, _nestFilterValue, false);
        }

        /// <summary>
        /// 从实例对象集合中获取子列表中的子对象的所有对象集合
        /// </summary>
        /// <typeparam name="P">实例对象类型</typeparam>
        /// <typeparam name="C">子实例对象类型</typeparam>
        /// <typeparam name="N">孙实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_childListName">子列表属性名字，不为空，表示子列的名称</param>
        /// <param name="_childFilterName">子列表属性名字，用于过滤用的属性名称</param>
        /// <param name="_childFilterValue">子列表属性名字，用于过滤用的属性值（等于）</param>
        /// <param name="_nestListName">孙子列表属性名字，不为空,孙列表属性名称</param>
        /// <param name="_isCopy">是否拷贝对象数据功能，如果直接返回对象，可能会导致数据修改后的影响，复制使用时，会断开原始父列表和子列表话关系</param>
        public static List<N> GetNestChildList<P, C, N>(List<P> _list, string _childListName, string _childFilterName,
            string _childFilterValue, string _nestListName, string _nestFilterName, string _nestFilterValue, bool _isCopy = false) where P : class where C : class where N : class {
            // Flattens grandchildren: children of all parents are collected and filtered first,
            // then each child's nest member is filtered and appended.
            List<N> re = new List<N>();
            List<C> cList = GetChildList<P, C>(_list, _childListName, _childFilterName, _childFilterValue);

            //分离原始数据，断开和原始类型的关系，一般用于保存对象时产生效应
            if (_isCopy) {
                // With _isCopy the children list is replaced by Serial.Copy's result before the
                // grandchildren are read, so the returned items come from that result.
                cList = Serial.Copy(cList) as List<C>;
            }

            if (cList == null) {
                return re;
            }

            //循环获取列表下面的属性的指定的对象集合
            foreach (C _c in cList) {
                // A List<N> nest member is filtered by equality and flattened into the result.
                object v = GetProperty(_c, _nestListName);

                if (v is List<N>) {
                    List<N> _cs = v as List<N>;
                    if (_cs != null) {
                        _cs = GetChildList<N>(_cs, _nestFilterName, _nestFilterValue, "=");
                        foreach (N _n in _cs) {
                            re.Add(_n);
                        }
                    }

                } else if (v != null) {
                    // A single non-list nest value is appended as one item, becoming null when it
                    // is not an N.
                    re.Add(v as N);
                }
            }

            return re;
        }

        /// <summary>
        /// 从实例对象集合中获取符合指定条件的对象
        /// </summary>
        /// <typeparam name="T">实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_filterName">从属性名</param> 
        /// <param name="_filterValue">属性值</param>
        /// <param name="_compareSign">对比符号,支持=,>,>=,<,<=,<>,!= 等操作</param>
        /// <returns></returns>
        public static T GetChildObject<T>(List<T> _list, string _filterName, string _filterValue, string _compareSign = "=") where T : class {
            // Returns the first item passing the filter, or null when none does.
            List<T> cList = GetChildList<T>(_list, _filterName, _filterValue, _compareSign);
            if (cList.Count == 0) {
                return default(T);
            }

            return cList[0];
        }

        /// <summary>
        /// 从实例对象集合中获取符合指定条件的对象
        /// </summary>
        /// <typeparam name="R">返回对象类型</typeparam>
        /// <typeparam name="T">实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_filterName">从属性名</param> 
        /// <param name="_filterValue">属性值</param> 
        public static R GetChildObject<R, T>(List<T> _list, string _filterName, string _filterValue)
            where R : class
            where T : class {
            List<T> cList = GetChildList<T>(_list, _filterName, _filterValue, "=");
            if (cList.Count == 0) {
                return default(R);
            }

            // The first match is cast with 'as', so an item that is not an R comes back as null.
            return cList[0] as R;
        }

        /// <summary>
        /// 从实例对象集合中获取符合指定条件的对象索引
        /// </summary>
        /// <typeparam name="T">实例对象类型</typeparam>
        /// <param name="_list">实例对象集合</param>
        /// <param name="_filterName">从属性名</param> 
        /// <param name="_filterValue">属性值</param> 
        /// <returns></returns>
        public static int GetChildIndex<T>(List<T> _list, string _filterName, string _filterValue) where T : class {
            if (_list == null) {
                return -1;
            }
            for (int i = 0; i < _list.Count; i++) {
                // Compares each item's member text exactly, with a missing member reading as the
                // empty string. Returns the first matching index, or -1 for a null list or no
                // match.
                if (Entity.GetValue<string>(_list[i], _filterName).Equals(_filterValue)) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 获取返回对象集合中最后一个对象
        /// </summary> 
        public static object GetLastItem(object _list) {
            // Enumerates to the end, keeping the last element; an empty or non-enumerable input
            // gives null.
            IEnumerable _ieList = _list as IEnumerable;
            if (_ieList == null) {
                return null;
            }

            object _last = null;
            foreach (object _current in _ieList) {
                _last = _current;
            }

            return _last;
        }

        /// <summary>
        /// 获取返回对象集合中最后一个对象
        /// </summary> 
        public static object GetLastItem(object _parent, string _chListName) {
            // Reads the parent's list member and returns its last item, or null when the member is
            // missing.
            return GetLastItem(Entity.GetProperty(_parent, _chListName) as IEnumerable);
        }


        /// <summary>
        /// 获取新子对象的ID
        /// </summary>
        /// <typeparam name="C">子对象类型</typeparam> 
        /// <param name="_object">父对象</param>
        /// <param name="_idName">父对象ID属性名</param> 
        /// <param name="_chList">子对象集合</param> 
        /// <param name="_childIdName">子对象ID属性名</param> 
        /// <param name="_isIncludeSign">是否包含单引号</param>
        /// <returns></returns>
        public static string GetChildIds<C>(object _object, string _idName, List<C> _chList, string _childIdName, bool _isIncludeSign = false)
            where C : class, new() {
            string _childIds = "";
            if (_object != null) {
                // With a parent object, its own id is returned.
                _childIds = Entity.GetValue<string>(_object, _idName);
                if (_isIncludeSign && !string.IsNullOrEmpty(_childIds)) {
                    _childIds = "'" + _childIds + "'";
                }
            } else {
                // Without a parent, the children's ids are joined with commas through GetIDS, with
                // duplicates removed and quotes added on request.
                _childIds = Entity.GetIDS(_chList, _childIdName, _isIncludeSign);
            }

            return _childIds;
        }
        #endregion
        #region compare data func

        /// <summary>
        /// 比较两个数据是否相同——搜索全部数据能含扩展字段
        /// （!（profile中相同属性值相等 &&  对象中所有具有profile属性的属性值相等 ）） 注：_initData是以_srcData为基础进行属性的值比较
        /// </summary>
        /// <param name="_initData">被作为比较出处的对象，数值和属性允许为空</param>
        /// <param name="_srcData">被检查或确认是否被修改过的对象, 数值和属性允许为空 </param>
        /// <param name="_exFields">额外需要比较的字段，各字段用逗号，分隔。如果此参数为空，则比较全部属性相等</param>
        /// <returns></returns>
        public static bool CompareObjectValue(object _initData, object _srcData, string _exFields = null) {
            // True when no compared property differs; _exFields names properties to skip. A null
            // on either side counts as unchanged, so CompareObjectValue(null, x) is true.
            return !GetObjectModifyStatus(_initData, _srcData, _exFields);
        }

        /// <summary>
        /// 比较两个列表是否相同——搜索全部数据能含扩展字段
        /// （!（profile中相同属性值相等 &&  对象中所有具有profile属性的属性值相等 ）） 注：_initData是以_srcData为基础进行属性的值比较
        /// </summary>
        /// <param name="_initData">被作为比较出处的对象，数值和属性允许为空</param>
        /// <param name="_srcData">被检查或确认是否被修改过的对象, 数值和属性允许为空 </param>
        /// <param name="_exFields">额外需要比较的字段，各字段用逗号，分隔。如果此参数为空，则比较全部属性相等</param>
        /// <returns></returns>
        public static bool CompareListValue(object _initData, object _srcData, string _exFields = null) {
            // Two nulls are equal; exactly one null is unequal.
            if (_initData == null || _srcData == null) {
                if (_initData == null && _srcData == null) {
                    return true;
                } else if (_initData != null || _srcData != null) {
                    return false;
                }
            }

            List<object> o1 = ConvertObjectToList<object>(_initData);
            List<object> o2 = ConvertObjectToList<object>(_srcData);

            // Lists of different length differ. Otherwise items are compared pairwise by position,
            // so the same items in another order count as different.
            if (o1.Count != o2.Count) {
                return false;
            }

            for (int i = 0; i < o1.Count; i++) {
                if (!CompareObjectValue(o1[i], o2[i], _exFields)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 比较两个数据是否相同——只搜索profile中所属数据
        /// （!（profile中相同属性值相等 &&  对象中所有具有profile属性的属性值相等 ）） 注：_initData是以_srcData为基础进行属性的值比较
        /// </summary>
        /// <param name="_initData">被作为比较出处的对象，数值和属性允许为空</param>
        /// <param name="_srcData">被检查或确认是否被修改过的对象, 数值和属性允许为空 </param>
        /// <param name="_fields">指定仅仅须需要比较的字段，各字段用逗号，分隔。如果此参数为空，则比较全部属性相等</param>
        /// <returns></returns>
        public static bool CompareObjectValueByFields(object _initData, object _srcData, string _fields = null) {
            // Here _fields names the only properties compared; an empty list compares nothing and
            // so returns true.
            return !GetObjectModifyStatus(_initData, _srcData, _fields, false);
        }

        /// <summary>
        /// 比较两个列表是否相同——只搜索profile中所属数据
        /// （!（profile中相同属性值相等 &&  对象中所有具有profile属性的属性值相等 ）） 注：_initData是以_srcData为基础进行属性的值比较
        /// </summary>
        /// <param name="_initData">被作为比较出处的对象，数值和属性允许为空</param>
        /// <param name="_srcData">被检查或确认是否被修改过的对象, 数值和属性允许为空 </param>
        /// <param name="_fields">指定仅仅须需要比较的字段，各字段用逗号，分隔。如果此参数为空，则比较全部属性相等</param>
        /// <returns></returns>
        public static bool CompareListValueByFields(object _initData, object _srcData, string _fields = null) {
            // Same null, length and positional rules as CompareListValue, but each pair is
            // compared only on the named fields.
            if (_initData == null || _srcData == null) {
                if (_initData == null && _srcData == null) {
                    return true;
                } else if (_initData != null || _srcData != null) {
                    return false;
                }
            }

            List<object> o1 = ConvertObjectToList<object>(_initData);
            List<object> o2 = ConvertObjectToList<object>(_srcData);

            if (o1.Count != o2.Count) {
                return false;
            }

            for (int i = 0; i < o1.Count; i++) {
                if (!CompareObjectValueByFields(o1[i], o2[i], _fields)) {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 创建集合汇总的实体对象
        /// </summary>
        /// <param name="_source">数据资源</param>
        /// <param name="_textPropertyName">文本属性</param>
        /// <param name="_valuePropertyName">值属性</param>
        public static SummaryEntityData CreateListSummaryEntity(object _source, string _textPropertyName, string _valuePropertyName) {
            // Forwards with no prefix or tail.
            return CreateListSummaryEntity(_source, _textPropertyName, _valuePropertyName, null, null, null, null);
        }

        /// <summary>
        /// 创建集合汇总的实体对象
        /// </summary>
        /// <param name="_source">数据资源</param>
        /// <param name="_textPropertyName">文本属性</param>
        /// <param name="_valuePropertyName">值属性</param>
        public static SummaryEntityData CreateListSummaryEntity(object _source, string _textPropertyName, string _valuePropertyName, string _prefixFormat, string _prefixProperyName, string _tailFormat, string _tailPropertyName) {
            // Builds two comma-joined strings, Text from the text member and Value from the value
            // member, skipping empty entries. The source must be non-null. A DataTable is read by
            // column, and any other source is enumerated.
            bool _isTable = _source.GetType().Name == "DataTable";
            StringBuilder _textBuilder = new StringBuilder();
            StringBuilder _valueBuilder = new StringBuilder();
            if (_isTable) {
                DataTable _data = _source as DataTable;
                foreach (DataRow _item in _data.Rows) {
                    string _t = _item[_textPropertyName].ToString();
                    string _v = _item[_valuePropertyName].ToString();
                    //前缀
                    string _prefix = !string.IsNullOrEmpty(_prefixProperyName) && _data.Columns.Contains(_prefixProperyName) ? _item[_prefixProperyName].ToString() : "";
                    // A prefix or tail format is applied with string.Format even when the prefix
                    // value is empty: format '[{0}] ' with no prefix column gives '[] '.
                    if (!string.IsNullOrEmpty(_prefixFormat)) {
                        _prefix = string.Format(_prefixFormat, _prefix);
                    }
                    //后缀
                    string _tail = !string.IsNullOrEmpty(_tailPropertyName) && _data.Columns.Contains(_tailPropertyName) ? _item[_tailPropertyName].ToString() : "";
                    if (!string.IsNullOrEmpty(_tailFormat)) {
                        _tail = string.Format(_tailFormat, _tail);
                    }

                    // Example: rows with texts 'Pen' and 'Ink', values 1 and 2, prefix format
                    // '{0}-' and prefix values 'A' and 'B' give Text 'A-Pen,B-Ink' and Value
                    // '1,2'. In this table branch the prefix and tail are not added to Value.
                    if (!string.IsNullOrEmpty(_t)) {
                        _textBuilder.Append("," + _prefix + _t + _tail);
                    }
                    if (!string.IsNullOrEmpty(_v)) {
                        _valueBuilder.Append("," + _v);
                    }

                }
            } else {
                List<object> _list = ConvertObjectToList<object>(_source);
                foreach (object _item in _list) {
                    object _t = GetProperty(_item, _textPropertyName);
                    object _v = GetProperty(_item, _valuePropertyName);
                    //前缀
                    string _prefix = !string.IsNullOrEmpty(_prefixProperyName) ? GetProperty<string>(_item, _prefixProperyName) : "";
                    if (!string.IsNullOrEmpty(_prefixFormat)) {
                        _prefix = string.Format(_prefixFormat, _prefix);
                    }
                    //后缀
                    string _tail = !string.IsNullOrEmpty(_tailPropertyName) ? GetProperty<string>(_item, _tailPropertyName) : "";
                    if (!string.IsNullOrEmpty(_tailFormat)) {
                        _tail = string.Format(_tailFormat, _tail);
                    }
                    if (_t != null && !string.IsNullOrEmpty(_t.ToString())) {
                        _textBuilder.Append("," + _prefix + _t.ToString() + _tail);
                    }
                    if (_v != null && !string.IsNullOrEmpty(_v.ToString())) {
                        // For non-table sources the prefix and tail also wrap each value, so the
                        // same example gives Value 'A-1,B-2'.
                        _valueBuilder.Append("," + _prefix + _v.ToString() + _tail);
                    }

                }
            }
            string _text = _textBuilder.ToString();
            if (!string.IsNullOrEmpty(_text)) {
                // The leading comma of each builder is removed.
                _text = _text.Substring(1);
            }
            string _value = _valueBuilder.ToString();
            if (!string.IsNullOrEmpty(_value)) {
                _value = _value.Substring(1);
            }

            return new SummaryEntityData() {
                Text = _text,
                Value = _value,
                Source = _source
            };
        }



        /// <summary>
        /// 将主列表所有子列表的数据放置在一个集合中
        /// </summary>
        /// <typeparam name="P">父类型</typeparam>
        /// <typeparam name="C">子类型</typeparam>
        /// <param name="_list">数据集合</param>
        /// <param name="_childListName">子集合名</param>
        /// <returns></returns>
        public static List<C> MergeChildList<P, C>(List<P> _list, string _childListName)
            where P : class
            where C : class {
            // A null list gives an empty result.
            List<C> _result = new List<C>();
            if (_list == null) {
                return _result;
            }

            foreach (P _item in _list) {
                object v = GetComplexProperty(_item, _childListName);



                // List children are appended in order; the result holds the same child objects.
                if (v is List<C>) {
                    List<C> _cs = v as List<C>;
                    foreach (C _c in _cs) {
                        _result.Add(_c);
                    }
                } else if (v != null) {
                    // Other non-null values are appended as single items; a parent without
                    // children adds nothing.
                    C _c = v as C;
                    _result.Add(_c);
                }
            }

            return _result;
        }

        /// <summary>
        /// 将主列表所有子列表的数据放置在一个主对象集合中
        /// </summary>
        /// <typeparam name="P">父类型</typeparam>
        /// <typeparam name="C">子类型</typeparam>
        /// <param name="_data">父数据对象</param>
        /// <param name="_list">数据集合</param>
        /// <param name="_childListName">子集合名</param>
        /// <returns></returns>
        public static List<C> MergeChildList<P, C>(P _data, List<P> _list, string _childListName)
            where P : class
            where C : class {
            // Starts from the parent's own child list when it has one, so the children of _list
            // are appended to that existing list object, which is returned.
            List<C> _result = null;

            if (_data != null) {
                _result = GetComplexProperty(_data, _childListName) as List<C>;
            }
            if (_result == null) {
                _result = new List<C>();
            }

            if (_list != null) {
                foreach (P _item in _list) {
                    object v = GetComplexProperty(_item, _childListName);



                    if (v is List<C>) {
                        List<C> _cs = v as List<C>;
                        foreach (C _c in _cs) {
                            _result.Add(_c);
                        }
                    } else {
                        // Unlike the other overload, a null child value is not skipped: it is
                        // added as a null entry, as is a value that is not a C.
                        C _c = v as C;
                        _result.Add(_c);
                    }
                }
            }


            return _result;
        }


        /// <summary>
        /// 获取列表数量
        /// </summary>
        /// <param name="_list">列表数据</param>
        public static int GetListCount(object _list) {
            if (_list == null) {
                return 0;
            }

            // DataTable sources count their rows; any other source is enumerated and counted.
            if (_list.GetType().Name == "DataTable") {
                return ((DataTable)_list).Rows.Count;
            }

            List<object> _result = ConvertObjectToList<object>(_list);
            if (_result != null) {
                return _result.Count;
            }

            return 0;
        }

        public static int GetChildCount<P, C>(List<P> _list, string _propertyName)
             where P : class
            where C : class {
            // Counts children across parents: a List<C> member adds its Count, any other non-null
            // member adds one, and null adds nothing.
            int _result = 0;
            foreach (P _item in _list) {
                object v = Entity.GetProperty(_item, _propertyName);



                if (v != null) {
                    if (v is List<C>) {
                        List<C> _cs = v as List<C>;
                        _result = _result + _cs.Count;
                    } else {
                        _result = _result + 1;
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// 获取字典数据值
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_dic">字典数据</param>
        /// <param name="_key">字典键</param>
        /// <returns>字典的数据值</returns>
        public static T GetDictionaryData<T>(object _dic, string _key) where T:class {
            // Handles Dictionary<string, T> and Dictionary<int, T> only; any other dictionary, an
            // empty key or a missing key gives null.
            if (_dic is Dictionary<string, T>) {
                Dictionary<string, T> _sDic = _dic as Dictionary<string, T>;
                if (_sDic == null) {
                    return default(T);
                }
                if (!string.IsNullOrEmpty(_key) && _sDic.ContainsKey(_key)) {
                    return _sDic[_key];
                }
            } else if (_dic is Dictionary<int, T>) {
                Dictionary<int, T> _iDic = _dic as Dictionary<int, T>;
                if (_iDic == null) {
                    return default(T);
                }
                // For int-keyed dictionaries the key text is parsed with int.Parse, so a
                // non-numeric key throws.
                if (!string.IsNullOrEmpty(_key) && _iDic.ContainsKey(int.Parse(_key))) {
                    return _iDic[int.Parse(_key)];
                }
            }
            return default(T);
        }

        /// <summary>
        /// 获取字典数据值
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="_dic">字典数据</param>
        /// <param name="_key">字典键</param>
        /// <returns>字典的数据值</returns>
        public static T GetDictionaryData<T>(object _dic, int _key) where T : class {
            // Converts the int to text so the lookup works for both dictionary kinds.
            return GetDictionaryData<T>(_dic, _key.ToString());
        }

        #region 私有方法

        /// <summary>
        /// 是否顶子列表过滤方法
        /// </summary>
        /// <param name="_propertyName"></param>
        /// <returns></returns>
        public static bool IsIncludeListChildItemFilter(string _propertyName) {
            // Requires '[', ']', '.' and '=' each to appear after the first character.
            // 'Items[Code='A'].Name' passes. '[Code=A].Name' fails because '[' is at index 0, and
            // 'Items[Code=A]' fails because it has no dot.
            if (_propertyName.IndexOf("[") <= 0
                || _propertyName.IndexOf("]") <= 0
                || _propertyName.IndexOf(".") <= 0
                || _propertyName.IndexOf("=") <= 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取最小值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_list"></param>
        /// <param name="_propertyName"></param>
        /// <returns></returns>
        public long GetMinValue<T>(List<T> _list, string _propertyName) where T : class {

            // Starts from a large initial value and returns it unchanged when no item has a
            // non-empty value; values are parsed with long.Parse.
            long _re = 999999999999999999;
            foreach (T _item in _list) {
                string s = GetValue<string>(_item, _propertyName);
                if (!string.IsNullOrEmpty(s) && long.Parse(s) < _re) {
                    _re = long.Parse(s);
                }
            }

            return _re;
        }

        /// <summary>
        /// 从数组对象中获取指定长度的字符集合返回指定的属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_list"></param>
        /// <param name="_pathIds"></param>
        /// <param name="_primaryPropertyName">主属性名称</param>
        /// <param name="_comparePropertyName"></param>
        /// <param name="_compareValue"></param>
        /// <param name="_emptyValue">_compareValue=NotNull指定的非空串</param>
        /// <returns></returns>
        public static T GetObjectFromPath<T>(List<T> _list, string _pathIds, string _primaryPropertyName, string _comparePropertyName, string _compareValue, string _emptyValue)
            where T : class {
            // Indexes the list by the primary member's text; Dictionary.Add throws when two items
            // share a primary value.
            Dictionary<string, T> _dic = new Dictionary<string, T>();

            foreach (T _item in _list) {
                string _k = GetValue<string>(_item, _primaryPropertyName);
                _dic.Add(_k, _item);
            }

            if (_compareValue == null) {
                _compareValue = "";
            }

            // The comma-separated path ids are checked in the order given, and the first id whose
            // item passes the test is returned; ids not in the list are skipped.
            string[] _ids = _pathIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string _id in _ids) {
                if (_dic.ContainsKey(_id)) {
                    string v = GetValue<string>(_dic[_id], _comparePropertyName);
                    // The literal 'NotNull' switches to a presence test: the item matches when its
                    // compare member is non-empty and differs from _emptyValue. Otherwise the
                    // member text must equal _compareValue, with a null _compareValue meaning the
                    // empty string.
                    if (_compareValue == "NotNull") {
                        if (!string.IsNullOrEmpty(v) && v != _emptyValue) {
                            return _dic[_id];
                        }
                    } else if (v == _compareValue) {
                        return _dic[_id];
                    }
                }
            }

            return default(T);
        }

        public static int MoveListItem<T>(List<T> _list, int _idx, string _action) where T : class {
            // Moving up from the first slot or down from the last returns -1 and leaves the list
            // unchanged. Any action text other than 'up' moves down.
            if ((_idx == 0 && _action == "up") || (_idx == _list.Count - 1 && _action == "down")) {
                return -1;
            }
            T _tItem = _list[_idx];
            _list.RemoveAt(_idx);

            int _re = 0;
            // The item is removed and reinserted one slot away, and the new index is returned.
            // Example: in A,B,C moving index 2 up gives A,C,B and returns 1.
            if (_action == "up") {
                _re = _idx - 1;
                _list.Insert(_idx - 1, _tItem);
            } else {
                _re = _idx + 1;
                _list.Insert(_idx + 1, _tItem);
            }

            return _re;
        }

        /// <summary>
        /// 获取对象是否被修改
        /// </summary>
        /// <param name="_initData">原始对象</param>
        /// <param name="_srcData">被检查的对象</param>
        /// <param name="_fields">字段列表，各字段用逗号分隔</param>
        /// <param name="_isExFields">为true时_fields为排除比较的字段，为false时_fields为仅比较的字段</param>
        /// <returns>有修改时返回true</returns>
        private static bool GetObjectModifyStatus(object _initData, object _srcData, string _fields, bool _isExFields = true) {
            // Returns true on the first compared difference. A null on either side returns false,
            // so nothing is reported as modified when one object is missing.
            if (_initData == null || _srcData == null) {
                return false;
            }

            // Properties come from _srcData's type and are read from both objects through the same
            // PropertyInfo, so both are expected to be of that type.
            PropertyInfo[] _pInfos = _srcData.GetType().GetProperties();
            object _initValue = null;
            object _srcValue = null;
            foreach (PropertyInfo _pi in _pInfos) {
                // Properties marked with NotCompareAttribute are not compared.
                if (_pi.IsDefined(typeof(NotCompareAttribute), false)) {
                    continue;
                }

                //排除的字段
                if (_isExFields && !string.IsNullOrEmpty(_fields) && ("," + _fields.Replace(" ", "") + ",").IndexOf("," + _pi.Name + ",") >= 0) {
                    // Field lists are matched by wrapping them in commas after removing spaces:
                    // 'Id, Note' becomes ',Id,Note,', and a property matches when ',Name,' occurs
                    // in it, so Id does not match IdCard.
                    continue;
                }

                //仅比较指定的字段
                if (!_isExFields && (string.IsNullOrEmpty(_fields) || ("," + _fields.Replace(" ", "") + ",").IndexOf("," + _pi.Name + ",") < 0)) {
                    // In only-fields mode an empty list skips every property. The same field list
                    // is passed to nested objects, so in this mode nested properties must be named
                    // in it too.
                    continue;
                }

                _initValue = _pi.GetValue(_initData, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
                _srcValue = _pi.GetValue(_srcData, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
                string _typeName = _pi.PropertyType.Name;
                string _initStr = "";
                string _srcStr = "";

                // Value types, including enums and Nullable, and strings compare by ToString text
                // with null as the empty string, so a null string equals an empty one.
                if (_pi.PropertyType.IsValueType || _typeName == "String") {
                    if (_initValue != null) {
                        _initStr = _initValue.ToString();
                    }
                    if (_srcValue != null) {
                        _srcStr = _srcValue.ToString();
                    }

                    // Decimal and double compare numerically after decimal.Parse, so 1.50 and 1.5
                    // are equal although their text differs.
                    if (_typeName == "Decimal" || _typeName == "Double") {
                        if (decimal.Parse(_initStr) != decimal.Parse(_srcStr)) {
                            return true;
                        }
                    } else if (!_initStr.Equals(_srcStr)) {
                        return true;
                    }
                } else if (_pi.PropertyType.IsClass) {
                    // Other class values differ when exactly one side is null.
                    if (_initValue == null || _srcValue == null) {
                        if (_initValue != null || _srcValue != null) {
                            return true;
                        }
                    } else if (_pi.PropertyType.IsGenericType && IsList(_srcData.GetType(), _pi.Name)) {
                        // Generic List properties compare by count and then recursively item by
                        // item in order.
                        List<object> _initList = ConvertObjectToList<object>(_initValue);
                        List<object> _srcList = ConvertObjectToList<object>(_srcValue);
                        if (_initList.Count != _srcList.Count) {
                            return true;
                        }
                        for (int i = 0; i < _srcList.Count; i++) {
                            if (GetObjectModifyStatus(_initList[i], _srcList[i], _fields, _isExFields)) {
                                return true;
                            }
                        }
                    } else if (GetObjectModifyStatus(_initValue, _srcValue, _fields, _isExFields)) {
                        // Any other class value is compared recursively property by property.
                        // Properties of interface type are neither value types nor classes and are
                        // skipped.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取列表中符合条件的子项的属性值
        /// </summary>
        /// <param name="_data">列表数据</param>
        /// <param name="_propertyName">过滤规则及属性名（示例：[Field='Value'].Name）</param>
        /// <returns></returns>
        private static object GetChildListItemPropertyValue(object _data, string _propertyName) {
            // Receives the bracketed rule and member, such as '[Code='A'].Price', as passed by
            // GetComplexProperty. _listName is the text before '[', which is empty in that case,
            // so the rule is applied to _data itself.
            int _start = _propertyName.IndexOf("[");
            string _listName = _propertyName.Substring(0, _start);
            SummaryExpressionInfo _expInfo = GetSummaryExpressionInfo(_propertyName);
            if (!_expInfo.IsValidate) {
                return "";
            }

            // The member path is everything after the first dot, so '[Code=A].Unit.Name' reads
            // Unit.Name from the matched item.
            string _childPropertyName = _propertyName.Substring(_propertyName.IndexOf(".") + 1);
            object _listObject = _start > 0 ? GetProperty(_data, _listName) : _data;
            if (_listObject == null) {
                return "";
            }

            // Matching uses exact text equality on the parsed field through GetChildList.
            List<object> _items = GetChildList<object>(ConvertObjectToList<object>(_listObject), _expInfo.FieldName, _expInfo.FieldValue, "=");
            // Exactly one item must match, and zero or several matches give null. An invalid rule
            // or a missing list gives the empty string instead.
            if (_items.Count != 1) {
                return null;
            }

            return GetValue<object>(_items[0], _childPropertyName);
        }

        /// <summary>
        /// 设置列表中符合条件的子项的属性值
        /// </summary>
        /// <param name="_data">列表数据</param>
        /// <param name="_propertyName">过滤规则及属性名（示例：[Field='Value'].Name）</param>
        /// <param name="_value">新的属性值</param>
        private static void SetChildListItemPropertyValue(object _data, string _propertyName, object _value) {
            // Mirror of the read helper for writes: an invalid rule, a missing list, or zero or
            // several matches all leave everything unchanged.
            int _start = _propertyName.IndexOf("[");
            string _listName = _propertyName.Substring(0, _start);
            SummaryExpressionInfo _expInfo = GetSummaryExpressionInfo(_propertyName);
            if (!_expInfo.IsValidate) {
                return;
            }

            // Here the member name is the text after the last dot, and it is written with
            // SetProperty on the single matched item.
            string _childPropertyName = _propertyName.Substring(_propertyName.LastIndexOf(".") + 1);
            object _listObject = _start > 0 ? GetProperty(_data, _listName) : _data;
            if (_listObject == null) {
                return;
            }

            List<object> _items = GetChildList<object>(ConvertObjectToList<object>(_listObject), _expInfo.FieldName, _expInfo.FieldValue, "=");
            if (_items.Count != 1) {
                return;
            }

            SetProperty(_items[0], _childPropertyName, _value);
        }

        /// <summary>
        /// 解析过滤表达式（示例：[Field='Value']）
        /// </summary>
        /// <param name="_propertyName"></param>
        /// <returns></returns>
        private static SummaryExpressionInfo GetSummaryExpressionInfo(string _propertyName) {
            // Takes the text between the first '[' and the first ']', or the whole string when
            // there is no '['.
            int _start = _propertyName.IndexOf("[");
            int _end = _propertyName.IndexOf("]");
            string _exp = "";
            if (_start >= 0) {
                _exp = _propertyName.Substring(_start + 1, _end - _start - 1);
            } else {
                _exp = _propertyName;
            }

            // The expression must split into exactly two parts on '='. "Code='A01'" gives
            // FieldName Code and FieldValue A01 once the quotes are removed, while 'A=B=C' is
            // invalid. Spaces are kept, so "Code = 'A'" yields the name 'Code ' and the value '
            // A'.
            string[] _parts = _exp.Split(new char[] { '=' });
            SummaryExpressionInfo _info = new SummaryExpressionInfo();
            if (_parts.Length != 2) {
                _info.IsValidate = false;
            } else {
                _info.IsValidate = true;
                _info.FieldName = _parts[0];
                _info.FieldValue = _parts[1].Replace("'", "");
            }

            return _info;
        }

        /// <summary>
        /// 创建字段映射字典（示例：SrcName as NewName,Name2 NewName2,Name3）
        /// </summary>
        /// <param name="_mapping"></param>
        /// <returns></returns>
        private static Dictionary<string, string> CreateMappingDictionary(string _mapping) {
            // Line breaks are removed and tabs become spaces before parsing.
            _mapping = _mapping.Replace("\r\n", "").Replace("\t", " ");
            string[] _items = _mapping.Split(new char[] { ',' });
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            // Each comma-separated entry is split on ' as ' or a space. Example: 'Code as
            // ProductCode, Name Title, Qty' maps Code to ProductCode, Name to Title and Qty to
            // itself. Entries of three or more words are ignored, and a repeated source name makes
            // Dictionary.Add throw.
            string[] _separators = new string[] { " as ", " " };
            foreach (string _item in _items) {
                string[] _names = _item.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
                if (_names.Length == 2) {
                    _dic.Add(_names[0].Trim(), _names[1].Trim());
                } else if (_names.Length == 1) {
                    _dic.Add(_names[0].Trim(), _names[0].Trim());
                }
            }

            return _dic;
        }
        #endregion

        #region 列表的替换、更新、新增

        /// <summary>
        /// 重置列表项目的值——保证数据初始化和原始数据不发生关联变化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_srcList"></param>
        /// <param name="_action"></param>
        /// <param name="_ix"></param>
        /// <param name="_newData"></param>
        /// <param name="_initList"></param>
        public static void ResetListItem<T>(List<T> _srcList, string _action, int _ix, T _newData, List<T> _initList = null) where T : class {
            // Removes the item at _ix first. 'replace' and 'update' insert _newData in its place,
            // and any other action leaves it removed.
            _srcList.RemoveAt(_ix);
            if (_action == "replace" || _action == "update") {
                _srcList.Insert(_ix, _newData);
            }

            // The initial list is mirrored only when its count equals the source count after the
            // change. For a removal, that means only when the initial list was already one item
            // shorter than the source list before the call.
            if (_initList != null && _initList.Count == _srcList.Count) {
                // The initial list receives the object returned by Serial.Copy, not _newData
                // itself.
                T _newData2 = Serial.Copy(_newData) as T;
                _initList.RemoveAt(_ix);
                if (_action == "replace" || _action == "update") {
                    _initList.Insert(_ix, _newData2);
                }
            }
        }
        #endregion

        #region 列表的清空及替换数据

        /// <summary>
        /// 清空列表
        /// </summary>
        /// <param name="_list"></param>
        /// <returns></returns>
        public static object ClearListItems(object _list) {
            // Calls Clear by name through Assemble.Call and returns the same object.
            Assemble.Call(_list, "Clear");

            return _list;
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_listName"></param>
        /// <returns></returns>
        public static object ClearListItems(object _obj, string _listName) {
            // Reads the list with GetComplexProperty, clears it in place and returns it.
            object _list = Entity.GetComplexProperty(_obj, _listName);

            Entity.ClearListItems(_list);

            return _list;
        }

        /// <summary>
        /// 重置列表
        /// </summary>
        /// <param name="_srcList"></param>
        /// <param name="_fromList"></param>
        public static void ResetListItems(object _srcList, object _fromList) {
            // Appends every item of _fromList by calling Add by name; the target is not cleared
            // first.
            IEnumerable _items = _fromList as IEnumerable;

            foreach (object _item in _items) {
                Assemble.Call(_srcList, "Add", _item);
            }
        }

        /// <summary>
        /// Forwards with no mapping and no collapse configuration.
        /// </summary>
        public static PaginationResult<List<T>> ConvertToPaginationResult<T>(PaginationData _srcData) where T : class, new() {
            return ConvertToPaginationResult<T>(_srcData, null, null);
        }

        /// <summary>
        /// Forwards with a mapping and no collapse configuration.
        /// </summary>
        public static PaginationResult<List<T>> ConvertToPaginationResult<T>(PaginationData _srcData, string _mapping) where T : class, new() {
            return ConvertToPaginationResult<T>(_srcData, _mapping, null);
        }

        /// <summary>
        /// 构建分页数据
        /// </summary>
        /// <typeparam name="T">支持的数据类型</typeparam>
        /// <param name="_srcData">原始数据包</param>
        /// <param name="_mapping">字段映射: PurInId,PurInCode;map;POGuid=>GUID</param>
        /// <param name="_cfg">折叠等级与折叠后显示字段映射配置</param>
        /// <returns></returns>
        public static PaginationResult<List<T>> ConvertToPaginationResult<T>(PaginationData _srcData, string _mapping, List<CollapseData> _cfg) where T : class, new() {

            // Paging fields and any error are copied as they are. Only the table rows are
            // converted, to T by Table.ConvertTableToList with the mapping and collapse
            // configuration.
            return new PaginationResult<List<T>>() {
                PageIndex = _srcData.PageIndex,
                PageSize = _srcData.PageSize,
                RecNum = _srcData.RecNum,
                PageCount = _srcData.PageCount,
                ErrMessage = _srcData.ErrMessage,
                Exception = _srcData.Exception,
                Data = Table.ConvertTableToList<T>(_srcData.Table, _mapping, null, _cfg)
            };
        }

        #endregion
    }
}
