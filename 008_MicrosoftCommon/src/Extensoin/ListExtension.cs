using System.Collections.Generic;

namespace Microsoft.Common
{
    /// <summary>
    /// 列表的扩展：取ID串（列表的元素类型即实体类型）
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// 取ID的列表
        /// </summary>
        /// <param name="_isIncludeSign">是否包含名称描述标识</param>
        public static string GetIDS<T>(this List<T> _list, string _idColName, bool _isIncludeSign = true) where T : class, new()
        {
            return Entity.GetIDS<T>(_list, _idColName, _isIncludeSign);
        }

        /// <summary>
        /// 将主列表所有子列表的数据放置在一个集合中
        /// </summary>
        public static List<C> MergeChildList<P, C>(this List<P> _list, string _childListName)
            where P : class
            where C : class
        {
            return Entity.MergeChildList<P, C>(_list, _childListName);
        }
    }
}
