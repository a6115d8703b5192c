namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmPointExchange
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPointExchange));
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.cboSelect = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.txtDecNum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnRalvibexFlow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lblAlreadyRalvibex = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvList = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.txtVipName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtRalvibexSum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtVipType = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtStatus = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtResultRalvibex = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtValidDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtRalvibexFlag = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbinfo = new System.Windows.Forms.Label();
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtGift = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Location = new System.Drawing.Point(0, 444);
            this.pnlFooter.Size = new System.Drawing.Size(792, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.txtGift);
            this.pnlMain.Controls.Add(this.btnGetIC);
            this.pnlMain.Controls.Add(this.lbinfo);
            this.pnlMain.Controls.Add(this.txtRalvibexFlag);
            this.pnlMain.Controls.Add(this.txtValidDate);
            this.pnlMain.Controls.Add(this.txtResultRalvibex);
            this.pnlMain.Controls.Add(this.txtStatus);
            this.pnlMain.Controls.Add(this.txtVipType);
            this.pnlMain.Controls.Add(this.txtRalvibexSum);
            this.pnlMain.Controls.Add(this.txtVipName);
            this.pnlMain.Controls.Add(this.btnRalvibexFlow);
            this.pnlMain.Controls.Add(this.labelEx14);
            this.pnlMain.Controls.Add(this.labelEx8);
            this.pnlMain.Controls.Add(this.panelEx2);
            this.pnlMain.Controls.Add(this.panelEx1);
            this.pnlMain.Controls.Add(this.cboSelect);
            this.pnlMain.Controls.Add(this.txtMemo);
            this.pnlMain.Controls.Add(this.labelEx13);
            this.pnlMain.Controls.Add(this.labelEx4);
            this.pnlMain.Controls.Add(this.labelEx12);
            this.pnlMain.Controls.Add(this.txtDecNum);
            this.pnlMain.Controls.Add(this.labelEx9);
            this.pnlMain.Controls.Add(this.labelEx10);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.txtCardId);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.labelEx6);
            this.pnlMain.Size = new System.Drawing.Size(792, 395);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(678, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblAlreadyRalvibex);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(792, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(17, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "积分兑换";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(17, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(101, 12);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = "会员积分兑换操作";
            this.lblNote.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 13);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(74, 9);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(182, 21);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            this.txtCardId.Leave += new System.EventHandler(this.txtCardNo_Leave);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(300, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(55, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cboSelect
            // 
            this.cboSelect.AutoSize = true;
            this.cboSelect.BackColor = System.Drawing.Color.Transparent;
            this.cboSelect.Location = new System.Drawing.Point(7, 121);
            this.cboSelect.Name = "cboSelect";
            this.cboSelect.Size = new System.Drawing.Size(168, 16);
            this.cboSelect.TabIndex = 10;
            this.cboSelect.Text = "积分冲减用于兑换以下礼品";
            this.cboSelect.UseVisualStyleBackColor = true;
            this.cboSelect.CheckedChanged += new System.EventHandler(this.cboSelect_CheckedChanged);
            // 
            // txtDecNum
            // 
            this.txtDecNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDecNum.Location = new System.Drawing.Point(463, 56);
            this.txtDecNum.Name = "txtDecNum";
            this.txtDecNum.Size = new System.Drawing.Size(107, 21);
            this.txtDecNum.TabIndex = 7;
            this.txtDecNum.Text = "0.00";
            this.txtDecNum.TextType = EVMETOR.Renbenor.ExControls.InputType.MustAndAmt;
            this.txtDecNum.Leave += new System.EventHandler(this.txtDecNum_Leave);
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 20;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(74, 81);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(281, 21);
            this.txtMemo.TabIndex = 9;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(15, 84);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 8;
            this.labelEx4.Text = "备    注:";
            this.labelEx4.UserProperty = "";
            // 
            // btnRalvibexFlow
            // 
            this.btnRalvibexFlow.ForeColor = System.Drawing.Color.Transparent;
            this.btnRalvibexFlow.Location = new System.Drawing.Point(576, 55);
            this.btnRalvibexFlow.Name = "btnRalvibexFlow";
            this.btnRalvibexFlow.Size = new System.Drawing.Size(83, 23);
            this.btnRalvibexFlow.TabIndex = 10;
            this.btnRalvibexFlow.Text = "积分冲减(&E)";
            this.btnRalvibexFlow.UseVisualStyleBackColor = true;
            this.btnRalvibexFlow.Click += new System.EventHandler(this.btnRalvibexFlow_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(4, 113);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(802, 2);
            this.panelEx1.TabIndex = 12;
            // 
            // lblAlreadyRalvibex
            // 
            this.lblAlreadyRalvibex.AutoSize = true;
            this.lblAlreadyRalvibex.BackColor = System.Drawing.Color.Transparent;
            this.lblAlreadyRalvibex.ForeColor = System.Drawing.Color.Red;
            this.lblAlreadyRalvibex.Location = new System.Drawing.Point(510, 9);
            this.lblAlreadyRalvibex.Name = "lblAlreadyRalvibex";
            this.lblAlreadyRalvibex.Size = new System.Drawing.Size(0, 12);
            this.lblAlreadyRalvibex.TabIndex = 16;
            this.lblAlreadyRalvibex.UserProperty = "";
            this.lblAlreadyRalvibex.Visible = false;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(202, 60);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 9;
            this.labelEx13.Text = "剩余积分:";
            this.labelEx13.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(202, 36);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 8;
            this.labelEx14.Text = "状    态:";
            this.labelEx14.UserProperty = "";
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(398, 36);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 6;
            this.labelEx12.Text = "有效期至:";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(374, 60);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(83, 12);
            this.labelEx9.TabIndex = 5;
            this.labelEx9.Text = "本次使用积分:";
            this.labelEx9.UserProperty = "";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(398, 12);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 4;
            this.labelEx10.Text = "会员类型:";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(15, 37);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 2;
            this.labelEx8.Text = "姓    名:";
            this.labelEx8.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(15, 60);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 1;
            this.labelEx6.Text = "累计积分:";
            this.labelEx6.UserProperty = "";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.dgvList);
            this.panelEx2.Location = new System.Drawing.Point(5, 140);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(784, 249);
            this.panelEx2.TabIndex = 13;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeight = 20;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.FooterVisible = false;
            this.dgvList.GridColor = System.Drawing.SystemColors.ButtonShadow;
            this.dgvList.IsDataLoading = false;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvList.RowNoVisible = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(784, 249);
            this.dgvList.SortName = null;
            this.dgvList.TabIndex = 0;
            this.dgvList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellEndEdit);
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            // 
            // txtVipName
            // 
            this.txtVipName.Enabled = false;
            this.txtVipName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipName.Location = new System.Drawing.Point(74, 33);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(100, 21);
            this.txtVipName.TabIndex = 14;
            this.txtVipName.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtRalvibexSum
            // 
            this.txtRalvibexSum.Enabled = false;
            this.txtRalvibexSum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexSum.Location = new System.Drawing.Point(74, 57);
            this.txtRalvibexSum.Name = "txtRalvibexSum";
            this.txtRalvibexSum.Size = new System.Drawing.Size(100, 21);
            this.txtRalvibexSum.TabIndex = 16;
            this.txtRalvibexSum.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtVipType
            // 
            this.txtVipType.Enabled = false;
            this.txtVipType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipType.Location = new System.Drawing.Point(463, 8);
            this.txtVipType.Name = "txtVipType";
            this.txtVipType.Size = new System.Drawing.Size(107, 21);
            this.txtVipType.TabIndex = 17;
            this.txtVipType.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtStatus
            // 
            this.txtStatus.Enabled = false;
            this.txtStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtStatus.Location = new System.Drawing.Point(261, 33);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(94, 21);
            this.txtStatus.TabIndex = 18;
            this.txtStatus.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtResultRalvibex
            // 
            this.txtResultRalvibex.Enabled = false;
            this.txtResultRalvibex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResultRalvibex.Location = new System.Drawing.Point(260, 57);
            this.txtResultRalvibex.Name = "txtResultRalvibex";
            this.txtResultRalvibex.Size = new System.Drawing.Size(95, 21);
            this.txtResultRalvibex.TabIndex = 19;
            this.txtResultRalvibex.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtValidDate
            // 
            this.txtValidDate.Enabled = false;
            this.txtValidDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValidDate.Location = new System.Drawing.Point(463, 32);
            this.txtValidDate.Name = "txtValidDate";
            this.txtValidDate.Size = new System.Drawing.Size(107, 21);
            this.txtValidDate.TabIndex = 20;
            this.txtValidDate.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            // 
            // txtRalvibexFlag
            // 
            this.txtRalvibexFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexFlag.Location = new System.Drawing.Point(680, 13);
            this.txtRalvibexFlag.Name = "txtRalvibexFlag";
            this.txtRalvibexFlag.Size = new System.Drawing.Size(100, 21);
            this.txtRalvibexFlag.TabIndex = 21;
            this.txtRalvibexFlag.TextType = EVMETOR.Renbenor.ExControls.InputType.None;
            this.txtRalvibexFlag.Visible = false;
            // 
            // lbinfo
            // 
            this.lbinfo.AutoSize = true;
            this.lbinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbinfo.ForeColor = System.Drawing.Color.Red;
            this.lbinfo.Location = new System.Drawing.Point(374, 85);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(228, 12);
            this.lbinfo.TabIndex = 22;
            this.lbinfo.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(258, 8);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 23;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(576, 14);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 25;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtGift
            // 
            this.txtGift.Location = new System.Drawing.Point(182, 117);
            this.txtGift.Name = "txtGift";
            this.txtGift.Size = new System.Drawing.Size(150, 21);
            this.txtGift.TabIndex = 24;
            this.txtGift.TextChanged += new System.EventHandler(this.btnSearch_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(337, 122);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(215, 12);
            this.labelEx2.TabIndex = 25;
            this.labelEx2.Text = "输入礼品编号或自编码或品名 模糊查询";
            this.labelEx2.UserProperty = "";
            // 
            // FrmPointExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 493);
            this.KeyPreview = true;
            this.Name = "FrmPointExchange";
            this.Text = "积分兑换";
            this.Load += new System.EventHandler(this.FrmPointExchange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPointExchange_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRalvibexFlow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtDecNum;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cboSelect;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx lblAlreadyRalvibex;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValidDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtResultRalvibex;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtStatus;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipType;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexSum;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipName;
        private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgvList;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexFlag;
        private System.Windows.Forms.Label lbinfo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtGift;
    }
}
