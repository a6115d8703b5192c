namespace Evmetor.Client.WinApps.POS.SmartPos.BaseInfo.SaleMan
{
    partial class FrmSelectSaleMan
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

        private void InitializeComponent()
        {
            this.chkSaleMan = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.txtSaleMan = new Microsoft.WinControls.Default.TextBoxUC();
            this.flashMessage = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelEx2 = new Microsoft.WinControls.Default.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.flashMessage);
            this.contentPanel.Controls.Add(this.chkSaleMan);
            this.contentPanel.Controls.Add(this.label2);
            this.contentPanel.Controls.Add(this.panelEx2);
            this.contentPanel.Size = new System.Drawing.Size(626, 421);
            this.contentPanel.Controls.SetChildIndex(this.panelEx2, 0);
            this.contentPanel.Controls.SetChildIndex(this.label2, 0);
            this.contentPanel.Controls.SetChildIndex(this.chkSaleMan, 0);
            this.contentPanel.Controls.SetChildIndex(this.flashMessage, 0);
            // 
            // chkSaleMan
            // 
            this.chkSaleMan.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSaleMan.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.Horizontal;
            this.chkSaleMan.BackColor = System.Drawing.SystemColors.Control;
            this.chkSaleMan.DataSource = null;
            this.chkSaleMan.DisabledMember = null;
            this.chkSaleMan.DisabledValue = null;
            this.chkSaleMan.DisplayMember = null;
            this.chkSaleMan.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.chkSaleMan.GridParameter = null;
            this.chkSaleMan.IsAllowEmpty = false;
            this.chkSaleMan.IsOnlySelectOne = true;
            this.chkSaleMan.IsProcessing = false;
            this.chkSaleMan.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSaleMan.ItemBackColor = System.Drawing.SystemColors.Control;
            this.chkSaleMan.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.chkSaleMan.ItemForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSaleMan.ItemHeight = 50;
            this.chkSaleMan.ItemPadding = new System.Windows.Forms.Padding(0);
            this.chkSaleMan.ItemRadius = 8;
            this.chkSaleMan.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Default;
            this.chkSaleMan.ItemWidth = 96;
            this.chkSaleMan.Location = new System.Drawing.Point(19, 147);
            this.chkSaleMan.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.chkSaleMan.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSaleMan.Name = "chkSaleMan";
            this.chkSaleMan.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.chkSaleMan.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkSaleMan.SelectedFont = null;
            this.chkSaleMan.SelectedForeColor = System.Drawing.Color.White;
            this.chkSaleMan.Size = new System.Drawing.Size(580, 236);
            this.chkSaleMan.StatusFalseValue = null;
            this.chkSaleMan.StatusMember = null;
            this.chkSaleMan.StatusTrueValue = null;
            this.chkSaleMan.TabIndex = 25;
            this.chkSaleMan.ValueMember = null;
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtSaleMan.IsOnlyInputNumeric = false;
            this.txtSaleMan.Location = new System.Drawing.Point(104, 14);
            this.txtSaleMan.Margin = new System.Windows.Forms.Padding(7);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Padding = new System.Windows.Forms.Padding(5, 6, 7, 6);
            this.txtSaleMan.Radius = 16;
            this.txtSaleMan.Size = new System.Drawing.Size(296, 41);
            this.txtSaleMan.TabIndex = 9;
            // 
            // flashMessage
            // 
            this.flashMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.flashMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flashMessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flashMessage.IsShowIcon = false;
            this.flashMessage.Location = new System.Drawing.Point(489, 140);
            this.flashMessage.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.flashMessage.Name = "flashMessage";
            this.flashMessage.Size = new System.Drawing.Size(110, 29);
            this.flashMessage.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(211, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 30);
            this.label2.TabIndex = 24;
            this.label2.Text = "请选择营业员";
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx2.ArrowHeight = 0;
            this.panelEx2.ArrowOffset = 50;
            this.panelEx2.ArrowWidth = 0;
            this.panelEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.panelEx2.BorderColor = System.Drawing.Color.Silver;
            this.panelEx2.BottomBorderIndent = 0;
            this.panelEx2.Controls.Add(this.txtSaleMan);
            this.panelEx2.Controls.Add(this.label1);
            this.panelEx2.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panelEx2.Location = new System.Drawing.Point(19, 70);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx2.Radius = 8;
            this.panelEx2.RightBorderIndent = 0;
            this.panelEx2.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx2.ShadowWidth = 0;
            this.panelEx2.Size = new System.Drawing.Size(580, 70);
            this.panelEx2.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 27);
            this.label1.TabIndex = 7;
            this.label1.Text = "营业员：";
            // 
            // FrmSelectSaleMan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 423);
            this.IsShowCloseButton = true;
            this.Name = "FrmSelectSaleMan";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmSelectSaleMan";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flashMessage;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx chkSaleMan;
        private System.Windows.Forms.Label label2;
        private Microsoft.WinControls.Default.PanelEx panelEx2;
        private Microsoft.WinControls.Default.TextBoxUC txtSaleMan;
        private System.Windows.Forms.Label label1;
    }
}
