/*
 * Holds the query conditions for sub-brands: brand id, sub-brand id, a string of sub-brand ids and
 * a name, on top of BaseQuery.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd
{
    /// <summary>
    /// 品牌查询条件
    /// </summary>
    [Serializable]
    public class SubdQuery : Common.ComBase.BaseQuery
    {
        //品牌ID
        private long m_categoryId;
        //子品牌ID
        private long m_subdId;
        //子品牌ID(缓存过滤用的自定义)
        private string m_subdIds;
        //子品牌名称
        private string m_subdName;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SubdQuery()
            : base()
        {

        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public long CategoryId
        {
            // Both id filters are long and start at 0, while SubdData stores these ids as int.
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }
        /// <summary>
        /// 子品牌ID
        /// </summary>
        public long SubdId
        {
            get { return m_subdId; }
            set { m_subdId = value; }
        }
        /// <summary>
        /// 子品牌ID(缓存过滤用的自定义)
        /// </summary>
        public string SubdIds
        {
            // SubdIds is a single string, not a list, so the separator between ids is decided by
            // the code that fills and reads it.
            get { return m_subdIds; }
            set { m_subdIds = value; }
        }
        /// <summary>
        /// 子品牌名称
        /// </summary>
        public string SubdName
        {
            get { return m_subdName; }
            set { m_subdName = value; }
        }
    }
}
