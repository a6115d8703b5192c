/*
 * Describes one row of dish sales statistics for a shift. A row holds a large-category id and
 * name, a sub-department id and name, a small-type id and name, the quantity sold and the sales
 * amount, and is linked to a handover by GUID. TransferShiftData keeps several lists of this one
 * type. The row carries all three grouping levels, and nothing here requires any of them to be
 * filled.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// Runtime serialization stores the private fields and the hidden backing fields of SubdId and
    /// SubdName, so renaming them changes the serialized form.
    /// </summary>
    [Serializable]
    public class CategorySaleData : BaseData
    {

        #region BusinessReport  成员

        /// <summary>
        /// Ids are long and default to 0. A row whose id was never assigned is indistinguishable
        /// from one with id 0.
        /// </summary>
        private long m_categoryId;
        /// <summary>
        /// 菜品大类编码
        /// </summary>
        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        private string m_categoryName;
        /// <summary>
        /// 菜品大类名称
        /// </summary>
        public string CategoryName
        {
            get { return m_categoryName; }
            set { m_categoryName = value; }
        }
        /// <summary>
        /// 菜品分部编码
        /// </summary>
        public long SubdId { get; set; }
        /// <summary>
        /// 菜品分部名称
        /// </summary>
        public string SubdName { get; set; }
        private long m_typeId;
        /// <summary>
        /// 菜品小类编码
        /// </summary>
        public long TypeId
        {
            get { return m_typeId; }
            set { m_typeId = value; }
        }

        private string m_typeName;
        /// <summary>
        /// 菜品小类名称
        /// </summary>
        public string TypeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }

        /// <summary>
        /// Quantity is decimal rather than int, so fractional quantities such as 1.5 are kept
        /// exactly.
        /// </summary>
        private decimal m_payCount;
        /// <summary>
        /// 销售量
        /// </summary>
        public decimal PayCount
        {
            get { return m_payCount; }
            set { m_payCount = value; }
        }

        private decimal m_payAmt;
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal PayAmt
        {
            get { return m_payAmt; }
            set { m_payAmt = value; }
        }

        /// <summary>
        /// A plain string, not System.Guid. No format is checked, so any text links the row to its
        /// handover.
        /// </summary>
        private string m_GUID;
        /// <summary>
        /// 交班编号
        /// </summary>
        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        private string m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        /// <summary>
        /// Starts true, so a new row counts as printable unless a caller switches it off. Nothing
        /// in this class reads the flag.
        /// </summary>
        private bool m_isPrint = true;
        public bool IsPrint
        {
            get { return m_isPrint; }
            set { m_isPrint = value; }
        }

        #endregion
    }
}
