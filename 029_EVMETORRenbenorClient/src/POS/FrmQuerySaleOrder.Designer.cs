namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmQuerySaleOrder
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtFilter = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbText = new System.Windows.Forms.Label();
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItemEx = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItemEx = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkLimit = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItemEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemEx)).BeginInit();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(719, 35);
            this.lbTitle.Text = "订金查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Size = new System.Drawing.Size(719, 378);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(630, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(549, 15);
            this.btnOK.Text = "确定(F5)";
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.labelEx1);
            this.plBottom.Controls.Add(this.chkLimit);
            this.plBottom.Location = new System.Drawing.Point(0, 413);
            this.plBottom.Size = new System.Drawing.Size(719, 50);
            this.plBottom.Controls.SetChildIndex(this.chkLimit, 0);
            this.plBottom.Controls.SetChildIndex(this.labelEx1, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.txtFilter);
            this.pnlItemSelect.Controls.Add(this.lbText);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(8, 12);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(701, 52);
            this.pnlItemSelect.TabIndex = 1;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(622, 26);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询(Ent)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.ForeColor = System.Drawing.Color.Silver;
            this.txtFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFilter.Location = new System.Drawing.Point(63, 26);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(541, 21);
            this.txtFilter.StrDescription = "可输入单号，客户编号，客户名称，联系人作为关键字进行搜索";
            this.txtFilter.TabIndex = 14;
            this.txtFilter.Text = "可输入单号，客户编号，客户名称，联系人作为关键字进行搜索";
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(11, 30);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(47, 12);
            this.lbText.TabIndex = 15;
            this.lbText.Text = "关键字:";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(699, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "订金查询";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemList.Controls.Add(this.pnlItemEx);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(8, 75);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(701, 292);
            this.pnlItemList.TabIndex = 3;
            // 
            // pnlItemEx
            // 
            this.pnlItemEx.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemEx.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemEx.Controls.Add(this.dgvItemEx);
            this.pnlItemEx.Location = new System.Drawing.Point(1, 159);
            this.pnlItemEx.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItemEx.Name = "pnlItemEx";
            this.pnlItemEx.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItemEx.Size = new System.Drawing.Size(699, 131);
            this.pnlItemEx.TabIndex = 6;
            // 
            // dgvItemEx
            // 
            this.dgvItemEx.AllowUserToAddRows = false;
            this.dgvItemEx.AllowUserToDeleteRows = false;
            this.dgvItemEx.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItemEx.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItemEx.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemEx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItemEx.ColumnHeadersHeight = 20;
            this.dgvItemEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItemEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemEx.DataSource = null;
            this.dgvItemEx.EnableHeadersVisualStyles = false;
            this.dgvItemEx.FooterVisible = false;
            this.dgvItemEx.IsDataLoading = false;
            this.dgvItemEx.ListColumn = null;
            this.dgvItemEx.Location = new System.Drawing.Point(2, 0);
            this.dgvItemEx.Name = "dgvItemEx";
            this.dgvItemEx.ReadOnly = true;
            this.dgvItemEx.RowHeadersVisible = false;
            this.dgvItemEx.RowNoVisible = true;
            this.dgvItemEx.RowTemplate.Height = 23;
            this.dgvItemEx.Size = new System.Drawing.Size(695, 129);
            this.dgvItemEx.SortName = null;
            this.dgvItemEx.TabIndex = 3;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(699, 140);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DataSource = null;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(695, 138);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 1;
            this.dgvItem.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_RowEnter);
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(699, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "订金列表";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(13, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(0, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.UserProperty = "";
            // 
            // chkLimit
            // 
            this.chkLimit.AutoSize = true;
            this.chkLimit.BackColor = System.Drawing.Color.Transparent;
            this.chkLimit.Checked = true;
            this.chkLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLimit.Location = new System.Drawing.Point(11, 18);
            this.chkLimit.Name = "chkLimit";
            this.chkLimit.Size = new System.Drawing.Size(174, 16);
            this.chkLimit.TabIndex = 3;
            this.chkLimit.Text = "查询结果只显示前100条数据";
            this.chkLimit.UseVisualStyleBackColor = true;
            this.chkLimit.Visible = false;
            // 
            // FrmQuerySaleOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 463);
            this.Name = "FrmQuerySaleOrder";
            this.Text = "FrmItemQuery";
            this.Load += new System.EventHandler(this.FrmQuerySaleOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQuerySaleOrder_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.pnlItemList.ResumeLayout(false);
            this.pnlItemEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemEx)).EndInit();
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtFilter;
        private System.Windows.Forms.Label lbText;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pneClsInfo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkLimit;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItemEx;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvItemEx;
    }
}
