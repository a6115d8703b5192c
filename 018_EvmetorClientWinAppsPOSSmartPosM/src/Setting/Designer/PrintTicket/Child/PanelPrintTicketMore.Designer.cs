namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket.Child
{
    partial class PanelPrintTicketMore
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkPrintConsumerCount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.chkPrintCurrentSorce = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.SuspendLayout();
            // 
            // chkPrintConsumerCount
            // 
            this.chkPrintConsumerCount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkPrintConsumerCount.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkPrintConsumerCount.AutoSize = true;
            this.chkPrintConsumerCount.BackColor = System.Drawing.Color.White;
            this.chkPrintConsumerCount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Junp;
            this.chkPrintConsumerCount.ClickScaleX = 0;
            this.chkPrintConsumerCount.ClickScaleY = 0;
            this.chkPrintConsumerCount.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.chkPrintConsumerCount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.chkPrintConsumerCount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.chkPrintConsumerCount.CornerTip.Height = 20;
            this.chkPrintConsumerCount.CornerTip.MinValue = 99;
            this.chkPrintConsumerCount.CornerTip.OffsetY = 0;
            this.chkPrintConsumerCount.CornerTip.OffseX = 0;
            this.chkPrintConsumerCount.CornerTip.Value = 0;
            this.chkPrintConsumerCount.CornerTip.Width = 25;
            this.chkPrintConsumerCount.Data = null;
            this.chkPrintConsumerCount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.chkPrintConsumerCount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.chkPrintConsumerCount.DisabledForeColor = System.Drawing.Color.Silver;
            this.chkPrintConsumerCount.DisplayMember = null;
            this.chkPrintConsumerCount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.chkPrintConsumerCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintConsumerCount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintConsumerCount.GetItemContentHandler = null;
            this.chkPrintConsumerCount.IsFullBounds = true;
            this.chkPrintConsumerCount.IsIgnoreChecked = false;
            this.chkPrintConsumerCount.ItemBackColor = System.Drawing.Color.White;
            this.chkPrintConsumerCount.ItemBorderColor = System.Drawing.Color.Empty;
            this.chkPrintConsumerCount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.chkPrintConsumerCount.ItemForeColor = System.Drawing.Color.Black;
            this.chkPrintConsumerCount.Items = null;
            this.chkPrintConsumerCount.Location = new System.Drawing.Point(22, 21);
            this.chkPrintConsumerCount.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.chkPrintConsumerCount.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.chkPrintConsumerCount.Name = "chkPrintConsumerCount";
            this.chkPrintConsumerCount.OffsetWidth = 0;
            this.chkPrintConsumerCount.Padding = new System.Windows.Forms.Padding(3);
            this.chkPrintConsumerCount.ParentObject = null;
            this.chkPrintConsumerCount.Radius = 8;
            this.chkPrintConsumerCount.SelectedBackColor = System.Drawing.Color.White;
            this.chkPrintConsumerCount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkPrintConsumerCount.SelectedBottomLineOffsetY = 0;
            this.chkPrintConsumerCount.SelectedBottomLineWidth = 3;
            this.chkPrintConsumerCount.SelectedFont = null;
            this.chkPrintConsumerCount.SelectedForeColor = System.Drawing.Color.Black;
            this.chkPrintConsumerCount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Both;
            this.chkPrintConsumerCount.Size = new System.Drawing.Size(107, 29);
            this.chkPrintConsumerCount.TabIndex = 21;
            this.chkPrintConsumerCount.Text = "打印人数";
            this.chkPrintConsumerCount.TextOffsetY = 0;
            this.chkPrintConsumerCount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkPrintConsumerCount.UseVisualStyleBackColor = false;
            // 
            // chkPrintCurrentSorce
            // 
            this.chkPrintCurrentSorce.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkPrintCurrentSorce.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkPrintCurrentSorce.AutoSize = true;
            this.chkPrintCurrentSorce.BackColor = System.Drawing.Color.White;
            this.chkPrintCurrentSorce.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Junp;
            this.chkPrintCurrentSorce.ClickScaleX = 0;
            this.chkPrintCurrentSorce.ClickScaleY = 0;
            this.chkPrintCurrentSorce.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.chkPrintCurrentSorce.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.chkPrintCurrentSorce.CornerTip.ForeColor = System.Drawing.Color.White;
            this.chkPrintCurrentSorce.CornerTip.Height = 20;
            this.chkPrintCurrentSorce.CornerTip.MinValue = 99;
            this.chkPrintCurrentSorce.CornerTip.OffsetY = 0;
            this.chkPrintCurrentSorce.CornerTip.OffseX = 0;
            this.chkPrintCurrentSorce.CornerTip.Value = 0;
            this.chkPrintCurrentSorce.CornerTip.Width = 25;
            this.chkPrintCurrentSorce.Data = null;
            this.chkPrintCurrentSorce.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.chkPrintCurrentSorce.DisabledBorderColor = System.Drawing.Color.Silver;
            this.chkPrintCurrentSorce.DisabledForeColor = System.Drawing.Color.Silver;
            this.chkPrintCurrentSorce.DisplayMember = null;
            this.chkPrintCurrentSorce.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.chkPrintCurrentSorce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintCurrentSorce.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintCurrentSorce.GetItemContentHandler = null;
            this.chkPrintCurrentSorce.IsFullBounds = true;
            this.chkPrintCurrentSorce.IsIgnoreChecked = false;
            this.chkPrintCurrentSorce.ItemBackColor = System.Drawing.Color.White;
            this.chkPrintCurrentSorce.ItemBorderColor = System.Drawing.Color.Empty;
            this.chkPrintCurrentSorce.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.chkPrintCurrentSorce.ItemForeColor = System.Drawing.Color.Black;
            this.chkPrintCurrentSorce.Items = null;
            this.chkPrintCurrentSorce.Location = new System.Drawing.Point(145, 21);
            this.chkPrintCurrentSorce.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.chkPrintCurrentSorce.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.chkPrintCurrentSorce.Name = "chkPrintCurrentSorce";
            this.chkPrintCurrentSorce.OffsetWidth = 0;
            this.chkPrintCurrentSorce.Padding = new System.Windows.Forms.Padding(3);
            this.chkPrintCurrentSorce.ParentObject = null;
            this.chkPrintCurrentSorce.Radius = 8;
            this.chkPrintCurrentSorce.SelectedBackColor = System.Drawing.Color.White;
            this.chkPrintCurrentSorce.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkPrintCurrentSorce.SelectedBottomLineOffsetY = 0;
            this.chkPrintCurrentSorce.SelectedBottomLineWidth = 3;
            this.chkPrintCurrentSorce.SelectedFont = null;
            this.chkPrintCurrentSorce.SelectedForeColor = System.Drawing.Color.Black;
            this.chkPrintCurrentSorce.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Both;
            this.chkPrintCurrentSorce.Size = new System.Drawing.Size(145, 29);
            this.chkPrintCurrentSorce.TabIndex = 22;
            this.chkPrintCurrentSorce.Text = "打印本次积分";
            this.chkPrintCurrentSorce.TextOffsetY = 0;
            this.chkPrintCurrentSorce.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkPrintCurrentSorce.UseVisualStyleBackColor = false;
            // 
            // PanelPrintTicketMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPrintCurrentSorce);
            this.Controls.Add(this.chkPrintConsumerCount);
            this.Name = "PanelPrintTicketMore";
            this.Size = new System.Drawing.Size(610, 497);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx chkPrintConsumerCount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx chkPrintCurrentSorce;
        #endregion

    }
}
