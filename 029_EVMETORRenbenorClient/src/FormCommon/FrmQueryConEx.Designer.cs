using EVMETOR.Renbenor.ExControls;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls.DataGrid;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    partial class FrmQueryConEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQueryConEx));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFooter = new PanelEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnClose = new ButtonEx(this.components);
            this.pnlMain = new PanelEx(this.components);
            this.btnColQuery = new ButtonEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.dgvColList = new DataGridViewEx();
            this.frm_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_querysql = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.table_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_des = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.table_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUnSelectAll = new ButtonEx(this.components);
            this.btnUnSelect = new ButtonEx(this.components);
            this.btnSelect = new ButtonEx(this.components);
            this.dgvCondition = new DataGridViewEx();
            this.colDes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOper = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRela = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuerySql = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondition)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFooter.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 331);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(602, 49);
            this.pnlFooter.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(381, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(482, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出(&X)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.btnColQuery);
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.dgvColList);
            this.pnlMain.Controls.Add(this.btnUnSelectAll);
            this.pnlMain.Controls.Add(this.btnUnSelect);
            this.pnlMain.Controls.Add(this.btnSelect);
            this.pnlMain.Controls.Add(this.dgvCondition);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(602, 331);
            this.pnlMain.TabIndex = 2;
            // 
            // btnColQuery
            // 
            this.btnColQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnColQuery.Location = new System.Drawing.Point(154, 254);
            this.btnColQuery.Name = "btnColQuery";
            this.btnColQuery.Size = new System.Drawing.Size(27, 23);
            this.btnColQuery.TabIndex = 13;
            this.btnColQuery.Text = "…";
            this.btnColQuery.UseVisualStyleBackColor = true;
            this.btnColQuery.Visible = false;
            this.btnColQuery.Click += new System.EventHandler(this.btnColQuery_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx2);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(602, 23);
            this.panelEx1.TabIndex = 12;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.ForeColor = System.Drawing.Color.Navy;
            this.labelEx2.Location = new System.Drawing.Point(186, 8);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "组合条件：";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.ForeColor = System.Drawing.Color.Navy;
            this.labelEx1.Location = new System.Drawing.Point(1, 8);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(89, 12);
            this.labelEx1.TabIndex = 6;
            this.labelEx1.Text = "可供选择的列：";
            this.labelEx1.UserProperty = "";
            // 
            // dgvColList
            // 
            this.dgvColList.AllowUserToAddRows = false;
            this.dgvColList.AllowUserToDeleteRows = false;
            this.dgvColList.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvColList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvColList.BackFocusIfCheckFail = false;
            this.dgvColList.BackgroundColor = System.Drawing.Color.White;
            this.dgvColList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvColList.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.DirectOperate;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(202)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvColList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvColList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvColList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.frm_id,
            this.col_querysql,
            this.table_id,
            this.oper_id,
            this.col_name,
            this.col_des,
            this.col_type,
            this.table_name,
            this.order_no,
            this.memo});
            this.dgvColList.EnableHeadersVisualStyles = false;
            this.dgvColList.FooterVisible = false;
            this.dgvColList.IsDataLoading = false;
            this.dgvColList.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvColList.ListColumn")));
            this.dgvColList.Location = new System.Drawing.Point(0, 24);
            this.dgvColList.MultiSelect = false;
            this.dgvColList.Name = "dgvColList";
            this.dgvColList.ReadOnly = true;
            this.dgvColList.RowHeadersVisible = false;
            this.dgvColList.RowNoVisible = true;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvColList.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvColList.RowTemplate.Height = 23;
            this.dgvColList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvColList.Size = new System.Drawing.Size(154, 304);
            this.dgvColList.SortName = null;
            this.dgvColList.TabIndex = 11;
            this.dgvColList.VirtualMode = true;
            this.dgvColList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvColList_CellDoubleClick);
            this.dgvColList.Enter += new System.EventHandler(this.dgvColList_Enter);
            // 
            // frm_id
            // 
            this.frm_id.DataPropertyName = "frm_id";
            this.frm_id.HeaderText = "frm_id";
            this.frm_id.Name = "frm_id";
            this.frm_id.ReadOnly = true;
            this.frm_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.frm_id.Visible = false;
            // 
            // col_querysql
            // 
            this.col_querysql.DataPropertyName = "col_querysql";
            this.col_querysql.HeaderText = "col_querysql";
            this.col_querysql.Name = "col_querysql";
            this.col_querysql.ReadOnly = true;
            this.col_querysql.Visible = false;
            // 
            // table_id
            // 
            this.table_id.DataPropertyName = "table_id";
            this.table_id.HeaderText = "table_id";
            this.table_id.Name = "table_id";
            this.table_id.ReadOnly = true;
            this.table_id.Visible = false;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "oper_id";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Visible = false;
            // 
            // col_name
            // 
            this.col_name.DataPropertyName = "col_name";
            this.col_name.HeaderText = "col_name";
            this.col_name.Name = "col_name";
            this.col_name.ReadOnly = true;
            this.col_name.Visible = false;
            // 
            // col_des
            // 
            this.col_des.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_des.DataPropertyName = "col_des";
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.col_des.DefaultCellStyle = dataGridViewCellStyle13;
            this.col_des.HeaderText = "列名";
            this.col_des.Name = "col_des";
            this.col_des.ReadOnly = true;
            this.col_des.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_type
            // 
            this.col_type.DataPropertyName = "col_type";
            this.col_type.HeaderText = "col_type";
            this.col_type.Name = "col_type";
            this.col_type.ReadOnly = true;
            this.col_type.Visible = false;
            // 
            // table_name
            // 
            this.table_name.DataPropertyName = "table_name";
            this.table_name.HeaderText = "table_name";
            this.table_name.Name = "table_name";
            this.table_name.ReadOnly = true;
            this.table_name.Visible = false;
            // 
            // order_no
            // 
            this.order_no.DataPropertyName = "order_no";
            this.order_no.HeaderText = "order_no";
            this.order_no.Name = "order_no";
            this.order_no.ReadOnly = true;
            this.order_no.Visible = false;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "memo";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.Visible = false;
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnUnSelectAll.Location = new System.Drawing.Point(154, 181);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(29, 23);
            this.btnUnSelectAll.TabIndex = 10;
            this.btnUnSelectAll.Text = "<<";
            this.btnUnSelectAll.UseVisualStyleBackColor = true;
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // btnUnSelect
            // 
            this.btnUnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnUnSelect.Location = new System.Drawing.Point(154, 96);
            this.btnUnSelect.Name = "btnUnSelect";
            this.btnUnSelect.Size = new System.Drawing.Size(29, 23);
            this.btnUnSelect.TabIndex = 9;
            this.btnUnSelect.Text = "<";
            this.btnUnSelect.UseVisualStyleBackColor = true;
            this.btnUnSelect.Click += new System.EventHandler(this.btnUnSelect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(154, 48);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(29, 23);
            this.btnSelect.TabIndex = 8;
            this.btnSelect.Text = ">";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // dgvCondition
            // 
            this.dgvCondition.AllowUserToAddRows = false;
            this.dgvCondition.AllowUserToDeleteRows = false;
            this.dgvCondition.AllowUserToResizeRows = false;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvCondition.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvCondition.BackFocusIfCheckFail = false;
            this.dgvCondition.BackgroundColor = System.Drawing.Color.White;
            this.dgvCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCondition.CellEnterMode = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewRowCellEnterMode.DirectOperate;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(202)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCondition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvCondition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCondition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDes,
            this.colOper,
            this.colValue,
            this.colRela,
            this.colName,
            this.colType,
            this.tableName,
            this.colQuerySql});
            this.dgvCondition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCondition.EnableHeadersVisualStyles = false;
            this.dgvCondition.FooterVisible = false;
            this.dgvCondition.IsDataLoading = false;
            this.dgvCondition.ListColumn = ((System.Collections.Generic.List<EVMETOR.ExControls.DataColumnParm>)(resources.GetObject("dgvCondition.ListColumn")));
            this.dgvCondition.Location = new System.Drawing.Point(183, 24);
            this.dgvCondition.MultiSelect = false;
            this.dgvCondition.Name = "dgvCondition";
            this.dgvCondition.RowHeadersVisible = false;
            this.dgvCondition.RowNoVisible = true;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvCondition.RowsDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvCondition.RowTemplate.Height = 23;
            this.dgvCondition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCondition.Size = new System.Drawing.Size(416, 304);
            this.dgvCondition.SortName = null;
            this.dgvCondition.TabIndex = 5;
            this.dgvCondition.VirtualMode = true;
            this.dgvCondition.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondition_CellDoubleClick);
            this.dgvCondition.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondition_CellEnter);
            // 
            // colDes
            // 
            this.colDes.DataPropertyName = "col_des";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colDes.DefaultCellStyle = dataGridViewCellStyle18;
            this.colDes.FillWeight = 120F;
            this.colDes.HeaderText = "项目";
            this.colDes.Name = "colDes";
            this.colDes.ReadOnly = true;
            this.colDes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDes.Width = 120;
            // 
            // colOper
            // 
            this.colOper.DataPropertyName = "colOper";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colOper.DefaultCellStyle = dataGridViewCellStyle19;
            this.colOper.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colOper.FillWeight = 60F;
            this.colOper.HeaderText = "操作符";
            this.colOper.Items.AddRange(new object[] {
            "等于",
            "小于",
            "大于",
            "小于等于",
            "大于等于",
            "不等于",
            "含有",
            "左含有",
            "右含有",
            "不含有"});
            this.colOper.MaxDropDownItems = 12;
            this.colOper.Name = "colOper";
            this.colOper.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colOper.Width = 60;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "colValue";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle21;
            this.colValue.FillWeight = 120F;
            this.colValue.HeaderText = "值";
            this.colValue.Name = "colValue";
            this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue.Width = 120;
            // 
            // colRela
            // 
            this.colRela.DataPropertyName = "colRela";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colRela.DefaultCellStyle = dataGridViewCellStyle24;
            this.colRela.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colRela.FillWeight = 60F;
            this.colRela.HeaderText = "关系";
            this.colRela.Items.AddRange(new object[] {
            "并且",
            "或者"});
            this.colRela.Name = "colRela";
            this.colRela.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRela.Width = 60;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "col_name";
            this.colName.HeaderText = "colName";
            this.colName.Name = "colName";
            this.colName.Visible = false;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "colType";
            this.colType.HeaderText = "colType";
            this.colType.Name = "colType";
            this.colType.Visible = false;
            // 
            // tableName
            // 
            this.tableName.HeaderText = "tableName";
            this.tableName.Name = "tableName";
            this.tableName.Visible = false;
            // 
            // colQuerySql
            // 
            this.colQuerySql.HeaderText = "colQuerySql";
            this.colQuerySql.Name = "colQuerySql";
            this.colQuerySql.Visible = false;
            // 
            // FrmQueryConEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(602, 380);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlFooter);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmQueryConEx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmResponse";
            this.Load += new System.EventHandler(this.FrmQueryConEx_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondition)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        protected PanelEx pnlFooter;
        protected PanelEx pnlMain;
        protected ButtonEx btnClose;
        private ButtonEx btnOK;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private ButtonEx btnUnSelectAll;
        private ButtonEx btnUnSelect;
        private ButtonEx btnSelect;
        private DataGridViewEx dgvCondition;
        private DataGridViewEx dgvColList;
        private System.Windows.Forms.DataGridViewTextBoxColumn frm_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_querysql;
        private System.Windows.Forms.DataGridViewTextBoxColumn table_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_des;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn table_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn order_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDes;
        private System.Windows.Forms.DataGridViewComboBoxColumn colOper;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewComboBoxColumn colRela;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn tableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuerySql;
        private PanelEx panelEx1;
        private ButtonEx btnColQuery;
    }
}
