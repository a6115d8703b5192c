/*
 * Maps each row of a DataTable onto a new instance of T by matching public property names to
 * column names, producing one object per row in row order. Columns without a matching property are
 * ignored, read-only properties are skipped, and DBNull cells leave the property at its default
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 实体类转换类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class ModelConvertHelper<T> where T : new() // (1)T为类型形参
    {
        /// <summary>
        /// DataTable 转换为List 集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<T> ConvertToModel(DataTable dt)
        {
            // 定义集合     
            IList<T> ts = new List<T>();

            // 获得此模型的类型    
            Type type = typeof(T);
            string tempName = "";

            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                // 获得此模型的公共属性      
                PropertyInfo[] propertys = t.GetType().GetProperties();

                foreach (PropertyInfo pi in propertys)
                {
                    tempName = pi.Name;  // 检查DataTable是否包含此列    

                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter      
                        if (!pi.CanWrite){
                            continue;
                        }

                        object value = dr[tempName];
                        // SetValue assigns the cell object as it is, so the column's type must be
                        // assignable to the property type; a mismatch throws ArgumentException and
                        // stops the whole conversion.
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }

                ts.Add(t);
            }

            return ts;
        }
    }
}
