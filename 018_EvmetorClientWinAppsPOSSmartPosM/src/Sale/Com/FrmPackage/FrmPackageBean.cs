/*
 * Tracks which child items of a package sale line are selected. InitSaleData stores the sale line
 * and marks each child item, across all of the item's package groups, as checked when a sale child
 * with the same ItemDetailId exists, turning its sale quantity into a package count.
 * GetCheckedItems and ClearCheckStatus read or reset those flags, and GetPropertyChildGroupList
 * returns either every group or one requested group. Every public method after the constructor
 * reads SaleData, so InitSaleData must run first.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.FrmPackage
{
    public class FrmPackageBean : FrmBaseBean
    {

        #region 属性
        /// <summary>
        /// Set only by InitSaleData and null until then, so any other method called earlier fails
        /// when it reads SaleData.
        /// </summary>
        private SaleItemData m_saleData;
        public FrmPackageBean()
        {
        }

        public SaleItemData SaleData
        {
            get { return m_saleData; }
        }


        #endregion  属性

        #region Function
        /// <summary>
        /// 初始化SaleData
        /// </summary>
        /// <param name="_saleItemData"></param>
        public void InitSaleData(SaleItemData _saleItemData)
        {
            m_saleData = _saleItemData;
            List<ItemData> allItems = GetAllItems();
            List<SaleItemData> childItems = SaleData.ChildItems;
            // Each item is first reset to unchecked and then re-checked if any sale child matches,
            // so flags left from an earlier sale line do not carry over.
            foreach (ItemData itemData in allItems)
            {
                itemData.Checked = "0";
                foreach (SaleItemData saleItemData in childItems)
                {
                    if (itemData.ItemDetailId == saleItemData.ItemDetailId)
                    {
                        // For example, SaleQuantity 6 with PackageQuantity 2 gives
                        // SelectedQuantity 3; a PackageQuantity of zero makes this division throw.
                        itemData.SelectedQuantity = saleItemData.SaleQuantity / itemData.PackageQuantity;
                        itemData.Checked = "1";
                    }
                }
            }

        }

        public List<ItemPackageGroupData> GetPropertyChildGroupList(ItemPackageGroupData _propertyData)
        {
            ItemData itemData = SaleData.ItemData;
            List<ItemPackageGroupData> list = new List<ItemPackageGroupData>();
            // Id -1 marks the "all" tab built by the processor: every group of the sale item is
            // returned, and each child item's Owner is pointed at its group along the way.
            if (_propertyData.Id == -1)
            {
                list.Clear();
                foreach (var packageGroupData in itemData.ChildItemGroups)
                {
                    if (packageGroupData.ChildItems != null && packageGroupData.ChildItems.Count > 0)
                    {
                        foreach (var item in packageGroupData.ChildItems)
                        {
                            item.Owner = packageGroupData;
                        }
                    }


                    list.Add(packageGroupData);
                }
            }
            else
            {
                // Any other group is returned alone, as a one-element list, and its items' Owner
                // is left as it was.
                list.Add(_propertyData);
            }

            return list;
        }



        public List<ItemData> GetCheckedItems()
        {

            List<ItemData> allItems = GetAllItems();

            List<ItemData> list = new List<ItemData>();
            foreach (ItemData itemData in allItems)
            {
                // Checked is a string flag, where "1" means selected and "0" means not.
                if (itemData.Checked == "1")
                {
                    list.Add(itemData);
                }
            }

            return list;
        }

        public void ClearCheckStatus()
        {
            List<ItemData> itemDataList = GetAllItems();

            foreach (var itemData in itemDataList)
            {
                itemData.Checked = "0";
            }
        }

        /// <summary>
        /// Flattens the child items of every group in group order, and groups with a null or empty
        /// child list add nothing. The new list holds the same ItemData objects, so flags set
        /// through it change the groups' items.
        /// </summary>
        private List<ItemData> GetAllItems()
        {
            List<ItemData> allItems = new List<ItemData>();
            foreach (ItemPackageGroupData packageGroupData in SaleData.ItemData.ChildItemGroups)
            {
                if (packageGroupData.ChildItems != null && packageGroupData.ChildItems.Count > 0)
                {
                    foreach (var itemData in packageGroupData.ChildItems)
                    {
                        allItems.Add(itemData);
                    }
                }
            }

            return allItems;
        }


        #endregion

    }
}
