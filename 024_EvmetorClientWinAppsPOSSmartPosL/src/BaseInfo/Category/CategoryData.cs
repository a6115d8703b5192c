/*
 * Plain holder for one front-of-house category, kept in private fields behind get/set properties
 * that add no checks or conversion. A category points to its parent through ParentId and carries
 * the parent's name alongside, so a caller can show the parent without a second lookup. Being
 * marked serializable, an instance can be copied whole, private fields included, by the runtime's
 * serializers.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Category
{
    /// <summary>
    /// 前台分类数据类
    /// </summary>
    [Serializable]
    public class CategoryData : BaseData
    {
        /// <summary>
        /// An int here, while CategoryQuery filters on a long, so a query id copied into this field
        /// must fit in int range.
        /// </summary>
        private int m_categoryId;

        /// <summary>
        /// 分类Id
        /// </summary>
        public int CategoryId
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

        private int m_parentId;
        /// <summary>
        /// 父分类Id
        /// </summary>
        public int ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        private string m_parentName;
        /// <summary>
        /// 父分类名称
        /// </summary>
        public string ParentName
        {
            get { return m_parentName; }
            set { m_parentName = value; }
        }

        /// <summary>
        /// Nullable so that "no sort number" stays distinct from a sort number of 0.
        /// </summary>
        private int? m_sortNo;
        /// <summary>
        /// 排序
        /// </summary>
        public int? SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        #region // 不入库,只用于下单存储数据时瞬时使用

        /// <summary>
        /// Starts at 0 and is changed only by callers; nothing here resets or bounds it, and
        /// decimal allows fractional quantities.
        /// </summary>
        private decimal m_selectedQuantity;
        /// <summary>
        /// 点菜类别点菜项总数量
        /// </summary>
        public decimal SelectedQuantity
        {
            get { return m_selectedQuantity; }
            set { m_selectedQuantity = value; }
        }

        #endregion
    }
}
