/*
 * Sets up a two-pane selection screen: OnLoad calls InitFace, which puts a CartShell in the left
 * area and a ChooseList in the right. A click on a list item passes a permission check and then
 * adds that item to the cart. Refresh, key and focus calls are passed on to the cart, the list, or
 * both. The cart and chooseList fields stay null until OnLoad has run, so these pass-through
 * methods must not be called before the control loads.
 */
using Microsoft.Common;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose
{
    /// <summary>
    /// 估清选择界面
    /// </summary>
    public partial class ChooseView : UserControl
    {
        private FrmMain mainForm;

        /// <summary>
        /// 购物车界面
        /// </summary>
        public CartShell cart;

        /// <summary>
        /// 列表界面
        /// </summary>
        public ChooseList chooseList;

        /// <summary>
        /// 类
        /// </summary>
        /// <param name="_mainForm">FrmMain</param>
        public ChooseView(FrmMain _mainForm)
        {
            mainForm = _mainForm;

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        private void item_click(object sender, EventArgs e)
        {
            // The authority dialog appears only when the operator lacks all three grants. Having
            // any one of them skips it.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.EstimateClearItem && //估清
                !SysEnvironment.LoginData.OperatorData.GrantOption.ItemStopSale && //停售
                !SysEnvironment.LoginData.OperatorData.GrantOption.SetItemExceptSaleQty)//修改菜品估清数量
            {
                // Anything other than OK from the authority dialog ends the click, and nothing is
                // added to the cart.
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.EstimateClearItem, 0), false, null, true) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // The sender is the item data itself, not a control. A sender of any other type is
            // ignored.
            ItemData data = sender as ItemData;

            if (data == null) return;

            cart.AddItem(data);
        }

        /// <summary>
        /// 切换
        /// </summary>
        public void SwitchView()
        {
            // Passes the switch on to the list alone. The cart is not touched.
            chooseList.SwitchView();
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        public void RefreshData()
        {
            //刷新购物车
            cart.RefreshData();

            //刷新列表
            chooseList.RefreshData();
        }
        /// <summary>
        /// 刷新购物车
        /// </summary>
        public void RefreshCart()
        {
            // Refreshes only the left pane, unlike RefreshData, which refreshes both panes.
            cart.RefreshData();
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshList()
        {
            chooseList.RefreshData();
        }
        /// <summary>
        /// 处理按键
        /// </summary>
        /// <param name="e">按键事件参数</param>
        public void ProcessKey(KeyEventArgs e)
        {
            // Every key goes to the cart. The list gets no key handling here.
            cart.ProcessKey(e);
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            // Reaches into the cart's cartList to focus dg, so it needs the cart built by
            // InitFace.
            cart.cartList.dg.Focus();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            #region 加载购物车
            // Sets the public field in the same statement, so other code can use the cart once
            // loading finishes.
            CartShell _cart = cart = new CartShell(mainForm, this);
            _cart.Dock = DockStyle.Fill;
            areaLeft.Controls.Add(_cart);
            #endregion

            #region 加载分类列表界面
            ChooseList _view_comTabSection_tabSection = chooseList = new ChooseList(mainForm, this);
            _view_comTabSection_tabSection.Dock = DockStyle.Fill;
            // Assigns the handler instead of adding it with +=, so item_click replaces any handler
            // set earlier.
            _view_comTabSection_tabSection.ItemClick = new EventHandler(item_click);
            areaRight.Controls.Add(_view_comTabSection_tabSection);
            #endregion
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
