/*
 * Turns the SheetStatus enum into a bindable list, one object per value, in the order
 * Enum.GetValues returns them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 单据状态枚举的数据源提供器
    /// </summary>
    public class SheetStatusDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        { 
            IList<object> list = new List<object>();
            Array values = Enum.GetValues(typeof(SheetStatus));
            foreach (var value in values)
            {
                string name = Enum.GetName(typeof(SheetStatus), value);
                // Anonymous objects, so bindings must use the member names Name and Value; Value
                // holds the boxed enum value, not an integer.
                list.Add(new { Name = name, Value = value }); 
            }
            return list;
        }
    }
}
