namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmQureyBill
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQureyBill));
            this.dGVSaleFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.dGVPayFlow = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.txtFilter = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnUp = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDown = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVPayFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(645, 35);
            this.lbTitle.Text = "交易查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.btnQuery);
            this.plMain.Controls.Add(this.labelEx1);
            this.plMain.Controls.Add(this.txtFilter);
            this.plMain.Controls.Add(this.dGVPayFlow);
            this.plMain.Controls.Add(this.dGVSaleFlow);
            this.plMain.Size = new System.Drawing.Size(645, 393);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(558, 16);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(474, 16);
            this.btnOK.Text = "打印(F2)";
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnDown);
            this.plBottom.Controls.Add(this.btnUp);
            this.plBottom.Location = new System.Drawing.Point(0, 428);
            this.plBottom.Size = new System.Drawing.Size(645, 50);
            this.plBottom.Controls.SetChildIndex(this.btnUp,0);
            this.plBottom.Controls.SetChildIndex(this.btnOK,0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnDown, 0);
            // 
            // dGVSaleFlow
            // 
            this.dGVSaleFlow.AllowUserToAddRows = false;
            this.dGVSaleFlow.AllowUserToDeleteRows = false;
            this.dGVSaleFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGVSaleFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dGVSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.dGVSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVSaleFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGVSaleFlow.ColumnHeadersHeight = 20;
            this.dGVSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGVSaleFlow.DataSource = null;
            this.dGVSaleFlow.EnableHeadersVisualStyles = false;
            this.dGVSaleFlow.FooterVisible = false;
            this.dGVSaleFlow.IsDataLoading = false;
            this.dGVSaleFlow.Location = new System.Drawing.Point(5, 160);
            this.dGVSaleFlow.Name = "dGVSaleFlow";
            this.dGVSaleFlow.RowHeadersVisible = false;
            this.dGVSaleFlow.RowNoVisible = true;
            this.dGVSaleFlow.RowTemplate.Height = 23;
            this.dGVSaleFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVSaleFlow.Size = new System.Drawing.Size(636, 226);
            this.dGVSaleFlow.SortName = null;
            this.dGVSaleFlow.TabIndex = 0;
            // 
            // dGVPayFlow
            // 
            this.dGVPayFlow.AllowUserToAddRows = false;
            this.dGVPayFlow.AllowUserToDeleteRows = false;
            this.dGVPayFlow.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dGVPayFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dGVPayFlow.BackgroundColor = System.Drawing.Color.White;
            this.dGVPayFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVPayFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGVPayFlow.ColumnHeadersHeight = 20;
            this.dGVPayFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGVPayFlow.DataSource = null;
            this.dGVPayFlow.EnableHeadersVisualStyles = false;
            this.dGVPayFlow.FooterVisible = false;
            this.dGVPayFlow.IsDataLoading = false;
            this.dGVPayFlow.Location = new System.Drawing.Point(5, 41);
            this.dGVPayFlow.Name = "dGVPayFlow";
            this.dGVPayFlow.RowHeadersVisible = false;
            this.dGVPayFlow.RowNoVisible = true;
            this.dGVPayFlow.RowTemplate.Height = 23;
            this.dGVPayFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVPayFlow.Size = new System.Drawing.Size(636, 114);
            this.dGVPayFlow.SortName = null;
            this.dGVPayFlow.TabIndex = 1;
            // 
            // txtFilter
            // 
            this.txtFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFilter.Location = new System.Drawing.Point(73, 11);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(490, 21);
            this.txtFilter.TabIndex = 2;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "小票单号:";
            this.labelEx1.UserProperty = "";
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(566, 10);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询(Ent)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(204, 16);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "上一单";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = new System.Drawing.Point(302, 16);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "下一单";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // FrmQureyBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 478);
            this.Name = "FrmQureyBill";
            this.Text = "交易查询";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryItem_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVPayFlow)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dGVSaleFlow;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dGVPayFlow;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtFilter;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDown;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUp;
    }
}
