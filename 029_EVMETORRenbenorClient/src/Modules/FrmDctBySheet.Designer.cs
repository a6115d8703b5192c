namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmDctBySheet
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSheetAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.lbInputAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.rbPart = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.buttonEx1);
            this.pnlFooter.Location = new System.Drawing.Point(0, 183);
            this.pnlFooter.Size = new System.Drawing.Size(259, 54);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.buttonEx1, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBoxEx1);
            this.pnlMain.Location = new System.Drawing.Point(0, 46);
            this.pnlMain.Size = new System.Drawing.Size(259, 137);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(183, 15);
            this.btnClose.Size = new System.Drawing.Size(62, 23);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lbSheetAmt);
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Size = new System.Drawing.Size(259, 46);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(26, 16);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(77, 14);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "原价金额：";
            this.labelEx1.UserProperty = "";
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetAmt.ForeColor = System.Drawing.Color.Blue;
            this.lbSheetAmt.Location = new System.Drawing.Point(180, 16);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(39, 14);
            this.lbSheetAmt.TabIndex = 1;
            this.lbSheetAmt.Text = "0.00";
            this.lbSheetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSheetAmt.UserProperty = "";
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(115, 15);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(62, 23);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.Text = "确定(&O)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBoxEx1.Controls.Add(this.lbInputAmt);
            this.groupBoxEx1.Controls.Add(this.rbPart);
            this.groupBoxEx1.Controls.Add(this.rbAll);
            this.groupBoxEx1.Location = new System.Drawing.Point(26, 13);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(198, 100);
            this.groupBoxEx1.TabIndex = 0;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "收款类型";
            // 
            // lbInputAmt
            // 
            this.lbInputAmt.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.lbInputAmt.Location = new System.Drawing.Point(28, 59);
            this.lbInputAmt.Name = "lbInputAmt";
            this.lbInputAmt.Size = new System.Drawing.Size(140, 21);
            this.lbInputAmt.TabIndex = 2;
            this.lbInputAmt.Text = "0.00";
            this.lbInputAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lbInputAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // rbPart
            // 
            this.rbPart.AutoSize = true;
            this.rbPart.Location = new System.Drawing.Point(107, 27);
            this.rbPart.Name = "rbPart";
            this.rbPart.Size = new System.Drawing.Size(59, 16);
            this.rbPart.TabIndex = 1;
            this.rbPart.Text = "按金额";
            this.rbPart.UseVisualStyleBackColor = true;
            this.rbPart.CheckedChanged += new System.EventHandler(this.rbPart_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(30, 27);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(59, 16);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "按折扣";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // FrmDctBySheet
            // 
            this.AcceptButton = this.buttonEx1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 237);
            this.Name = "FrmDctBySheet";
            this.Text = "单据折扣界面";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx lbSheetAmt;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbPart;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbAll;
        private EVMETOR.Renbenor.ExControls.TextBoxEx lbInputAmt;
    }
}
