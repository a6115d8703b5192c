namespace EVMETOR.FOOD.Client.FormCommon
{
    partial class FrmItemScan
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemScan));
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtItemQty = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
            this.pnlFooter.Size = new System.Drawing.Size(391, 35);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Controls.Add(this.txtItemQty);
            this.pnlMain.Controls.Add(this.txtItemNo);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(391, 274);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(305, 6);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(391, 0);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx1.Location = new System.Drawing.Point(12, 19);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(70, 14);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "条码(F2):";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelEx2.Location = new System.Drawing.Point(13, 50);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(70, 14);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "数量(F3):";
            this.labelEx2.UserProperty = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtItemNo.Location = new System.Drawing.Point(88, 16);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(292, 23);
            this.txtItemNo.TabIndex = 2;
            // 
            // txtItemQty
            // 
            this.txtItemQty.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtItemQty.Location = new System.Drawing.Point(88, 45);
            this.txtItemQty.Name = "txtItemQty";
            this.txtItemQty.Size = new System.Drawing.Size(292, 23);
            this.txtItemQty.TabIndex = 3;
            this.txtItemQty.Text = "1.00";
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(212, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&S)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(74, 90);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 27;
            // 
            // FrmItemScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 309);
            this.ControlBox = false;
            this.KeyPreview = true;
            this.Name = "FrmItemScan";
            this.Text = "FrmItemScan";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemScan_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemQty;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
    }
}
