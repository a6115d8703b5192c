using EVMETOR.Renbenor.ExControls;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using LabelEx = EVMETOR.Win.Controls.LabelEx;

namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmPrilevo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrilevo));
            this.CBBPay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.radOut = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.radIn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(632, 35);
            this.lbTitle.Text = "非交易信息";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(538, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(457, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 211);
            this.plBottom.Size = new System.Drawing.Size(632, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.numKeyBoard1);
            this.plMain.Controls.Add(this.labelEx4);
            this.plMain.Controls.Add(this.labelEx3);
            this.plMain.Controls.Add(this.txtMemo);
            this.plMain.Controls.Add(this.txtAmt);
            this.plMain.Controls.Add(this.labelEx2);
            this.plMain.Controls.Add(this.labelEx1);
            this.plMain.Controls.Add(this.radIn);
            this.plMain.Controls.Add(this.radOut);
            this.plMain.Controls.Add(this.CBBPay);
            this.plMain.Size = new System.Drawing.Size(632, 176);
            // 
            // CBBPay
            // 
            this.CBBPay.FormattingEnabled = true;
            this.CBBPay.Location = new System.Drawing.Point(81, 19);
            this.CBBPay.Name = "CBBPay";
            this.CBBPay.Size = new System.Drawing.Size(220, 20);
            this.CBBPay.TabIndex = 0;
            // 
            // radOut
            // 
            this.radOut.AutoSize = true;
            this.radOut.Location = new System.Drawing.Point(138, 92);
            this.radOut.Name = "radOut";
            this.radOut.Size = new System.Drawing.Size(47, 16);
            this.radOut.TabIndex = 6;
            this.radOut.Text = "支出";
            this.radOut.UseVisualStyleBackColor = true;
            // 
            // radIn
            // 
            this.radIn.AutoSize = true;
            this.radIn.Checked = true;
            this.radIn.Location = new System.Drawing.Point(85, 92);
            this.radIn.Name = "radIn";
            this.radIn.Size = new System.Drawing.Size(47, 16);
            this.radIn.TabIndex = 4;
            this.radIn.TabStop = true;
            this.radIn.Text = "收入";
            this.radIn.UseVisualStyleBackColor = true;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(21, 22);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "付款名称:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(21, 57);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "金    额:";
            this.labelEx2.UserProperty = "";
            // 
            // txtAmt
            // 
            this.txtAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtAmt.Location = new System.Drawing.Point(81, 53);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(221, 21);
            this.txtAmt.TabIndex = 2;
            this.txtAmt.Text = "0.00";
            this.txtAmt.TextType = EVMETOR.Renbenor.ExControls.TextType.Money;
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 40;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(81, 124);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(221, 21);
            this.txtMemo.TabIndex = 7;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(21, 94);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "现金收支:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(21, 128);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(53, 12);
            this.labelEx4.TabIndex = 8;
            this.labelEx4.Text = "备   注:";
            this.labelEx4.UserProperty = "";
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(308, 6);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 9;
            // 
            // FrmPrilevo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 261);
            this.Name = "FrmPrilevo";
            this.Text = "非交易";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComboBoxEx CBBPay;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private TextBoxEx txtMemo;
        private TextBoxEx txtAmt;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private RadioButtonEx radIn;
        private RadioButtonEx radOut;
        private NumKeyBoard numKeyBoard1;


    }
}
