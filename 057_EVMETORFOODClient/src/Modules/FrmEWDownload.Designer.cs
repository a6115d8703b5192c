namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmEWDownload
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.ExControls.DataGridViewEx dgv1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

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
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxEx3 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.buttonEx6 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgv1 = new EVMETOR.ExControls.DataGridViewEx();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.checkBox1);
            this.pnlMain.Controls.Add(this.buttonEx6);
            this.pnlMain.Controls.Add(this.buttonEx4);
            this.pnlMain.Controls.Add(this.groupBoxEx3);
            this.pnlMain.Controls.Add(this.buttonEx1);
            this.pnlMain.Controls.Add(this.buttonEx2);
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
            this.groupBoxEx3.Controls.Add(this.dgv1);
            this.groupBoxEx3.Location = new System.Drawing.Point(10, 3);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(669, 225);
            this.groupBoxEx3.TabIndex = 4;
            this.groupBoxEx3.TabStop = false;
            this.groupBoxEx3.Text = "列表";
            // 
            // buttonEx6
            // 
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Location = new System.Drawing.Point(499, 244);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(64, 23);
            this.buttonEx6.TabIndex = 6;
            this.buttonEx6.Text = "退出";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.Click += new System.EventHandler(this.buttonEx6_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Location = new System.Drawing.Point(409, 244);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(64, 23);
            this.buttonEx4.TabIndex = 4;
            this.buttonEx4.Text = "保存";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(327, 244);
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
            this.buttonEx1.Location = new System.Drawing.Point(240, 244);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(64, 23);
            this.buttonEx1.TabIndex = 1;
            this.buttonEx1.Text = "增加";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // dgv1
            // 
            this.dgv1.AllowPaging = false;
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgv1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgv1.ColumnHeadersHeight = 20;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv1.Direction = null;
            this.dgv1.DtSource = null;
            this.dgv1.Editcolor = System.Drawing.Color.Snow;
            this.dgv1.EnableHeadersVisualStyles = false;
            this.dgv1.FooterVisible = false;
            this.dgv1.IsDataLoading = false;
            this.dgv1.Location = new System.Drawing.Point(6, 18);
            this.dgv1.Name = "dgv1";
            this.dgv1.PageCount = 0;
            this.dgv1.PageIndex = 1;
            this.dgv1.PageSize = 20;
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowNoVisible = true;
            this.dgv1.RowTemplate.Height = 23;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv1.Size = new System.Drawing.Size(656, 201);
            this.dgv1.SortName = null;
            this.dgv1.SummaryRowSpace = 0;
            this.dgv1.TabIndex = 0;
            this.dgv1.TotalCount = 0;
            this.dgv1.UserKeyDowns = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(16, 248);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(180, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "下传时下载信息到顶尖电子秤";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // FrmEWDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 337);
            this.Name = "FrmEWDownload";
            this.Text = "FrmEWDownload";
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
    }
}
