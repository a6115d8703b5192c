namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_BarScale_Set
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblValiad = new System.Windows.Forms.Label();
            this.lblItemNo = new System.Windows.Forms.Label();
            this.lblFreshNo = new System.Windows.Forms.Label();
            this.cboWeight = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.cboFreshAmt = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label74 = new System.Windows.Forms.Label();
            this.lblAmt = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkWeightCode = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.txtFreshNo = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label72 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.pnlWork.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pnlRight);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(644, 708);
            this.pnlWork.TabIndex = 23;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.Controls.Add(this.panel3);
            this.pnlRight.Controls.Add(this.panel2);
            this.pnlRight.Controls.Add(this.panel1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(644, 708);
            this.pnlRight.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblValiad);
            this.panel3.Controls.Add(this.lblItemNo);
            this.panel3.Controls.Add(this.lblFreshNo);
            this.panel3.Controls.Add(this.cboWeight);
            this.panel3.Controls.Add(this.label75);
            this.panel3.Controls.Add(this.label76);
            this.panel3.Controls.Add(this.cboFreshAmt);
            this.panel3.Controls.Add(this.label74);
            this.panel3.Controls.Add(this.lblAmt);
            this.panel3.Controls.Add(this.label77);
            this.panel3.Controls.Add(this.label78);
            this.panel3.Controls.Add(this.label79);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 106);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(644, 136);
            this.panel3.TabIndex = 2;
            // 
            // lblValiad
            // 
            this.lblValiad.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValiad.Location = new System.Drawing.Point(515, 21);
            this.lblValiad.Name = "lblValiad";
            this.lblValiad.Size = new System.Drawing.Size(74, 23);
            this.lblValiad.TabIndex = 66;
            this.lblValiad.Text = "-";
            // 
            // lblItemNo
            // 
            this.lblItemNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemNo.Location = new System.Drawing.Point(189, 21);
            this.lblItemNo.Name = "lblItemNo";
            this.lblItemNo.Size = new System.Drawing.Size(62, 24);
            this.lblItemNo.TabIndex = 29;
            this.lblItemNo.Text = "-----";
            // 
            // lblFreshNo
            // 
            this.lblFreshNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFreshNo.Location = new System.Drawing.Point(70, 21);
            this.lblFreshNo.Name = "lblFreshNo";
            this.lblFreshNo.Size = new System.Drawing.Size(60, 29);
            this.lblFreshNo.TabIndex = 28;
            this.lblFreshNo.Text = "--";
            // 
            // cboWeight
            // 
            this.cboWeight.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Rectangle;
            this.cboWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cboWeight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cboWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cboWeight.Location = new System.Drawing.Point(500, 17);
            this.cboWeight.Margin = new System.Windows.Forms.Padding(4);
            this.cboWeight.Name = "cboWeight";
            this.cboWeight.OffsetY = 0;
            this.cboWeight.Radius = 12;
            this.cboWeight.Size = new System.Drawing.Size(122, 33);
            this.cboWeight.TabIndex = 66;
            this.cboWeight.Visible = false;
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label75.Location = new System.Drawing.Point(442, 21);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(74, 23);
            this.label75.TabIndex = 8;
            this.label75.Text = "校验位：";
            // 
            // label76
            // 
            this.label76.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label76.Location = new System.Drawing.Point(442, 21);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(61, 24);
            this.label76.TabIndex = 7;
            this.label76.Text = "重量：";
            this.label76.Visible = false;
            // 
            // cboFreshAmt
            // 
            this.cboFreshAmt.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Rectangle;
            this.cboFreshAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cboFreshAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cboFreshAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cboFreshAmt.Location = new System.Drawing.Point(315, 17);
            this.cboFreshAmt.Margin = new System.Windows.Forms.Padding(4);
            this.cboFreshAmt.Name = "cboFreshAmt";
            this.cboFreshAmt.OffsetY = 0;
            this.cboFreshAmt.Radius = 12;
            this.cboFreshAmt.Size = new System.Drawing.Size(120, 33);
            this.cboFreshAmt.TabIndex = 63;
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label74.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label74.Location = new System.Drawing.Point(17, 79);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(610, 54);
            this.label74.TabIndex = 21;
            this.label74.Text = "注意“金额”,“重量”的小数位，你可以参照标签上打印的金额来做选择。系统将根据条码中的“金额”和 系统中的“售价”反算“重量”，并保留2位小数";
            // 
            // lblAmt
            // 
            this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblAmt.Location = new System.Drawing.Point(257, 21);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(63, 24);
            this.lblAmt.TabIndex = 17;
            this.lblAmt.Text = "金额：";
            // 
            // label77
            // 
            this.label77.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label77.Location = new System.Drawing.Point(136, 21);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(62, 24);
            this.label77.TabIndex = 15;
            this.label77.Text = "货号：";
            // 
            // label78
            // 
            this.label78.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label78.Location = new System.Drawing.Point(17, 21);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(60, 29);
            this.label78.TabIndex = 13;
            this.label78.Text = "标识：";
            // 
            // label79
            // 
            this.label79.Location = new System.Drawing.Point(138, -17);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(60, 29);
            this.label79.TabIndex = 12;
            this.label79.Text = "解释：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkWeightCode);
            this.panel2.Controls.Add(this.txtFreshNo);
            this.panel2.Controls.Add(this.label73);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(644, 53);
            this.panel2.TabIndex = 1;
            // 
            // chkWeightCode
            // 
            this.chkWeightCode.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkWeightCode.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkWeightCode.BackColor = System.Drawing.Color.White;
            this.chkWeightCode.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxStyle;
            this.chkWeightCode.ClickScaleX = 0;
            this.chkWeightCode.ClickScaleY = 0;
            this.chkWeightCode.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.chkWeightCode.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.chkWeightCode.CornerTip.ForeColor = System.Drawing.Color.White;
            this.chkWeightCode.CornerTip.Height = 20;
            this.chkWeightCode.CornerTip.MinValue = 99;
            this.chkWeightCode.CornerTip.OffsetY = 0;
            this.chkWeightCode.CornerTip.OffseX = 0;
            this.chkWeightCode.CornerTip.Value = 0;
            this.chkWeightCode.CornerTip.Width = 25;
            this.chkWeightCode.Data = null;
            this.chkWeightCode.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.chkWeightCode.DisabledBorderColor = System.Drawing.Color.Silver;
            this.chkWeightCode.DisabledForeColor = System.Drawing.Color.Silver;
            this.chkWeightCode.DisplayMember = null;
            this.chkWeightCode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.chkWeightCode.Font = new System.Drawing.Font("宋体", 9F);
            this.chkWeightCode.GetItemContentHandler = null;
            this.chkWeightCode.IsFullBounds = true;
            this.chkWeightCode.IsIgnoreChecked = false;
            this.chkWeightCode.ItemBackColor = System.Drawing.Color.White;
            this.chkWeightCode.ItemBorderColor = System.Drawing.Color.Empty;
            this.chkWeightCode.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.chkWeightCode.ItemForeColor = System.Drawing.Color.Black;
            this.chkWeightCode.Items = null;
            this.chkWeightCode.Location = new System.Drawing.Point(321, 12);
            this.chkWeightCode.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.chkWeightCode.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.chkWeightCode.Name = "chkWeightCode";
            this.chkWeightCode.OffsetWidth = 0;
            this.chkWeightCode.ParentObject = null;
            this.chkWeightCode.Radius = 8;
            this.chkWeightCode.SelectedBackColor = System.Drawing.Color.White;
            this.chkWeightCode.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkWeightCode.SelectedBottomLineOffsetY = 0;
            this.chkWeightCode.SelectedBottomLineWidth = 3;
            this.chkWeightCode.SelectedFont = null;
            this.chkWeightCode.SelectedForeColor = System.Drawing.Color.Black;
            this.chkWeightCode.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.chkWeightCode.Size = new System.Drawing.Size(104, 24);
            this.chkWeightCode.TabIndex = 19;
            this.chkWeightCode.Text = "是否重量码";
            this.chkWeightCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkWeightCode.TextOffsetY = 0;
            this.chkWeightCode.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkWeightCode.UseVisualStyleBackColor = false;
            // 
            // txtFreshNo
            // 
            this.txtFreshNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFreshNo.Font = new System.Drawing.Font("宋体", 12F);
            this.txtFreshNo.Location = new System.Drawing.Point(81, 11);
            this.txtFreshNo.MaxLength = 18;
            this.txtFreshNo.Name = "txtFreshNo";
            this.txtFreshNo.Size = new System.Drawing.Size(234, 26);
            this.txtFreshNo.TabIndex = 28;
            this.txtFreshNo.TextChanged += new System.EventHandler(this.txtFreshNo_TextChanged);
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label73.Location = new System.Drawing.Point(17, 10);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(58, 29);
            this.label73.TabIndex = 9;
            this.label73.Text = "条码：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label72);
            this.panel1.Controls.Add(this.label71);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(644, 53);
            this.panel1.TabIndex = 0;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Dock = System.Windows.Forms.DockStyle.Top;
            this.label72.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label72.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label72.Location = new System.Drawing.Point(0, 21);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(377, 20);
            this.label72.TabIndex = 9;
            this.label72.Text = "    （请注意，不要输入标准商品的条码，例如：69开头的）";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Dock = System.Windows.Forms.DockStyle.Top;
            this.label71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label71.Location = new System.Drawing.Point(0, 0);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(314, 21);
            this.label71.TabIndex = 8;
            this.label71.Text = "请输入或扫描您的条码秤打印的标签条码：";
            // 
            // FrmSet_BarScale_Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWork);
            this.Name = "FrmSet_BarScale_Set";
            this.Size = new System.Drawing.Size(644, 708);
            this.Load += new System.EventHandler(this.frm_load);
            this.pnlWork.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label73;

        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx chkWeightCode;
        public Microsoft.WinControls.Default.ComboBoxUC cboFreshAmt;
        public Microsoft.WinControls.Default.ComboBoxUC cboWeight;
        private System.Windows.Forms.Label lblItemNo;
        private System.Windows.Forms.Label lblValiad;
        public System.Windows.Forms.Label lblFreshNo;
        public System.Windows.Forms.TextBox txtFreshNo;
    }
}
