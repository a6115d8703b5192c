namespace EVMETOR.FOOD.Client.FormBase
{
    partial class FrmSheetPaperSize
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFooter = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnClose = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSelect = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnDelete = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lstPaperSize = new System.Windows.Forms.ListBox();
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtPaperName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPaperWidth = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx16 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPaperHeight = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFooter.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Location = new System.Drawing.Point(0, 352);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(309, 50);
            this.pnlFooter.TabIndex = 6;
            this.pnlFooter.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(220, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(217, 53);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 20;
            this.btnSelect.Text = "选择(&S)";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.Controls.Add(this.labelEx2);
            this.groupBox1.Controls.Add(this.btnSelect);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.lstPaperSize);
            this.groupBox1.Location = new System.Drawing.Point(3, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(303, 225);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "纸张列表：";
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(217, 88);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "退出(Esc)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelEx2.Location = new System.Drawing.Point(6, 178);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(269, 36);
            this.labelEx2.TabIndex = 19;
            this.labelEx2.Text = "说明：如纸张宽度大于高度，请导出PDF文档，使\r\n用Adobe Reader 工具打印。\r\n详见[门店管理]->[更多功能]->“单据打印说明”";
            this.labelEx2.UserProperty = "";
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelete.Location = new System.Drawing.Point(217, 20);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lstPaperSize
            // 
            this.lstPaperSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lstPaperSize.FormattingEnabled = true;
            this.lstPaperSize.ItemHeight = 12;
            this.lstPaperSize.Location = new System.Drawing.Point(6, 20);
            this.lstPaperSize.Name = "lstPaperSize";
            this.lstPaperSize.Size = new System.Drawing.Size(196, 148);
            this.lstPaperSize.TabIndex = 10;
            this.lstPaperSize.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstPaperSize_dlClick);
            this.lstPaperSize.SelectedIndexChanged += new System.EventHandler(this.lstPaperSize_SelectedIndexChanged);
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.btnAdd);
            this.groupBoxEx1.Controls.Add(this.txtPaperName);
            this.groupBoxEx1.Controls.Add(this.txtPaperWidth);
            this.groupBoxEx1.Controls.Add(this.labelEx16);
            this.groupBoxEx1.Controls.Add(this.labelEx15);
            this.groupBoxEx1.Controls.Add(this.labelEx13);
            this.groupBoxEx1.Controls.Add(this.txtPaperHeight);
            this.groupBoxEx1.Controls.Add(this.labelEx1);
            this.groupBoxEx1.Controls.Add(this.btnSave);
            this.groupBoxEx1.Location = new System.Drawing.Point(3, 241);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(303, 141);
            this.groupBoxEx1.TabIndex = 12;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "格式描述：";
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(127, 107);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "创建新格式";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtPaperName
            // 
            this.txtPaperName.Location = new System.Drawing.Point(51, 24);
            this.txtPaperName.Name = "txtPaperName";
            this.txtPaperName.Size = new System.Drawing.Size(241, 21);
            this.txtPaperName.TabIndex = 13;
            this.txtPaperName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtMouseClick);
            this.txtPaperName.Enter += new System.EventHandler(this.txtObjectEnter);
            // 
            // txtPaperWidth
            // 
            this.txtPaperWidth.Location = new System.Drawing.Point(51, 61);
            this.txtPaperWidth.Name = "txtPaperWidth";
            this.txtPaperWidth.Size = new System.Drawing.Size(84, 21);
            this.txtPaperWidth.TabIndex = 14;
            this.txtPaperWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaperWidth.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtMouseClick);
            this.txtPaperWidth.Enter += new System.EventHandler(this.txtObjectEnter);
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(274, 64);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(17, 12);
            this.labelEx16.TabIndex = 17;
            this.labelEx16.Text = "cm";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(141, 64);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(47, 12);
            this.labelEx15.TabIndex = 16;
            this.labelEx15.Text = "cm,高：";
            this.labelEx15.UserProperty = "";
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(22, 65);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(29, 12);
            this.labelEx13.TabIndex = 14;
            this.labelEx13.Text = "宽：";
            this.labelEx13.UserProperty = "";
            // 
            // txtPaperHeight
            // 
            this.txtPaperHeight.Location = new System.Drawing.Point(192, 59);
            this.txtPaperHeight.Name = "txtPaperHeight";
            this.txtPaperHeight.Size = new System.Drawing.Size(78, 21);
            this.txtPaperHeight.TabIndex = 15;
            this.txtPaperHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaperHeight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtMouseClick);
            this.txtPaperHeight.Enter += new System.EventHandler(this.txtObjectEnter);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 27);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(41, 12);
            this.labelEx1.TabIndex = 12;
            this.labelEx1.Text = "名称：";
            this.labelEx1.UserProperty = "";
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(217, 107);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "保存(F2)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Controls.Add(this.groupBoxEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(312, 384);
            this.panelEx1.TabIndex = 14;
            // 
            // FrmSheetPaperSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(312, 384);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.pnlFooter);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSheetPaperSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单据纸张选择";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPaperSize_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion

        protected EVMETOR.Renbenor.ExControls.PanelEx pnlFooter;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnClose;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnSelect;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstPaperSize;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnDelete;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPaperName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPaperWidth;
        private EVMETOR.Win.Controls.LabelEx labelEx16;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPaperHeight;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;

    }
}
