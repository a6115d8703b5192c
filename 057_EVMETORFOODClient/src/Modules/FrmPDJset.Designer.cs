namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmPDJset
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPDJset));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbxBaudrate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgv1 = new EVMETOR.ExControls.DataGridViewEx();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx5 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonEx6 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx7 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.checkBox3);
            this.pnlMain.Controls.Add(this.checkBox2);
            this.pnlMain.Controls.Add(this.checkBox1);
            this.pnlMain.Controls.Add(this.buttonEx5);
            this.pnlMain.Controls.Add(this.buttonEx4);
            this.pnlMain.Controls.Add(this.buttonEx3);
            this.pnlMain.Controls.Add(this.buttonEx2);
            this.pnlMain.Controls.Add(this.buttonEx1);
            this.pnlMain.Controls.Add(this.radioButton2);
            this.pnlMain.Controls.Add(this.groupBox2);
            this.pnlMain.Controls.Add(this.radioButton1);
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Size = new System.Drawing.Size(547, 313);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.buttonEx7);
            this.pnlFooter.Controls.Add(this.buttonEx6);
            this.pnlFooter.Controls.Add(this.label3);
            this.pnlFooter.Location = new System.Drawing.Point(0, 362);
            this.pnlFooter.Size = new System.Drawing.Size(547, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnDefault, 0);
            this.pnlFooter.Controls.SetChildIndex(this.label3, 0);
            this.pnlFooter.Controls.SetChildIndex(this.buttonEx6, 0);
            this.pnlFooter.Controls.SetChildIndex(this.buttonEx7, 0);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(464, 14);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(547, 49);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(380, 14);
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click_1);
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.Text = "盘点机参数设置";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.tbxBaudrate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(9, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 89);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "盘点机";
            // 
            // textBox1
            // 
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.textBox1.Location = new System.Drawing.Point(417, 46);
            this.textBox1.MaxLength = 5;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(97, 21);
            this.textBox1.TabIndex = 35;
            this.textBox1.Text = "0";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.comboBox2.Location = new System.Drawing.Point(417, 21);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(97, 20);
            this.comboBox2.TabIndex = 34;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "NONE",
            "SX3300"});
            this.comboBox1.Location = new System.Drawing.Point(122, 19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(169, 20);
            this.comboBox1.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(43, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "波特率：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "本机配备盘点机：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(324, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 15);
            this.label10.TabIndex = 31;
            this.label10.Text = "通讯端口：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxBaudrate
            // 
            this.tbxBaudrate.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxBaudrate.Location = new System.Drawing.Point(122, 45);
            this.tbxBaudrate.MaxLength = 5;
            this.tbxBaudrate.Name = "tbxBaudrate";
            this.tbxBaudrate.Size = new System.Drawing.Size(169, 21);
            this.tbxBaudrate.TabIndex = 1;
            this.tbxBaudrate.Text = "57600";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(297, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 38);
            this.label4.TabIndex = 8;
            this.label4.Text = " 盘点机序列号：\r\n(不确定则设为零)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgv1);
            this.groupBox2.Location = new System.Drawing.Point(9, 101);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 143);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "出、入库挑选商品下传";
            // 
            // dgv1
            // 
            this.dgv1.AllowPaging = false;
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgv1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv1.ColumnHeadersHeight = 20;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv1.Direction = null;
            this.dgv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv1.DtSource = null;
            this.dgv1.Editcolor = System.Drawing.Color.Snow;
            this.dgv1.EnableHeadersVisualStyles = false;
            this.dgv1.FooterVisible = false;
            this.dgv1.IsDataLoading = false;
            this.dgv1.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgv1.ListColumn")));
            this.dgv1.Location = new System.Drawing.Point(3, 17);
            this.dgv1.Name = "dgv1";
            this.dgv1.PageCount = 0;
            this.dgv1.PageIndex = 1;
            this.dgv1.PageSize = 20;
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowNoVisible = true;
            this.dgv1.RowTemplate.Height = 23;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv1.Size = new System.Drawing.Size(524, 123);
            this.dgv1.SortName = null;
            this.dgv1.SummaryRowSpace = 0;
            this.dgv1.TabIndex = 1;
            this.dgv1.TotalCount = 0;
            this.dgv1.UserKeyDowns = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(14, 250);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "入库";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(78, 250);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "出库";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(263, 247);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(64, 23);
            this.buttonEx1.TabIndex = 6;
            this.buttonEx1.Text = "全部商品";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(333, 247);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(64, 23);
            this.buttonEx2.TabIndex = 7;
            this.buttonEx2.Text = "商品";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(403, 247);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(64, 23);
            this.buttonEx3.TabIndex = 8;
            this.buttonEx3.Text = "删除";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(403, 247);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(64, 23);
            this.buttonEx4.TabIndex = 9;
            this.buttonEx4.Text = "导出";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Visible = false;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx5
            // 
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Location = new System.Drawing.Point(473, 247);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(64, 23);
            this.buttonEx5.TabIndex = 10;
            this.buttonEx5.Text = "下传";
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 281);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(144, 16);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "不下载进价到盘点机中";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(196, 281);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(156, 16);
            this.checkBox2.TabIndex = 12;
            this.checkBox2.Text = "不下载零售价到盘点机中";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(390, 281);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(144, 16);
            this.checkBox3.TabIndex = 13;
            this.checkBox3.Text = "不下载库存到盘点机中";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(362, 30);
            this.label3.TabIndex = 6;
            // 
            // buttonEx6
            // 
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(380, 14);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(75, 23);
            this.buttonEx6.TabIndex = 10;
            this.buttonEx6.Text = "保存";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Click += new System.EventHandler(this.btnSave_Click_1);
            // 
            // buttonEx7
            // 
            this.buttonEx7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(464, 14);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(75, 23);
            this.buttonEx7.TabIndex = 11;
            this.buttonEx7.Text = "退出";
            this.buttonEx7.UseVisualStyleBackColor = true;
            // 
            // FrmPDJset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 411);
            this.Name = "FrmPDJset";
            this.Text = "FrmPDJset";
            this.Load += new System.EventHandler(this.FrmPDJset_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbxBaudrate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private EVMETOR.ExControls.DataGridViewEx dgv1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx6;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx7;
    }
}
