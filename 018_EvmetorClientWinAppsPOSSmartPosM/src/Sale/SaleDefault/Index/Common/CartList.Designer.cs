namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    partial class CartList
    {
        /// <summary>
        /// 购物车：上方菜品表格，下方合计、翻页、清空/整单备注/整单待叫（转台）按钮和状态提示
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.summaryPanel = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary.OrderAmountSummaryPanel();
            this.topline = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Label();
            this.btnClear = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnOrderDescription = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnWaiting = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnTransferDesk = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.lblTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerWork.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconList (blank placeholders for the amount-cell icons 0-4)
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.iconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.iconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.iconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.iconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(355, 408);
            this.bannerWork.TabIndex = 0;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.RowHeadersVisible = false;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(355, 408);
            this.dg.TabIndex = 0;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_currentCellChanged);
            // 
            // bannerBottom
            // 
            this.bannerBottom.BackColor = System.Drawing.Color.White;
            this.bannerBottom.Controls.Add(this.btnTransferDesk);
            this.bannerBottom.Controls.Add(this.btnWaiting);
            this.bannerBottom.Controls.Add(this.btnOrderDescription);
            this.bannerBottom.Controls.Add(this.btnClear);
            this.bannerBottom.Controls.Add(this.btnNext);
            this.bannerBottom.Controls.Add(this.btnPrevious);
            this.bannerBottom.Controls.Add(this.lblTip);
            this.bannerBottom.Controls.Add(this.summaryPanel);
            this.bannerBottom.Controls.Add(this.topline);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 408);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(355, 110);
            this.bannerBottom.TabIndex = 1;
            this.bannerBottom.Click += new System.EventHandler(this.bannerBottom_Click);
            // 
            // topline
            // 
            this.topline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.topline.Dock = System.Windows.Forms.DockStyle.Top;
            this.topline.Location = new System.Drawing.Point(0, 0);
            this.topline.Name = "topline";
            this.topline.Size = new System.Drawing.Size(355, 1);
            this.topline.TabIndex = 0;
            // 
            // summaryPanel
            // 
            this.summaryPanel.BackColor = System.Drawing.Color.White;
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.summaryPanel.Location = new System.Drawing.Point(0, 1);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(355, 40);
            this.summaryPanel.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPrevious.Location = new System.Drawing.Point(0, 44);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(63, 38);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnNext.Location = new System.Drawing.Point(63, 44);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(63, 38);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一页";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnClear
            // 
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.FontColor = System.Drawing.Color.Black;
            this.btnClear.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnClear.Location = new System.Drawing.Point(128, 46);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radian = 12;
            this.btnClear.Size = new System.Drawing.Size(72, 34);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "清空";
            this.btnClear.Click += new System.EventHandler(this.buttons_click);
            this.btnClear.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnClear.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnOrderDescription
            // 
            this.btnOrderDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOrderDescription.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOrderDescription.FontColor = System.Drawing.Color.Black;
            this.btnOrderDescription.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnOrderDescription.Location = new System.Drawing.Point(204, 46);
            this.btnOrderDescription.Name = "btnOrderDescription";
            this.btnOrderDescription.Radian = 12;
            this.btnOrderDescription.Size = new System.Drawing.Size(72, 34);
            this.btnOrderDescription.TabIndex = 5;
            this.btnOrderDescription.Text = "整单备注";
            this.btnOrderDescription.Click += new System.EventHandler(this.buttons_click);
            this.btnOrderDescription.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnOrderDescription.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnWaiting (shown in desk mode; btnTransferDesk takes its place otherwise)
            // 
            this.btnWaiting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWaiting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWaiting.FontColor = System.Drawing.Color.Black;
            this.btnWaiting.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnWaiting.Location = new System.Drawing.Point(280, 46);
            this.btnWaiting.Name = "btnWaiting";
            this.btnWaiting.Radian = 12;
            this.btnWaiting.Size = new System.Drawing.Size(72, 34);
            this.btnWaiting.TabIndex = 6;
            this.btnWaiting.Text = "整单待叫";
            this.btnWaiting.Click += new System.EventHandler(this.buttons_click);
            this.btnWaiting.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnWaiting.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnTransferDesk
            // 
            this.btnTransferDesk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransferDesk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTransferDesk.FontColor = System.Drawing.Color.Black;
            this.btnTransferDesk.ForColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnTransferDesk.Location = new System.Drawing.Point(280, 46);
            this.btnTransferDesk.Name = "btnTransferDesk";
            this.btnTransferDesk.Radian = 12;
            this.btnTransferDesk.Size = new System.Drawing.Size(72, 34);
            this.btnTransferDesk.TabIndex = 7;
            this.btnTransferDesk.Text = "转台";
            this.btnTransferDesk.Click += new System.EventHandler(this.buttons_click);
            this.btnTransferDesk.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnTransferDesk.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // lblTip
            // 
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Gray;
            this.lblTip.Location = new System.Drawing.Point(0, 86);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblTip.Size = new System.Drawing.Size(355, 24);
            this.lblTip.TabIndex = 8;
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CartList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerBottom);
            this.Name = "CartList";
            this.Size = new System.Drawing.Size(355, 518);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerWork.ResumeLayout(false);
            this.bannerBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
