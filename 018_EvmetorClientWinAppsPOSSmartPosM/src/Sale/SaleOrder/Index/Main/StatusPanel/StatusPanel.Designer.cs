namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main.StatusPanel
{
    partial class StatusPanel
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Timer timerRefreshData;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx tabsStatus;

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
            this.components = new System.ComponentModel.Container();
            this.tabsStatus = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.timerRefreshData = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tabsStatus
            // 
            this.tabsStatus.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.tabsStatus.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.Horizontal;
            this.tabsStatus.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.tabsStatus.DataSource = null;
            this.tabsStatus.DisabledMember = null;
            this.tabsStatus.DisabledValue = null;
            this.tabsStatus.DisplayMember = null;
            this.tabsStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsStatus.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabsStatus.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsStatus.GetItemContentHandler = null;
            this.tabsStatus.GridParameter = null;
            this.tabsStatus.IsAllowEmpty = false;
            this.tabsStatus.IsCanMoveParent = false;
            this.tabsStatus.IsFullBounds = true;
            this.tabsStatus.IsIgnoreChecked = false;
            this.tabsStatus.IsOnlySelectOne = true;
            this.tabsStatus.IsProcessing = false;
            this.tabsStatus.ItemArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabsStatus.ItemBackColor = System.Drawing.Color.White;
            this.tabsStatus.ItemBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.tabsStatus.ItemCheckBoxBackColorMember = null;
            this.tabsStatus.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.tabsStatus.ItemForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsStatus.ItemHeight = 40;
            this.tabsStatus.ItemMargin = new System.Windows.Forms.Padding(6, 4, 0, 4);
            this.tabsStatus.ItemOffsetWidth = 0;
            this.tabsStatus.ItemPadding = new System.Windows.Forms.Padding(0);
            this.tabsStatus.ItemRadius = 8;
            this.tabsStatus.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.tabsStatus.ItemWidth = 100;
            this.tabsStatus.Location = new System.Drawing.Point(0, 0);
            this.tabsStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tabsStatus.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tabsStatus.MouseOverForeColor = System.Drawing.Color.Black;
            this.tabsStatus.Name = "tabsStatus";
            this.tabsStatus.SelectedBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.tabsStatus.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.tabsStatus.SelectedBottomLineOffsetY = 0;
            this.tabsStatus.SelectedBottomLineWidth = 3;
            this.tabsStatus.SelectedFont = null;
            this.tabsStatus.SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsStatus.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Default;
            this.tabsStatus.Size = new System.Drawing.Size(597, 43);
            this.tabsStatus.StatusFalseValue = null;
            this.tabsStatus.StatusMember = null;
            this.tabsStatus.StatusTrueValue = null;
            this.tabsStatus.TabIndex = 21;
            this.tabsStatus.TextOffsetY = 0;
            this.tabsStatus.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tabsStatus.ValueMember = null;
            // 
            // timerRefreshData
            // 
            this.timerRefreshData.Interval = 5000;
            this.timerRefreshData.Tick += new System.EventHandler(this.timerRefreshData_tick);
            // 
            // StatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabsStatus);
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatusPanel";
            this.Size = new System.Drawing.Size(597, 43);
            this.ResumeLayout(false);
        }
    }
}
