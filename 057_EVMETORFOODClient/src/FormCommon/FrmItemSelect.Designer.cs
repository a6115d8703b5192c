namespace EVMETOR.FOOD.Client.FormCommon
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemSelect));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lbText = new System.Windows.Forms.Label();
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plClsTree = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.trvList = new EVMETOR.Renbenor.ExControls.TreeViewEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoBrand = new System.Windows.Forms.RadioButton();
            this.rdoSupcust = new System.Windows.Forms.RadioButton();
            this.rdoCls = new System.Windows.Forms.RadioButton();
            this.plClsTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.plClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.chkTop100 = new System.Windows.Forms.CheckBox();
            this.dgvTemp = new EVMETOR.ExControls.DataGridViewEx();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.plClsTree.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.tblLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFooter.Controls.Add(this.chkTop100);
            this.pnlFooter.Controls.Add(this.buttonEx1);
            this.pnlFooter.Controls.Add(this.btnConfirm);
            this.pnlFooter.Location = new System.Drawing.Point(0, 416);
            this.pnlFooter.Size = new System.Drawing.Size(804, 45);
            this.pnlFooter.Controls.SetChildIndex(this.btnConfirm, 0);
            this.pnlFooter.Controls.SetChildIndex(this.buttonEx1, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.chkTop100, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tblLayout);
            this.pnlMain.Location = new System.Drawing.Point(0, 45);
            this.pnlMain.Size = new System.Drawing.Size(804, 371);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(677, 13);
            this.btnClose.Size = new System.Drawing.Size(70, 23);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.dgvTemp);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(804, 45);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(13, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "商品选择";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(13, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "商品选择明细";
            this.lblNote.UserProperty = "";
            // 
            // btnConfirm
            // 
            this.btnConfirm.ForeColor = System.Drawing.Color.Transparent;
            this.btnConfirm.Location = new System.Drawing.Point(581, 14);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定(&O)";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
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
            this.pnlItemSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemSelect.Location = new System.Drawing.Point(165, 4);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(635, 52);
            this.pnlItemSelect.TabIndex = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(544, 25);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.ForeColor = System.Drawing.Color.Silver;
            this.txtFilter.Location = new System.Drawing.Point(63, 26);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(475, 21);
            this.txtFilter.TabIndex = 14;
            this.txtFilter.Text = "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索";
            this.txtFilter.Click += new System.EventHandler(this.txtFilter_Click);
            this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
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
            this.pnlSearch.Size = new System.Drawing.Size(633, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "查询商品";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plClsTree
            // 
            this.plClsTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.plClsTree.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plClsTree.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.plClsTree.Controls.Add(this.trvList);
            this.plClsTree.Controls.Add(this.panel1);
            this.plClsTree.Controls.Add(this.plClsTitle);
            this.plClsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsTree.Location = new System.Drawing.Point(4, 4);
            this.plClsTree.Margin = new System.Windows.Forms.Padding(1);
            this.plClsTree.Name = "plClsTree";
            this.plClsTree.Padding = new System.Windows.Forms.Padding(1);
            this.tblLayout.SetRowSpan(this.plClsTree, 3);
            this.plClsTree.ShowBorder = true;
            this.plClsTree.Size = new System.Drawing.Size(159, 363);
            this.plClsTree.TabIndex = 0;
            // 
            // trvList
            // 
            this.trvList.DispalyNo = true;
            this.trvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvList.ImageIndex = 0;
            this.trvList.Location = new System.Drawing.Point(1, 52);
            this.trvList.Name = "trvList";
            this.trvList.Root = null;
            this.trvList.SelectedImageIndex = 0;
            this.trvList.Size = new System.Drawing.Size(157, 310);
            this.trvList.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.rdoBrand);
            this.panel1.Controls.Add(this.rdoSupcust);
            this.panel1.Controls.Add(this.rdoCls);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.Location = new System.Drawing.Point(1, 21);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(157, 31);
            this.panel1.TabIndex = 12;
            // 
            // rdoBrand
            // 
            this.rdoBrand.AutoSize = true;
            this.rdoBrand.BackColor = System.Drawing.Color.Transparent;
            this.rdoBrand.ForeColor = System.Drawing.Color.Black;
            this.rdoBrand.Location = new System.Drawing.Point(51, 8);
            this.rdoBrand.Name = "rdoBrand";
            this.rdoBrand.Size = new System.Drawing.Size(47, 16);
            this.rdoBrand.TabIndex = 10;
            this.rdoBrand.TabStop = true;
            this.rdoBrand.Text = "品牌";
            this.rdoBrand.UseVisualStyleBackColor = false;
            this.rdoBrand.CheckedChanged += new System.EventHandler(this.rdoBrand_CheckedChanged);
            // 
            // rdoSupcust
            // 
            this.rdoSupcust.AutoSize = true;
            this.rdoSupcust.BackColor = System.Drawing.Color.Transparent;
            this.rdoSupcust.ForeColor = System.Drawing.Color.Black;
            this.rdoSupcust.Location = new System.Drawing.Point(98, 8);
            this.rdoSupcust.Name = "rdoSupcust";
            this.rdoSupcust.Size = new System.Drawing.Size(59, 16);
            this.rdoSupcust.TabIndex = 9;
            this.rdoSupcust.TabStop = true;
            this.rdoSupcust.Text = "供应商";
            this.rdoSupcust.UseVisualStyleBackColor = false;
            this.rdoSupcust.CheckedChanged += new System.EventHandler(this.rdoSupcust_CheckedChanged);
            // 
            // rdoCls
            // 
            this.rdoCls.AutoSize = true;
            this.rdoCls.BackColor = System.Drawing.Color.Transparent;
            this.rdoCls.ForeColor = System.Drawing.Color.Black;
            this.rdoCls.Location = new System.Drawing.Point(5, 8);
            this.rdoCls.Name = "rdoCls";
            this.rdoCls.Size = new System.Drawing.Size(47, 16);
            this.rdoCls.TabIndex = 8;
            this.rdoCls.TabStop = true;
            this.rdoCls.Text = "类别";
            this.rdoCls.UseVisualStyleBackColor = false;
            this.rdoCls.CheckedChanged += new System.EventHandler(this.rdoCls_CheckedChanged);
            // 
            // plClsTitle
            // 
            this.plClsTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.plClsTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.plClsTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plClsTitle.Location = new System.Drawing.Point(1, 1);
            this.plClsTitle.Name = "plClsTitle";
            this.plClsTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.plClsTitle.Size = new System.Drawing.Size(157, 20);
            this.plClsTitle.TabIndex = 2;
            this.plClsTitle.Text = "分类信息";
            this.plClsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.tlMain);
            this.pnlItemList.Controls.Add(this.plClsInfo);
            this.pnlItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemList.Location = new System.Drawing.Point(165, 58);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.tblLayout.SetRowSpan(this.pnlItemList, 2);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(635, 309);
            this.pnlItemList.TabIndex = 2;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 50);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(633, 258);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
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
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(629, 256);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 3;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.Location = new System.Drawing.Point(1, 21);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.tlMain.Size = new System.Drawing.Size(633, 29);
            this.tlMain.TabIndex = 4;
            this.tlMain.Text = "toolStripEx1";
            // 
            // plClsInfo
            // 
            this.plClsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.plClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.plClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.plClsInfo.Location = new System.Drawing.Point(1, 1);
            this.plClsInfo.Name = "plClsInfo";
            this.plClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.plClsInfo.Size = new System.Drawing.Size(633, 20);
            this.plClsInfo.TabIndex = 2;
            this.plClsInfo.Text = "列表信息";
            this.plClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblLayout
            // 
            this.tblLayout.BackColor = System.Drawing.Color.White;
            this.tblLayout.ColumnCount = 2;
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayout.Controls.Add(this.pnlItemList, 1, 1);
            this.tblLayout.Controls.Add(this.plClsTree, 0, 0);
            this.tblLayout.Controls.Add(this.pnlItemSelect, 1, 0);
            this.tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayout.Name = "tblLayout";
            this.tblLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tblLayout.RowCount = 1;
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblLayout.Size = new System.Drawing.Size(804, 371);
            this.tblLayout.TabIndex = 10;
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(484, 14);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 23);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.Text = "选择(&C)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // chkTop100
            // 
            this.chkTop100.AutoSize = true;
            this.chkTop100.Checked = true;
            this.chkTop100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTop100.Location = new System.Drawing.Point(8, 13);
            this.chkTop100.Name = "chkTop100";
            this.chkTop100.Size = new System.Drawing.Size(174, 16);
            this.chkTop100.TabIndex = 3;
            this.chkTop100.Text = "查询结果只显示前100条数据";
            this.chkTop100.UseVisualStyleBackColor = true;
            // 
            // dgvTemp
            // 
            this.dgvTemp.AllowPaging = false;
            this.dgvTemp.AllowUserToAddRows = false;
            this.dgvTemp.AllowUserToDeleteRows = false;
            this.dgvTemp.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvTemp.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTemp.BackgroundColor = System.Drawing.Color.White;
            this.dgvTemp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTemp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTemp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemp.Direction = null;
            this.dgvTemp.DtSource = null;
            this.dgvTemp.Editcolor = System.Drawing.Color.Snow;
            this.dgvTemp.EnableHeadersVisualStyles = false;
            this.dgvTemp.FooterVisible = false;
            this.dgvTemp.IsDataLoading = false;
            this.dgvTemp.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvTemp.ListColumn")));
            this.dgvTemp.Location = new System.Drawing.Point(269, 9);
            this.dgvTemp.Name = "dgvTemp";
            this.dgvTemp.PageCount = 0;
            this.dgvTemp.PageIndex = 1;
            this.dgvTemp.PageSize = 20;
            this.dgvTemp.RowHeadersVisible = false;
            this.dgvTemp.RowNoVisible = true;
            this.dgvTemp.RowTemplate.Height = 23;
            this.dgvTemp.Size = new System.Drawing.Size(0, 0);
            this.dgvTemp.SortName = null;
            this.dgvTemp.SummaryRowSpace = 0;
            this.dgvTemp.TabIndex = 4;
            this.dgvTemp.TotalCount = 0;
            this.dgvTemp.UserKeyDowns = false;
            this.dgvTemp.Visible = false;
            // 
            // FrmItemSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(804, 461);
            this.KeyPreview = true;
            this.Name = "FrmItemSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品选择";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmItemSelect_FormClosed);
            this.Load += new System.EventHandler(this.FrmItemSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemSelect_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.plClsTree.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.tblLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.ExControls.DataGridViewEx dgvItem;
        private EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        private EVMETOR.Win.Controls.PanelFrameTitleEx plClsInfo;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx plClsTree;
        private EVMETOR.Renbenor.ExControls.TreeViewEx trvList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdoSupcust;
        private System.Windows.Forms.RadioButton rdoCls;
        private EVMETOR.Win.Controls.PanelFrameTitleEx plClsTitle;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label lbText;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private System.Windows.Forms.RadioButton rdoBrand;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private System.Windows.Forms.CheckBox chkTop100;
        private EVMETOR.ExControls.DataGridViewEx dgvTemp;
    }
}
