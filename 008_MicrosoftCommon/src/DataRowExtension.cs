using System.Collections.Generic;
using System.Data;

namespace Microsoft.Common
{
    /// <summary>
    /// DataRow / DataTable / PaginationData 的扩展写法,转给 Table / Entity 的同名方法
    /// </summary>
    public static class DataRowExtension
    {
        public static void SetValue(this DataRow _row, string _CN, object _value)
        {
            Table.SetValue(_row, _CN, _value);
        }

        public static T ConvertRowToData<T>(this DataRow _row, string _mapping = null, string _excludeFields = null, List<CollapseData> _collapseList = null) where T : class, new()
        {
            return Table.ConvertRowToData<T>(_row, _mapping, _excludeFields, _collapseList);
        }

        public static List<T> ConvertTableToList<T>(this DataTable _table, string _mapping = null, string _excludeFields = null, List<CollapseData> _collapseList = null) where T : class, new()
        {
            return Table.ConvertTableToList<T>(_table, _mapping, _excludeFields, _collapseList);
        }

        public static PaginationResult<List<T>> ConvertToPaginationResult<T>(this PaginationData _srcData, string _mapping = null, List<CollapseData> _cfg = null) where T : class, new()
        {
            return Entity.ConvertToPaginationResult<T>(_srcData, _mapping, _cfg);
        }
    }
}
