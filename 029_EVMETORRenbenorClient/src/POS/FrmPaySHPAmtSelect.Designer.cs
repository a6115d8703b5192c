namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPaySHPAmtSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPaySHPAmtSelect));
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx4 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelEx3 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvShpInfo = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.txtCls = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShpInfo)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(661, 363);
            this.panelEx1.TabIndex = 0;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.buttonEx2);
            this.panelEx4.Controls.Add(this.buttonEx1);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(0, 315);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(661, 48);
            this.panelEx4.TabIndex = 2;
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(574, 13);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(75, 23);
            this.buttonEx2.TabIndex = 1;
            this.buttonEx2.Text = "退出(Esc)";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(488, 13);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 23);
            this.buttonEx1.TabIndex = 0;
            this.buttonEx1.Text = "确定(F5)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.dgvShpInfo);
            this.panelEx3.Location = new System.Drawing.Point(0, 44);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(661, 270);
            this.panelEx3.TabIndex = 1;
            // 
            // dgvShpInfo
            // 
            this.dgvShpInfo.AllowUserToAddRows = false;
            this.dgvShpInfo.AllowUserToDeleteRows = false;
            this.dgvShpInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.dgvShpInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvShpInfo.BackFocusIfCheckFail = false;
            this.dgvShpInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvShpInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvShpInfo.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShpInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvShpInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShpInfo.EnableHeadersVisualStyles = false;
            this.dgvShpInfo.FooterVisible = false;
            this.dgvShpInfo.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("dgvShpInfo.InputTextBoxColumnMaxLength")));
            this.dgvShpInfo.IsDataLoading = false;
            this.dgvShpInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvShpInfo.Name = "dgvShpInfo";
            this.dgvShpInfo.RowNoVisible = true;
            this.dgvShpInfo.RowTemplate.Height = 23;
            this.dgvShpInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShpInfo.Size = new System.Drawing.Size(661, 270);
            this.dgvShpInfo.SortName = null;
            this.dgvShpInfo.TabIndex = 0;
            this.dgvShpInfo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShpInfo_CellDoubleClick);
            this.dgvShpInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvShpInfo_KeyDown);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtCls);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(661, 44);
            this.panelEx2.TabIndex = 0;
            // 
            // txtCls
            // 
            this.txtCls.Location = new System.Drawing.Point(77, 11);
            this.txtCls.Name = "txtCls";
            this.txtCls.Size = new System.Drawing.Size(572, 21);
            this.txtCls.TabIndex = 1;
            this.txtCls.TextChanged += new System.EventHandler(this.txtCls_TextChanged);
            this.txtCls.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCls_KeyUp);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 16);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "类别编码：";
            this.labelEx1.UserProperty = "";
            // 
            // FrmPaySHPAmtSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 363);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FrmPaySHPAmtSelect";
            this.Text = "购物卷[面值选择]";
            this.Load += new System.EventHandler(this.FrmPaySHPAmtSelect_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShpInfo)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx3;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvShpInfo;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCls;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
    }
}
