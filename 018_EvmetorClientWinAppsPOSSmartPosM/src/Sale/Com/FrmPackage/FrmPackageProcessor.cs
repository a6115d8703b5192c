/*
 * Runs the package-selection form. ShowData binds a tab list to the form, headed by an "all" group
 * with Id -1 and followed by the item's own package groups, and then selects the default tab.
 * ShowChild fills the grid with the groups for the chosen tab through the bean, and ShowSummary
 * writes a one-line summary of the checked items into a label. The bean is created empty here, so
 * its InitSaleData must be called before ShowChild or ShowSummary, which read its sale data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.FrmPackage
{
    public class FrmPackageProcessor : FrmBaseProcessor<FrmPackage, FrmPackageBean, ItemProxy>
    {
        public FrmPackageProcessor(FrmPackage _ui, ItemProxy _proxy)
        {
            Face = _ui;
            // Each processor gets its own bean, so selection state belongs to this form instance.
            Bean = new FrmPackageBean();
            Proxy = _proxy;
        }

        public void SelectInit()
        {
            InitData(null);
        }

        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
        }

        #region 界面初始化

        public void ShowData( ItemData _itemData)
        {
            List<ItemPackageGroupData> list = new List<ItemPackageGroupData>();


            ItemPackageGroupData root = new ItemPackageGroupData();
            // -1 is the Id that FrmPackageBean.GetPropertyChildGroupList treats as "show every
            // group".
            root.Id = -1;
            root.Name = "全部";
            list.Add(root);
            foreach (var packageGroupData in _itemData.ChildItemGroups)
            {
                list.Add(packageGroupData);
            }

            ShowData_Tabs(list);
        }
        public void ShowChild(ItemPackageGroupData _propertyData)
        {
            ShowData_Child(_propertyData);

            Face.gs.Refresh();
        }

        public void ShowSummary()
        {
            ShowData_Summary();
        }

        public bool ValidateChild(object sender)
        {
            return Validate_Child(sender);
        }




        private void ShowData_Tabs(List<ItemPackageGroupData> _list)
        {
            FrmPackage ui = Face;

            ui.tabsProperties.DataSource = _list;
            ui.tabsProperties.Create();

            // Index 0 is always the "all" tab, because it was added to the list first.
            int defaultTabIndex = GetDefaultTabIndex(_list);
            ui.tabsProperties.SetStauts(defaultTabIndex, true, true);

            ui.ReLocation_tabs();

        }


        private void ShowData_Child(ItemPackageGroupData _propertyData)
        {
            FrmPackage ui = Face;
            List<ItemPackageGroupData> list = Bean.GetPropertyChildGroupList(_propertyData);
            ui.gs.ShowData(list);
        }

        private void ShowData_Summary()
        {
            FrmPackage ui = Face;
            List<ItemData> checkedItems = Bean.GetCheckedItems();
            // When nothing is checked, the tip label is shown and the summary is cleared, and the
            // loop below adds nothing.
            if (checkedItems.Count <= 0)
            {
                Face.lblTip.Visible = true;
                ui.lblCheckedSummary.Text = "";
            }
            else
            {
                Face.lblTip.Visible = false;
            }

            if (checkedItems == null)
                return;

            string text = "";
            foreach (var itemData in checkedItems)
            {
                string name = itemData.ItemName;
                if (!string.IsNullOrEmpty(itemData.ChildSpecName))
                {
                    name = name + "(" + itemData.ChildSpecName + ")";
                }

                // Each entry has the form "[name(spec)xN] ", such as "[Coffee(Large)x2] ". A
                // SelectedQuantity of zero is shown as 1.
                text += "[" + name + "x" + (itemData.SelectedQuantity == decimal.Zero ? decimal.One : itemData.SelectedQuantity) + "] ";
                ui.lblCheckedSummary.Text = text;
                // The label is set again after each item so its width can be measured. Once it
                // comes within 100 of the panel width, "..." is appended and the remaining items
                // are left out.
                if (ui.lblCheckedSummary.Size.Width >= ui.plTip.Width - 100)
                {
                    text = ui.lblCheckedSummary.Text + "...";
                    ui.lblCheckedSummary.Text = text;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns 0 when DefaultPropertyCode is "all". Otherwise it returns the first tab whose
        /// Name equals that code, or 0 if none does. The code is matched against Name, not Id.
        /// </summary>
        private int GetDefaultTabIndex(List<ItemPackageGroupData> _list)
        {
            if (Face.DefaultPropertyCode == "all")
            {
                return 0;
            }

            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i].Name == Face.DefaultPropertyCode)
                {
                    return i;
                }
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// 验证属性
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private bool Validate_Child(object sender)
        {
            CheckBoxEx checkBoxEx = (CheckBoxEx)sender;

            return false;
        }

    }
}
