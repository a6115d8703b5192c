/*
 * Serializable BaseData row for an item ordering view: a sort number, item and spec identity, and
 * string-valued Checked, Add, Sub and Qty fields. Every property passes straight through to its
 * backing field, with no checks or derived values. Add, Sub and Qty start as empty strings while
 * every other string starts null, so readers of ItemCode, ItemName, SpecCode, SpecName or Checked
 * must handle null.
 */
using System;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 商品排序表
    /// </summary>
    [System.Serializable()]
    public class ItemDataView : BaseData
    {
        public ItemDataView()
        {
        }
       

        private int m_sortNo;
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        private long m_itemId;

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        private string m_itemCode;

        public string ItemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }

        private string m_itemName;

        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        private long m_specid;

        public long Specid
        {
            get { return m_specid; }
            set { m_specid = value; }
        }

        private string m_specCode;

        public string SpecCode
        {
            get { return m_specCode; }
            set { m_specCode = value; }
        }

        private string m_specName;

        public string SpecName
        {
            get { return m_specName; }
            set { m_specName = value; }
        }

        private string m_checked;

        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        /// <summary>
        /// Add, Sub and Qty default to "" rather than null, so a freshly built view can be bound or
        /// concatenated without null checks; Checked gets no such default.
        /// </summary>
        private string m_add = "";

        public string Add
        {
            get { return m_add; }
            set { m_add = value; }
        }

        private string m_sub = "";

        public string Sub
        {
            get { return m_sub; }
            set { m_sub = value; }
        }

        /// <summary>
        /// Quantity is held as text, not a number; any arithmetic on it needs parsing by the
        /// caller, and the empty default will not parse as a number.
        /// </summary>
        private string m_qty = "";

        public string Qty
        {
            get { return m_qty; }
            set { m_qty = value; }
        }

    }
}
