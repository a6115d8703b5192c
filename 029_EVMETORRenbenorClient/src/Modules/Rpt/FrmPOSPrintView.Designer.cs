namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmPOSPrintView
    {
        private System.ComponentModel.IContainer components;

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
            this.btnFind = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 406);
            this.pnlFooter.Size = new System.Drawing.Size(492, 0);
            this.pnlFooter.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.listBox1);
            this.pnlMain.Size = new System.Drawing.Size(492, 357);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(307, -12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.buttonEx3);
            this.pnlTitle.Controls.Add(this.btnPrint);
            this.pnlTitle.Controls.Add(this.txtSheetNo);
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Controls.Add(this.btnFind);
            this.pnlTitle.Size = new System.Drawing.Size(492, 49);
            // 
            // btnFind
            // 
            this.btnFind.ForeColor = System.Drawing.Color.Transparent;
            this.btnFind.Location = new System.Drawing.Point(242, 13);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "查询(&Q)";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(22, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(29, 12);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "单号";
            this.labelEx1.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Location = new System.Drawing.Point(59, 14);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(175, 21);
            this.txtSheetNo.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(325, 13);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(408, 13);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(75, 23);
            this.buttonEx3.TabIndex = 4;
            this.buttonEx3.Text = "退出(&X)";
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(492, 357);
            this.listBox1.TabIndex = 1;
            // 
            // FrmPOSPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 406);
            this.Name = "FrmPOSPrintView";
            this.Text = "FrmPOSPrintView";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnFind;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private System.Windows.Forms.ListBox listBox1;
    }
}
