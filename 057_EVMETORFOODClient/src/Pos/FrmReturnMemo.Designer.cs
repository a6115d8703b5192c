namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmReturnMemo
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
            this.label1 = new System.Windows.Forms.Label();
            this.combMemo = new System.Windows.Forms.ComboBox();
            this.lbPayway = new System.Windows.Forms.Label();
            this.combPayway = new System.Windows.Forms.ComboBox();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "退货原因";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lbPayway);
            this.plMain.Controls.Add(this.combPayway);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.combMemo);
            this.plMain.Size = new System.Drawing.Size(335, 69);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(223, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(123, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 104);
            this.plBottom.Size = new System.Drawing.Size(335, 50);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "退货原因：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combMemo
            // 
            this.combMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combMemo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combMemo.FormattingEnabled = true;
            this.combMemo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.combMemo.Location = new System.Drawing.Point(123, 22);
            this.combMemo.Name = "combMemo";
            this.combMemo.Size = new System.Drawing.Size(175, 21);
            this.combMemo.TabIndex = 7;
            // 
            // lbPayway
            // 
            this.lbPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayway.Location = new System.Drawing.Point(24, 74);
            this.lbPayway.Name = "lbPayway";
            this.lbPayway.Size = new System.Drawing.Size(97, 23);
            this.lbPayway.TabIndex = 10;
            this.lbPayway.Text = "付款方式：";
            this.lbPayway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbPayway.Visible = false;
            // 
            // combPayway
            // 
            this.combPayway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combPayway.FormattingEnabled = true;
            this.combPayway.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.combPayway.Location = new System.Drawing.Point(123, 76);
            this.combPayway.Name = "combPayway";
            this.combPayway.Size = new System.Drawing.Size(175, 21);
            this.combPayway.TabIndex = 8;
            this.combPayway.Visible = false;
            // 
            // FrmReturnMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 154);
            this.Name = "FrmReturnMemo";
            this.Text = "FrmReturnMemo";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReturnMemo_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combMemo;
        private System.Windows.Forms.Label lbPayway;
        private System.Windows.Forms.ComboBox combPayway;
    }
}
