/*
 * CartList handles cart-side sale steps: it gates packages through a selection dialog, checks that
 * items carry attached property data, runs promotion calculation, and pushes the current order to
 * the grid, summary panel, second screen and customer display. RefreshOrderAndNotifyPrint is the
 * main refresh path. It recalculates promotions on mainForm.Bean.SaleOrder, rebuilds the grid's
 * binding list from the item list, then refreshes the summary, category list, enabled state,
 * focus, second screen and customer display in that order. All of these steps read the same shared
 * order, so they see whatever promotion calculation left in it.
 */
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.FrmPackage;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartList : UserControl
    {
        /// <summary>
        /// Disposes the designer component container only when disposing is true and it exists,
        /// then lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 套餐
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        bool SetPackage(SaleItemData _saleItemData)
        {
            // An item without child items is not treated as a package, so true lets the caller
            // continue without showing a dialog.
            if (_saleItemData.ItemData.ChildItems == null || _saleItemData.ItemData.ChildItems.Count == 0)
            {
                return true;
            }

            if (_saleItemData.ItemData.ChildItemGroups == null || _saleItemData.ItemData.ChildItemGroups.Count == 0)
            {
                return true;
            }

            // A package outside its sale time is blocked: a prompt is shown and false tells the
            // caller not to add it.
            if (!_saleItemData.ItemData.ValidateItemSaleTimeData(""))
            {
                SysUIAssistor.ShowPrompt("套餐未在生效时间内", "若需点该菜,请在后台【促销-套餐热卖】修改该套餐生效时间设置");
                return false;
            }

            #region 如果经过筛选没有需要选菜的 就直接返回

            // Adds up the required selection count of every group and truncates it to int; groups
            // needing 2 and 1 give 3.
            int selectQty = (int)_saleItemData.ItemData.ChildItemGroups.Sum(s => s.SelectQty);

            int defaultIsNeedSelectqty = _saleItemData.ItemData.ChildItems.Where(s => s.PackageIsDefault == 1).Count();

            // The dialog is skipped only when the required selections equal the child count and
            // every child is a default. For example, three default children and selections summing
            // to 3 leave nothing to choose.
            if (selectQty == _saleItemData.ItemData.ChildItems.Count && defaultIsNeedSelectqty == _saleItemData.ItemData.ChildItems.Count)
            {
                return true;
            }
            #endregion

            FrmPackage frm = new FrmPackage(mainForm, view, "");

            frm.SaleItemData = _saleItemData;

            // Any dialog result other than OK, such as cancelling, returns false so the package is
            // not accepted.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 属性是否存在
        /// </summary>
        /// <returns></returns>
        public bool IsExistOptionData(SaleItemData _data, string _defaultPropertyCode = "all")
        {
            // The default "all" skips the check and always reports that data exists.
            if (_defaultPropertyCode == "all")
            {
                return true;
            }

            // When no attached property matches the code, a prompt names what is missing and where
            // it is set up. Only "condiments" and "taste" get specific labels; other codes keep
            // the generic ones.
            if (_data.ItemData.AttachPropertyList.Where(f => f.PropertyCode == _defaultPropertyCode).Count() <= 0)
            {
                var title = "附加选项";
                var titleType = "后台-设置";
                switch (_defaultPropertyCode)
                {
                    case "condiments":
                        titleType = "后台-菜品-菜品加料";
                        title = "加料";
                        break;
                    case "taste":
                        titleType = "后台-菜品-菜品口味";
                        title = "口味";
                        break;
                }

                SysUIAssistor.ShowPrompt("此商品无 " + title + " 数据", "请进入 " + titleType + " 设置！");

                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断是否时促销的来源菜
        /// </summary>
        /// <param name="_list"></param>
        /// <param name="_itemData"></param>
        /// <returns></returns>
        public bool IsPromotionsTooferSource(List<SaleItemData> _list, SaleItemData _itemData)
        {
            // Finds the first position of the given item in the list, leaving -1 when it is
            // absent.
            int index = -1;
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] == _itemData)
                {
                    index = i;
                    break;
                }
            }

            // The item needs a following entry; a missing item or the last entry returns false. It
            // counts as a promotion source when the next entry uses discount type bpfdsc at a zero
            // sale price. In the list [A, B], where B is bpfdsc at price 0, A returns true.
            if (index >= 0 && index < _list.Count - 1)
            {
                SaleItemData sid = _list[index + 1];
                if (sid.DiscountType == DiscountType.bpfdsc
                    && sid.SalePrice == 0)
                {
                    return true;
                }
            }
            return false;
        }

        void RefreshSummary()
        {
            // Without a current order there is nothing to summarize.
            if (mainForm.Bean.SaleOrder == null)
            {
                return;
            }

            SaleOrderTool.ResetAssistData(mainForm.Bean.SaleOrder.ItemList);

            this.summaryPanel.ShowData(mainForm.Bean.SaleOrder, this.dg);
        }

        /// <summary>
        /// 刷新点菜单
        /// </summary>
        void RefreshOrderAndNotifyPrint(bool _isSyncDataSource = true, string _action = "add")
        {
            GLog.Instance.WriteLog(string.Format($"--------------RefreshOrderAndNotifyPrint------")); 
            var data = mainForm.Bean.SaleOrder;

            var count = data.ItemList.Count;

            #region 1.刷新UI

            // Promotions are recalculated first so the rebound rows and the summary show updated
            // prices. The bool result is not checked here, because CalculatePromotion already
            // shows its own error.
            CalculatePromotion(_action);

            SaleOrderTool.ResetAssistData(data.ItemList);

            // Binding stays suspended while the list is cleared and refilled, and is resumed only
            // after the visible range is reset.
            this.dg.SuspendNewBinding();

            _bind.Clear();

            // Flattens the order so each parent row is followed directly by its child rows, for
            // example [parent, child1, child2, next parent]. IsPromotionsToofer relies on this row
            // order when it inspects the following row.
            foreach (var item in data.ItemList)
            {
                _bind.Add(item);
                if (item.ChildItems != null)
                {
                    foreach (var childItem in item.ChildItems)
                    {
                        _bind.Add(childItem);
                    }
                }
            }

            // Resets the visible range from the grid height and the first visible index saved
            // while binding was suspended.
            dg.ResetNewVisibleRange(this.dg.Height, this.dg.SuspendFirstVisibleIndex, false, true);
            this.dg.ResumeBinding(true);
            RefreshSummary();
            #endregion

            #region 2.刷新商品类别

            this.view.chooseList.RefreshData();

            #endregion

            SetEnabled();

            mainForm.chooseView.SetFocus();

            // Both calls use their defaults: a full data refresh on the second screen and an
            // order-only push to the customer display.
            SecondScreenRefresh();
            CustDispllay();
        }


        /// <summary>
        /// 促销计算
        /// </summary>
        public bool CalculatePromotion(string _action = "add")
        {
            // Runs promotion calculation over the whole order for the given action. A non-empty
            // ErrMessage is shown at the top and reported as false.
            var result = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.CalculateFace.Calculate(mainForm.Bean.SaleOrder, _action);

            if (!string.IsNullOrEmpty( result .ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 促销计算
        /// </summary>
        public bool CalculatePromotionSing(SaleItemData _saleitemdata)
        {
            // Calculates promotions for a single item against the order and the current order,
            // with the action fixed to "add".
            var result = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion.CalculateFace.CalculateSing(mainForm.Bean.SaleOrder, _saleitemdata,mainForm.Bean.SaleCurOrder ,"add");

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                return false;
            }

            return true;
        }

        public void SecondScreenRefresh(bool _dataRefresh = true)
        {
            // BeginInvoke queues the work on the UI thread and returns immediately. The static
            // window is checked inside the delegate, so a window closed before the delegate runs
            // is skipped.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (FrmSecondScreen.Frm == null)
                {
                    return;
                }

                //刷新数据
                if (_dataRefresh)
                {
                    FrmSecondScreen.Frm.RefreshUI(mainForm.Bean.SaleOrder);
                }

                // When a grid row is current, that item is highlighted on the second screen at the
                // same row index; a row bound to something other than SaleItemData stops here.
                if (dg.CurrentCell != null && dg.CurrentCell.RowIndex > -1)
                {
                    var iteData = dg.CurrentCell.OwningRow.DataBoundItem as SaleItemData;

                    if (iteData == null)
                    {
                        return;
                    }
                    FrmSecondScreen.Frm.ItemFocus(iteData, dg.CurrentCell.RowIndex);
                }
            }));
        }

        /// <summary>
        /// 是否是促销的来源菜
        /// </summary>
        /// <param name="_rowIndex"></param>
        /// <returns></returns>
        bool IsPromotionsToofer(int _rowIndex)
        {
            // The last row has no following row, so it cannot be a source. Otherwise only the next
            // row's discount type decides, with no price check, unlike IsPromotionsTooferSource.
            if (_rowIndex == dg.Rows.Count - 1)
            {
                return false;
            }
            var item = dg.Rows[_rowIndex + 1].DataBoundItem as SaleItemData;
            return item.DiscountType == DiscountType.bpfdsc;
        }

        /// <summary>
        /// 客显统一发送方法
        /// </summary>
        /// <param name="_saleItemData"></param>
        public void CustDispllay(SaleItemData _saleItemData = null)
        {
            //获取指定配置值
            int display = Int16.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "DisplayType", "-1"));
            // A missing setting falls back to "-1", so customer display stays off unless a
            // non-negative type is configured.
            if (display < 0) return; //不启用客显
            //如果数据为空,则发送当前点菜单数据
            SaleItemData _saleItem = Serial.Copy(_saleItemData) as SaleItemData;
            // The order is copied on the calling thread, before the background task starts.
            SaleOrderData saleOrderData = Serial.Copy(mainForm.Bean.SaleOrder) as SaleOrderData;
            // The task runs off the UI thread and reads only the snapshot copies, so later edits
            // to the live order do not change what is sent.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {

                {  //云端推送

                    var a = "";
                    var b = "";
                    var c = "";
                    // The order total is formatted with up to two decimals, so 12.50 becomes
                    // "12.5".
                    var d = saleOrderData.SaleAmount.ToString("0.##");
                    // With no item given, name, quantity and amount stay empty and only the order
                    // total is sent.
                    if (_saleItem != null)
                    {
                        a = _saleItem.ItemName;
                        b = _saleItem.SaleQuantity.ToString("0.###");
                        // The line amount adds the real sale amount, attached, child-attached and
                        // child price amounts; 20 + 2 + 1 + 0 gives "23".
                        c = (_saleItem.SaleRealAmount + _saleItem.AttachAmount + _saleItem.ChildAttachAmount + _saleItem.ChildddPriceAmount).ToString("0.##");
                    }

                    var sql = CustDisplayProxy.ShowToCustDisppay(0, a, b, c, d);
                    // A Tag of "Err" marks a failed push, and its Data is shown as the prompt
                    // text.
                    if (sql.Tag != null && sql.Tag.ToString() == "Err")
                    {
                        SysUIAssistor.ShowPrompt(sql.Data);
                    }
                }
            });
        }

        /// <summary>
        /// Forwards directly to SellAssistor with the same arguments.
        /// </summary>
        private SQLResult<bool> SelectSaleStatus(ItemData _itemData, decimal _sellQuantity, bool _isIgnoreSaleState = false)
        {
            return SellAssistor.SelectSaleStatus(_itemData, _sellQuantity, _isIgnoreSaleState);
        }


        private SQLResult<bool> SelectSaleNewStatus(ItemData _itemData, List<SaleItemData> _Newlist, decimal _sellQuantity,
          bool _isIgnoreSaleState = false)
        {

            // The order count is at least 1: a null or empty order list counts as 1, and three
            // open orders count as 3.
            int orderCount;
            if (mainForm.Bean.SaleOrderList == null)
            {
                orderCount = 1;
            }
            else
            {
                orderCount = mainForm.Bean.SaleOrderList.Count();
            }
            if (orderCount == 0)
            {
                orderCount = 1;
            }
            return SellAssistor.SelectSaleNewStatus(_itemData, _Newlist, _sellQuantity, orderCount, _isIgnoreSaleState);
        }

        /// <summary>
        /// Forwards the quantity update to SellAssistor unchanged.
        /// </summary>
        private SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            return SellAssistor.UpdateQuantity(_itemData, _sellQuantity);
        }
        //拒绝点击 设置属性框和备注界面
        private void bannerBottom_Click(object sender, EventArgs e)
        {
            // Clicking the banner hides the options form only if it is currently showing.
            if (frmoptions != null && frmoptions.Visible == true)
            {
                frmoptions.Visible = false;
            }
            else
            {
                return;
            }
        }
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            // The handler is shared by RoundLabel buttons; any other sender is ignored.
            RoundLabel btn = sender as RoundLabel;

            if (btn == null)
            {
                return;
            }
            // Hovering switches the label to the highlight colour.
            btn.ForColor = Color.FromArgb(255, 195, 0);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            RoundLabel btn = sender as RoundLabel;

            if (btn == null)
            {
                return;
            }

            var name = btn.Name;

            // Leaving restores the label's normal light grey colour.
            btn.ForColor = Color.FromArgb(232, 233, 238);
        }
    }
}
