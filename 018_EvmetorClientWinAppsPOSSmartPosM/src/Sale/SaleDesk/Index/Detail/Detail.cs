/*
 * Hosts a desk's orders by composing a header, a cart list, a right-side action panel and a footer
 * into the designer's panels, then routing desk and order selection through mainForm.Bean.
 * InitFace must run before ShowDesk, ShowOrder, RefreshOrder or SetEnabled, because those use the
 * child parts it creates. Each display change writes the chosen desk or order into the Bean, lets
 * the cart list render it, then calls SetEnabled on all four parts. Cart-list button events switch
 * mainForm.IsAutoRefresh off during a click and back on afterwards.
 */
using System;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;

//本地
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.BrowserCart;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    public partial class Detail : UserControl
    {
        FrmMain mainForm;
        DefaultView view;

        Header header;
        public BrowserList cartList;
        public ActionBottomPanel footer;
        public ActionLeftPanel leftPanel;

        /// <summary>
        /// The desk last passed to ShowDesk, also stored in mainForm.Bean.DeskData; ShowOrder reads
        /// its OrderList.
        /// </summary>
        DeskData m_deskData;

        #region ---- 界面处理 ----
        /// <summary>
        /// Only stores references; no child part exists until InitFace is called.
        /// </summary>
        public Detail(FrmMain _mainForm, DefaultView _view)
        {
            InitializeComponent();
            mainForm = _mainForm;
            this.view = _view;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resize can fire before InitFace creates cartList. The height is copied because
            // cartList docks Top in areaLeft_bd and so does not stretch vertically by itself.
            if (this.cartList == null) { return; }
            this.cartList.Height = this.areaLeft_bd.Height;
        }

        void cartList_afterCurrentEc(object sender, EventArgs e)
        {
            // Auto refresh stays off while the current row's offset height is visible, and is on
            // otherwise.
            mainForm.IsAutoRefresh = !this.cartList.dg.CurrentRowOffsetHeightVisible;
        }

        void cartList_beforeButtonClick(object sender, EventArgs e)
        {
            mainForm.IsAutoRefresh = false;
        }

        /// <summary>
        /// Refresh was suspended in the before-click handler; controls are re-enabled first, then
        /// refresh resumes.
        /// </summary>
        void cartList_afterButtonClick(object sender, EventArgs e)
        {
            SetEnabled();
            mainForm.IsAutoRefresh = true;
        }

        void cartList_afterDataSourceChanged(object sender, EventArgs e)
        {
        }

        public void InitFace()
        {
            // Header, cartList and footer must exist before CreateLayout adds them to their
            // panels.
            this.header = new Header(mainForm, view, this);

            this.cartList = new BrowserList(mainForm, view, this);
            this.cartList.BeforeButtonClick += new EventHandler(cartList_beforeButtonClick);
            this.cartList.AfterButtonClick += new EventHandler(cartList_afterButtonClick);
            this.cartList.AfterDataSourceChanged += new EventHandler(cartList_afterDataSourceChanged);

            this.footer = new ActionBottomPanel(mainForm, view, this);

            CreateLayout();

        }

        public void ProcessKey(KeyEventArgs e)
        {
            this.cartList.ProcessKey(e);
        }

        #endregion

        #region ---- 数据 ----

        public void ShowDesk(DeskData _deskData)
        {
            //显示桌台
            if (_deskData == null) { _deskData = new DeskData(); }
            // The same desk object is held both here and in the Bean, so ShowOrder and
            // RefreshOrder see one desk.
            this.m_deskData = mainForm.Bean.DeskData = _deskData;

            try
            {
                // The header's stored order index is tried first; if that path throws, for example
                // when a new desk has fewer orders than the index, the catch repeats the display
                // at index 0.
                header.ShowData(_deskData, header.m_curOrderIndex);
                this.cartList.ClearStatus();
                ShowOrder(header.m_curOrderIndex);
            }
            catch
            {
                header.ShowData(_deskData, 0);
                this.cartList.ClearStatus();
                ShowOrder(0);
            }

            SetEnabled();
        }

        public void ShowOrder(int _orderIndex)
        {
            var l_orderList = this.m_deskData == null ? null : this.m_deskData.OrderList;
            // A null desk or an empty order list clears OrderData, so the cart list is given null
            // to show.
            if (l_orderList == null || l_orderList.Count == 0)
            {
                mainForm.Bean.OrderData = null;
            }
            else
            {
                // An index outside the list throws here, which is the case ShowDesk's catch
                // recovers from.
                mainForm.Bean.OrderData = l_orderList[_orderIndex];
            }

            // WorkDate and TimeSegment are copied before ShowData so the cart renders with the
            // Bean's current values.
            this.cartList.WorkDate = mainForm.Bean.WorkDate;
            this.cartList.TimeSegment = mainForm.Bean.TimeSegment;
            this.cartList.ShowData(mainForm.Bean.OrderData);

            SetEnabled();
        }

        /// <summary>
        /// 重新打开当前订单
        /// </summary>
        public void RefreshOrder(Boolean _isRefreshHeader = true)
        {
            if (mainForm.Bean.DeskData != null && _isRefreshHeader)
            {
                // The header is redrawn at the order index currently shown.
                this.header.ShowData(mainForm.Bean.DeskData, this.header.m_curOrderIndex);
            }

            // Does not reselect an order; it redisplays whatever OrderData the Bean currently
            // holds.
            this.cartList.ShowData(mainForm.Bean.OrderData);
            SetEnabled();
        }

        /// <summary>
        /// 清除订单
        /// </summary>
        public void ClearOrder()
        {
            mainForm.Bean.OrderData = null;
            // The header is redrawn too, so it reflects the cleared order.
            RefreshOrder(true);
        }

        /// <summary>
        /// 订单滚动到底部
        /// </summary>
        public void SkipToBottomOrder()
        {
            DeskData deskData = mainForm.Bean.DeskData;
            // Selects the last order, e.g. index 2 for three orders; an empty list yields -1.
            int curOrderIndex = deskData.OrderList.Count - 1;
            this.header.ShowData(deskData, curOrderIndex);

            SaleOrderData orderData = mainForm.Bean.OrderData = deskData.OrderList[curOrderIndex];
            this.cartList.ShowData(orderData);

            SetEnabled();
        }
        #endregion

        #region ---- 内容区 ----

        /// <summary>
        /// 内容布局
        /// </summary>
        void CreateLayout()
        {
            // Hidden while children are added so the control is not shown half built; DoEvents
            // then processes pending messages once it is visible again.
            this.Visible = false;
            CreateLayout_Header();
            CreateLayout_Body();
            // leftPanel is created only here, so SetEnabled depends on CreateLayout having run.
            var subControl = leftPanel = new ActionLeftPanel(mainForm, view, this);
            subControl.Dock = DockStyle.Fill;
            this.areaRight.Controls.Add(subControl);
            CreateLayout_Footer();
            this.Visible = true;

            Application.DoEvents();
        }

        void CreateLayout_Header()
        {
            var father = this.areaLeft_hd;

            var subControl = this.header;
            subControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            subControl.Dock = DockStyle.Fill;
            father.Controls.Add(subControl);
        }

        void CreateLayout_Body()
        {
            var father = this.areaLeft_bd;

            var subControl = this.cartList;
            subControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            subControl.Dock = DockStyle.Top;
            father.Controls.Add(subControl);
            // Puts the cart list at the front of areaLeft_bd's child order.
            subControl.BringToFront();

            subControl.AfterCurrentRowEc += new EventHandler(cartList_afterCurrentEc);


        }

        void CreateLayout_Footer()
        {
            var subControl = this.footer;
            subControl.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.bannerFooter.Controls.Add(subControl);
            subControl.Dock = DockStyle.Fill;
        }

        void ReturnMobileItem()
        {

        }

        #endregion

        /// <summary>
        /// Uses all four child parts, so it must not run before InitFace.
        /// </summary>
        public void SetEnabled()
        {
            this.header.SetEnabled();
            this.cartList.SetEnabled();

            this.leftPanel.SetEnabled();
            this.footer.SetEnabled();
        }
    }
}
