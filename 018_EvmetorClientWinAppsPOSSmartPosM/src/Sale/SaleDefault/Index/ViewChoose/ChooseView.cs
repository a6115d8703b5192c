/*
 * Builds the sale screen from two child controls and routes work between them. InitUI creates a
 * SaleCart that fills the left panel and a ChooseList that fills the right panel. Each child
 * receives the main form and this view. Clicks on items in the list come back through item_click,
 * which adds the item to the cart. The remaining public methods forward to the cart or the list,
 * so InitUI must run before any of them, because both fields start as null.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose
{
    /// <summary>
    /// 主界面的主显示区域的MVP模式的View
    /// </summary>
    public partial class ChooseView : UserControl
    {
        /// <summary>
        /// 所属的MianForm对象
        /// </summary>
        private FrmMain mainForm = null;

        /// <summary>
        /// 商品列表
        /// </summary>
        public SaleCart cart = null;

        /// <summary>
        /// 菜品列表
        /// </summary>
        public ChooseList chooseList = null;

        /// <summary>
        /// 最近选择的项索引
        /// </summary>
        private int m_lastIndex = -1;

        
        /// <summary>
        /// Only the main form is stored here; the cart and list are not created until InitUI runs.
        /// </summary>
        public ChooseView(FrmMain _mainForm)
        {
            this.mainForm = _mainForm;

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void item_click(object sender, EventArgs e)
        {
            // The sender must be an ItemData, because its category and item names are read for the
            // log line before it is handed to the cart.
            SmartLog.GLog.Instance.WriteLog(string.Format("点击类别[{0}]菜品[{1}]", (sender as ItemData).CategoryName, (sender as ItemData).ItemName), SmartLog.GLogEnum.Info);

            cart.AddItem(sender as ItemData);

            cart.RefreshList(false);
        }
         

        public void CreateFace()
        {
            // Load handlers receive null as their EventArgs when the load is triggered from here.
            OnLoad(null);
        }

        /// <summary>
        /// 加载类别列表
        /// </summary>
        public void LoadCategories()
        {
            this.chooseList.LoadCategories();
        }

        /// <summary>
        /// 切换显示模式
        /// </summary>
        public void SwitchView()
        {
            this.chooseList.SwitchView();
        }

        /// <summary>
        /// 刷新菜谱
        /// </summary>
        public void RefreshChooseList()
        {
            this.chooseList.RefreshData(true, "", null, 0);
        }

        /// <summary>
        /// 刷新订单列表
        /// </summary>
        public void RefreshSaleCart()
        {
            this.cart.RefreshBottomPanel();
        }

        /// <summary>
        /// 处理快捷键
        /// </summary>
        /// <param name="keyCode"></param>
        public void ProcessKey(Keys keyCode)
        {
            this.cart.ProcessKey(keyCode);
        }

        public void SetFocus()
        {
           // Focus goes to the cart only while this control is neither disposing nor disposed.
           if( this != null && !this.Disposing && !this.IsDisposed )
           { this.cart.SetFocus(); }
        }

        /// <summary>
        /// 切换重量信息
        /// </summary>
        public void SwitchWeightInfoBox()
        {
            this.cart.SwitchWeightInfoBox();
        }

        /// <summary>
        /// 刷新订单
        /// </summary>
        public void RefreshOrder()
        {
            // The header is refreshed before the item list.
            this.cart.RefreshHeader();
            this.cart.RefreshList(true);
        }

        /// <summary>
        /// 重新加载订单
        /// </summary>
        public void ResetOrder()
        {
            // A new initial order is created on the main form's Bean first, then the cart is
            // cleared and its header redrawn.
            this.mainForm.Bean.CreateInitOrder();
            this.cart.Clear(false, "");
            this.cart.RefreshHeader();
        }
        
        #region 初始化界面

        public void InitUI()
        { 
            InitFace();
        }

        private void InitFace()
        {
            // 初始化商品列表
            {
                // The cart and the list each get both the main form and this view.
                SaleCart cart = new SaleCart(mainForm, this);
                this.cart = cart;
                cart.Dock = DockStyle.Fill;
                areaLeft.Controls.Add(cart);
            }
            // 初始化类别列表
            {
                ChooseList choose = new ChooseList(mainForm, this);
                this.chooseList = choose;
                choose.Dock = DockStyle.Fill;
                // Assignment rather than += makes item_click the list's only ItemClick handler.
                choose.ItemClick = new EventHandler(item_click);
                this.areaRight.Controls.Add(choose);
            }
        }

        #endregion

    }
}
