namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmInputAddPrice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lab_price;
        private System.Windows.Forms.Label label2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputAddPrice));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lab_price = new System.Windows.Forms.Label();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(332, 35);
            this.lbTitle.Text = "请输入做法的价格";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 308);
            this.plBottom.Size = new System.Drawing.Size(332, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lab_price);
            this.plMain.Controls.Add(this.label2);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(332, 273);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(12, 94);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(12, 52);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 4;
            this.txtInput.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "原售价：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "提示：此加价为所有做法统一加价，且不累计加价。";
            // 
            // lab_price
            // 
            this.lab_price.AutoSize = true;
            this.lab_price.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_price.ForeColor = System.Drawing.Color.Blue;
            this.lab_price.Location = new System.Drawing.Point(77, 29);
            this.lab_price.Name = "lab_price";
            this.lab_price.Size = new System.Drawing.Size(0, 14);
            this.lab_price.TabIndex = 8;
            // 
            // FrmInputAddPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 308);
            this.Name = "FrmInputAddPrice";
            this.Text = "FrmInputAddPrice";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputAddPrice_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
