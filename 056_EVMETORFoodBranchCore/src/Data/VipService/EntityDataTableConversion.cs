/*
 * Converts DataTable rows into objects of T. FillEntity uses the entity mapping registered under
 * the full name of T to rename table columns to property names, FillModel fills each property
 * whose name matches a column, and DtToModel hands the work to DataReaderConverter. Also declares
 * DBColumn, an attribute holding a column name for properties or methods.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Branch.Core.Data.VipService
{
    /// <summary>
    /// 实体类和DataTable之间的转换
    /// </summary>
    public class EntityDataTableConversion<T> where T : class, new()
    {
        /// <summary>
        /// 将DataTable转为实体，DataTable中查询字段的命名应与EntityMapping中相一致
        /// </summary>
        /// <param name="dt">DataTable</param>
        public List<T> FillEntity(DataTable dt)
        {
            // A null table or one without rows gives null rather than an empty list.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            List<T> data = new List<T>();
            if (typeof(BaseEntity).IsAssignableFrom(typeof(T)))
            {
                // For BaseEntity types with no mapping registered under the full type name, the
                // result is null.
                if (!EntityMappingCollection.Mappings.ContainsKey(typeof(T).FullName))
                {
                    return null;
                }
                EntityMapping mapping = EntityMappingCollection.Mappings[typeof(T).FullName];
                if (mapping != null)
                {
                    // Renames columns in the caller's own DataTable, so the table is changed after
                    // this call.
                    dt.Columns.OfType<DataColumn>().ToList().ForEach(c =>
                    {
                        // Matching ignores case; SingleOrDefault throws if two property mappings
                        // share a column name, and columns with no mapping keep their name.
                        PropertyMapping property = mapping.PropertyMappingCollection.Where(m => m.ColumnName.Equals(c.ColumnName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                        if (property != null)
                        {
                            c.ColumnName = property.PropertyName;
                        }
                    });
                }
            }
            return data;
        }

        /// <summary>
        /// 将DataTable转List实体，DataTable字段与实体属性字段名称
        /// 相对应。
        /// </summary>
        public List<T> FillModel(DataTable dt)
        {
            // A null table or one without rows gives null rather than an empty list.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            List<T> modelList = new List<T>();
            foreach (DataRow dr in dt.Rows)
            {
                T model = new T();
                for (int i = 0; i < dr.Table.Columns.Count; i++)
                {
                    // GetProperty matches the column name case-sensitively, so a column "name"
                    // does not fill a property Name.
                    PropertyInfo pi = model.GetType().GetProperty(dr.Table.Columns[i].ColumnName);
                    // DBNull cells are skipped, leaving the property at its default; a non-null
                    // cell whose type cannot be assigned to the property makes SetValue throw.
                    if (pi != null && dr[i] != DBNull.Value)
                    {
                        pi.SetValue(model, dr[i], null);
                    }
                }
                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// DataTable To List
        /// </summary>
        public List<T> DtToModel(DataTable dt)
        {
            // The sequence from DataReaderConverter is materialised into a new List.
            return DataReaderConverter.DataTableToList<T>(dt).ToList();
        }
    }

    /// <summary>
    /// DataColumn特性
    /// </summary>
    [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property, //可同时应用于方法和属性上  
    AllowMultiple = true, //可允许指定多个该特性
    Inherited = false     //不可被继承  
    )]
    public class DBColumn : Attribute
    {
        /// <summary>
        /// 列名
        /// </summary>
        private string _colName;
        /// <summary>
        /// Column name given by the attribute; the property only stores and returns it.
        /// </summary>
        public string ColName {
            get { return _colName; }
            set { _colName = value; }
        }
    }
}
