/*
 * Drives the SetOptions screen for one product's optional attributes, passing data between the
 * screen and SetOptionsBean. ShowData builds the property tabs, ShowChild fills the grid with one
 * property's items, and ShowSummary writes the checked-items label. The bean is created empty by
 * the constructor. ShowChild and ShowSummary read the bean's SaleData, so the bean's InitSaleData
 * has to run before them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions
{
    public class SetOptionsProcessor : FrmBaseProcessor<SetOptions, SetOptionsBean, ItemProxy>
    {
        public SetOptionsProcessor(SetOptions _ui, ItemProxy _proxy)
        {
            this.Face = _ui;
            this.Bean = new SetOptionsBean();
            this.Proxy = _proxy;
        }

        public void SelectInit()
        {
            this.InitData(null);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="_result"></param>
        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            SetOptions face = this.Face;
        }

        public void ShowData(ItemData _itemData)
        {
            List<AttachPropertyData> lst_tabs = new List<AttachPropertyData>();
            foreach (AttachPropertyData prop in _itemData.AttachPropertyList)
            {
                //规格信息 若子规名称不为空则不直接显示出来
                if (prop.PropertyCode.ToLower().Equals("spec") && !string.IsNullOrEmpty(_itemData.ChildSpecName))
                {
                    continue;
                }
                lst_tabs.Add(prop);
            }

            this.ShowData_Tabs(lst_tabs);
            return;
        }

        /// <summary>
        /// Specs are shown in full without paging. Other properties show a page of 25 items from
        /// their first child property. For example, with m_page 2 and 60 items, startIndex is 50,
        /// endIndex is clipped from 75 to 60, and GetRange(50, 10) supplies the page. A page that
        /// starts past the end returns early without refreshing the grid. The property must have at
        /// least one child property, because Properties[0] is indexed.
        /// </summary>
        public void ShowChild(AttachPropertyData _propertyData)
        {
            if (_propertyData.PropertyCode == "spec")
            {
                this.ShowData_Child(_propertyData);
                this.Face.gs.Refresh();
                return;
            }

            int startIndex = 0;
            int endIndex = 0;
            startIndex = this.Face.m_page * 25;
            endIndex = this.Face.m_page * 25 + 25;
            // The page is built on a new AttachPropertyData that copies the scalar fields from a
            // Serial.Copy of the input. Its Items are cleared and then replaced with a range taken
            // from the input's own list.
            AttachPropertyData tempData = Serial.Copy(_propertyData) as AttachPropertyData;
            AttachPropertyData propertyData = new AttachPropertyData();
            propertyData.CategoryId = tempData.CategoryId;
            propertyData.ItemId = tempData.ItemId;
            propertyData.Items = tempData.Items;
            propertyData.IsIncludeQuantity = tempData.IsIncludeQuantity;
            propertyData.Owner = tempData.Owner;
            propertyData.PropertyCode = tempData.PropertyCode;
            propertyData.PropertyId = tempData.PropertyId;
            propertyData.PropertyName = tempData.PropertyName;
            if (endIndex > tempData.Properties[0].Items.Count)
                endIndex = tempData.Properties[0].Items.Count;
            if (startIndex > endIndex)
                return;
            tempData.Properties[0].Items.Clear();
            propertyData.Properties.Add(tempData.Properties[0]);
            propertyData.Properties[0].Items = _propertyData.Properties[0].Items.GetRange(startIndex, endIndex - startIndex);
            this.ShowData_Child(propertyData);
            this.Face.gs.Refresh();
        }

        public void ShowSummary()
        {
            this.ShowData_Summary();
        }

        #region 界面显示

        /// <summary>
        /// 分类显示
        /// </summary>
        /// <param name="_list"></param>
        private void ShowData_Tabs(List<AttachPropertyData> _list)
        {
            SetOptions face = this.Face;
            face.tabsProperties.DataSource = _list;
            face.tabsProperties.Create();
            int index = this.GetDefaultTabIndex(_list);
            face.tabsProperties.SetStauts(index, true, true);
        }

        /// <summary>
        /// 属性显示
        /// </summary>
        /// <param name="_propertyData"></param>
        private void ShowData_Child(AttachPropertyData _propertyData)
        {
            SetOptions face = this.Face;
            List<AttachPropertyData> lst_propertyItems = this.Bean.GetPropertyChildList(_propertyData);

            face.gs.ShowData<AttachPropertyData>(lst_propertyItems);
        }

        private void ShowData_Summary()
        {
            SetOptions face = this.Face;

            List<AttachPropertyItemData> lst = this.Bean.GetCheckedItems();
            // An empty selection shows the tip and blanks the summary label. Otherwise the tip is
            // hidden and the label is rebuilt.
            if (lst.Count <= 0)
            {
                this.Face.lblTip.Visible = true;
                face.lblCheckedSummary.Text = "";
            }
            else
            {
                this.Face.lblTip.Visible = false;
            }
            if (lst == null) return;

            string itemName = "";
            foreach (AttachPropertyItemData item in lst)
            {
                // Each checked item adds "(name x qty) " with no spaces around the "x", and a
                // quantity of 0 is shown as 1. For example, Ice with quantity 0 and Sugar with
                // quantity 2 give "(Icex1) (Sugarx2) ". The label's width is checked after each
                // item. Once it reaches the tip panel's width minus 100, "..." is appended and the
                // remaining items are dropped.
                itemName += "(" + item.PropertyItemName + "x" + (item.Quantity == 0 ? 1 : item.Quantity) + ") ";
                face.lblCheckedSummary.Text = itemName;
                if (face.lblCheckedSummary.Size.Width >= face.plTip.Width - 100)
                {
                    itemName = face.lblCheckedSummary.Text + "...";
                    face.lblCheckedSummary.Text = itemName;
                    return;
                }
            }
        }

        /// <summary>
        /// DefaultPropertyCode "all", or a code that matches no tab, selects tab 0. Otherwise the
        /// first tab whose PropertyCode matches exactly (case-sensitive) is chosen.
        /// </summary>
        private int GetDefaultTabIndex(List<AttachPropertyData> _list)
        {
            if (this.Face.DefaultPropertyCode == "all")
            {
                return 0;
            }
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i].PropertyCode == this.Face.DefaultPropertyCode)
                {
                    return i;
                }
            }
            return 0;
        }

        #endregion
    }
}
