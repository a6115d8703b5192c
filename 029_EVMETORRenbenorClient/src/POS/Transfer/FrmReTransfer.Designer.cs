namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    partial class FrmReTransfer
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
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblMsg = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pbSingle = new System.Windows.Forms.ProgressBar();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.btnEnter = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(540, 35);
            this.lbTitle.Text = "数据传输";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(437, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(8, 15);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnCancel);
            this.plBottom.Controls.Add(this.btnEnter);
            this.plBottom.Location = new System.Drawing.Point(0, 211);
            this.plBottom.Size = new System.Drawing.Size(540, 46);
            this.plBottom.Controls.SetChildIndex(this.btnEnter, 0);
            this.plBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(540, 176);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.lblMsg);
            this.panelFrameEx1.Controls.Add(this.labelEx3);
            this.panelFrameEx1.Controls.Add(this.dtpStart);
            this.panelFrameEx1.Controls.Add(this.labelEx2);
            this.panelFrameEx1.Controls.Add(this.pbSingle);
            this.panelFrameEx1.Controls.Add(this.labelEx1);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx1.Controls.Add(this.dtpEnd);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(540, 176);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Location = new System.Drawing.Point(20, 89);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(53, 12);
            this.lblMsg.TabIndex = 7;
            this.lblMsg.Text = "labelEx4";
            this.lblMsg.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.ForeColor = System.Drawing.Color.Red;
            this.labelEx3.Location = new System.Drawing.Point(12, 151);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(233, 12);
            this.labelEx3.TabIndex = 6;
            this.labelEx3.Text = "请选择重传的时间,单击重传按钮,进行重传";
            this.labelEx3.UserProperty = "";
            // 
            // dtpStart
            // 
            this.dtpStart.CalendarTitleForeColor = System.Drawing.Color.AliceBlue;
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(83, 39);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(152, 21);
            this.dtpStart.TabIndex = 5;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(289, 43);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "结束时间：";
            this.labelEx2.UserProperty = "";
            // 
            // pbSingle
            // 
            this.pbSingle.Location = new System.Drawing.Point(14, 107);
            this.pbSingle.Name = "pbSingle";
            this.pbSingle.Size = new System.Drawing.Size(498, 25);
            this.pbSingle.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(18, 43);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "开始时间：";
            this.labelEx1.UserProperty = "";
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(538, 22);
            this.panelFrameTitleEx2.TabIndex = 2;
            this.panelFrameTitleEx2.Text = "传输过程";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(362, 39);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(148, 21);
            this.dtpEnd.TabIndex = 2;
            // 
            // btnEnter
            // 
            this.btnEnter.ForeColor = System.Drawing.Color.Transparent;
            this.btnEnter.Location = new System.Drawing.Point(264, 15);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(86, 23);
            this.btnEnter.TabIndex = 2;
            this.btnEnter.Text = "重传";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(356, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmReTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 257);
            this.Name = "FrmReTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmTransfer";
            this.Load += new System.EventHandler(this.FrmReTransfer_Load);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private System.Windows.Forms.ProgressBar pbSingle;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx lblMsg;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEnter;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
    }
}
