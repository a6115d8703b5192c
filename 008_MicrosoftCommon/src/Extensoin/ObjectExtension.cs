/*
 * Adds extension methods on any object and on Hashtable. GetCount counts items itself, and the
 * other object methods forward to the matching Entity helper. The list-based methods first cast
 * the receiver to List<T>, and most of them return early on a null receiver. The cast uses "as",
 * so a receiver that is not a List<T> of the requested T reaches Entity as null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.Common;

namespace Microsoft.Common.Extensoin
{
    public static class ObjectExtension
    {
        //获取数据的行数
        public static int GetCount(this Object _o)
        {
            // A null receiver counts as zero.
            if (_o == null) return 0;

            // This is the lower-cased short type name without its namespace, so the later branches
            // match by name and not by type.
            string _typeName = _o.GetType().Name.ToLower();

            // Any IEnumerable is counted by enumerating it fully, so a string returns its
            // character count and a lazy sequence is run once.
            if (_o is IEnumerable)
            {
                IEnumerable _values = _o as IEnumerable;
                int _count = 0;
                foreach (object _node in _values)
                    _count++;
                return _count;
            }
            else if (_typeName == "datatable")
                return (_o as System.Data.DataTable).Rows.Count;
            else if (_typeName == "dataview")
                return (_o as System.Data.DataView).Count;
            else if (_typeName.IndexOf("dictionary") >= 0 || _typeName.IndexOf("list") >= 0) 
                return Entity.GetValue<int>(_o, "Count");
            else
                return 0;
        }

        /// <summary>
        /// 取ID的列表
        /// </summary>
        /// <param name="_isIncludeSign">是否包含名称描述标识</param>
        public static string GetIDS<T>(this Object _o, string _idColName, bool _isIncludeSign = false) where T : class, new()
        {
            // A null receiver returns an empty string without calling Entity.
            if (_o == null) return "";
            return Entity.GetIDS<T>(_o as List<T>, _idColName, _isIncludeSign);
        }

        /// <summary>
        /// 取ID的列表
        /// </summary>
        /// <param name="_isIncludeSign">是否包含名称描述标识</param>
        public static string GetValues<T>(this Object _o, string _valueColName, bool _isIncludeSign = false) where T : class, new()
        {
            if (_o == null) return "";
            // Uses the same Entity.GetIDS helper as GetIDS, with the value column in place of the
            // ID column.
            return Entity.GetIDS<T>(_o as List<T>, _valueColName, _isIncludeSign);
        }

        /// <summary>
        /// 取ID的列表
        /// </summary>
        /// <param name="_isIncludeSign">是否包含名称描述标识</param>
        public static string GetIDS<T>(this Object _o, string _idColName, string _filterColName, string _filterValue, bool _isIncludeSign = false) where T : class, new()
        {
            if (_o == null) return "";
            return Entity.GetIDS<T>(_o as List<T>, _idColName, _filterColName, _filterValue, _isIncludeSign);
        }

        /// <summary>
        /// 取单个子对象
        /// </summary>
        public static T GetChildObject<T>(this Object _o, string _filterName, string _filterValue, string _compareSign = "=") where T : class
        {
            // A null receiver returns null; the comparison sign defaults to "=" and is passed on
            // unchanged.
            if (_o == null) return null;
            return Entity.GetChildObject<T>(_o as List<T>, _filterName, _filterValue, _compareSign);
        }

        /// <summary>
        /// 取子对象
        /// </summary>
        public static List<T> GetChildList<T>(this Object _o, string _filterName, string _filterValue, string _compareSign = "=")
        {
            // Unlike its neighbours, this method has no null check, so the result of the cast goes
            // to Entity as it is.
            return Entity.GetChildList<T>(_o as List<T>, _filterName, _filterValue, _compareSign);
        }

        /// <summary>
        /// 取单个数列
        /// </summary>
        public static decimal GetSumValue<T>(this Object _o, string _idColName) where T : class, new()
        {
            // A null receiver sums to 0.
            if (_o == null) return 0;
            return Entity.GetSumValue<T>(_o as List<T>, _idColName);
        }

        public static decimal GetSumValue<T>(this Object _o, string _idColName,string _filterColName,string _filterValue) where T : class, new()
        {
            if (_o == null) return 0;
            return Entity.GetSumValue<T>(_o as List<T>, _idColName, _filterColName, _filterValue);
        }
        public static void Remove<T>(this Object _o, string _filterColName, string _filterValue) where T : class, new()
        {
            // The cast keeps the same reference, so whatever Entity.Remove changes is seen through
            // the caller's list.
            if (_o == null) return;
            Entity.Remove<T>(_o as List<T>, _filterColName, _filterValue);
        }

        public static string GetValueString(this Object _o, string _textColName, bool _isIncludeSign = false)
        {
            // The four nulls fill Entity.GetValueString's other parameters; the filtering overload
            // below fills two of them.
            return Entity.GetValueString(_o, _textColName, null, null, null, null, _isIncludeSign);
        }

        public static string GetDistinctValueString(this Object _list, string _colName, string _tailColName=null, bool _isIncludeSign = false)
        {
            return Entity.GetDistinctValueString(_list, _colName, _tailColName, _isIncludeSign);
        }

        public static string GetValueString(this Object _o, string _textColName, string _filterColName, string _filterValue, bool _isIncludeSign = false)
        {
            // Same call as the plain overload, with the filter column and value placed in two of
            // the slots that overload leaves null.
            return Entity.GetValueString(_o, _textColName, null, _filterColName, _filterValue, null, _isIncludeSign);
        }

        public static object GetProperty(this Object _o, string _propertyName)
        {
            return Entity.GetProperty(_o, _propertyName);
        }

        public static T GetProperty<T>(this Object _o, string _propertyName, T _emptyValue = null) where T : class
        {
            return Entity.GetProperty<T>(_o, _propertyName, _emptyValue);
        }

        public static object GetComplexProperty(this Object _o, string _propertyName)
        {
            return Entity.GetComplexProperty(_o, _propertyName);
        }

        public static T GetValue<T>(this Object _o, string _propertyName)
        {
            return Entity.GetValue<T>(_o, _propertyName);
        }

        public static void SetProperty(this Object _o, string _propertyName, object _value)
        {
            Entity.SetProperty(_o, _propertyName, _value);
        }
    }

    public static class HashtableExtension
    {
        /// <summary>
        /// 取第一个值
        /// </summary>
        public static Object GetFirst(this Hashtable _o)
        {
            // Returns the first value in the table's enumeration order, which follows hash buckets
            // and not insertion order; an empty table gives null, and a null table throws
            // NullReferenceException.
            foreach(object _value in _o.Values) return _value;
            return null;
        }
    }
}
