/*
 * Hosts the shopping-cart area as a header, a cart list and a bottom action panel, placed into the
 * designer panels hd, bd and bannerFooter. On load, InitFace creates the three children and
 * CreateLayout swaps them into the panels. The public refresh, add, key and focus methods only
 * forward to those children, so they need InitFace to have run first. Until then the child fields
 * are null and any such call throws.
 */
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common
{
    public partial class CartShell : UserControl
    {
        #region 初始化

        /// <summary>
        /// Only stores the main form and view; the children are built later, in OnLoad.
        /// </summary>
        public CartShell(FrmMain _mainForm, ChooseView _view)
        {
            InitializeComponent();

            this.mainForm = _mainForm;
            this.view = _view;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // base.OnLoad raises Load first, so Load subscribers run before the children exist.
            InitFace();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            // Each call builds new children; CreateLayout clears hd, bd and bannerFooter before adding them.
            this.header = new CartHeader(mainForm, view, this);
            this.cartList = new CartList(mainForm, view, this);
            this.bottomPanel = new ActionBottomPanel(mainForm, view, this);

            CreateLayout();
        }

        /// <summary>
        /// 按键前置处理
        /// </summary>
        /// <param name="e"></param>
        public void ProcessKey(KeyEventArgs e)
        {
            // Keys go only to the cart list; the header and bottom panel never see them.
            this.cartList.ProcessKey(e);
        }

        #endregion

        #region 数据处理

        /// <summary>
        /// 刷新表头数据
        /// </summary>
        public void RefreshHeader()
        {
            // Reloads only the header, then recomputes enabled state on all three children, since
            // header data can change what the list and buttons allow.
            this.header.RefreshData();
            this.SetEnabled();
        }

        /// <summary>
        /// 刷新表体数据
        /// </summary>
        public void RefreshData()
        {
            // Header first, then list, then enabled state, the same order as RefreshHeader with
            // the list reload added.
            this.header.RefreshData();
            this.cartList.RefreshData();
            this.SetEnabled();
        }

        /// <summary>
        /// 新增一个菜品数据（通过点击类目数据获取的菜品或电子秤的菜品）
        /// </summary>
        /// <param name="_itemData"></param>
        public void AddItem(ItemData _itemData)
        {
            this.cartList.AddItem(_itemData);

            // The header is redrawn with RefreshFace instead of a full RefreshData, and enabled
            // state is not recomputed here.
            this.header.RefreshFace();
        }

        /// <summary>
        /// 设置可用状态
        /// </summary>
        public void SetEnabled()
        {
            this.header.SetEnabled();
            this.cartList.SetEnabled();
            this.bottomPanel.SetEnabled();
        }

        public void SetFocus()
        {
            // Focus goes to the list's inner dg control, not to the CartList itself.
            this.cartList.dg.Focus();
        }

        #endregion

        #region 布局处理

        /// <summary>
        /// 创建布局
        /// </summary>
        private void CreateLayout()
        {
            // The control stays hidden while the panels are emptied and refilled, so the partly
            // built layout is not drawn. DoEvents then lets the pending layout and paint messages
            // run before returning.
            this.Visible = false;
            ClearAndDispose(this.hd.Controls);
            ClearAndDispose(this.bd.Controls);
            ClearAndDispose(this.bannerFooter.Controls);

            this.CreateLayout_Choose();
            this.Visible = true;

            Application.DoEvents();
        }

        private static void ClearAndDispose(Control.ControlCollection controls)
        {
            // Walks backwards because RemoveAt shifts the later items down: with 3 controls it
            // removes index 2, then 1, then 0. Each removed child is disposed, since InitFace has
            // already made its replacement.
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                Control c = controls[i];
                controls.RemoveAt(i);
                c.Dispose();
            }
        }

        /// <summary>
        /// 创建点餐布局
        /// </summary>
        private void CreateLayout_Choose()
        {
            //外卖和叫号点餐底部要放置订单类型
            if (this.mainForm.Caller == "desk")
            {
                // Only hides the footer; bottomPanel is still created and added below, so
                // SetEnabled on it keeps working. For other Caller values Visible is left as it
                // was, not set to true.
                this.bannerFooter.Visible = false;
            }

            Panel hdContainer = this.hd;
            Panel bdContainer = this.bd;
            Panel bottomContainer = this.bannerFooter;

            //内层
            hdContainer.Padding = new Padding(0);
            hdContainer.BackColor = Color.White;

            hdContainer.Padding = new Padding(0);
            {
                // Each child fills its own container; the header and bottom panel get 5 pixels of
                // top padding, the list none.
                Control ctrl = this.header;
                ctrl.Padding = new Padding(0, 5, 0, 0);
                ctrl.Dock = DockStyle.Fill;
                hdContainer.Controls.Add(ctrl);
                ctrl.BringToFront();
            }
            {
                Control ctrl = this.cartList;
                ctrl.Padding = new Padding(0, 0, 0, 0);
                ctrl.Dock = DockStyle.Fill;
                bdContainer.Controls.Add(ctrl);
                ctrl.BringToFront();
            }
            {
                Control ctrl = this.bottomPanel;
                ctrl.Padding = new Padding(0, 5, 0, 0);
                ctrl.Dock = DockStyle.Fill;
                bottomContainer.Controls.Add(ctrl);
                ctrl.BringToFront();
            }

            this.cartList.BringToFront();
        }

        #endregion
    }
}
