/*
 * Builds the sale-desk screen from two child controls, a desk list in the fill panel and a desk
 * detail in the left panel, and passes area loading, desk refresh, key handling and order
 * operations on to one of them. The constructor only sets up the designer layout. InitFace must
 * run before any other public method, because deskList and detail stay null until it does. The
 * detail is created first so the desk list can be given a reference to it.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault
{
    public partial class DefaultView : UserControl
    {
        private FrmMain mainForm;
        /// <summary>
        /// 餐厅桌位列表
        /// </summary>
        public DeskList deskList;
        /// <summary>
        /// 用餐详细
        /// </summary>
        public Detail.Detail detail;//右侧

        public DefaultView(FrmMain _mainForm)
        {
            mainForm = _mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            #region 初始化 桌位详情控件

            // Built before the desk list because DeskList's constructor takes this instance; it
            // fills the left panel set up in the designer.
            Detail.Detail frmD = detail = new Detail.Detail(mainForm, this);
            areaDetail.Controls.Add(frmD);
            frmD.Dock = DockStyle.Fill;
            frmD.InitFace();

            #endregion
            #region 初始化 桌位列表控件

            // Both children receive the main form and this view, so they can call back into
            // either.
            DeskList frmDeskList = deskList = new DeskList(mainForm, this, detail);
            frmDeskList.Dock = DockStyle.Fill;
            areaDeskList.Controls.Add(frmDeskList);
            frmDeskList.InitFace();

            #endregion
        }

        /// <summary>
        /// 载入区域
        /// </summary>
        public void LoadAreas()
        {
            deskList.LoadAreas();
        }
        /// <summary>
        /// 按区域加载餐台支持刷新
        /// </summary>
        public void LoadDesks(long _areaId)
        {
            deskList.LoadDesks(_areaId);
        }

        /// <summary>
        /// 刷新桌子列表
        /// </summary>
        public void RefreshDeskList()
        {
            deskList.RefreshDeskList(false);
            // Set only after the list refresh returns, so an exception thrown there leaves the
            // flag unchanged.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true; // 只要有刷新供其他地方数据判断，需重赋值
        }

        public void ProcessKey(KeyEventArgs e)
        {
            // Keys go to the detail panel only; the desk list does not see them.
            detail.ProcessKey(e);
        }

        /// <summary>
        /// 桌子改变开台顺便调刷新
        /// </summary>
        public void RefreshDesk(DeskData _deskData)
        {
            // The detail shows the new desk before the desk list updates its enabled state.
            detail.ShowDesk(_deskData);
            deskList.SetEnabled();
        }

        /// <summary>
        /// 刷新详情
        /// </summary>
        public void RefreshOrder(bool _isRefreshHeader = true)
        {
            detail.RefreshOrder(_isRefreshHeader);
        }

        /// <summary>
        /// 清除详情
        /// </summary>
        public void ClearOrder()
        {
            detail.ClearOrder();
        }

        public void SkipToBottomOrder()
        {
            detail.SkipToBottomOrder();
        }

        public void SetFocus()
        {
        }
    }
}
