namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmTableInput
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
            this.tpEatIn = new System.Windows.Forms.TabPage();
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.panelFrameEx1 = new EVMETOR.Win.Controls.PanelFrameEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPersonCount = new EVMETOR.Win.Controls.TextBoxEx();
            this.txtTableNo = new EVMETOR.Win.Controls.TextBoxEx();
            this.tbMode = new System.Windows.Forms.TabControl();
            this.tpEatIn.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.tbMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpEatIn
            // 
            this.tpEatIn.Controls.Add(this.numKeyBoard1);
            this.tpEatIn.Controls.Add(this.panelFrameEx1);
            this.tpEatIn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tpEatIn.Location = new System.Drawing.Point(4, 47);
            this.tpEatIn.Margin = new System.Windows.Forms.Padding(20);
            this.tpEatIn.Name = "tpEatIn";
            this.tpEatIn.Padding = new System.Windows.Forms.Padding(3);
            this.tpEatIn.Size = new System.Drawing.Size(612, 461);
            this.tpEatIn.TabIndex = 0;
            this.tpEatIn.Text = "       堂食(F1)       ";
            this.tpEatIn.UseVisualStyleBackColor = true;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.AcceptControl = null;
            this.numKeyBoard1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numKeyBoard1.BackColor = System.Drawing.Color.Gainsboro;
            this.numKeyBoard1.CancelText = null;
            this.numKeyBoard1.ConfirmText = null;
            this.numKeyBoard1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.numKeyBoard1.IsTableCheck = false;
            this.numKeyBoard1.Location = new System.Drawing.Point(112, 145);
            this.numKeyBoard1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(400, 293);
            this.numKeyBoard1.TabIndex = 2;
            this.numKeyBoard1.TabStop = false;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.labelEx3);
            this.panelFrameEx1.Controls.Add(this.labelEx2);
            this.panelFrameEx1.Controls.Add(this.txtPersonCount);
            this.panelFrameEx1.Controls.Add(this.txtTableNo);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(3, 3);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(606, 455);
            this.panelFrameEx1.TabIndex = 12;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.labelEx3.Location = new System.Drawing.Point(135, 93);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(82, 31);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "人  数:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.labelEx2.Location = new System.Drawing.Point(135, 45);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(82, 31);
            this.labelEx2.TabIndex = 0;
            this.labelEx2.Text = "桌  号:";
            this.labelEx2.UserProperty = "";
            // 
            // txtPersonCount
            // 
            this.txtPersonCount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtPersonCount.BorderColor = System.Drawing.Color.Empty;
            this.txtPersonCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPersonCount.ControlType = EVMETOR.Win.Controls.TextBoxEx.RegexType.PublicString;
            this.txtPersonCount.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.txtPersonCount.Location = new System.Drawing.Point(232, 85);
            this.txtPersonCount.MaxLength = 4;
            this.txtPersonCount.Name = "txtPersonCount";
            this.txtPersonCount.Size = new System.Drawing.Size(119, 39);
            this.txtPersonCount.TabIndex = 1;
            this.txtPersonCount.Text = "1";
            this.txtPersonCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonCount.WaterMarkText = null;
            // 
            // txtTableNo
            // 
            this.txtTableNo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtTableNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTableNo.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.txtTableNo.Location = new System.Drawing.Point(232, 37);
            this.txtTableNo.MaxLength = 4;
            this.txtTableNo.Name = "txtTableNo";
            this.txtTableNo.Size = new System.Drawing.Size(119, 39);
            this.txtTableNo.TabIndex = 0;
            this.txtTableNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTableNo.WaterMarkText = null;
            // 
            // tbMode
            // 
            this.tbMode.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbMode.Controls.Add(this.tpEatIn);
            this.tbMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMode.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMode.Location = new System.Drawing.Point(0, 0);
            this.tbMode.Name = "tbMode";
            this.tbMode.SelectedIndex = 0;
            this.tbMode.Size = new System.Drawing.Size(620, 512);
            this.tbMode.TabIndex = 1;
            // 
            // FrmTableInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 512);
            this.Controls.Add(this.tbMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTableInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmTableInput";
            this.Load += new System.EventHandler(this.FrmTableInput_Load);
            this.tpEatIn.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.tbMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabPage tpEatIn;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
        private EVMETOR.Win.Controls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.TextBoxEx txtPersonCount;
        private EVMETOR.Win.Controls.TextBoxEx txtTableNo;
        private System.Windows.Forms.TabControl tbMode;

    }
}
