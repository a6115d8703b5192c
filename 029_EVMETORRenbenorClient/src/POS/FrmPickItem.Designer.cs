namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPickItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.btnAllRet = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(705, 35);
            this.lbTitle.Text = "选择寄存单";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(618, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(513, 15);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnAllRet);
            this.plBottom.Location = new System.Drawing.Point(0, 438);
            this.plBottom.Size = new System.Drawing.Size(705, 50);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnAllRet, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(705, 403);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.panelEx1);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(11, 17);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(681, 377);
            this.panelFrameEx1.TabIndex = 6;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.dgvItem);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 21);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panelEx1.Size = new System.Drawing.Size(679, 355);
            this.panelEx1.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(675, 353);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 3;
            this.dgvItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellContentClick);
            this.dgvItem.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellEndEdit);
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(679, 20);
            this.panelFrameTitleEx1.TabIndex = 2;
            this.panelFrameTitleEx1.Text = "商品列表";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAllRet
            // 
            this.btnAllRet.ForeColor = System.Drawing.Color.Transparent;
            this.btnAllRet.Location = new System.Drawing.Point(416, 15);
            this.btnAllRet.Name = "btnAllRet";
            this.btnAllRet.Size = new System.Drawing.Size(75, 23);
            this.btnAllRet.TabIndex = 2;
            this.btnAllRet.Text = "全选(&A)";
            this.btnAllRet.UseVisualStyleBackColor = true;
            this.btnAllRet.Click += new System.EventHandler(this.btnAllRet_Click);
            // 
            // FrmPickItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 488);
            this.Name = "FrmPickItem";
            this.Text = "FrmPickItem";
            this.Load += new System.EventHandler(this.FrmPickItem_Load);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAllRet;
    }
}
