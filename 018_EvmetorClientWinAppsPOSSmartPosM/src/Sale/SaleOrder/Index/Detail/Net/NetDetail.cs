/*
 * Shows the detail of the current order as four sub-panels (header, list, summary and action
 * footer), which are created on load and docked into the designer's panels. RefreshOrder pushes
 * the main form's order into each part and then resizes the list area. The Previous and Next
 * buttons page the inner container icc inside the fixed outer panel occ in 50-pixel steps. After
 * each page step, SetEnabled is run again.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using OrderBean = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData;
using EOrderState = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderState;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net
{
    public partial class NetDetail : DetailChildBase
    {
        SaleOrderProxy proxy = new SaleOrderProxy();

        public string SourceCode { get; set; }
      

        NetHeader header;
        public NetList list;
        public NetSummary summary;
        
        public NetActionBottomPanel footer;

        /// <summary>
        /// Only the designer panels exist after construction; header, list, summary and footer stay
        /// null until OnLoad runs InitFace.
        /// </summary>
        public NetDetail(FrmMain _mainForm, DefaultView _view, Detail _detail)
            : base(_mainForm, _view, _detail)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {

            // The switch below dispatches on the control's designer Name, so renaming either
            // button in the designer silently breaks paging.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}", (sender as Control).Name, (sender as Control).Text, "NetDetail"), GLogEnum.Info);
            switch ((sender as Control).Name) {
                case "btnPrevious":
                    ScrollUp();
                    break;
                case "btnNext":
                    ScrollDown();
                    break;
            }
            SetEnabled();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void InitFace()
        {
            //初始化控件 => Event事件
            header = new NetHeader(mainForm, view, this);
            list = new NetList(mainForm, view, this);
            summary = new NetSummary(mainForm, view, this);
            footer = new NetActionBottomPanel(mainForm, view, this);
            //重构控件布局 => UI设计
            CreateLayout();
        }


        #region 方法重写

        public override void ProcessKey(System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Parts are refreshed first so that the list can report its fitted height when
        /// SetBannerListHeight runs.
        /// </summary>
        public override void RefreshOrder()
        {
            OrderBean bean = mainForm.Bean.OrderData;
            header.RefreshData();
            list.ShowData(mainForm.Bean.OrderData);
            summary.ShowData();

            footer.SetFace();
            SetEnabled();
            SetBannerListHeight();
            // Runs SetBannerListHeight again, looked up by its name string with a 250 delay
            // argument, so renaming that private method breaks this call.
            Microsoft.WinControls.Common.UIAssistor.AsyncCall(this, "SetBannerListHeight", null, 250);

        }

        /// <summary>
        /// Only header, list and footer take part; summary is not touched here.
        /// </summary>
        public override void SetEnabled()
        {
            EOrderState state = EOrderState.Begin;
            if (mainForm.Bean != null && mainForm.Bean.OrderData != null)
            {
                state = mainForm.Bean.OrderData.State;
            }
            string sourceCode = view.orderList.SourceCode;

            header.SetEnabled();
            list.SetEnabled();
            footer.SetEnabled();



        }

        /// <summary>
        /// A height set here is replaced by GetFitHeight on the next RefreshOrder.
        /// </summary>
        public void SetHeight(int number) {
            this.bannerList.Height = number;
        }

        
        #endregion


        private void CreateLayout()
        {
            // The control is hidden while the four parts are docked, and DoEvents then lets the
            // pending layout and paint messages run.
            this.Visible = false;
            CreateLayout_Header();
            CreateLayout_Body();
            CreateLayout_Footer();
            this.Visible = true;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 设置订单头部侧
        /// </summary>
        private void CreateLayout_Header()
        {
            bannerHeader.Controls.Add(header);
            header.Dock = DockStyle.Fill;
            header.Padding = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// 设置订单菜品部分
        /// </summary>
        private void CreateLayout_Body()
        {
            bannerList.Controls.Add(list);
            list.Dock = DockStyle.Fill;

            bannerSummary.Controls.Add(summary);
            summary.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 设置底部按钮
        /// </summary>
        private void CreateLayout_Footer()
        {
            Control p = this.footer;
            p.Padding = new Padding(0, 5, 0, 0);
            p.Visible = true;
            // The footer sits in bannerFooter, outside occ and icc, so paging never moves the
            // action buttons.
            this.bannerFooter.Controls.Add(p);


            p.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// 向上翻动
        /// </summary>
        private void ScrollUp()
        {
            // Top 0 is the upper limit: from -100 one click gives -50, the next gives 0, and
            // further clicks do nothing.
            if (icc.Top < 0)
            {
                icc.Top += 50;
            }
        }

        /// <summary>
        /// 向下翻共
        /// </summary>
        private void ScrollDown()
        {
            int loc = icc.Top;
            // Summary's Bottom is in icc coordinates, so adding icc.Top gives its visible bottom.
            // With a bottom of 600 and occ height 490, Top goes 0, -50, -100, -150 and stops once
            // 450 fits.
            if (this.bannerSummary.Bottom + icc.Top > occ.Height)
            {
                icc.Top -= 50;
            }
        }


        /// <summary>
        /// The three panels are docked Top inside icc, so summary's Bottom is 190 + list height +
        /// 130. A fit height of 81 gives 401, and icc becomes 406 so paging can reach the whole
        /// summary.
        /// </summary>
        private void SetBannerListHeight()
        {
            this.bannerList.Height = this.list.GetFitHeight();
            icc.Height = this.bannerSummary.Bottom + 5;

        }
    }
}
