namespace EVMETOR.FOOD.Client.FormBase
{
	partial class FrmRptQuery
	{
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRptQuery));
			this.dgvSearch = new EVMETOR.ExControls.DataGridViewEx();
			this.pnlCondition = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
			this.btnExtQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
			this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
			this.lblConditionTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
			this.pnlQuerry = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
			this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
			this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
			this.pnlRpt = new System.Windows.Forms.Panel();
			this.pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).BeginInit();
			this.pnlCondition.SuspendLayout();
			this.pnlQuerry.SuspendLayout();
			this.pnlRpt.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContent
			// 
			this.pnlContent.Controls.Add(this.pnlRpt);
			this.pnlContent.Controls.Add(this.pnlCondition);
			this.pnlContent.Size = new System.Drawing.Size(1021, 537);
			// 
			// dgvSearch
			// 
			this.dgvSearch.AllowPaging = true;
			this.dgvSearch.AllowUserToAddRows = false;
			this.dgvSearch.AllowUserToDeleteRows = false;
			this.dgvSearch.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
			this.dgvSearch.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvSearch.BackgroundColor = System.Drawing.Color.White;
			this.dgvSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSearch.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvSearch.ColumnHeadersHeight = 20;
			this.dgvSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvSearch.Direction = null;
			this.dgvSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvSearch.DtSource = null;
			this.dgvSearch.Editcolor = System.Drawing.Color.Snow;
			this.dgvSearch.EnableHeadersVisualStyles = false;
			this.dgvSearch.FooterVisible = true;
			this.dgvSearch.IsDataLoading = false;
			this.dgvSearch.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvSearch.ListColumn")));
			this.dgvSearch.Location = new System.Drawing.Point(1, 62);
			this.dgvSearch.Name = "dgvSearch";
			this.dgvSearch.PageCount = 0;
			this.dgvSearch.PageIndex = 1;
			this.dgvSearch.PageSize = 20;
			this.dgvSearch.ReadOnly = true;
			this.dgvSearch.RowHeadersVisible = false;
			this.dgvSearch.RowNoVisible = true;
			this.dgvSearch.RowTemplate.Height = 23;
			this.dgvSearch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSearch.Size = new System.Drawing.Size(1017, 361);
			this.dgvSearch.SortName = null;
			this.dgvSearch.SummaryRowSpace = 0;
			this.dgvSearch.TabIndex = 0;
			this.dgvSearch.TotalCount = 0;
			this.dgvSearch.UserKeyDowns = false;
			// 
			// pnlCondition
			// 
			this.pnlCondition.BackColor = System.Drawing.Color.FromArgb(255, 255, 220);
			this.pnlCondition.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlCondition.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
			this.pnlCondition.Controls.Add(this.btnExtQuery);
			this.pnlCondition.Controls.Add(this.btnSearch);
			this.pnlCondition.Controls.Add(this.lblConditionTitle);
			this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCondition.Location = new System.Drawing.Point(1, 1);
			this.pnlCondition.Margin = new System.Windows.Forms.Padding(0);
			this.pnlCondition.Name = "pnlCondition";
			this.pnlCondition.Padding = new System.Windows.Forms.Padding(1);
			this.pnlCondition.ShowBorder = true;
			this.pnlCondition.Size = new System.Drawing.Size(1019, 108);
			this.pnlCondition.TabIndex = 2;
			// 
			// btnExtQuery
			// 
			this.btnExtQuery.ForeColor = System.Drawing.Color.Transparent;
			this.btnExtQuery.Location = new System.Drawing.Point(748, 52);
			this.btnExtQuery.Name = "btnExtQuery";
			this.btnExtQuery.Size = new System.Drawing.Size(99, 23);
			this.btnExtQuery.TabIndex = 91;
			this.btnExtQuery.Text = " 高级查询...";
			this.btnExtQuery.UseVisualStyleBackColor = true;
			this.btnExtQuery.Visible = false;
			this.btnExtQuery.Click += new System.EventHandler(this.btnExtQuery_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
			this.btnSearch.Location = new System.Drawing.Point(662, 52);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 23);
			this.btnSearch.TabIndex = 89;
			this.btnSearch.Text = " 查询(&Q)";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lblConditionTitle
			// 
			this.lblConditionTitle.BackColor = System.Drawing.Color.FromArgb(255, 255, 220);
			this.lblConditionTitle.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
			this.lblConditionTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblConditionTitle.Location = new System.Drawing.Point(1, 1);
			this.lblConditionTitle.Name = "lblConditionTitle";
			this.lblConditionTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblConditionTitle.Size = new System.Drawing.Size(1017, 20);
			this.lblConditionTitle.TabIndex = 0;
			this.lblConditionTitle.Text = "查询条件";
			this.lblConditionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlQuerry
			// 
			this.pnlQuerry.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
			this.pnlQuerry.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlQuerry.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
			this.pnlQuerry.Controls.Add(this.dgvSearch);
			this.pnlQuerry.Controls.Add(this.tlMain);
			this.pnlQuerry.Controls.Add(this.lblListTitle);
			this.pnlQuerry.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlQuerry.Location = new System.Drawing.Point(0, 3);
			this.pnlQuerry.Margin = new System.Windows.Forms.Padding(1);
			this.pnlQuerry.Name = "pnlQuerry";
			this.pnlQuerry.Padding = new System.Windows.Forms.Padding(1);
			this.pnlQuerry.ShowBorder = true;
			this.pnlQuerry.Size = new System.Drawing.Size(1019, 424);
			this.pnlQuerry.TabIndex = 3;
			// 
			// tlMain
			// 
			this.tlMain.AutoSize = false;
			this.tlMain.BackColor = System.Drawing.Color.FromArgb(251, 251, 252);
			this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
			this.tlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tlMain.Location = new System.Drawing.Point(1, 21);
			this.tlMain.Name = "tlMain";
			this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.tlMain.Size = new System.Drawing.Size(1017, 41);
			this.tlMain.TabIndex = 1;
			this.tlMain.Text = "toolStripEx1";
			// 
			// lblListTitle
			// 
			this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(251, 251, 252);
			this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
			this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblListTitle.Location = new System.Drawing.Point(1, 1);
			this.lblListTitle.Name = "lblListTitle";
			this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblListTitle.Size = new System.Drawing.Size(1017, 20);
			this.lblListTitle.TabIndex = 0;
			this.lblListTitle.Text = "查询结果";
			this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlRpt
			// 
			this.pnlRpt.Controls.Add(this.pnlQuerry);
			this.pnlRpt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRpt.Location = new System.Drawing.Point(1, 109);
			this.pnlRpt.Margin = new System.Windows.Forms.Padding(0);
			this.pnlRpt.Name = "pnlRpt";
			this.pnlRpt.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.pnlRpt.Size = new System.Drawing.Size(1019, 427);
			this.pnlRpt.TabIndex = 4;
			// 
			// FrmRptQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1021, 537);
			this.Name = "FrmRptQuery";
			this.Text = "FrmBaseQuery";
			this.Load += new System.EventHandler(this.FrmBaseQuery_Load);
			this.pnlContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvSearch)).EndInit();
			this.pnlCondition.ResumeLayout(false);
			this.pnlQuerry.ResumeLayout(false);
			this.pnlRpt.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected EVMETOR.ExControls.DataGridViewEx dgvSearch;
		protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlCondition;
		protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlQuerry;
		protected EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
		private System.Windows.Forms.Panel pnlRpt;
		protected EVMETOR.Win.Controls.PanelFrameTitleEx lblConditionTitle;
		protected EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
		protected Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
		protected Microsoft.WinControls.Default.Buttons.ButtonEx btnExtQuery;
	}
}
