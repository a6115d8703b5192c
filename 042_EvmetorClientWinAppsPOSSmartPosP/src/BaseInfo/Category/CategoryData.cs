/*
 * CategoryData holds one category as read for display, and CategoryQuery holds the values used to
 * look categories up. The two differ in id width: CategoryData uses int ids while CategoryQuery
 * uses long ones, so copying a query id into CategoryData needs an explicit cast, which in an
 * unchecked context wraps values above int.MaxValue.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category
{
    /// <summary>
    /// 类别模型类
    /// </summary>
    [Serializable]
    public class CategoryData : BaseData
    {
        private int m_categoryId;
        private string m_categoryCode;
        private string m_categoryName;
        private int m_categoryType;
        /// <summary>
        /// Nullable, so a category with no sort number keeps null rather than 0.
        /// </summary>
        private int? m_sortNo;
        private int m_parentId;
        private string m_parentName;

        /// <summary>
        /// A decimal, so fractional quantities such as 0.5 are kept; it starts at 0.
        /// </summary>
        private decimal m_selectedQuantity;
        private string m_isVisiable;
        /// <summary>
        /// Stays null until assigned, unlike the lists in AttachPropertyData, so it needs a null
        /// check before enumerating.
        /// </summary>
        private List<Subd.SubdData> m_subds;

        public CategoryData()
        {
        }

        public int CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        public string CategoryCode
        {
            get { return m_categoryCode; }
            set { m_categoryCode = value; }
        }

        public string CategoryName
        {
            get { return m_categoryName; }
            set { m_categoryName = value; }
        }

        public int CategoryType
        {
            get { return m_categoryType; }
            set { m_categoryType = value; }
        }

        public int ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        public string ParentName
        {
            get { return m_parentName; }
            set { m_parentName = value; }
        }

        public int? SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        public decimal SelectedQuantity { get => m_selectedQuantity; set => m_selectedQuantity = value; }

        /// <summary>
        /// Holds visibility as a string; no value is checked or defaulted here, so it is null until
        /// set.
        /// </summary>
        public string IsVisiable { get => m_isVisiable; set => m_isVisiable = value; }
        public List<SubdData> Subds { get => m_subds; set => m_subds = value; }
    }

    /// <summary>
    /// 类别查询条件类
    /// </summary>
    [Serializable]
    public class CategoryQuery : BaseQuery
    {
        private long m_categoryId;
        private string m_categoryCode;
        private string m_categoryName;
        /// <summary>
        /// Defaults to -99 instead of the 0 that the other ids in this query start at.
        /// </summary>
        private long m_parentId = -99;

        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        public string CategoryCode
        {
            get { return m_categoryCode; }
            set { m_categoryCode = value; }
        }

        public string CategoryName
        {
            get { return m_categoryName; }
            set { m_categoryName = value; }
        }

        public long ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }
    }
}
