/*
 * Order-confirmation window that hosts four child panels and hands data loading and order actions
 * to FrmMainProcessor. On load it builds the panels into the designer containers, then passes
 * SelectInit to UIAssistor.AsyncCall. The processor reads the table number from the shared
 * FrmMainBean, fetches the cached order and fills baseInfo and salePanel. Confirm and cancel run
 * on a background task and return at once. EditOrder blocks on a modal browser dialog and returns
 * its outcome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using System.Threading.Tasks;
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.Child.SaleInfo;
using WCT3.PBWebBrowser;
using Evmetor.Client.WinApps.POS.PrintDriver;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    public class FrmMain : Microsoft.WinControls.Base.FlatMaskBase
    {
        #region variant

        public BaseInfo baseInfo;
        public TitlePanel titlePanel;
        public SalePanel salePanel;       
        public ButtonsFooter footer;
        public FrmMainProcessor processor;
        private bool m_isRefundMode;
        private string[] _paycode = new string[] {"ZFB","WX","SXP","EF","SXP_ALI","SXP_WX","CITICIB"};

        #endregion

        #region constructor

        public FrmMain()
        {
            InitializeComponent();
            // The processor creates the FrmMainBean that Bean, SaleData and Tableno read and
            // write, so it must exist before any of those properties are used.
            processor = new FrmMainProcessor(this);
        }

        #endregion

        #region property

        public FrmMainBean Bean
        {
            get { return processor.Bean; }
        }

        public  ScanCodeOrderMasterModel SaleData { get { return  processor.Bean.OrderData; } 
            set { processor.Bean.OrderData = value; } }

        /// <summary>
        /// Select reads this table number when it runs after load, so it has to be set before the
        /// form is shown; confirm, cancel and edit also use it.
        /// </summary>
        public string Tableno { get { return processor.Bean.Tableno; } 
        set { processor.Bean.Tableno = value; } }
        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace has to run before SelectInit: ShowData writes into baseInfo and salePanel
            // and calls footer through SetEnabled, and InitFace creates all three.
            InitFace();
            UIAssistor.AsyncCall(processor, "SelectInit", null, 250);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                    break;
                default:
                    break;
            }

        }
        #endregion

    
        #region Public

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <returns></returns>
        public bool ConfirmOrder()
        {
            // The processor's SQLResult is discarded, so the caller gets true as soon as the task
            // is queued; a failure only reaches the log written by FrmMainProcessor.ConfirmOrder.
            Task.Factory.StartNew(() =>
            {
                processor.ConfirmOrder();
            });            
            return true;
        }

        public bool CancelOrder()
        {
            // Same pattern as ConfirmOrder: true comes back at once, and the cancellation outcome
            // is only logged by the processor.
            Task.Factory.StartNew(() =>
            {
                processor.CancelOrder();
            });
            return true;
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <returns></returns>
        public bool EditOrder()
        {
            // Runs on the calling thread and blocks until the edit dialog closes. It returns false
            // only when the dialog threw, and the processor has already shown that message.
            return processor.EditOrder().Data;
        }

        public void SetEnabled()
        {
            footer.SetEnabled();
        }
        #endregion

        #region Private
        //初始化界面
        private void InitFace()
        {
            // 基础信息

            BaseInfo baseInfo_ = this.baseInfo = new BaseInfo(this);
            baseInfo_.Dock = DockStyle.Fill;
            this.ccBaseInfo.Controls.Add(baseInfo_);

            TitlePanel titlePanel_ = this.titlePanel = new TitlePanel(this);
            titlePanel_.Dock = DockStyle.Fill;
            this.ccTitle.Controls.Add(titlePanel_);
            titlePanel_.ResetFace();


            // 收款信息
            SalePanel salePanel_ = this.salePanel = new SalePanel(this);
            salePanel_.Dock = DockStyle.Fill;
            this.ccSaleInfo.Controls.Add(salePanel_);


            // 按键区
            ButtonsFooter footer_ = this.footer = new ButtonsFooter(this);
            footer_.Dock = DockStyle.Fill;
            this.bannerFooter.Controls.Add(footer_);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel bannerWork;
        public System.Windows.Forms.Panel fixedBanner;
        public System.Windows.Forms.Panel ccBaseInfo;
        public System.Windows.Forms.Panel ccTitle;
        public System.Windows.Forms.Panel bodyicc;
        public System.Windows.Forms.Panel ccSaleInfo;
        /// <summary>
        /// Public so FrmMainProcessor.Select can show this loading hint during the query and hide
        /// it afterwards.
        /// </summary>
        public System.Windows.Forms.Label lblDefaultTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.fixedBanner = new System.Windows.Forms.Panel();
            this.ccTitle = new System.Windows.Forms.Panel();
            this.ccBaseInfo = new System.Windows.Forms.Panel();
            this.bodyicc = new System.Windows.Forms.Panel();
            this.ccSaleInfo = new System.Windows.Forms.Panel();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.lblDefaultTip = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.fixedBanner.SuspendLayout();
            this.bodyicc.SuspendLayout();
            this.ccSaleInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.bannerFooter);
            this.contentPanel.Size = new System.Drawing.Size(542, 720);
            this.contentPanel.Controls.SetChildIndex(this.bannerFooter, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(222, 22);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(88, 26);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "确认订单";
            // 
            // bannerWork
            // 
            this.bannerWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerWork.Controls.Add(this.fixedBanner);
            this.bannerWork.Controls.Add(this.bodyicc);
            this.bannerWork.Location = new System.Drawing.Point(3, 62);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.bannerWork.Size = new System.Drawing.Size(536, 575);
            this.bannerWork.TabIndex = 176;
            // 
            // fixedBanner
            // 
            this.fixedBanner.Controls.Add(this.ccTitle);
            this.fixedBanner.Controls.Add(this.ccBaseInfo);
            this.fixedBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.fixedBanner.Location = new System.Drawing.Point(15, 0);
            this.fixedBanner.Name = "fixedBanner";
            this.fixedBanner.Size = new System.Drawing.Size(506, 93);
            this.fixedBanner.TabIndex = 5;
            // 
            // ccTitle
            // 
            this.ccTitle.BackColor = System.Drawing.Color.White;
            this.ccTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccTitle.Location = new System.Drawing.Point(0, 53);
            this.ccTitle.Name = "ccTitle";
            this.ccTitle.Size = new System.Drawing.Size(506, 40);
            this.ccTitle.TabIndex = 6;
            // 
            // ccBaseInfo
            // 
            this.ccBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ccBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.ccBaseInfo.Name = "ccBaseInfo";
            this.ccBaseInfo.Size = new System.Drawing.Size(506, 53);
            this.ccBaseInfo.TabIndex = 5;
            // 
            // bodyicc
            // 
            this.bodyicc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bodyicc.AutoSize = true;
            this.bodyicc.Controls.Add(this.ccSaleInfo);
            this.bodyicc.Location = new System.Drawing.Point(15, 96);
            this.bodyicc.Name = "bodyicc";
            this.bodyicc.Size = new System.Drawing.Size(507, 476);
            this.bodyicc.TabIndex = 6;
            // 
            // ccSaleInfo
            // 
            this.ccSaleInfo.BackColor = System.Drawing.Color.White;
            this.ccSaleInfo.Controls.Add(this.lblDefaultTip);
            this.ccSaleInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ccSaleInfo.Location = new System.Drawing.Point(0, 0);
            this.ccSaleInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ccSaleInfo.Name = "ccSaleInfo";
            this.ccSaleInfo.Size = new System.Drawing.Size(507, 472);
            this.ccSaleInfo.TabIndex = 6;
            // 
            // bannerFooter
            // 
            this.bannerFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerFooter.Location = new System.Drawing.Point(18, 643);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(506, 75);
            this.bannerFooter.TabIndex = 2;
            // 
            // lblDefaultTip
            // 
            this.lblDefaultTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDefaultTip.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDefaultTip.Location = new System.Drawing.Point(70, 139);
            this.lblDefaultTip.Name = "lblDefaultTip";
            this.lblDefaultTip.Size = new System.Drawing.Size(355, 86);
            this.lblDefaultTip.TabIndex = 0;
            this.lblDefaultTip.Text = " 正在获取确认订单数据  可直接确认/取消订单";
            this.lblDefaultTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(562, 740);
            this.IsShowCloseButton = true;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "点菜";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.bannerWork.ResumeLayout(false);
            this.bannerWork.PerformLayout();
            this.fixedBanner.ResumeLayout(false);
            this.bodyicc.ResumeLayout(false);
            this.ccSaleInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
