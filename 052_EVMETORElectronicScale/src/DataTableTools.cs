/*
 * Static helpers over DataTable: a column-and-value copy, extension methods that filter through
 * DataTable.Select or sort through the default DataView and return new tables, and a reflection
 * mapper from rows to objects. The extension methods hang off Object, so they appear on every
 * value, but each first checks the runtime type and throws InvalidCastException for anything that
 * is not a DataTable. An empty table or a blank expression is returned unchanged rather than
 * copied, so callers may get back the very instance they passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace EVMETOR.ElectronicScale
{
    public static class DataTableTools
    {
       /// <summary>
       /// Copies only column names and data types, not constraints, keys, defaults or the table
       /// name, then copies rows value by value; returns null both for a null table and for one
       /// with no columns.
       /// </summary>
       public static DataTable DeepClone(DataTable dt)
        {
            if (dt == null)
            {
                return null;
            }
            if (dt.Columns == null || dt.Columns.Count <= 0)
            {
                return null;
            }

            DataTable newTable = new DataTable();
            DataColumn dc = null;
            DataColumnCollection columns = dt.Columns;
            foreach (DataColumn col in columns)
            {
                dc = new DataColumn();
                dc.ColumnName = col.ColumnName;
                dc.DataType = col.DataType; 
                newTable.Columns.Add(dc);
            }

            DataRow newrow;
            foreach (DataRow row in dt.Rows)
            {
                newrow = newTable.NewRow(); 
                foreach (DataColumn col in columns)
                {
                    // Values are matched by column name, so the copy keeps the source's column
                    // order and types.
                    newrow[col.ColumnName] = row[col.ColumnName];
                }
                newTable.Rows.Add(newrow);
            }
            return newTable; 
        }

        /// <summary>
        /// Filters with DataTable.Select syntax such as "price &gt; 10"; the result is a fresh
        /// table with the source schema (Clone) holding copies of the matched rows' values, so
        /// edits to it do not reach the source.
        /// </summary>
        public static DataTable Where(this Object o, string expression)
        {
            // A null o also fails this test and throws here.
            if (!(o is DataTable))
            {
                throw (new System.InvalidCastException("type error in param o")); 
            }

            DataTable data = (DataTable)o;
            if (data == null || data.Rows == null || data.Rows.Count <= 0 || data.Columns.Count <= 0)
            {
                return data;
            }

            if (string.IsNullOrWhiteSpace(expression))
            {
                return data;
            }

            DataTable table = data.Clone();
            DataRow[] rows = data.Select(expression);
            if (rows == null)
            {
                return table;
            }

            foreach (var row in rows)
            {
                table.Rows.Add(row.ItemArray);
            }

            return table;
        }

        /// <summary>
        /// Sorts through the table's DefaultView with a Sort string such as "item_no asc"; setting
        /// Sort leaves the source's default view sorted as a side effect, and ToTable returns a new
        /// table in that order.
        /// </summary>
        public static DataTable OrderBy(this Object o, string sort)
        {
            if (!(o is DataTable))
            {
                throw (new System.InvalidCastException("type error in param o"));
            }

            DataTable data = (DataTable)o;
            if (data == null || data.Rows == null || data.Rows.Count <= 0 || data.Columns.Count <= 0)
            {
                return data;
            }

            if (string.IsNullOrWhiteSpace(sort))
            {
                return data;
            }
            DataView dv = data.DefaultView;
            dv.Sort = sort;
            data = dv.ToTable();
            return data;
        }

        /// <summary>
        /// Filters and sorts in one Select call; a blank sort falls back to plain filtering, but a
        /// blank expression returns the source unsorted, because sorting is applied only together
        /// with a filter.
        /// </summary>
        public static DataTable WhereThenOrderBy(this Object o, string expression, string sort)
        {
            if (!(o is DataTable))
            {
                throw (new System.InvalidCastException("type error in param o"));
            }

            DataTable data = (DataTable)o;
            if (data == null || data.Rows == null || data.Rows.Count <= 0 || data.Columns.Count <= 0)
            {
                return data;
            }

            if (string.IsNullOrWhiteSpace(expression))
            {
                return data;
            }

            DataTable table = data.Clone();
            DataRow[] rows = string.IsNullOrWhiteSpace(sort) ? data.Select(expression) : data.Select(expression, sort);
            if (rows == null)
            {
                return table;
            }
            
            foreach (var row in rows)
            {
                table.Rows.Add(row.ItemArray);
            }

            return table;
        }

        /// <summary>
        /// Maps each row to a new T built with its parameterless constructor, setting every public
        /// property whose name matches a column name exactly (case-sensitive); unmatched columns
        /// and DBNull cells are skipped, leaving the property at its default. SetValue does no type
        /// conversion, so a column type that differs from the property type throws. Unlike the
        /// other helpers, an empty table yields an empty list.
        /// </summary>
        public static List<T> ToList<T>(this Object o)
        {
            if (!(o is DataTable))
            {
                throw (new System.InvalidCastException("type error in param o"));
            }
            DataTable dt = (DataTable)o;

            List<T> list = new List<T>();

            var properties = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow item in dt.Rows)
            {
                T model = Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Linear search for every cell, so the cost grows with rows times columns
                    // times properties.
                    var ppi = 
                    properties.Find(delegate(PropertyInfo p)
            {
                return p.Name == dt.Columns[i].ColumnName;
            }
            );
                    PropertyInfo property = ppi;

                    if (property != null && !Convert.IsDBNull(item[i]))
                        property.SetValue(model, item[i], null);
                }
                list.Add(model);
            }

            return list;

        }

    }
}
