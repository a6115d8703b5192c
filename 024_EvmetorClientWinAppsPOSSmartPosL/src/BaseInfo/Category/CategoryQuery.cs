/*
 * Filter object for looking up categories, adding id, code, name and parent filters to the shared
 * fields inherited from BaseQuery.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Category
{
    /// <summary>
    /// 前台分类查询数据类
    /// </summary>
    [Serializable]
    public class CategoryQuery : BaseQuery
    {
        /// <summary>
        /// A long here but an int on CategoryData, so the two ids are not interchangeable without a
        /// range check.
        /// </summary>
        private long m_categoryId;
        /// <summary>
        /// 分类Id
        /// </summary>
        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        private string m_categoryCode;

        /// <summary>
        /// 分类编码
        /// </summary>
        public string CategoryCode
        {
            get { return m_categoryCode; }
            set { m_categoryCode = value; }
        }

        private string m_categoryName;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName
        {
            get { return m_categoryName; }
            set { m_categoryName = value; }
        }


        /// <summary>
        /// Starts at -99 rather than 0, so a query whose ParentId was never set can be told apart
        /// from one that asks for parent 0 or any real id.
        /// </summary>
        private long m_parentId = -99;
        /// <summary>
        /// 父分类Id
        /// </summary>
        public long ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }
    }
}
