/*
 * Describes one selection group inside a package item: the owning item, tenant and branch ids, a
 * name, how many children must be picked, must-select and multi-select flags held as strings, and
 * the list of child ItemData. The constructor names the group "默认分组", sets both flags to "N" and
 * SelectQty to zero. DisPlayName builds a short label from the child count and SelectQty, measures
 * it and Name in millimetres with a 12pt bold font, and returns whichever is wider.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 套餐组合分组
    /// </summary>
    [Serializable]
    public class ItemPackageGroupData : BaseData
    {
        private long m_id;

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private long m_tenantid;

        public long TenantId
        {
            get { return m_tenantid; }
            set { m_tenantid = value; }
        }

        private long m_branchid;

        public long BranchId
        {
            get { return m_branchid; }
            set { m_branchid = value; }
        }

        private long m_itemId;

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// 在外卖等地方显示的组合名称--根据字体的大小来确定
        /// </summary>
        public string DisPlayName
        {
            // Creates a screen Graphics and a Font on every read, so the getter is not cheap to
            // call in a loop; both are disposed by the using blocks.
            get
            {
                //根据文字长度得到剩余的文字长度
                string str = "";
                // Measures against a screen Graphics in millimetres.
                using (System.Drawing.Graphics g2 = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                using (Font font = new Font("微软雅黑", 12, FontStyle.Bold))
                {
                g2.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
                // With children the label is "count选qty", so 3 children and SelectQty 2 give
                // "3选2"; with no children it is "选2个". The format "0.##" drops trailing zeros, so
                // 1.50 prints as 1.5.
                if (this.ChildItems != null && this.ChildItems.Count > 0)
                {
                    str += string.Format("{0}选{1}", this.ChildItems.Count, this.SelectQty.ToString("0.##"));
                }
                else
                {
                    str += string.Format("选{0}个", SelectQty.ToString("0.##"));
                }
                System.Drawing.SizeF sizeF1 = g2.MeasureString(Name, font);
                System.Drawing.SizeF sizeF = g2.MeasureString(str, font);
                // Returns the generated label only when Name measures narrower; on equal widths
                // Name wins.
                if (sizeF1.Width < sizeF.Width)
                {
                   return str;
                }
                return Name;
                }
            }
        }
        private string m_isMustSelect;
        public string IsMustSelect
        {
            get { return m_isMustSelect; }
            set { m_isMustSelect = value; }
        }

        private decimal m_selectQty;
        public decimal SelectQty
        {
            get { return m_selectQty; }
            set { m_selectQty = value; }
        }


        private string m_isMultiSelect;
        public string IsMultiSelect
        {
            get { return m_isMultiSelect; }
            set { m_isMultiSelect = value; }
        }
        /// <summary>
        /// These defaults mirror ItemPackageGroupQuery, except that the flags are the string "N"
        /// here and false there.
        /// </summary>
        public ItemPackageGroupData()
        {
            m_name = "默认分组";
            m_isMustSelect = "N";
            m_selectQty = default(decimal);
            m_isMultiSelect = "N";
        }

        /// <summary>
        /// Starts as an empty list, but the setter accepts null; DisPlayName checks for null before
        /// using Count.
        /// </summary>
        private List<ItemData> m_childItems = new List<ItemData>();
        /// <summary>
        /// 套餐组合子商品
        /// </summary>
        public List<ItemData> ChildItems
        {
            get { return m_childItems; }
            set { m_childItems = value; }
        }
    }
}
