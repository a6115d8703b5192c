namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPayOtherForTouch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayOtherForTouch));
            this.pnlPayOther = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvPayWay = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayWay)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPayOther
            // 
            this.pnlPayOther.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPayOther.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayOther.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPayOther.Location = new System.Drawing.Point(0, 0);
            this.pnlPayOther.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPayOther.Name = "pnlPayOther";
            this.pnlPayOther.Size = new System.Drawing.Size(476, 272);
            this.pnlPayOther.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.dgvPayWay);
            this.panelEx1.Location = new System.Drawing.Point(479, 2);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(172, 269);
            this.panelEx1.TabIndex = 1;
            // 
            // dgvPayWay
            // 
            this.dgvPayWay.AllowUserToAddRows = false;
            this.dgvPayWay.AllowUserToDeleteRows = false;
            this.dgvPayWay.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvPayWay.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayWay.BackFocusIfCheckFail = false;
            this.dgvPayWay.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayWay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPayWay.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.Normal;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayWay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPayWay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPayWay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPayWay.EnableHeadersVisualStyles = false;
            this.dgvPayWay.FooterVisible = false;
            this.dgvPayWay.InputTextBoxColumnMaxLength = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("dgvPayWay.InputTextBoxColumnMaxLength")));
            this.dgvPayWay.IsDataLoading = false;
            this.dgvPayWay.Location = new System.Drawing.Point(0, 0);
            this.dgvPayWay.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPayWay.MultiSelect = false;
            this.dgvPayWay.Name = "dgvPayWay";
            this.dgvPayWay.RowHeadersVisible = false;
            this.dgvPayWay.RowNoVisible = false;
            this.dgvPayWay.RowTemplate.Height = 30;
            this.dgvPayWay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayWay.Size = new System.Drawing.Size(172, 269);
            this.dgvPayWay.SortName = null;
            this.dgvPayWay.TabIndex = 1;
            this.dgvPayWay.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPayWay_CellDoubleClick);
            this.dgvPayWay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPayWay_KeyDown);
            // 
            // FrmPayOtherForTouch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 272);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.pnlPayOther);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPayOtherForTouch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "其它付款";
            this.Load += new System.EventHandler(this.FrmPayOtherForTouch_Load);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayWay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelEx pnlPayOther;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvPayWay;







    }
}
