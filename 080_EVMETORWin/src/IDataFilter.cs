using System;

namespace EVMETOR.Win
{
    /// <summary>
    /// 数据筛选接口定义
    /// </summary>
    public interface IDataFilter
    {
        /// <summary>
        /// 数据源过滤器
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <param name="source">列表数据源</param>
        /// <param name="type">对象类型</param>
        /// <returns>过滤后的数据源</returns>
        object FilterData(string condition, object source, Type type);

        /// <summary>
        /// Finds the record matching a key value in the filtered data.
        /// </summary>
        object FindTargetByKey(object value);
    }
}
