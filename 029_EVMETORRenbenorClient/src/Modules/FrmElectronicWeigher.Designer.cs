namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmElectronicWeigher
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmElectronicWeigher));
            this.groupBoxEx3 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.buttonEx7 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx6 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx5 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgv1 = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbBBarscale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonEx8 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.butSelectALL = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.button1);
            this.pnlMain.Controls.Add(this.buttonEx8);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.cbBBarscale);
            this.pnlMain.Controls.Add(this.checkBox1);
            this.pnlMain.Controls.Add(this.groupBoxEx3);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.textBox1);
            this.pnlMain.Size = new System.Drawing.Size(684, 288);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 337);
            this.pnlFooter.Size = new System.Drawing.Size(684, 0);
            this.pnlFooter.Visible = false;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(684, 49);
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.Text = "电子秤数据下传";
            // 
            // groupBoxEx3
            // 
            this.groupBoxEx3.Controls.Add(this.butSelectALL);
            this.groupBoxEx3.Controls.Add(this.waiting1);
            this.groupBoxEx3.Controls.Add(this.buttonEx7);
            this.groupBoxEx3.Controls.Add(this.buttonEx6);
            this.groupBoxEx3.Controls.Add(this.buttonEx5);
            this.groupBoxEx3.Controls.Add(this.buttonEx4);
            this.groupBoxEx3.Controls.Add(this.buttonEx3);
            this.groupBoxEx3.Controls.Add(this.buttonEx2);
            this.groupBoxEx3.Controls.Add(this.buttonEx1);
            this.groupBoxEx3.Controls.Add(this.dgv1);
            this.groupBoxEx3.Location = new System.Drawing.Point(10, 3);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(669, 225);
            this.groupBoxEx3.TabIndex = 4;
            this.groupBoxEx3.TabStop = false;
            this.groupBoxEx3.Text = "电子秤列表";
            // 
            // waiting1
            // 
            this.waiting1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.waiting1.Location = new System.Drawing.Point(224, 110);
            this.waiting1.Name = "waiting1";
            this.waiting1.Size = new System.Drawing.Size(221, 61);
            this.waiting1.TabIndex = 8;
            // 
            // buttonEx7
            // 
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Location = new System.Drawing.Point(598, 94);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(64, 23);
            this.buttonEx7.TabIndex = 7;
            this.buttonEx7.Text = "信息";
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.Click += new System.EventHandler(this.buttonEx7_Click);
            // 
            // buttonEx6
            // 
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(598, 197);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(64, 23);
            this.buttonEx6.TabIndex = 6;
            this.buttonEx6.Text = "退出";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Click += new System.EventHandler(this.buttonEx6_Click);
            // 
            // buttonEx5
            // 
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Location = new System.Drawing.Point(598, 171);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(64, 23);
            this.buttonEx5.TabIndex = 5;
            this.buttonEx5.Text = "增量";
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(598, 68);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(64, 23);
            this.buttonEx4.TabIndex = 4;
            this.buttonEx4.Text = "保存";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(598, 119);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(64, 23);
            this.buttonEx3.TabIndex = 3;
            this.buttonEx3.Text = "下传";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(598, 42);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(64, 23);
            this.buttonEx2.TabIndex = 2;
            this.buttonEx2.Text = "删除";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(598, 16);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(64, 23);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.Text = "增加";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // dgv1
            // 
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
            this.dgv1.EnableHeadersVisualStyles = false;
            this.dgv1.FooterVisible = false;
            this.dgv1.IsDataLoading = false;
            this.dgv1.Location = new System.Drawing.Point(6, 18);
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowNoVisible = true;
            this.dgv1.RowTemplate.Height = 23;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv1.Size = new System.Drawing.Size(586, 201);
            this.dgv1.SortName = null;
            this.dgv1.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(16, 247);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "下载商品描述";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBBarscale.FormattingEnabled = true;
            this.cbBBarscale.Items.AddRange(new object[] {
            "0: S1字体",
            "1: S2字体",
            "2: S3字体",
            "3: S4字体",
            "4: S5字体",
            "5: M1字体",
            "6: M2字体",
            "7: M3字体",
            "8: M4字体",
            "9: M5字体",
            "20: G3字体",
            "21: G4字体",
            "22: G1字体",
            "23: G2字体",
            "24: G5字体",
            "25: G6字体"});
            this.cbBBarscale.Location = new System.Drawing.Point(163, 243);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = new System.Drawing.Size(103, 20);
            this.cbBBarscale.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "商品名称字体";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "顶尖上位机程序Bin目录：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(163, 242);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(181, 21);
            this.textBox1.TabIndex = 19;
            // 
            // buttonEx8
            // 
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Location = new System.Drawing.Point(350, 240);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(37, 23);
            this.buttonEx8.TabIndex = 20;
            this.buttonEx8.Text = "...";
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.Click += new System.EventHandler(this.buttonEx8_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(457, 243);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // butSelectALL
            // 
            this.butSelectALL.ForeColor = System.Drawing.Color.Transparent;
            this.butSelectALL.Location = new System.Drawing.Point(598, 145);
            this.butSelectALL.Name = "butSelectALL";
            this.butSelectALL.Size = new System.Drawing.Size(64, 23);
            this.butSelectALL.TabIndex = 9;
            this.butSelectALL.Text = "全选";
            this.butSelectALL.UseVisualStyleBackColor = true;
            this.butSelectALL.Click += new System.EventHandler(this.butSelectALL_Click);
            // 
            // FrmElectronicWeigher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 337);
            this.Name = "FrmElectronicWeigher";
            this.Text = "FrmElectronicWeigher";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.groupBoxEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgv1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx6;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox cbBBarscale;
        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx8;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button1;
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx butSelectALL;
    }
}
