/*
 * Runs a kitchen-print settings form: a preview pane on the left, head, detail and tail setting
 * panels on the right, and reset, save and test-print buttons. Nearly all work goes to a
 * FrmDetailProcessor built from this form and the proxy passed in, and the form mainly routes
 * events to it. The processor previews once right after the controls exist, loads its data when
 * the form loads, and holds the Bean this form exposes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView;
using PrintPreView = Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail.Child.LeftArea.PrintPreView;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail
{
    /// <summary>
    /// 厨打更多
    /// </summary>
    public class FrmDetail : FrmSetBase
    {
        SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
        public FrmDetail(KitchenPrintProxy proxy)
            : base()
        {
            this.InitializeComponent();
            // Built after InitializeComponent, so the internal child controls the processor can
            // reach already exist. PreviewPrint therefore runs before OnLoad triggers InitData.
            this.processor = new FrmDetailProcessor(this,proxy);
            this.processor.PreviewPrint();
        }

        FrmDetailProcessor processor;
        /// <summary>
        /// Returns the processor's bean object itself, so reads always reflect the processor's
        /// current state.
        /// </summary>
        public FrmDetailBean Bean
        {
            get { return this.processor.Bean; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData runs after base.OnLoad, so the base form's load handling finishes before
            // the settings are filled in.
            this.InitFace();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(
                string.Format("点击[{1}]按钮[{2}]:{0}"
                    , "KitchenPrint.Detail"
                    , (sender as Control).Name
                    , (sender as Control).Text)
                , GLogEnum.ACTION);
            // Dispatch goes by control Name, so renaming btnSave, btnReSet or btnPrintTest in the
            // designer silently stops its action. An empty name, or one matching no case, does
            // nothing.
            string name = (sender as Control)?.Name;
            if (string.IsNullOrEmpty(name)) return;
            switch (name)
            {
                case "btnSave":
                    this.processor.Save();
                    break;
                case "btnReSet":
                    this.processor.ReSet();
                    break;
                case "btnPrintTest":
                    this.processor.TestPrint();
                    break;
                default:
                    break;
            }
        }

        void InitFace()
        {
            this.processor.InitData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private Microsoft.WinControls.Default.PanelEx bannerLeft;
        private System.Windows.Forms.GroupBox gbPreShow;
        internal PrintPreView pvPreView;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderBar tabDetailSet;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderBar tabtailSet;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The three setting panels are internal and sit at fixed, undocked positions stacked at y
        /// 81, 251 and 407.
        /// </summary>
        internal Child.RightArea.KitchenPrintHeadSet kitchenPrintHeadSet1;
        internal Child.RightArea.KitchenPrintDetailSet kitchenPrintDetailSet1;
        internal Child.RightArea.KitchenPrintTailSet kitchenPrintTailSet1;
        private System.Windows.Forms.Panel panelBottom;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintTest;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReSet;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;

        private void InitializeComponent()
        {
            this.bannerLeft = new Microsoft.WinControls.Default.PanelEx();
            this.gbPreShow = new System.Windows.Forms.GroupBox();
            this.btnPrintTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pvPreView = new PrintPreView();
            this.tabDetailSet = new Microsoft.WinControls.Default.TabHeader.TabHeaderBar();
            this.tabtailSet = new Microsoft.WinControls.Default.TabHeader.TabHeaderBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.kitchenPrintHeadSet1 = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.KitchenPrintHeadSet();
            this.kitchenPrintDetailSet1 = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.KitchenPrintDetailSet();
            this.kitchenPrintTailSet1 = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.KitchenPrintTailSet();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnReSet = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerLeft.SuspendLayout();
            this.gbPreShow.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerLeft
            // 
            this.bannerLeft.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerLeft.ArrowHeight = 0;
            this.bannerLeft.ArrowOffset = 0;
            this.bannerLeft.ArrowWidth = 0;
            this.bannerLeft.BackColor = System.Drawing.Color.White;
            this.bannerLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerLeft.BorderColor = System.Drawing.Color.Transparent;
            this.bannerLeft.BottomBorderIndent = 0;
            this.bannerLeft.Controls.Add(this.gbPreShow);
            this.bannerLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.bannerLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.bannerLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerLeft.HeaderBottomLineOffsetWidth = 0;
            this.bannerLeft.HeaderBottomLineOffsetX = 0;
            this.bannerLeft.HeaderBottomLineOffsetY = 0;
            this.bannerLeft.HeaderBottomLineVisible = false;
            this.bannerLeft.HeaderHeight = 0;
            this.bannerLeft.HeaderWidth = 0;
            this.bannerLeft.IsHideBottomBorder = false;
            this.bannerLeft.IsHideLeftBorder = false;
            this.bannerLeft.IsHideRightBorder = false;
            this.bannerLeft.IsHideTopBorder = false;
            this.bannerLeft.IsIgnoreBorder = false;
            this.bannerLeft.IsIgnoreFillHeaderBackColor = false;
            this.bannerLeft.LeftBorderIndent = 0;
            this.bannerLeft.Location = new System.Drawing.Point(0, 53);
            this.bannerLeft.Name = "bannerLeft";
            this.bannerLeft.Padding = new System.Windows.Forms.Padding(15, 5, 15, 8);
            this.bannerLeft.Radius = 6;
            this.bannerLeft.RightBorderIndent = 0;
            this.bannerLeft.ShadowColor = System.Drawing.Color.Empty;
            this.bannerLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerLeft.ShadowWidth = 0;
            this.bannerLeft.Size = new System.Drawing.Size(299, 664);
            this.bannerLeft.TabIndex = 221;
            // 
            // gbPreShow
            // 
            this.gbPreShow.Controls.Add(this.btnPrintTest);
            this.gbPreShow.Controls.Add(this.pvPreView);
            this.gbPreShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPreShow.Location = new System.Drawing.Point(15, 5);
            this.gbPreShow.Name = "gbPreShow";
            this.gbPreShow.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbPreShow.Size = new System.Drawing.Size(269, 651);
            this.gbPreShow.TabIndex = 58;
            this.gbPreShow.TabStop = false;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrintTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            // 
            // 
            // 
            this.btnPrintTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrintTest.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.CornerTip.Height = 20;
            this.btnPrintTest.CornerTip.MinValue = 99;
            this.btnPrintTest.CornerTip.OffsetY = 0;
            this.btnPrintTest.CornerTip.OffseX = 0;
            this.btnPrintTest.CornerTip.Value = 0;
            this.btnPrintTest.CornerTip.Width = 25;
            this.btnPrintTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintTest.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrintTest.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrintTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrintTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnPrintTest.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.IgnoreFocused = false;
            this.btnPrintTest.IgnoreMouseOver = true;
            this.btnPrintTest.IgnoreMouseOverOffset = false;
            this.btnPrintTest.Image = null;
            this.btnPrintTest.ImageGrayLevelWhenDisable = 60;
            this.btnPrintTest.ImageOffsetX = 0;
            this.btnPrintTest.ImageOffsetY = 0;
            this.btnPrintTest.IsAloneLayoutImage = false;
            this.btnPrintTest.IsCallMouseDownWhenEnter = true;
            this.btnPrintTest.IsHideVriticalBorder = false;
            this.btnPrintTest.IsIgnoreBrushBorder = false;
            this.btnPrintTest.IsIgnoreEnter = false;
            this.btnPrintTest.IsProcessImageWhenDisable = true;
            this.btnPrintTest.IsProcessTransparentBackground = true;
            this.btnPrintTest.IsShowTip = false;
            this.btnPrintTest.Location = new System.Drawing.Point(21, 564);
            this.btnPrintTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrintTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Radius = 8;
            this.btnPrintTest.Size = new System.Drawing.Size(220, 62);
            this.btnPrintTest.TabIndex = 4;
            this.btnPrintTest.Text = "打印测试";
            this.btnPrintTest.TextOffsetX = 0;
            this.btnPrintTest.TextOffsetY = 0;
            this.btnPrintTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // 
            // 
            this.btnPrintTest.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.Tip.Count = 0;
            this.btnPrintTest.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrintTest.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Tip.OffsetY = 0;
            this.btnPrintTest.Tip.OffseX = 0;
            this.btnPrintTest.Tip.Radius = 8;
            this.btnPrintTest.UseVisualStyleBackColor = false;
            this.btnPrintTest.Click += new System.EventHandler(this.btn_Click);
            // 
            // pvPreView
            // 
            this.pvPreView.AutoSize = true;
            this.pvPreView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvPreView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pvPreView.Location = new System.Drawing.Point(3, 14);
            this.pvPreView.Margin = new System.Windows.Forms.Padding(0);
            this.pvPreView.Name = "pvPreView";
            this.pvPreView.printContentData = null;
            this.pvPreView.Size = new System.Drawing.Size(263, 634);
            this.pvPreView.TabIndex = 0;
            // 
            // tabDetailSet
            // 
            this.tabDetailSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabDetailSet.Data = null;
            this.tabDetailSet.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabDetailSet.IsEnd = false;
            this.tabDetailSet.IsFirst = false;
            this.tabDetailSet.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabDetailSet.ItemForeColor = System.Drawing.Color.White;
            this.tabDetailSet.Location = new System.Drawing.Point(0, 0);
            this.tabDetailSet.MarkTip = "";
            this.tabDetailSet.Name = "tabDetailSet";
            this.tabDetailSet.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabDetailSet.SelectedForeColor = System.Drawing.Color.White;
            this.tabDetailSet.Size = new System.Drawing.Size(282, 21);
            this.tabDetailSet.Status = false;
            this.tabDetailSet.TabHeaderControl = null;
            this.tabDetailSet.TabIndex = 0;
            // 
            // tabtailSet
            // 
            this.tabtailSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabtailSet.Data = null;
            this.tabtailSet.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabtailSet.IsEnd = false;
            this.tabtailSet.IsFirst = false;
            this.tabtailSet.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabtailSet.ItemForeColor = System.Drawing.Color.White;
            this.tabtailSet.Location = new System.Drawing.Point(0, 0);
            this.tabtailSet.MarkTip = "";
            this.tabtailSet.Name = "tabtailSet";
            this.tabtailSet.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.tabtailSet.SelectedForeColor = System.Drawing.Color.White;
            this.tabtailSet.Size = new System.Drawing.Size(282, 21);
            this.tabtailSet.Status = false;
            this.tabtailSet.TabHeaderControl = null;
            this.tabtailSet.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(299, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(725, 20);
            this.panel1.TabIndex = 222;
            // 
            // kitchenPrintHeadSet1
            // 
            this.kitchenPrintHeadSet1.AutoSize = true;
            this.kitchenPrintHeadSet1.Location = new System.Drawing.Point(299, 81);
            this.kitchenPrintHeadSet1.Name = "kitchenPrintHeadSet1";
            this.kitchenPrintHeadSet1.Size = new System.Drawing.Size(400, 158);
            this.kitchenPrintHeadSet1.TabIndex = 223;
            // 
            // kitchenPrintDetailSet1
            // 
            this.kitchenPrintDetailSet1.Location = new System.Drawing.Point(299, 251);
            this.kitchenPrintDetailSet1.Name = "kitchenPrintDetailSet1";
            this.kitchenPrintDetailSet1.Size = new System.Drawing.Size(400, 150);
            this.kitchenPrintDetailSet1.TabIndex = 224;
            // 
            // kitchenPrintTailSet1
            // 
            this.kitchenPrintTailSet1.Location = new System.Drawing.Point(299, 407);
            this.kitchenPrintTailSet1.Name = "kitchenPrintTailSet1";
            this.kitchenPrintTailSet1.Size = new System.Drawing.Size(400, 150);
            this.kitchenPrintTailSet1.TabIndex = 225;
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelBottom.Controls.Add(this.btnSave);
            this.panelBottom.Controls.Add(this.btnReSet);
            this.panelBottom.Location = new System.Drawing.Point(299, 629);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(725, 45);
            this.panelBottom.TabIndex = 226;
            // 
            // btnSave
            // 
            this.btnSave.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            // 
            // 
            // 
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new System.Drawing.Point(163, 2);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(135, 40);
            this.btnSave.TabIndex = 65;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // 
            // 
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnReSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            // 
            // 
            // 
            this.btnReSet.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReSet.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReSet.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReSet.CornerTip.Height = 20;
            this.btnReSet.CornerTip.MinValue = 99;
            this.btnReSet.CornerTip.OffsetY = 0;
            this.btnReSet.CornerTip.OffseX = 0;
            this.btnReSet.CornerTip.Value = 0;
            this.btnReSet.CornerTip.Width = 25;
            this.btnReSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReSet.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnReSet.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReSet.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReSet.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReSet.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReSet.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReSet.FocusForeColor = System.Drawing.Color.White;
            this.btnReSet.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnReSet.ForeColor = System.Drawing.Color.White;
            this.btnReSet.IgnoreFocused = false;
            this.btnReSet.IgnoreMouseOver = true;
            this.btnReSet.IgnoreMouseOverOffset = false;
            this.btnReSet.Image = null;
            this.btnReSet.ImageGrayLevelWhenDisable = 60;
            this.btnReSet.ImageOffsetX = 0;
            this.btnReSet.ImageOffsetY = 0;
            this.btnReSet.IsAloneLayoutImage = false;
            this.btnReSet.IsCallMouseDownWhenEnter = true;
            this.btnReSet.IsHideVriticalBorder = false;
            this.btnReSet.IsIgnoreBrushBorder = false;
            this.btnReSet.IsIgnoreEnter = false;
            this.btnReSet.IsProcessImageWhenDisable = true;
            this.btnReSet.IsProcessTransparentBackground = true;
            this.btnReSet.IsShowTip = false;
            this.btnReSet.Location = new System.Drawing.Point(0, 2);
            this.btnReSet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReSet.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReSet.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnReSet.MouseOverForeColor = System.Drawing.Color.White;
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Radius = 8;
            this.btnReSet.Size = new System.Drawing.Size(135, 40);
            this.btnReSet.TabIndex = 66;
            this.btnReSet.Text = "恢复默认";
            this.btnReSet.TextOffsetX = 0;
            this.btnReSet.TextOffsetY = 0;
            this.btnReSet.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // 
            // 
            this.btnReSet.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReSet.Tip.Count = 0;
            this.btnReSet.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReSet.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReSet.Tip.OffsetY = 0;
            this.btnReSet.Tip.OffseX = 0;
            this.btnReSet.Tip.Radius = 8;
            this.btnReSet.UseVisualStyleBackColor = false;
            this.btnReSet.Click += new System.EventHandler(this.btn_Click);
            // 
            // FrmDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 717);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.kitchenPrintTailSet1);
            this.Controls.Add(this.kitchenPrintDetailSet1);
            this.Controls.Add(this.kitchenPrintHeadSet1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bannerLeft);
            this.Name = "FrmDetail";
            this.Text = "FrmDetail";
            this.Controls.SetChildIndex(this.bannerLeft, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.kitchenPrintHeadSet1, 0);
            this.Controls.SetChildIndex(this.kitchenPrintDetailSet1, 0);
            this.Controls.SetChildIndex(this.kitchenPrintTailSet1, 0);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.bannerLeft.ResumeLayout(false);
            this.gbPreShow.ResumeLayout(false);
            this.gbPreShow.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
