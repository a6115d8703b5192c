namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmDevicePrinter
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOk;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkHZ;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.TextBox tbxInit;
        private System.Windows.Forms.TextBox tbxBaudrate;
        private System.Windows.Forms.ComboBox combPorttype;
        private System.Windows.Forms.ComboBox combParity;
        private System.Windows.Forms.ComboBox combDatabit;
        private System.Windows.Forms.ComboBox combStopbit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox combPrintType;
        private System.Windows.Forms.TextBox tbxDouble;
        private System.Windows.Forms.TextBox tbxCut;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;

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
            this.btnOk = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkHZ = new System.Windows.Forms.CheckBox();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.tbxInit = new System.Windows.Forms.TextBox();
            this.tbxBaudrate = new System.Windows.Forms.TextBox();
            this.combPorttype = new System.Windows.Forms.ComboBox();
            this.combParity = new System.Windows.Forms.ComboBox();
            this.combDatabit = new System.Windows.Forms.ComboBox();
            this.combStopbit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxCut = new System.Windows.Forms.TextBox();
            this.tbxDouble = new System.Windows.Forms.TextBox();
            this.combPrintType = new System.Windows.Forms.ComboBox();
            this.btnNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(285, 285);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "保存";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(360, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "打印机名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "端口类型：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "串口参数：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "打印机类型：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "初始化指令：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(13, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 15);
            this.label6.TabIndex = 7;
            this.label6.Text = "字倍宽指令：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(13, 229);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 15);
            this.label7.TabIndex = 8;
            this.label7.Text = "切纸指令：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(103, 162);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 12);
            this.label8.TabIndex = 9;
            this.label8.Text = "初始化指令如：27,64";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(103, 206);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(299, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "字倍宽指令如：27,14,d,27,20  其中 d  表示打印内容";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(107, 253);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(131, 12);
            this.label10.TabIndex = 11;
            this.label10.Text = "切纸指令如：27,100,48";
            // 
            // chkHZ
            // 
            this.chkHZ.AutoSize = true;
            this.chkHZ.Location = new System.Drawing.Point(191, 112);
            this.chkHZ.Name = "chkHZ";
            this.chkHZ.Size = new System.Drawing.Size(156, 16);
            this.chkHZ.TabIndex = 4;
            this.chkHZ.Text = "汉字打印机(否则为英文)";
            this.chkHZ.UseVisualStyleBackColor = true;
            // 
            // tbxName
            // 
            this.tbxName.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.tbxName.Location = new System.Drawing.Point(105, 20);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(317, 21);
            this.tbxName.TabIndex = 0;
            // 
            // tbxInit
            // 
            this.tbxInit.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInit.Location = new System.Drawing.Point(105, 136);
            this.tbxInit.Name = "tbxInit";
            this.tbxInit.Size = new System.Drawing.Size(317, 21);
            this.tbxInit.TabIndex = 5;
            // 
            // tbxBaudrate
            // 
            this.tbxBaudrate.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxBaudrate.Location = new System.Drawing.Point(105, 79);
            this.tbxBaudrate.Name = "tbxBaudrate";
            this.tbxBaudrate.Size = new System.Drawing.Size(79, 21);
            this.tbxBaudrate.TabIndex = 2;
            this.tbxBaudrate.Text = "9600";
            this.tbxBaudrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxBaudrate_KeyPress);
            // 
            // combPorttype
            // 
            this.combPorttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPorttype.FormattingEnabled = true;
            this.combPorttype.Items.AddRange(new object[] {
            "串口(COM)",
            "并口(LPT)"});
            this.combPorttype.Location = new System.Drawing.Point(105, 50);
            this.combPorttype.Name = "combPorttype";
            this.combPorttype.Size = new System.Drawing.Size(79, 20);
            this.combPorttype.TabIndex = 1;
            // 
            // combParity
            // 
            this.combParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combParity.Enabled = false;
            this.combParity.FormattingEnabled = true;
            this.combParity.Items.AddRange(new object[] {
            "n",
            "o",
            "e",
            "s"});
            this.combParity.Location = new System.Drawing.Point(190, 79);
            this.combParity.Name = "combParity";
            this.combParity.Size = new System.Drawing.Size(43, 20);
            this.combParity.TabIndex = 3;
            // 
            // combDatabit
            // 
            this.combDatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDatabit.Enabled = false;
            this.combDatabit.FormattingEnabled = true;
            this.combDatabit.Items.AddRange(new object[] {
            "7",
            "8"});
            this.combDatabit.Location = new System.Drawing.Point(242, 79);
            this.combDatabit.Name = "combDatabit";
            this.combDatabit.Size = new System.Drawing.Size(43, 20);
            this.combDatabit.TabIndex = 4;
            // 
            // combStopbit
            // 
            this.combStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combStopbit.Enabled = false;
            this.combStopbit.FormattingEnabled = true;
            this.combStopbit.Items.AddRange(new object[] {
            "1",
            "2"});
            this.combStopbit.Location = new System.Drawing.Point(294, 79);
            this.combStopbit.Name = "combStopbit";
            this.combStopbit.Size = new System.Drawing.Size(43, 20);
            this.combStopbit.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbxCut);
            this.groupBox1.Controls.Add(this.tbxDouble);
            this.groupBox1.Controls.Add(this.combPrintType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkHZ);
            this.groupBox1.Controls.Add(this.combStopbit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.combDatabit);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.combParity);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.combPorttype);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbxBaudrate);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbxInit);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbxName);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(7, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 276);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tbxCut
            // 
            this.tbxCut.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCut.Location = new System.Drawing.Point(105, 226);
            this.tbxCut.Name = "tbxCut";
            this.tbxCut.Size = new System.Drawing.Size(317, 21);
            this.tbxCut.TabIndex = 7;
            // 
            // tbxDouble
            // 
            this.tbxDouble.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxDouble.Location = new System.Drawing.Point(105, 180);
            this.tbxDouble.Name = "tbxDouble";
            this.tbxDouble.Size = new System.Drawing.Size(317, 21);
            this.tbxDouble.TabIndex = 6;
            // 
            // combPrintType
            // 
            this.combPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintType.FormattingEnabled = true;
            this.combPrintType.Items.AddRange(new object[] {
            "热敏",
            "针式"});
            this.combPrintType.Location = new System.Drawing.Point(105, 109);
            this.combPrintType.Name = "combPrintType";
            this.combPrintType.Size = new System.Drawing.Size(79, 20);
            this.combPrintType.TabIndex = 3;
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(135, 285);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(69, 28);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "新增";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(210, 285);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(69, 28);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmDevicePrinter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(455, 332);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmDevicePrinter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印机参数设置：";
            this.Load += new System.EventHandler(this.FrmDevicePrinter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
