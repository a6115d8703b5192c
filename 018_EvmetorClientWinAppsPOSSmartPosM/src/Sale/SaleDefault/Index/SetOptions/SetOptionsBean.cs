/*
 * Tracks which optional attribute items (such as condiments or specs) are selected for one sale
 * line. InitSaleData must run first: it stores the line and marks every attribute item of its
 * product as checked or unchecked. It does so by matching the item against the line's current
 * selections. The other public methods then read the product's attribute tree through SaleData.
 * GetAllItems flattens that tree one level before collecting items, so the checking, listing and
 * clearing methods all act on the same set of items.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions
{
    public class SetOptionsBean : FrmBaseBean
    {
        /// <summary>
        /// The sale line under edit. It stays null until InitSaleData runs, and every method that
        /// reads SaleData expects it to be set.
        /// </summary>
        private SaleItemData m_saleData = null;

        public SetOptionsBean()
        {
        }

        public SaleItemData SaleData
        {
            get
            {
                return this.m_saleData;
            }
        }

        /// <summary>
        /// Each product item is first reset to "0" and then set to "1" when the line already holds
        /// an item with the same PropertyCode and PropertyItemId. The matched item also takes that
        /// entry's quantity. If several entries match, the last one's quantity wins. The Checked
        /// flag is a string holding "0" or "1", not a bool.
        /// </summary>
        public void InitSaleData(SaleItemData _saleItemData)
        {
            this.m_saleData = _saleItemData;
            List<AttachPropertyItemData> lst_all = this.GetAllItems();
            List<AttachPropertyItemData> lst_orig = this.SaleData.AttachPropertyItemList;
            foreach (AttachPropertyItemData item_all in lst_all)
            {
                item_all.Checked = "0";
                foreach (AttachPropertyItemData item_orig in lst_orig)
                {
                    if (item_all.PropertyCode == item_orig.PropertyCode && item_all.PropertyItemId == item_orig.PropertyItemId)
                    {
                        item_all.Quantity = item_orig.Quantity;
                        item_all.Checked = "1";
                    }
                }
            }
        }

        /// <summary>
        /// A PropertyId of -1 means the whole product: every top-level property is expanded into
        /// its children, and each child's Owner is set to its parent. Any other value expands only
        /// the given property, and its children's Owner is cleared. A property without children is
        /// returned as the single entry.
        /// </summary>
        public List<AttachPropertyData> GetPropertyChildList(AttachPropertyData _propertyData)
        {
            SaleItemData itemData = this.SaleData;
            ItemData itemData_temp = itemData.ItemData;
            List<AttachPropertyData> lst = new List<AttachPropertyData>();

            if (_propertyData.PropertyId == -1)
            {
                foreach (AttachPropertyData prop in itemData_temp.AttachPropertyList)
                {
                    if (prop.Properties != null && prop.Properties.Count > 0)
                    {
                        foreach (AttachPropertyData child in prop.Properties)
                        {
                            child.Owner = prop;
                            lst.Add(child);
                        }
                    }
                    else//规格信息 若子规名称不为空则不直接显示出来
                    {
                        // A "spec" leaf is compared case-insensitively and left out when the
                        // product has a child spec name, matching the tab filter used when the
                        // tabs are shown.
                        if (prop.PropertyCode.ToLower().Equals("spec") && !string.IsNullOrEmpty(this.SaleData.ItemData.ChildSpecName))
                        {
                            continue;
                        }
                        lst.Add(prop);
                    }
                }
            }
            else
            {
                if (_propertyData.Properties != null && _propertyData.Properties.Count > 0)
                {
                    foreach (AttachPropertyData child in _propertyData.Properties)
                    {
                        child.Owner = null;
                        lst.Add(child);
                    }
                }
                else
                {
                    lst.Add(_propertyData);
                }
            }

            return lst;
        }

        /// <summary>
        /// Returns the items whose Checked flag is "1", in the order GetAllItems yields them. It
        /// returns an empty list when nothing is checked.
        /// </summary>
        public List<AttachPropertyItemData> GetCheckedItems()
        {
            List<AttachPropertyItemData> lst_orig = this.GetAllItems();
            List<AttachPropertyItemData> lst = new List<AttachPropertyItemData>();
            foreach (AttachPropertyItemData item_orig in lst_orig)
            {
                if (item_orig.Checked == "1")
                {
                    lst.Add(item_orig);
                }
            }

            return lst;
        }

        /// <summary>
        /// 清除所有子项的选中状态
        /// </summary>
        public void ClearCheckStatus()
        {
            // The list created here is never filled or returned.
            List<AttachPropertyItemData> lst_orig = this.GetAllItems();
            List<AttachPropertyItemData> lst = new List<AttachPropertyItemData>();
            foreach (AttachPropertyItemData item_orig in lst_orig)
            {
                //规格通过选择规格的方式修改,这里不做修改 
                if (string.IsNullOrEmpty(this.SaleData.ItemData.ChildSpecName)
                   || (!item_orig.PropertyCode.ToLower().Equals("spec"))
                    && ((item_orig.PropertyItemCode == null)
                   || (!item_orig.PropertyItemCode.ToLower().Equals("spec"))))//增加属性定义为spec的不可以进行修改
                {
                    item_orig.Checked = "0";
                    //辅料的数量是能进行修改的
                    if (item_orig.PropertyCode.ToLower().Equals("condiments"))
                    {
                        item_orig.Quantity = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Only one level of nesting is flattened: a property with children contributes those
        /// children, and a leaf contributes itself. The items are then gathered through each
        /// entry's "Items" member.
        /// </summary>
        private List<AttachPropertyItemData> GetAllItems()
        {
            List<AttachPropertyData> lst_tabs = new List<AttachPropertyData>();
            foreach (AttachPropertyData prop in this.SaleData.ItemData.AttachPropertyList)
            {
                if (prop.Properties != null && prop.Properties.Count > 0)
                {
                    foreach (AttachPropertyData child in prop.Properties)
                    {
                        lst_tabs.Add(child);
                    }
                }
                else
                {
                    lst_tabs.Add(prop);
                }
            }

            return Microsoft.Common.Entity.GetChildList<AttachPropertyData, AttachPropertyItemData>(lst_tabs, "Items");
        }
    }
}
