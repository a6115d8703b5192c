namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail
{
    partial class FrmDetail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.bannerLeft = new Microsoft.WinControls.Default.PanelEx();
            this.gbPreShow = new System.Windows.Forms.GroupBox();
            this.pvPreView = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail.Child.LeftArea.PrintPreView();
            this.navigator = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.tabTopList = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.tabDetailSet = new Microsoft.WinControls.Default.TabHeader.TabHeaderBar();
            this.tabtailSet = new Microsoft.WinControls.Default.TabHeader.TabHeaderBar();
            this.bannerLeft.SuspendLayout();
            this.gbPreShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerLeft
            // 
            this.bannerLeft.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.bannerLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerLeft.ArrowHeight = 0;
            this.bannerLeft.ArrowOffset = 0;
            this.bannerLeft.ArrowWidth = 0;
            this.bannerLeft.BackColor = System.Drawing.Color.White;
            this.bannerLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerLeft.BorderColor = System.Drawing.Color.Transparent;
            this.bannerLeft.BottomBorderIndent = 0;
            this.bannerLeft.Controls.Add(this.gbPreShow);
            this.bannerLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Rect;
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
            this.bannerLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftDown;
            this.bannerLeft.ShadowWidth = 0;
            this.bannerLeft.Size = new System.Drawing.Size(299, 664);
            this.bannerLeft.TabIndex = 221;
            //
            // gbPreShow
            //
            this.gbPreShow.Controls.Add(this.pvPreView);
            this.gbPreShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPreShow.Location = new System.Drawing.Point(15, 5);
            this.gbPreShow.Name = "gbPreShow";
            this.gbPreShow.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbPreShow.Size = new System.Drawing.Size(269, 651);
            this.gbPreShow.TabIndex = 58;
            this.gbPreShow.TabStop = false;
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
            // navigator
            // 
            this.navigator.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.Single;
            this.navigator.ArrowWidth = 40;
            this.navigator.BackColor = System.Drawing.Color.White;
            this.navigator.BorderColor = System.Drawing.Color.Transparent;
            this.navigator.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.DoubleSide1;
            this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
            this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
            this.navigator.ChildProperties.ArcArgsData.Shape = null;
            this.navigator.ChildProperties.ArrowBottomOffset = 0;
            this.navigator.ChildProperties.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.navigator.ChildProperties.ArrowHeight = 15;
            this.navigator.ChildProperties.ArrowLefOffset = 15;
            this.navigator.ChildProperties.ArrowRigthOffset = -30;
            this.navigator.ChildProperties.ArrowTopOffset = 0;
            this.navigator.ChildProperties.ArrowWidth = 20;
            this.navigator.ChildProperties.BackColor = System.Drawing.Color.WhiteSmoke;
            this.navigator.ChildProperties.BorderColor = System.Drawing.Color.DarkGray;
            this.navigator.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.navigator.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.ControlLeft;
            this.navigator.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.OutBottom;
            this.navigator.ChildProperties.Height = 300;
            this.navigator.ChildProperties.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(10);
            this.navigator.ChildProperties.LinkControl = null;
            this.navigator.ChildProperties.OffsetBottom = 0;
            this.navigator.ChildProperties.OffsetLeft = 0;
            this.navigator.ChildProperties.OffsetRight = 0;
            this.navigator.ChildProperties.OffsetTop = 0;
            this.navigator.ChildProperties.Opacity = 1D;
            this.navigator.ChildProperties.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.navigator.ChildProperties.ShadowWidth = 0;
            this.navigator.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ChildProperties.Width = 450;
            this.navigator.DataSource = null;
            this.navigator.DisabledImageColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.navigator.DisplayMember = null;
            this.navigator.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Image;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigator.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.Image;
            this.navigator.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.navigator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.navigator.ItemBackColor = System.Drawing.Color.White;
            this.navigator.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.ItemPaddingSpace = 7;
            this.navigator.Location = new System.Drawing.Point(299, 53);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.navigator.Name = "navigator";
            this.navigator.Padding = new System.Windows.Forms.Padding(1);
            this.navigator.SelectedItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.navigator.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.navigator.Size = new System.Drawing.Size(725, 40);
            this.navigator.TabIndex = 222;
            this.navigator.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ValueMember = null;
            // 
            // tabTopList
            // 
            this.tabTopList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.tabTopList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.tabTopList.DefaultIndex = 0;
            this.tabTopList.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabTopList.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabTopList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabTopList.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Auto;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "tabBaseSet";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "基础设置";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "tabHeadSet";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "票头设置";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "tabDetailSet";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "明细设置";
            tabHeaderData4.Data = null;
            tabHeaderData4.Form = null;
            tabHeaderData4.Icon = null;
            tabHeaderData4.IsCanClose = true;
            tabHeaderData4.LinkCtrl = null;
            tabHeaderData4.LinkNode = null;
            tabHeaderData4.LinkParentNode = null;
            tabHeaderData4.Name = "tabTailSet";
            tabHeaderData4.Tag = null;
            tabHeaderData4.Text = "票尾设置";
            this.tabTopList.Items.Add(tabHeaderData1);
            this.tabTopList.Items.Add(tabHeaderData2);
            this.tabTopList.Items.Add(tabHeaderData3);
            this.tabTopList.Items.Add(tabHeaderData4);
            this.tabTopList.ItemWidth = 100;
            this.tabTopList.LastIndex = -100;
            this.tabTopList.Location = new System.Drawing.Point(299, 93);
            this.tabTopList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.tabTopList.MarkData = tabHeaderMarkData1;
            this.tabTopList.Name = "tabTopList";
            this.tabTopList.Padding = new System.Windows.Forms.Padding(1);
            this.tabTopList.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabTopList.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabTopList.Size = new System.Drawing.Size(725, 45);
            this.tabTopList.TabIndex = 223;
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
            this.tabDetailSet.TabHeaderControl = this.tabTopList;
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
            this.tabtailSet.TabHeaderControl = this.tabTopList;
            this.tabtailSet.TabIndex = 0;
            // 
            // FrmDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 717);
            this.Controls.Add(this.tabTopList);
            this.Controls.Add(this.navigator);
            this.Controls.Add(this.bannerLeft);
            this.Name = "FrmDetail";
            this.Text = "FrmDetail";
            this.Controls.SetChildIndex(this.bannerLeft, 0);
            this.Controls.SetChildIndex(this.navigator, 0);
            this.Controls.SetChildIndex(this.tabTopList, 0);
            this.bannerLeft.ResumeLayout(false);
            this.gbPreShow.ResumeLayout(false);
            this.gbPreShow.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Microsoft.WinControls.Default.PanelEx bannerLeft;
        private System.Windows.Forms.GroupBox gbPreShow;
        private Child.LeftArea.PrintPreView pvPreView;
        private Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx navigator;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl tabTopList;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderBar tabDetailSet;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderBar tabtailSet;
    }
}
