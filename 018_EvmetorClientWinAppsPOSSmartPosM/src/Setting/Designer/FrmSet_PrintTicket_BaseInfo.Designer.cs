namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_PrintTicket_BaseInfo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblHeadMarginRowCount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkPrintFields = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.rbtsPrintAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.rbtLst = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.cmbPrintDriver = new Microsoft.WinControls.Default.ComboBoxUC();
            this.comboBoxUC1 = new Microsoft.WinControls.Default.ComboBoxUC();
            this.radioIcon1 = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.SuspendLayout();
            // 
            // lblHeadMarginRowCount
            // 
            this.lblHeadMarginRowCount.AutoSize = true;
            this.lblHeadMarginRowCount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblHeadMarginRowCount.Location = new System.Drawing.Point(15, 41);
            this.lblHeadMarginRowCount.Name = "lblHeadMarginRowCount";
            this.lblHeadMarginRowCount.Size = new System.Drawing.Size(138, 21);
            this.lblHeadMarginRowCount.TabIndex = 21;
            this.lblHeadMarginRowCount.Text = "是否开启打印功能";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(16, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 28;
            this.label2.Text = "打印尺寸";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(18, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 29;
            this.label1.Text = "打印机";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(18, 245);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 31;
            this.label4.Text = "打印份数";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(18, 321);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 21);
            this.label5.TabIndex = 33;
            this.label5.Text = "打印明细";
            // 
            // chkPrintFields
            // 
            this.chkPrintFields.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkPrintFields.ArrangeMode = default(Microsoft.WinControls.Default.CheckBoxList.ArrangeMode);
            this.chkPrintFields.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.chkPrintFields.DataSource = null;
            this.chkPrintFields.DisabledMember = null;
            this.chkPrintFields.DisabledValue = null;
            this.chkPrintFields.DisplayMember = null;
            this.chkPrintFields.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.chkPrintFields.GetItemContentHandler = null;
            this.chkPrintFields.GridParameter = null;
            this.chkPrintFields.IsAllowEmpty = false;
            this.chkPrintFields.IsCanMoveParent = false;
            this.chkPrintFields.IsFullBounds = true;
            this.chkPrintFields.IsIgnoreChecked = false;
            this.chkPrintFields.IsOnlySelectOne = false;
            this.chkPrintFields.IsProcessing = false;
            this.chkPrintFields.ItemArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkPrintFields.ItemBackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.chkPrintFields.ItemBorderColor = System.Drawing.Color.Empty;
            this.chkPrintFields.ItemCheckBoxBackColorMember = null;
            this.chkPrintFields.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.chkPrintFields.ItemForeColor = System.Drawing.SystemColors.ControlText;
            this.chkPrintFields.ItemHeight = 42;
            this.chkPrintFields.ItemMargin = new System.Windows.Forms.Padding(1, 1, 10, 15);
            this.chkPrintFields.ItemOffsetWidth = 0;
            this.chkPrintFields.ItemPadding = new System.Windows.Forms.Padding(0);
            this.chkPrintFields.ItemRadius = 8;
            this.chkPrintFields.ItemStyle = default(Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle);
            this.chkPrintFields.ItemWidth = 90;
            this.chkPrintFields.Location = new System.Drawing.Point(114, 310);
            this.chkPrintFields.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.chkPrintFields.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.chkPrintFields.Name = "chkPrintFields";
            this.chkPrintFields.SelectedBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.chkPrintFields.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkPrintFields.SelectedBottomLineOffsetY = 0;
            this.chkPrintFields.SelectedBottomLineWidth = 3;
            this.chkPrintFields.SelectedFont = null;
            this.chkPrintFields.SelectedForeColor = System.Drawing.Color.White;
            this.chkPrintFields.SelectedStyle = default(Microsoft.WinControls.Default.CheckBoxList.SelectedStyle);
            this.chkPrintFields.Size = new System.Drawing.Size(400, 218);
            this.chkPrintFields.StatusFalseValue = null;
            this.chkPrintFields.StatusMember = null;
            this.chkPrintFields.StatusTrueValue = null;
            this.chkPrintFields.TabIndex = 36;
            this.chkPrintFields.TextOffsetY = 0;
            this.chkPrintFields.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkPrintFields.ValueMember = null;
            // 
            // rbtsPrintAmount
            // 
            this.rbtsPrintAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.rbtsPrintAmount.ArrangeMode = default(Microsoft.WinControls.Default.CheckBoxList.ArrangeMode);
            this.rbtsPrintAmount.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.rbtsPrintAmount.DataSource = null;
            this.rbtsPrintAmount.DisabledMember = null;
            this.rbtsPrintAmount.DisabledValue = null;
            this.rbtsPrintAmount.DisplayMember = null;
            this.rbtsPrintAmount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtsPrintAmount.GetItemContentHandler = null;
            this.rbtsPrintAmount.GridParameter = null;
            this.rbtsPrintAmount.IsAllowEmpty = false;
            this.rbtsPrintAmount.IsCanMoveParent = false;
            this.rbtsPrintAmount.IsFullBounds = true;
            this.rbtsPrintAmount.IsIgnoreChecked = false;
            this.rbtsPrintAmount.IsOnlySelectOne = true;
            this.rbtsPrintAmount.IsProcessing = false;
            this.rbtsPrintAmount.ItemArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rbtsPrintAmount.ItemBackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.rbtsPrintAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.rbtsPrintAmount.ItemCheckBoxBackColorMember = null;
            this.rbtsPrintAmount.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.rbtsPrintAmount.ItemForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtsPrintAmount.ItemHeight = 42;
            this.rbtsPrintAmount.ItemMargin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.rbtsPrintAmount.ItemOffsetWidth = 0;
            this.rbtsPrintAmount.ItemPadding = new System.Windows.Forms.Padding(0);
            this.rbtsPrintAmount.ItemRadius = 8;
            this.rbtsPrintAmount.ItemStyle = default(Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle);
            this.rbtsPrintAmount.ItemWidth = 92;
            this.rbtsPrintAmount.Location = new System.Drawing.Point(114, 235);
            this.rbtsPrintAmount.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.rbtsPrintAmount.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtsPrintAmount.Name = "rbtsPrintAmount";
            this.rbtsPrintAmount.SelectedBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.rbtsPrintAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.rbtsPrintAmount.SelectedBottomLineOffsetY = 0;
            this.rbtsPrintAmount.SelectedBottomLineWidth = 3;
            this.rbtsPrintAmount.SelectedFont = null;
            this.rbtsPrintAmount.SelectedForeColor = System.Drawing.Color.White;
            this.rbtsPrintAmount.SelectedStyle = default(Microsoft.WinControls.Default.CheckBoxList.SelectedStyle);
            this.rbtsPrintAmount.Size = new System.Drawing.Size(400, 46);
            this.rbtsPrintAmount.StatusFalseValue = null;
            this.rbtsPrintAmount.StatusMember = null;
            this.rbtsPrintAmount.StatusTrueValue = null;
            this.rbtsPrintAmount.TabIndex = 35;
            this.rbtsPrintAmount.TextOffsetY = 0;
            this.rbtsPrintAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtsPrintAmount.ValueMember = null;
            // 
            // rbtLst
            // 
            this.rbtLst.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.rbtLst.ArrangeMode = default(Microsoft.WinControls.Default.CheckBoxList.ArrangeMode);
            this.rbtLst.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.rbtLst.DataSource = null;
            this.rbtLst.DisabledMember = null;
            this.rbtLst.DisabledValue = null;
            this.rbtLst.DisplayMember = null;
            this.rbtLst.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.rbtLst.GetItemContentHandler = null;
            this.rbtLst.GridParameter = null;
            this.rbtLst.IsAllowEmpty = false;
            this.rbtLst.IsCanMoveParent = false;
            this.rbtLst.IsFullBounds = true;
            this.rbtLst.IsIgnoreChecked = false;
            this.rbtLst.IsOnlySelectOne = true;
            this.rbtLst.IsProcessing = false;
            this.rbtLst.ItemArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rbtLst.ItemBackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.rbtLst.ItemBorderColor = System.Drawing.Color.Empty;
            this.rbtLst.ItemCheckBoxBackColorMember = null;
            this.rbtLst.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.rbtLst.ItemForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtLst.ItemHeight = 42;
            this.rbtLst.ItemMargin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.rbtLst.ItemOffsetWidth = 0;
            this.rbtLst.ItemPadding = new System.Windows.Forms.Padding(0);
            this.rbtLst.ItemRadius = 8;
            this.rbtLst.ItemStyle = default(Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle);
            this.rbtLst.ItemWidth = 195;
            this.rbtLst.Location = new System.Drawing.Point(114, 93);
            this.rbtLst.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.rbtLst.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtLst.Name = "rbtLst";
            this.rbtLst.SelectedBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.rbtLst.SelectedBorderColor = System.Drawing.Color.Empty;
            this.rbtLst.SelectedBottomLineOffsetY = 0;
            this.rbtLst.SelectedBottomLineWidth = 3;
            this.rbtLst.SelectedFont = null;
            this.rbtLst.SelectedForeColor = System.Drawing.Color.White;
            this.rbtLst.SelectedStyle = default(Microsoft.WinControls.Default.CheckBoxList.SelectedStyle);
            this.rbtLst.Size = new System.Drawing.Size(400, 46);
            this.rbtLst.StatusFalseValue = null;
            this.rbtLst.StatusMember = null;
            this.rbtLst.StatusTrueValue = null;
            this.rbtLst.TabIndex = 34;
            this.rbtLst.TextOffsetY = 0;
            this.rbtLst.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rbtLst.ValueMember = null;
            // 
            // cmbPrintDriver
            // 
            this.cmbPrintDriver.ArrowStyle = default(Microsoft.WinControls.Default.ArrowStyle);
            this.cmbPrintDriver.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.cmbPrintDriver.BorderColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.cmbPrintDriver.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPrintDriver.Location = new System.Drawing.Point(114, 164);
            this.cmbPrintDriver.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbPrintDriver.Name = "cmbPrintDriver";
            this.cmbPrintDriver.OffsetY = 0;
            this.cmbPrintDriver.Radius = 12;
            this.cmbPrintDriver.Size = new System.Drawing.Size(400, 45);
            this.cmbPrintDriver.TabIndex = 30;
            // 
            // comboBoxUC1
            // 
            this.comboBoxUC1.ArrowStyle = default(Microsoft.WinControls.Default.ArrowStyle);
            this.comboBoxUC1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.comboBoxUC1.BorderColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.comboBoxUC1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxUC1.Location = new System.Drawing.Point(136, 256);
            this.comboBoxUC1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBoxUC1.Name = "comboBoxUC1";
            this.comboBoxUC1.OffsetY = 0;
            this.comboBoxUC1.Radius = 12;
            this.comboBoxUC1.Size = new System.Drawing.Size(400, 45);
            this.comboBoxUC1.TabIndex = 37;
            // 
            // radioIcon1
            // 
            this.radioIcon1.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.radioIcon1.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.radioIcon1.BackColor = System.Drawing.Color.White;
            this.radioIcon1.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.RadioIcon;
            this.radioIcon1.ClickScaleX = 0;
            this.radioIcon1.ClickScaleY = 0;
            this.radioIcon1.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.radioIcon1.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.radioIcon1.CornerTip.ForeColor = System.Drawing.Color.White;
            this.radioIcon1.CornerTip.Height = 20;
            this.radioIcon1.CornerTip.MinValue = 99;
            this.radioIcon1.CornerTip.OffsetY = 0;
            this.radioIcon1.CornerTip.OffseX = 0;
            this.radioIcon1.CornerTip.Value = 0;
            this.radioIcon1.CornerTip.Width = 25;
            this.radioIcon1.Data = null;
            this.radioIcon1.DisabledBackColor = System.Drawing.Color.White;
            this.radioIcon1.DisabledBorderColor = System.Drawing.Color.White;
            this.radioIcon1.DisabledForeColor = System.Drawing.Color.White;
            this.radioIcon1.DisplayMember = null;
            this.radioIcon1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.radioIcon1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioIcon1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioIcon1.GetItemContentHandler = null;
            this.radioIcon1.IsFullBounds = true;
            this.radioIcon1.IsIgnoreChecked = false;
            this.radioIcon1.ItemBackColor = System.Drawing.Color.White;
            this.radioIcon1.ItemBorderColor = System.Drawing.Color.Empty;
            this.radioIcon1.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.radioIcon1.ItemForeColor = System.Drawing.Color.Black;
            this.radioIcon1.Items = null;
            this.radioIcon1.Location = new System.Drawing.Point(459, 32);
            this.radioIcon1.MouseOverBackColor = System.Drawing.Color.White;
            this.radioIcon1.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.radioIcon1.Name = "radioIcon1";
            this.radioIcon1.OffsetWidth = 0;
            this.radioIcon1.ParentObject = null;
            this.radioIcon1.Radius = 8;
            this.radioIcon1.SelectedBackColor = System.Drawing.Color.White;
            this.radioIcon1.SelectedBorderColor = System.Drawing.Color.Empty;
            this.radioIcon1.SelectedBottomLineOffsetY = 0;
            this.radioIcon1.SelectedBottomLineWidth = 3;
            this.radioIcon1.SelectedFont = null;
            this.radioIcon1.SelectedForeColor = System.Drawing.Color.Black;
            this.radioIcon1.SelectedStyle = default(Microsoft.WinControls.Default.CheckBoxList.SelectedStyle);
            this.radioIcon1.Size = new System.Drawing.Size(55, 30);
            this.radioIcon1.TabIndex = 226;
            this.radioIcon1.TextOffsetY = 0;
            this.radioIcon1.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.radioIcon1.UseVisualStyleBackColor = false;
            // 
            // FrmSet_PrintTicket_BaseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioIcon1);
            this.Controls.Add(this.comboBoxUC1);
            this.Controls.Add(this.chkPrintFields);
            this.Controls.Add(this.rbtsPrintAmount);
            this.Controls.Add(this.rbtLst);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbPrintDriver);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblHeadMarginRowCount);
            this.Name = "FrmSet_PrintTicket_BaseInfo";
            this.Size = new System.Drawing.Size(673, 556);
            this.Load += new System.EventHandler(this.frm_load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHeadMarginRowCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.ComboBoxUC cmbPrintDriver;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx rbtLst;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx rbtsPrintAmount;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx chkPrintFields;
        private Microsoft.WinControls.Default.ComboBoxUC comboBoxUC1;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx radioIcon1;
    }
}
