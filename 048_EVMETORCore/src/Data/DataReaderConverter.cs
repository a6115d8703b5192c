using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 将查询结果转换为对象列表
    /// </summary>
    public static class DataReaderConverter
    {
        /// <summary>
        /// 按列名与属性名(不区分大小写)填充对象
        /// </summary>
        public static IList<T> DataTableToList<T>(DataTable dt) where T : new()
        {
            return DataTableToList<T>(dt, null);
        }

        /// <summary>
        /// 读出全部行,按列名与属性名(不区分大小写)填充对象
        /// </summary>
        public static List<T> ToList<T>(this IDataReader reader) where T : new()
        {
            var dt = new DataTable();
            dt.Load(reader);
            return DataTableToList<T>(dt, null).ToList();
        }

        /// <summary>
        /// 表中的行
        /// </summary>
        public static IEnumerable<T> OfType<T>(this DataTable table)
        {
            return table.Rows.OfType<T>();
        }

        /// <summary>
        /// 按映射(列名→属性)填充对象,映射中没有的列按属性名
        /// </summary>
        public static IList<T> DataTableToList<T>(DataTable dt, EntityMapping mapping) where T : new()
        {
            var props = new Dictionary<DataColumn, PropertyInfo>();
            foreach (DataColumn column in dt.Columns)
            {
                PropertyInfo prop = null;
                if (mapping != null)
                {
                    PropertyMapping pm = mapping.PropertyMappingCollection.FirstOrDefault(p => string.Equals(p.ColumnName, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (pm != null) prop = pm.Property;
                }
                if (prop == null)
                {
                    prop = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                }
                if (prop != null && prop.CanWrite)
                {
                    props[column] = prop;
                }
            }
            var list = new List<T>(dt.Rows.Count);
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (var pair in props)
                {
                    object value = row[pair.Key];
                    if (value == DBNull.Value) continue;
                    pair.Value.SetValue(item, value.TryConvert(pair.Value.PropertyType, true), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
