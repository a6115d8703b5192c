namespace EVMETOR.FOOD.Client.FormCommon
{
    partial class FrmEditExpression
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditExpression));
            this.label1 = new System.Windows.Forms.Label();
            this.cbeEditCol = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.rbeRangeCurRow = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbeRangeSelRow = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rbeRangeAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRight = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnLeft = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnApply = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvExpr = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.colbHeaderText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colbOper1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colbValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colbResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSelCol = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.colaHeaderText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDescr = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelCol)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnApply);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Location = new System.Drawing.Point(0, 367);
            this.pnlFooter.Size = new System.Drawing.Size(897, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnApply, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnCancel, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Controls.Add(this.label5);
            this.pnlMain.Controls.Add(this.lblDescr);
            this.pnlMain.Controls.Add(this.dgvSelCol);
            this.pnlMain.Controls.Add(this.dgvExpr);
            this.pnlMain.Controls.Add(this.btnLeft);
            this.pnlMain.Controls.Add(this.btnRight);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.groupBoxEx1);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.cbeEditCol);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(897, 367);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(1882, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(897, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(12, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择要修改的列：";
            // 
            // cbeEditCol
            // 
            this.cbeEditCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbeEditCol.FormattingEnabled = true;
            this.cbeEditCol.Location = new System.Drawing.Point(12, 74);
            this.cbeEditCol.Name = "cbeEditCol";
            this.cbeEditCol.Size = new System.Drawing.Size(153, 20);
            this.cbeEditCol.TabIndex = 1;
            this.cbeEditCol.SelectedIndexChanged += new System.EventHandler(this.cbeEditCol_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "可供选择的列名：";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.rbeRangeCurRow);
            this.groupBoxEx1.Controls.Add(this.rbeRangeSelRow);
            this.groupBoxEx1.Controls.Add(this.rbeRangeAll);
            this.groupBoxEx1.Controls.Add(this.label3);
            this.groupBoxEx1.Location = new System.Drawing.Point(217, 60);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(410, 37);
            this.groupBoxEx1.TabIndex = 4;
            this.groupBoxEx1.TabStop = false;
            // 
            // rbeRangeCurRow
            // 
            this.rbeRangeCurRow.AutoSize = true;
            this.rbeRangeCurRow.Location = new System.Drawing.Point(281, 15);
            this.rbeRangeCurRow.Name = "rbeRangeCurRow";
            this.rbeRangeCurRow.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeCurRow.TabIndex = 8;
            this.rbeRangeCurRow.Text = "当前行";
            this.rbeRangeCurRow.UseVisualStyleBackColor = true;
            // 
            // rbeRangeSelRow
            // 
            this.rbeRangeSelRow.AutoSize = true;
            this.rbeRangeSelRow.Location = new System.Drawing.Point(191, 15);
            this.rbeRangeSelRow.Name = "rbeRangeSelRow";
            this.rbeRangeSelRow.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeSelRow.TabIndex = 7;
            this.rbeRangeSelRow.Text = "选择行";
            this.rbeRangeSelRow.UseVisualStyleBackColor = true;
            // 
            // rbeRangeAll
            // 
            this.rbeRangeAll.AutoSize = true;
            this.rbeRangeAll.Checked = true;
            this.rbeRangeAll.Location = new System.Drawing.Point(105, 15);
            this.rbeRangeAll.Name = "rbeRangeAll";
            this.rbeRangeAll.Size = new System.Drawing.Size(59, 16);
            this.rbeRangeAll.TabIndex = 6;
            this.rbeRangeAll.TabStop = true;
            this.rbeRangeAll.Text = "所有行";
            this.rbeRangeAll.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Silver;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "公式范围：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(223, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "计算公式组合：";
            // 
            // btnRight
            // 
            this.btnRight.ForeColor = System.Drawing.Color.Transparent;
            this.btnRight.Location = new System.Drawing.Point(171, 140);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(40, 23);
            this.btnRight.TabIndex = 7;
            this.btnRight.Text = ">(&P)";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.ForeColor = System.Drawing.Color.Transparent;
            this.btnLeft.Location = new System.Drawing.Point(171, 179);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(40, 23);
            this.btnLeft.TabIndex = 8;
            this.btnLeft.Text = "<(&M)";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(348, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.ForeColor = System.Drawing.Color.Transparent;
            this.btnApply.Location = new System.Drawing.Point(498, 12);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(69, 23);
            this.btnApply.TabIndex = 13;
            this.btnApply.Text = "应用(&A)";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(423, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvExpr
            // 
            this.dgvExpr.AllowPaging = false;
            this.dgvExpr.AllowUserToAddRows = false;
            this.dgvExpr.AllowUserToDeleteRows = false;
            this.dgvExpr.AllowUserToResizeColumns = false;
            this.dgvExpr.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvExpr.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExpr.BackgroundColor = System.Drawing.Color.White;
            this.dgvExpr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvExpr.CausesValidation = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExpr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExpr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExpr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colbHeaderText,
            this.colbOper1,
            this.colbValue,
            this.colbName,
            this.colbResult});
            this.dgvExpr.Direction = null;
            this.dgvExpr.DtSource = null;
            this.dgvExpr.Editcolor = System.Drawing.Color.Snow;
            this.dgvExpr.EnableHeadersVisualStyles = false;
            this.dgvExpr.FooterVisible = false;
            this.dgvExpr.IsDataLoading = false;
            this.dgvExpr.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvExpr.ListColumn")));
            this.dgvExpr.Location = new System.Drawing.Point(217, 123);
            this.dgvExpr.MultiSelect = false;
            this.dgvExpr.Name = "dgvExpr";
            this.dgvExpr.PageCount = 0;
            this.dgvExpr.PageIndex = 1;
            this.dgvExpr.PageSize = 20;
            this.dgvExpr.RowHeadersVisible = false;
            this.dgvExpr.RowNoVisible = false;
            this.dgvExpr.RowTemplate.Height = 23;
            this.dgvExpr.Size = new System.Drawing.Size(350, 238);
            this.dgvExpr.SortName = null;
            this.dgvExpr.SummaryRowSpace = 0;
            this.dgvExpr.TabIndex = 15;
            this.dgvExpr.TotalCount = 0;
            this.dgvExpr.UserKeyDowns = false;
            this.dgvExpr.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExpr_CellClick);
            this.dgvExpr.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvExpr_CellMouseDoubleClick);
            this.dgvExpr.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvExpr_EditingControlShowing);
            // 
            // colbHeaderText
            // 
            this.colbHeaderText.HeaderText = "列名";
            this.colbHeaderText.Name = "colbHeaderText";
            this.colbHeaderText.ReadOnly = true;
            this.colbHeaderText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colbOper1
            // 
            this.colbOper1.AutoComplete = false;
            this.colbOper1.HeaderText = "操作符";
            this.colbOper1.Name = "colbOper1";
            // 
            // colbValue
            // 
            this.colbValue.HeaderText = "值";
            this.colbValue.Name = "colbValue";
            this.colbValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colbValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colbName
            // 
            this.colbName.HeaderText = "Column Name";
            this.colbName.Name = "colbName";
            this.colbName.ReadOnly = true;
            this.colbName.Visible = false;
            // 
            // colbResult
            // 
            this.colbResult.HeaderText = "Column Result";
            this.colbResult.Name = "colbResult";
            this.colbResult.ReadOnly = true;
            this.colbResult.Visible = false;
            // 
            // dgvSelCol
            // 
            this.dgvSelCol.AllowPaging = false;
            this.dgvSelCol.AllowUserToAddRows = false;
            this.dgvSelCol.AllowUserToDeleteRows = false;
            this.dgvSelCol.AllowUserToResizeColumns = false;
            this.dgvSelCol.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvSelCol.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSelCol.BackgroundColor = System.Drawing.Color.White;
            this.dgvSelCol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSelCol.CausesValidation = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSelCol.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSelCol.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelCol.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colaHeaderText,
            this.colaName});
            this.dgvSelCol.Direction = null;
            this.dgvSelCol.DtSource = null;
            this.dgvSelCol.Editcolor = System.Drawing.Color.Snow;
            this.dgvSelCol.EnableHeadersVisualStyles = false;
            this.dgvSelCol.FooterVisible = false;
            this.dgvSelCol.IsDataLoading = false;
            this.dgvSelCol.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvSelCol.ListColumn")));
            this.dgvSelCol.Location = new System.Drawing.Point(12, 123);
            this.dgvSelCol.MultiSelect = false;
            this.dgvSelCol.Name = "dgvSelCol";
            this.dgvSelCol.PageCount = 0;
            this.dgvSelCol.PageIndex = 1;
            this.dgvSelCol.PageSize = 20;
            this.dgvSelCol.RowHeadersVisible = false;
            this.dgvSelCol.RowNoVisible = false;
            this.dgvSelCol.RowTemplate.Height = 23;
            this.dgvSelCol.Size = new System.Drawing.Size(153, 232);
            this.dgvSelCol.SortName = null;
            this.dgvSelCol.SummaryRowSpace = 0;
            this.dgvSelCol.TabIndex = 16;
            this.dgvSelCol.TotalCount = 0;
            this.dgvSelCol.UserKeyDowns = false;
            this.dgvSelCol.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSelCol_CellMouseDoubleClick);
            // 
            // colaHeaderText
            // 
            this.colaHeaderText.DataPropertyName = "colHeaderText";
            this.colaHeaderText.HeaderText = "列名";
            this.colaHeaderText.Name = "colaHeaderText";
            this.colaHeaderText.ReadOnly = true;
            this.colaHeaderText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colaHeaderText.Width = 150;
            // 
            // colaName
            // 
            this.colaName.DataPropertyName = "colName";
            this.colaName.HeaderText = "Column Name";
            this.colaName.Name = "colaName";
            this.colaName.ReadOnly = true;
            this.colaName.Visible = false;
            // 
            // lblDescr
            // 
            this.lblDescr.AutoSize = true;
            this.lblDescr.Location = new System.Drawing.Point(12, 9);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(491, 12);
            this.lblDescr.TabIndex = 17;
            this.lblDescr.Text = "说明：要修改的列=(可供选择的列 操作符 值)，比如: 数量=(箱数 X 3)、数量=(数量 = 3)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 12);
            this.label5.TabIndex = 18;
            this.label5.Text = "说明：只支持一行计算公式组合";
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.IsSendEnter = false;
            this.numKeyBoard1.IsSendEsc = false;
            this.numKeyBoard1.Location = new System.Drawing.Point(582, 179);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 28;
            // 
            // FrmEditExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 416);
            this.Name = "FrmEditExpression";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通用公式界面";
            this.Load += new System.EventHandler(this.FrmEditExpression_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelCol)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbeEditCol;
        private System.Windows.Forms.Label label2;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.Label label3;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeCurRow;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeSelRow;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rbeRangeAll;
        private System.Windows.Forms.Label label4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRight;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnLeft;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnApply;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvExpr;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvSelCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colaHeaderText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbHeaderText;
        private System.Windows.Forms.DataGridViewComboBoxColumn colbOper1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbResult;
        private System.Windows.Forms.Label lblDescr;
        private System.Windows.Forms.Label label5;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
    }
}
