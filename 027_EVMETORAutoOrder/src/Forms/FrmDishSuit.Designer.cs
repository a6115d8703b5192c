namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmDishSuit
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.flpSuit = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.pnlSuitItem = new System.Windows.Forms.Panel();
            this.tlpSuitItem = new EVMETOR.Win.Controls.TableLayoutContainer();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnConfirm = new EVMETOR.Win.Controls.ButtonForPos();
            this.panelTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.tlpMain.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.pnlSuitItem.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.flpSuit, 0, 0);
            this.tlpMain.Controls.Add(this.pnlMiddle, 0, 1);
            this.tlpMain.Controls.Add(this.pnlBottom, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpMain.Location = new System.Drawing.Point(0, 40);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.82556F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.17444F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpMain.Size = new System.Drawing.Size(666, 558);
            this.tlpMain.TabIndex = 0;
            // 
            // flpSuit
            // 
            this.flpSuit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSuit.Location = new System.Drawing.Point(0, 0);
            this.flpSuit.Margin = new System.Windows.Forms.Padding(0);
            this.flpSuit.Name = "flpSuit";
            this.flpSuit.Size = new System.Drawing.Size(666, 91);
            this.flpSuit.TabIndex = 1;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.pnlSuitItem);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
            this.pnlMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(666, 396);
            this.pnlMiddle.TabIndex = 2;
            // 
            // pnlSuitItem
            // 
            this.pnlSuitItem.Controls.Add(this.tlpSuitItem);
            this.pnlSuitItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuitItem.Location = new System.Drawing.Point(0, 0);
            this.pnlSuitItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuitItem.Name = "pnlSuitItem";
            this.pnlSuitItem.Size = new System.Drawing.Size(666, 396);
            this.pnlSuitItem.TabIndex = 2;
            // 
            // tlpSuitItem
            // 
            this.tlpSuitItem.ColumnCount = 2;
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.10579F));
            this.tlpSuitItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85.8942F));
            this.tlpSuitItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSuitItem.Location = new System.Drawing.Point(0, 0);
            this.tlpSuitItem.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSuitItem.Name = "tlpSuitItem";
            this.tlpSuitItem.RowCount = 2;
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSuitItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSuitItem.Size = new System.Drawing.Size(666, 396);
            this.tlpSuitItem.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnConfirm);
            this.pnlBottom.Location = new System.Drawing.Point(0, 487);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(659, 71);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnCancel.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnCancel.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor;
            this.btnCancel.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnCancel.ImageRenbenor = null;
            this.btnCancel.ImageOpen = null;
            this.btnCancel.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ImageTextSpacing = 0;
            this.btnCancel.IsBorderShow = false;
            this.btnCancel.IsBorderSplit = false;
            this.btnCancel.IsDirection = false;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsGrass = false;
            this.btnCancel.IsLocked = false;
            this.btnCancel.IsShowNum = false;
            this.btnCancel.IsShowPrint = false;
            this.btnCancel.IsShowStr = false;
            this.btnCancel.IsSumTable = false;
            this.btnCancel.Location = new System.Drawing.Point(464, 3);
            this.btnCancel.MyFont = new System.Drawing.Font("宋体", 16F);
            this.btnCancel.MyForeColor = System.Drawing.Color.Black;
            this.btnCancel.MyText = "取消";
            this.btnCancel.MyUpTextMenu = false;
            this.btnCancel.MyUpTextPos = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NumValue = null;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(93, 60);
            this.btnCancel.SplitColor = System.Drawing.Color.Empty;
            this.btnCancel.StrValue = null;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TableText = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag1 = null;
            this.btnCancel.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnConfirm.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnConfirm.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor;
            this.btnConfirm.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnConfirm.ImageRenbenor = null;
            this.btnConfirm.ImageOpen = null;
            this.btnConfirm.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirm.ImageTextSpacing = 0;
            this.btnConfirm.IsBorderShow = false;
            this.btnConfirm.IsBorderSplit = false;
            this.btnConfirm.IsDirection = false;
            this.btnConfirm.IsDrawBorder = false;
            this.btnConfirm.IsGrass = false;
            this.btnConfirm.IsLocked = false;
            this.btnConfirm.IsShowNum = false;
            this.btnConfirm.IsShowPrint = false;
            this.btnConfirm.IsShowStr = false;
            this.btnConfirm.IsSumTable = false;
            this.btnConfirm.Location = new System.Drawing.Point(563, 3);
            this.btnConfirm.MyFont = new System.Drawing.Font("宋体", 16F);
            this.btnConfirm.MyForeColor = System.Drawing.Color.Black;
            this.btnConfirm.MyText = "确定";
            this.btnConfirm.MyUpTextMenu = false;
            this.btnConfirm.MyUpTextPos = false;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NumValue = null;
            this.btnConfirm.Selected = false;
            this.btnConfirm.Size = new System.Drawing.Size(93, 60);
            this.btnConfirm.SplitColor = System.Drawing.Color.Empty;
            this.btnConfirm.StrValue = null;
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.TableText = null;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Tag1 = null;
            this.btnConfirm.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnConfirm.Click += new System.EventHandler(this.Button_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panelTitle.BorderBottomColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelTitle.Size = new System.Drawing.Size(666, 40);
            this.panelTitle.TabIndex = 1;
            this.panelTitle.Text = " 选择套餐明细";
            this.panelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmDishSuit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 598);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDishSuit";
            this.Text = "套餐选择";
            this.tlpMain.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlSuitItem.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private EVMETOR.Win.Controls.ButtonForPos btnConfirm;
        private EVMETOR.Win.Controls.ButtonForPos btnCancel;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.FlowLayoutPanel flpSuit;
        private System.Windows.Forms.Panel pnlMiddle;
        private EVMETOR.Win.Controls.TableLayoutContainer tlpSuitItem;
        private System.Windows.Forms.Panel pnlSuitItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelTitle;
    }
}
