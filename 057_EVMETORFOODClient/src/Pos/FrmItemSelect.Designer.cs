namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmItemSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemSelect));
            this.tVwCls = new EVMETOR.Renbenor.ExControls.TreeViewEx();
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(651, 35);
            this.lbTitle.Text = "电子称选择商品";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Controls.Add(this.tVwCls);
            this.plMain.Size = new System.Drawing.Size(651, 404);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(564, 6);
            this.btnEsc.Click += new System.EventHandler(this.btnCan_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(456, 6);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 439);
            this.plBottom.Size = new System.Drawing.Size(651, 50);
            // 
            // tVwCls
            // 
            this.tVwCls.DispalyNo = true;
            this.tVwCls.ImageIndex = 0;
            this.tVwCls.Location = new System.Drawing.Point(3, 3);
            this.tVwCls.Name = "tVwCls";
            this.tVwCls.Root = null;
            this.tVwCls.SelectedImageIndex = 0;
            this.tVwCls.Size = new System.Drawing.Size(157, 395);
            this.tVwCls.TabIndex = 0;
            this.tVwCls.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tVwCls_AfterSelect);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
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
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.Direction = null;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvItem.ListColumn")));
            this.dgvItem.Location = new System.Drawing.Point(166, 6);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(482, 392);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 1;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellContentDoubleClick);
            // 
            // FrmItemSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 489);
            this.Name = "FrmItemSelect";
            this.Text = "FrmItemSelect";
            this.Load += new System.EventHandler(this.FrmItemSelect_Load);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TreeViewEx tVwCls;
        private EVMETOR.ExControls.DataGridViewEx dgvItem;
    }
}
