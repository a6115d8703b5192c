namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmGetSac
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGetSac));
            this.dgvGac = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGac)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(437, 35);
            this.lbTitle.Text = "储值赠送金额";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 294);
            this.plBottom.Size = new System.Drawing.Size(437, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvGac);
            this.plMain.Size = new System.Drawing.Size(437, 259);
            // 
            // dgvGac
            // 
            this.dgvGac.AllowUserToAddRows = false;
            this.dgvGac.AllowUserToDeleteRows = false;
            this.dgvGac.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvGac.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGac.BackFocusIfCheckFail = false;
            this.dgvGac.BackgroundColor = System.Drawing.Color.White;
            this.dgvGac.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvGac.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.MoveDown;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGac.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGac.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGac.EnableHeadersVisualStyles = false;
            this.dgvGac.FooterVisible = false;
            this.dgvGac.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("dgvGac.InputTextBoxColumnMaxLength")));
            this.dgvGac.IsDataLoading = false;
            this.dgvGac.Location = new System.Drawing.Point(0, 0);
            this.dgvGac.Name = "dgvGac";
            this.dgvGac.RowNoVisible = true;
            this.dgvGac.RowTemplate.Height = 23;
            this.dgvGac.Size = new System.Drawing.Size(437, 259);
            this.dgvGac.SortName = null;
            this.dgvGac.TabIndex = 0;
            // 
            // FrmGetSac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 344);
            this.Name = "FrmGetSac";
            this.Text = "FrmGetGac";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGac)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvGac;
    }
}
