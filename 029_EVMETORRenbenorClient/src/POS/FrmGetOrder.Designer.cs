namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmGetOrder
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.txtMemo2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCusTel = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCusAddr = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCusName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCusNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMemo1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtTelman = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtAmount = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(486, 35);
            this.lbTitle.Text = "订金收取";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.btnShow);
            this.plMain.Controls.Add(this.txtAmount);
            this.plMain.Controls.Add(this.label9);
            this.plMain.Controls.Add(this.txtTelman);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.txtMemo1);
            this.plMain.Controls.Add(this.txtMemo2);
            this.plMain.Controls.Add(this.txtCusTel);
            this.plMain.Controls.Add(this.txtCusAddr);
            this.plMain.Controls.Add(this.txtCusName);
            this.plMain.Controls.Add(this.txtCusNo);
            this.plMain.Controls.Add(this.label8);
            this.plMain.Controls.Add(this.label6);
            this.plMain.Controls.Add(this.label5);
            this.plMain.Controls.Add(this.label4);
            this.plMain.Controls.Add(this.label3);
            this.plMain.Controls.Add(this.label2);
            this.plMain.Size = new System.Drawing.Size(486, 255);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(360, 17);
            this.btnEsc.Size = new System.Drawing.Size(75, 26);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(241, 17);
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 290);
            this.plBottom.Size = new System.Drawing.Size(486, 58);
            // 
            // txtMemo2
            // 
            this.txtMemo2.ByteCount = 100;
            this.txtMemo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo2.Location = new System.Drawing.Point(108, 207);
            this.txtMemo2.MaxLength = 100;
            this.txtMemo2.Name = "txtMemo2";
            this.txtMemo2.Size = new System.Drawing.Size(328, 21);
            this.txtMemo2.TabIndex = 18;
            // 
            // txtCusTel
            // 
            this.txtCusTel.ByteCount = 20;
            this.txtCusTel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCusTel.Location = new System.Drawing.Point(109, 130);
            this.txtCusTel.MaxLength = 20;
            this.txtCusTel.Name = "txtCusTel";
            this.txtCusTel.Size = new System.Drawing.Size(326, 21);
            this.txtCusTel.TabIndex = 16;
            // 
            // txtCusAddr
            // 
            this.txtCusAddr.ByteCount = 50;
            this.txtCusAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCusAddr.Location = new System.Drawing.Point(109, 95);
            this.txtCusAddr.MaxLength = 50;
            this.txtCusAddr.Name = "txtCusAddr";
            this.txtCusAddr.Size = new System.Drawing.Size(327, 21);
            this.txtCusAddr.TabIndex = 15;
            // 
            // txtCusName
            // 
            this.txtCusName.ByteCount = 20;
            this.txtCusName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCusName.Location = new System.Drawing.Point(323, 25);
            this.txtCusName.MaxLength = 20;
            this.txtCusName.Name = "txtCusName";
            this.txtCusName.Size = new System.Drawing.Size(113, 21);
            this.txtCusName.TabIndex = 11;
            // 
            // txtCusNo
            // 
            this.txtCusNo.ByteCount = 10;
            this.txtCusNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCusNo.Location = new System.Drawing.Point(108, 23);
            this.txtCusNo.MaxLength = 10;
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.Size = new System.Drawing.Size(88, 21);
            this.txtCusNo.TabIndex = 9;
            this.txtCusNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCusNo_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(22, 208);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 14);
            this.label8.TabIndex = 20;
            this.label8.Text = "客户备注2：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(23, 169);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "客户备注1：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(30, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "客户电话：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(29, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "客户地址：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(244, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "客户名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(30, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "客户编码：";
            // 
            // txtMemo1
            // 
            this.txtMemo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo1.Location = new System.Drawing.Point(108, 167);
            this.txtMemo1.MaxLength = 20;
            this.txtMemo1.Name = "txtMemo1";
            this.txtMemo1.Size = new System.Drawing.Size(328, 21);
            this.txtMemo1.TabIndex = 17;
            // 
            // txtTelman
            // 
            this.txtTelman.ByteCount = 50;
            this.txtTelman.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtTelman.Location = new System.Drawing.Point(108, 60);
            this.txtTelman.MaxLength = 50;
            this.txtTelman.Name = "txtTelman";
            this.txtTelman.Size = new System.Drawing.Size(113, 21);
            this.txtTelman.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(29, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 23;
            this.label1.Text = "联 系 人：";
            // 
            // txtAmount
            // 
            this.txtAmount.ByteCount = 50;
            this.txtAmount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtAmount.Location = new System.Drawing.Point(323, 63);
            this.txtAmount.MaxLength = 16;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(113, 21);
            this.txtAmount.TabIndex = 14;
            this.txtAmount.Text = "0.00";
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(244, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 14);
            this.label9.TabIndex = 25;
            this.label9.Text = "金    额：";
            // 
            // btnShow
            // 
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(199, 21);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(22, 23);
            this.btnShow.TabIndex = 26;
            this.btnShow.Text = "..";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // FrmGetOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 348);
            this.KeyPreview = false;
            this.Name = "FrmGetOrder";
            this.ShowInTaskbar = false;
            this.Text = "FrmGetOrder";
            this.Load += new System.EventHandler(this.FrmGetOrder_Load);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCusTel;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCusAddr;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCusName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCusNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtTelman;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtAmount;
        private System.Windows.Forms.Label label9;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
    }
}
