namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmWsmCustomerInput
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
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPre = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tabBasicInfo = new System.Windows.Forms.TabPage();
            this.txtBranch = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx25 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbUseWay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx22 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbRalvibexFlag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx20 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbCheckOutFlag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbSupType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbOrderFlag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbPayflag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbRegionNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.txtCreditAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx27 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupTaxNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx23 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx24 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCheckOutDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx26 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtShopCard = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx17 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCheckOutDay = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx18 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupAcctNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx19 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupAcctBank = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx21 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtDiscount = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupEmail = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtZip = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx16 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupFax = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupAddr = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupTel = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtMobile = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSubNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupMan = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupcustNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tblCust = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSave2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDel2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnChoose2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNew2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnSave3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnChoose3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNew3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dgvYh = new EVMETOR.ExControls.DataGridViewEx();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tabBasicInfo.SuspendLayout();
            this.tblCust.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvYh)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPre);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(0, 490);
            this.pnlFooter.Size = new System.Drawing.Size(618, 47);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNext, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPre, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tblCust);
            this.pnlMain.Size = new System.Drawing.Size(618, 441);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(460, 12);
            this.btnClose.TabIndex = 44;
            this.btnClose.Visible = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(618, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(18, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "客户信息";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(18, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 9;
            this.lblNote.Text = "客户信息维护";
            this.lblNote.UserProperty = "";
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(369, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 43;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPre
            // 
            this.btnPre.ForeColor = System.Drawing.Color.Transparent;
            this.btnPre.Location = new System.Drawing.Point(37, 12);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(75, 23);
            this.btnPre.TabIndex = 40;
            this.btnPre.Text = "上一条(&P)";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnNext
            // 
            this.btnNext.ForeColor = System.Drawing.Color.Transparent;
            this.btnNext.Location = new System.Drawing.Point(132, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 41;
            this.btnNext.Text = "下一条(&E)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(278, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 42;
            this.btnNew.Text = "新增(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // tabBasicInfo
            // 
            this.tabBasicInfo.Controls.Add(this.txtBranch);
            this.tabBasicInfo.Controls.Add(this.labelEx25);
            this.tabBasicInfo.Controls.Add(this.cmbUseWay);
            this.tabBasicInfo.Controls.Add(this.labelEx22);
            this.tabBasicInfo.Controls.Add(this.cmbRalvibexFlag);
            this.tabBasicInfo.Controls.Add(this.labelEx20);
            this.tabBasicInfo.Controls.Add(this.cmbCheckOutFlag);
            this.tabBasicInfo.Controls.Add(this.labelEx13);
            this.tabBasicInfo.Controls.Add(this.cmbSupType);
            this.tabBasicInfo.Controls.Add(this.labelEx12);
            this.tabBasicInfo.Controls.Add(this.cmbOrderFlag);
            this.tabBasicInfo.Controls.Add(this.labelEx11);
            this.tabBasicInfo.Controls.Add(this.cmbPayflag);
            this.tabBasicInfo.Controls.Add(this.labelEx10);
            this.tabBasicInfo.Controls.Add(this.cmbRegionNo);
            this.tabBasicInfo.Controls.Add(this.labelEx9);
            this.tabBasicInfo.Controls.Add(this.ucOperId);
            this.tabBasicInfo.Controls.Add(this.txtCreditAmt);
            this.tabBasicInfo.Controls.Add(this.labelEx27);
            this.tabBasicInfo.Controls.Add(this.txtSupTaxNo);
            this.tabBasicInfo.Controls.Add(this.labelEx23);
            this.tabBasicInfo.Controls.Add(this.txtMemo);
            this.tabBasicInfo.Controls.Add(this.labelEx24);
            this.tabBasicInfo.Controls.Add(this.txtCheckOutDate);
            this.tabBasicInfo.Controls.Add(this.labelEx26);
            this.tabBasicInfo.Controls.Add(this.txtShopCard);
            this.tabBasicInfo.Controls.Add(this.labelEx17);
            this.tabBasicInfo.Controls.Add(this.txtCheckOutDay);
            this.tabBasicInfo.Controls.Add(this.labelEx18);
            this.tabBasicInfo.Controls.Add(this.txtSupAcctNo);
            this.tabBasicInfo.Controls.Add(this.labelEx19);
            this.tabBasicInfo.Controls.Add(this.txtSupAcctBank);
            this.tabBasicInfo.Controls.Add(this.labelEx21);
            this.tabBasicInfo.Controls.Add(this.txtDiscount);
            this.tabBasicInfo.Controls.Add(this.labelEx14);
            this.tabBasicInfo.Controls.Add(this.txtSupEmail);
            this.tabBasicInfo.Controls.Add(this.labelEx15);
            this.tabBasicInfo.Controls.Add(this.txtZip);
            this.tabBasicInfo.Controls.Add(this.labelEx16);
            this.tabBasicInfo.Controls.Add(this.txtSupFax);
            this.tabBasicInfo.Controls.Add(this.labelEx5);
            this.tabBasicInfo.Controls.Add(this.txtSupAddr);
            this.tabBasicInfo.Controls.Add(this.labelEx6);
            this.tabBasicInfo.Controls.Add(this.txtSupTel);
            this.tabBasicInfo.Controls.Add(this.labelEx7);
            this.tabBasicInfo.Controls.Add(this.txtMobile);
            this.tabBasicInfo.Controls.Add(this.labelEx8);
            this.tabBasicInfo.Controls.Add(this.txtSubNo);
            this.tabBasicInfo.Controls.Add(this.labelEx3);
            this.tabBasicInfo.Controls.Add(this.txtSupMan);
            this.tabBasicInfo.Controls.Add(this.labelEx4);
            this.tabBasicInfo.Controls.Add(this.txtSupName);
            this.tabBasicInfo.Controls.Add(this.labelEx2);
            this.tabBasicInfo.Controls.Add(this.txtSupcustNo);
            this.tabBasicInfo.Controls.Add(this.labelEx1);
            this.tabBasicInfo.Location = new System.Drawing.Point(4, 25);
            this.tabBasicInfo.Name = "tabBasicInfo";
            this.tabBasicInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabBasicInfo.Size = new System.Drawing.Size(610, 412);
            this.tabBasicInfo.TabIndex = 0;
            this.tabBasicInfo.Text = "基本信息";
            this.tabBasicInfo.UseVisualStyleBackColor = true;
            // 
            // txtBranch
            // 
            this.txtBranch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBranch.Location = new System.Drawing.Point(376, 344);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.ReadOnly = true;
            this.txtBranch.Size = new System.Drawing.Size(166, 21);
            this.txtBranch.TabIndex = 76;
            this.txtBranch.TabStop = false;
            // 
            // labelEx25
            // 
            this.labelEx25.AutoSize = true;
            this.labelEx25.BackColor = System.Drawing.Color.Transparent;
            this.labelEx25.Location = new System.Drawing.Point(316, 348);
            this.labelEx25.Name = "labelEx25";
            this.labelEx25.Size = new System.Drawing.Size(59, 12);
            this.labelEx25.TabIndex = 75;
            this.labelEx25.Text = "所属分店:";
            this.labelEx25.UserProperty = "";
            // 
            // cmbUseWay
            // 
            this.cmbUseWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUseWay.FormattingEnabled = true;
            this.cmbUseWay.Location = new System.Drawing.Point(376, 179);
            this.cmbUseWay.Name = "cmbUseWay";
            this.cmbUseWay.Size = new System.Drawing.Size(166, 20);
            this.cmbUseWay.TabIndex = 24;
            // 
            // labelEx22
            // 
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.Location = new System.Drawing.Point(316, 183);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(59, 12);
            this.labelEx22.TabIndex = 73;
            this.labelEx22.Text = "优惠方式:";
            this.labelEx22.UserProperty = "";
            // 
            // cmbRalvibexFlag
            // 
            this.cmbRalvibexFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRalvibexFlag.FormattingEnabled = true;
            this.cmbRalvibexFlag.Location = new System.Drawing.Point(91, 262);
            this.cmbRalvibexFlag.Name = "cmbRalvibexFlag";
            this.cmbRalvibexFlag.Size = new System.Drawing.Size(166, 20);
            this.cmbRalvibexFlag.TabIndex = 29;
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.Location = new System.Drawing.Point(31, 266);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(59, 12);
            this.labelEx20.TabIndex = 71;
            this.labelEx20.Text = "默认价格:";
            this.labelEx20.UserProperty = "";
            // 
            // cmbCheckOutFlag
            // 
            this.cmbCheckOutFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckOutFlag.FormattingEnabled = true;
            this.cmbCheckOutFlag.Location = new System.Drawing.Point(91, 234);
            this.cmbCheckOutFlag.Name = "cmbCheckOutFlag";
            this.cmbCheckOutFlag.Size = new System.Drawing.Size(166, 20);
            this.cmbCheckOutFlag.TabIndex = 27;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(31, 238);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 69;
            this.labelEx13.Text = "结算方式:";
            this.labelEx13.UserProperty = "";
            // 
            // cmbSupType
            // 
            this.cmbSupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupType.FormattingEnabled = true;
            this.cmbSupType.Location = new System.Drawing.Point(91, 206);
            this.cmbSupType.Name = "cmbSupType";
            this.cmbSupType.Size = new System.Drawing.Size(166, 20);
            this.cmbSupType.TabIndex = 25;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(31, 210);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 67;
            this.labelEx12.Text = "类    型:";
            this.labelEx12.UserProperty = "";
            // 
            // cmbOrderFlag
            // 
            this.cmbOrderFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderFlag.FormattingEnabled = true;
            this.cmbOrderFlag.Location = new System.Drawing.Point(376, 206);
            this.cmbOrderFlag.Name = "cmbOrderFlag";
            this.cmbOrderFlag.Size = new System.Drawing.Size(166, 20);
            this.cmbOrderFlag.TabIndex = 26;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(316, 210);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 65;
            this.labelEx11.Text = "冻结业务:";
            this.labelEx11.UserProperty = "";
            // 
            // cmbPayflag
            // 
            this.cmbPayflag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayflag.FormattingEnabled = true;
            this.cmbPayflag.Location = new System.Drawing.Point(376, 372);
            this.cmbPayflag.Name = "cmbPayflag";
            this.cmbPayflag.Size = new System.Drawing.Size(166, 20);
            this.cmbPayflag.TabIndex = 39;
            this.cmbPayflag.Visible = false;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(311, 376);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 63;
            this.labelEx10.Text = "冻结账款:";
            this.labelEx10.UserProperty = "";
            this.labelEx10.Visible = false;
            // 
            // cmbRegionNo
            // 
            this.cmbRegionNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegionNo.FormattingEnabled = true;
            this.cmbRegionNo.Location = new System.Drawing.Point(91, 178);
            this.cmbRegionNo.Name = "cmbRegionNo";
            this.cmbRegionNo.Size = new System.Drawing.Size(166, 20);
            this.cmbRegionNo.TabIndex = 23;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(31, 182);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 61;
            this.labelEx9.Text = "区    域:";
            this.labelEx9.UserProperty = "";
            // 
            // ucOperId
            // 
            this.ucOperId.Ctl1Width = 50;
            this.ucOperId.Ctl2Width = 76;
            this.ucOperId.isButtonEnable = true;
            this.ucOperId.isEnable = true;
            this.ucOperId.IsValidate = false;
            this.ucOperId.Location = new System.Drawing.Point(313, 149);
            this.ucOperId.Margin = new System.Windows.Forms.Padding(0);
            this.ucOperId.Name = "ucOperId";
            this.ucOperId.ObjName = "";
            this.ucOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Oper_Info;
            this.ucOperId.Size = new System.Drawing.Size(241, 23);
            this.ucOperId.TabIndex = 22;
            this.ucOperId.Title = "业 务 员:";
            this.ucOperId.Value = "";
            // 
            // txtCreditAmt
            // 
            this.txtCreditAmt.ByteCount = 8;
            this.txtCreditAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCreditAmt.Location = new System.Drawing.Point(91, 345);
            this.txtCreditAmt.Name = "txtCreditAmt";
            this.txtCreditAmt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCreditAmt.Size = new System.Drawing.Size(166, 21);
            this.txtCreditAmt.TabIndex = 35;
            this.txtCreditAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCreditAmt.TextType = 5;
            // 
            // labelEx27
            // 
            this.labelEx27.AutoSize = true;
            this.labelEx27.BackColor = System.Drawing.Color.Transparent;
            this.labelEx27.Location = new System.Drawing.Point(31, 349);
            this.labelEx27.Name = "labelEx27";
            this.labelEx27.Size = new System.Drawing.Size(59, 12);
            this.labelEx27.TabIndex = 52;
            this.labelEx27.Text = "信誉额度:";
            this.labelEx27.UserProperty = "";
            // 
            // txtSupTaxNo
            // 
            this.txtSupTaxNo.ByteCount = 30;
            this.txtSupTaxNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupTaxNo.Location = new System.Drawing.Point(376, 317);
            this.txtSupTaxNo.Name = "txtSupTaxNo";
            this.txtSupTaxNo.Size = new System.Drawing.Size(166, 21);
            this.txtSupTaxNo.TabIndex = 34;
            this.txtSupTaxNo.TextType = 5;
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.Location = new System.Drawing.Point(304, 321);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(71, 12);
            this.labelEx23.TabIndex = 50;
            this.labelEx23.Text = "税务登记号:";
            this.labelEx23.UserProperty = "";
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 20;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(91, 372);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(166, 21);
            this.txtMemo.TabIndex = 36;
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.Location = new System.Drawing.Point(31, 376);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(59, 12);
            this.labelEx24.TabIndex = 48;
            this.labelEx24.Text = "备    注:";
            this.labelEx24.UserProperty = "";
            // 
            // txtCheckOutDate
            // 
            this.txtCheckOutDate.ByteCount = 2;
            this.txtCheckOutDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCheckOutDate.Location = new System.Drawing.Point(91, 317);
            this.txtCheckOutDate.Name = "txtCheckOutDate";
            this.txtCheckOutDate.Size = new System.Drawing.Size(166, 21);
            this.txtCheckOutDate.TabIndex = 33;
            this.txtCheckOutDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCheckOutDate.TextType = 1;
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.Location = new System.Drawing.Point(31, 321);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(59, 12);
            this.labelEx26.TabIndex = 44;
            this.labelEx26.Text = "月结日期:";
            this.labelEx26.UserProperty = "";
            // 
            // txtShopCard
            // 
            this.txtShopCard.ByteCount = 30;
            this.txtShopCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtShopCard.Location = new System.Drawing.Point(376, 290);
            this.txtShopCard.Name = "txtShopCard";
            this.txtShopCard.Size = new System.Drawing.Size(166, 21);
            this.txtShopCard.TabIndex = 32;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(316, 294);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 42;
            this.labelEx17.Text = "营业执照:";
            this.labelEx17.UserProperty = "";
            // 
            // txtCheckOutDay
            // 
            this.txtCheckOutDay.ByteCount = 2;
            this.txtCheckOutDay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCheckOutDay.Location = new System.Drawing.Point(91, 290);
            this.txtCheckOutDay.Name = "txtCheckOutDay";
            this.txtCheckOutDay.Size = new System.Drawing.Size(166, 21);
            this.txtCheckOutDay.TabIndex = 31;
            this.txtCheckOutDay.Text = "30";
            this.txtCheckOutDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCheckOutDay.TextType = 1;
            // 
            // labelEx18
            // 
            this.labelEx18.AutoSize = true;
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.Location = new System.Drawing.Point(31, 294);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(59, 12);
            this.labelEx18.TabIndex = 40;
            this.labelEx18.Text = "结账周期:";
            this.labelEx18.UserProperty = "";
            // 
            // txtSupAcctNo
            // 
            this.txtSupAcctNo.ByteCount = 30;
            this.txtSupAcctNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupAcctNo.Location = new System.Drawing.Point(376, 262);
            this.txtSupAcctNo.Name = "txtSupAcctNo";
            this.txtSupAcctNo.Size = new System.Drawing.Size(166, 21);
            this.txtSupAcctNo.TabIndex = 30;
            this.txtSupAcctNo.TextType = 5;
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.Location = new System.Drawing.Point(316, 268);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(59, 12);
            this.labelEx19.TabIndex = 38;
            this.labelEx19.Text = "账    号:";
            this.labelEx19.UserProperty = "";
            // 
            // txtSupAcctBank
            // 
            this.txtSupAcctBank.ByteCount = 60;
            this.txtSupAcctBank.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupAcctBank.Location = new System.Drawing.Point(376, 234);
            this.txtSupAcctBank.Name = "txtSupAcctBank";
            this.txtSupAcctBank.Size = new System.Drawing.Size(166, 21);
            this.txtSupAcctBank.TabIndex = 28;
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.Location = new System.Drawing.Point(316, 239);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(59, 12);
            this.labelEx21.TabIndex = 34;
            this.labelEx21.Text = "开 户 行:";
            this.labelEx21.UserProperty = "";
            // 
            // txtDiscount
            // 
            this.txtDiscount.ByteCount = 8;
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDiscount.Location = new System.Drawing.Point(91, 149);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(166, 21);
            this.txtDiscount.TabIndex = 21;
            this.txtDiscount.Text = "1.0";
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.TextType = 6;
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(31, 153);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 20;
            this.labelEx14.Text = "折扣比率:";
            this.labelEx14.UserProperty = "";
            // 
            // txtSupEmail
            // 
            this.txtSupEmail.ByteCount = 30;
            this.txtSupEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupEmail.Location = new System.Drawing.Point(376, 120);
            this.txtSupEmail.Name = "txtSupEmail";
            this.txtSupEmail.Size = new System.Drawing.Size(166, 21);
            this.txtSupEmail.TabIndex = 19;
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(316, 124);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(59, 12);
            this.labelEx15.TabIndex = 18;
            this.labelEx15.Text = "电子邮件:";
            this.labelEx15.UserProperty = "";
            // 
            // txtZip
            // 
            this.txtZip.ByteCount = 18;
            this.txtZip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtZip.Location = new System.Drawing.Point(91, 120);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(166, 21);
            this.txtZip.TabIndex = 17;
            this.txtZip.TextType = 1;
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(31, 124);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(59, 12);
            this.labelEx16.TabIndex = 16;
            this.labelEx16.Text = "邮    编:";
            this.labelEx16.UserProperty = "";
            // 
            // txtSupFax
            // 
            this.txtSupFax.ByteCount = 18;
            this.txtSupFax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupFax.Location = new System.Drawing.Point(376, 91);
            this.txtSupFax.Name = "txtSupFax";
            this.txtSupFax.Size = new System.Drawing.Size(166, 21);
            this.txtSupFax.TabIndex = 15;
            this.txtSupFax.TextType = 5;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(316, 95);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 14;
            this.labelEx5.Text = "传    真:";
            this.labelEx5.UserProperty = "";
            // 
            // txtSupAddr
            // 
            this.txtSupAddr.ByteCount = 80;
            this.txtSupAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupAddr.Location = new System.Drawing.Point(91, 91);
            this.txtSupAddr.Name = "txtSupAddr";
            this.txtSupAddr.Size = new System.Drawing.Size(166, 21);
            this.txtSupAddr.TabIndex = 13;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(31, 95);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 12;
            this.labelEx6.Text = "地    址:";
            this.labelEx6.UserProperty = "";
            // 
            // txtSupTel
            // 
            this.txtSupTel.ByteCount = 18;
            this.txtSupTel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupTel.Location = new System.Drawing.Point(376, 63);
            this.txtSupTel.Name = "txtSupTel";
            this.txtSupTel.Size = new System.Drawing.Size(166, 21);
            this.txtSupTel.TabIndex = 11;
            this.txtSupTel.TextType = 5;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(316, 68);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 10;
            this.labelEx7.Text = "电    话:";
            this.labelEx7.UserProperty = "";
            // 
            // txtMobile
            // 
            this.txtMobile.ByteCount = 18;
            this.txtMobile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMobile.Location = new System.Drawing.Point(91, 63);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(166, 21);
            this.txtMobile.TabIndex = 9;
            this.txtMobile.TextType = 5;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(31, 67);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 8;
            this.labelEx8.Text = "手机号码:";
            this.labelEx8.UserProperty = "";
            // 
            // txtSubNo
            // 
            this.txtSubNo.ByteCount = 30;
            this.txtSubNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSubNo.Location = new System.Drawing.Point(376, 35);
            this.txtSubNo.Name = "txtSubNo";
            this.txtSubNo.Size = new System.Drawing.Size(166, 21);
            this.txtSubNo.TabIndex = 7;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(316, 39);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 6;
            this.labelEx3.Text = "助 记 码:";
            this.labelEx3.UserProperty = "";
            // 
            // txtSupMan
            // 
            this.txtSupMan.ByteCount = 18;
            this.txtSupMan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupMan.Location = new System.Drawing.Point(91, 35);
            this.txtSupMan.Name = "txtSupMan";
            this.txtSupMan.Size = new System.Drawing.Size(166, 21);
            this.txtSupMan.TabIndex = 5;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(31, 39);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 4;
            this.labelEx4.Text = "联 系 人:";
            this.labelEx4.UserProperty = "";
            // 
            // txtSupName
            // 
            this.txtSupName.ByteCount = 60;
            this.txtSupName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupName.Location = new System.Drawing.Point(376, 7);
            this.txtSupName.Name = "txtSupName";
            this.txtSupName.Size = new System.Drawing.Size(166, 21);
            this.txtSupName.TabIndex = 3;
            this.txtSupName.TextChanged += new System.EventHandler(this.txtSupName_TextChanged);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(316, 11);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "客户名称:";
            this.labelEx2.UserProperty = "";
            // 
            // txtSupcustNo
            // 
            this.txtSupcustNo.ByteCount = 8;
            this.txtSupcustNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSupcustNo.Location = new System.Drawing.Point(91, 7);
            this.txtSupcustNo.Name = "txtSupcustNo";
            this.txtSupcustNo.Size = new System.Drawing.Size(166, 21);
            this.txtSupcustNo.TabIndex = 1;
            this.txtSupcustNo.TextType = 5;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(31, 11);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "客户编码:";
            this.labelEx1.UserProperty = "";
            // 
            // tblCust
            // 
            this.tblCust.Controls.Add(this.tabBasicInfo);
            this.tblCust.Controls.Add(this.tabPage1);
            this.tblCust.Controls.Add(this.tabPage2);
            this.tblCust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCust.Location = new System.Drawing.Point(0, 0);
            this.tblCust.MyLogoImg = null;
            this.tblCust.Name = "tblCust";
            this.tblCust.SelectedIndex = 0;
            this.tblCust.ShowCloser = false;
            this.tblCust.Size = new System.Drawing.Size(618, 441);
            this.tblCust.TabIndex = 900;
            this.tblCust.TabStop = false;
            this.tblCust.SelectedIndexChanged += new System.EventHandler(this.tblCust_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnSave2);
            this.tabPage1.Controls.Add(this.btnDel2);
            this.tabPage1.Controls.Add(this.btnChoose2);
            this.tabPage1.Controls.Add(this.btnNew2);
            this.tabPage1.Controls.Add(this.dgvItem);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(543, 255);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "客户-商品信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSave2
            // 
            this.btnSave2.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave2.Location = new System.Drawing.Point(494, 381);
            this.btnSave2.Name = "btnSave2";
            this.btnSave2.Size = new System.Drawing.Size(70, 24);
            this.btnSave2.TabIndex = 4;
            this.btnSave2.Text = "保存";
            this.btnSave2.UseVisualStyleBackColor = true;
            this.btnSave2.Click += new System.EventHandler(this.btnSave2_Click);
            // 
            // btnDel2
            // 
            this.btnDel2.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel2.Location = new System.Drawing.Point(418, 381);
            this.btnDel2.Name = "btnDel2";
            this.btnDel2.Size = new System.Drawing.Size(70, 24);
            this.btnDel2.TabIndex = 3;
            this.btnDel2.Text = "删除";
            this.btnDel2.UseVisualStyleBackColor = true;
            this.btnDel2.Click += new System.EventHandler(this.btnDel2_Click);
            // 
            // btnChoose2
            // 
            this.btnChoose2.ForeColor = System.Drawing.Color.Transparent;
            this.btnChoose2.Location = new System.Drawing.Point(342, 381);
            this.btnChoose2.Name = "btnChoose2";
            this.btnChoose2.Size = new System.Drawing.Size(70, 24);
            this.btnChoose2.TabIndex = 2;
            this.btnChoose2.Text = "选择";
            this.btnChoose2.UseVisualStyleBackColor = true;
            this.btnChoose2.Click += new System.EventHandler(this.btnChoose2_Click);
            // 
            // btnNew2
            // 
            this.btnNew2.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew2.Location = new System.Drawing.Point(266, 381);
            this.btnNew2.Name = "btnNew2";
            this.btnNew2.Size = new System.Drawing.Size(70, 24);
            this.btnNew2.TabIndex = 1;
            this.btnNew2.Text = "增加";
            this.btnNew2.UseVisualStyleBackColor = true;
            this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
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
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Direction = null;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = new System.Collections.Generic.List<object>();
            this.dgvItem.Location = new System.Drawing.Point(8, 6);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 20;
            this.dgvItem.Size = new System.Drawing.Size(596, 366);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 0;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnSave3);
            this.tabPage2.Controls.Add(this.btnDel);
            this.tabPage2.Controls.Add(this.btnChoose3);
            this.tabPage2.Controls.Add(this.btnNew3);
            this.tabPage2.Controls.Add(this.dgvYh);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(543, 255);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "客户-优惠信息";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnSave3
            // 
            this.btnSave3.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave3.Location = new System.Drawing.Point(492, 382);
            this.btnSave3.Name = "btnSave3";
            this.btnSave3.Size = new System.Drawing.Size(70, 24);
            this.btnSave3.TabIndex = 5;
            this.btnSave3.Text = "保存";
            this.btnSave3.UseVisualStyleBackColor = true;
            this.btnSave3.Click += new System.EventHandler(this.btnSave3_Click);
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(416, 382);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 24);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel3_Click);
            // 
            // btnChoose3
            // 
            this.btnChoose3.ForeColor = System.Drawing.Color.Transparent;
            this.btnChoose3.Location = new System.Drawing.Point(340, 382);
            this.btnChoose3.Name = "btnChoose3";
            this.btnChoose3.Size = new System.Drawing.Size(70, 24);
            this.btnChoose3.TabIndex = 3;
            this.btnChoose3.Text = "选择";
            this.btnChoose3.UseVisualStyleBackColor = true;
            this.btnChoose3.Click += new System.EventHandler(this.btnChoose3_Click);
            // 
            // btnNew3
            // 
            this.btnNew3.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew3.Location = new System.Drawing.Point(264, 382);
            this.btnNew3.Name = "btnNew3";
            this.btnNew3.Size = new System.Drawing.Size(70, 24);
            this.btnNew3.TabIndex = 2;
            this.btnNew3.Text = "增加";
            this.btnNew3.UseVisualStyleBackColor = true;
            this.btnNew3.Click += new System.EventHandler(this.btnNew3_Click);
            // 
            // dgvYh
            // 
            this.dgvYh.AllowPaging = false;
            this.dgvYh.AllowUserToAddRows = false;
            this.dgvYh.AllowUserToDeleteRows = false;
            this.dgvYh.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvYh.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvYh.BackgroundColor = System.Drawing.Color.White;
            this.dgvYh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvYh.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvYh.ColumnHeadersHeight = 20;
            this.dgvYh.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvYh.Direction = null;
            this.dgvYh.DtSource = null;
            this.dgvYh.Editcolor = System.Drawing.Color.Snow;
            this.dgvYh.EnableHeadersVisualStyles = false;
            this.dgvYh.FooterVisible = false;
            this.dgvYh.IsDataLoading = false;
            this.dgvYh.ListColumn = new System.Collections.Generic.List<object>();
            this.dgvYh.Location = new System.Drawing.Point(8, 6);
            this.dgvYh.Name = "dgvYh";
            this.dgvYh.PageCount = 0;
            this.dgvYh.PageIndex = 1;
            this.dgvYh.PageSize = 20;
            this.dgvYh.RowHeadersVisible = false;
            this.dgvYh.RowNoVisible = true;
            this.dgvYh.RowTemplate.Height = 23;
            this.dgvYh.Size = new System.Drawing.Size(596, 367);
            this.dgvYh.SortName = null;
            this.dgvYh.SummaryRowSpace = 0;
            this.dgvYh.TabIndex = 0;
            this.dgvYh.TotalCount = 0;
            this.dgvYh.UserKeyDowns = false;
            // 
            // FrmWsmCustomerInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 537);
            this.KeyPreview = true;
            this.Name = "FrmWsmCustomerInput";
            this.Text = "客户信息";
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWsmCustomerInput_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tabBasicInfo.ResumeLayout(false);
            this.tabBasicInfo.PerformLayout();
            this.tblCust.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvYh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPre;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private EVMETOR.Renbenor.ExControls.TabControlEx tblCust;
        private System.Windows.Forms.TabPage tabBasicInfo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupFax;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupAddr;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupTel;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMobile;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSubNo;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupMan;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupName;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupcustNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtDiscount;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupEmail;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtZip;
        private EVMETOR.Win.Controls.LabelEx labelEx16;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtShopCard;
        private EVMETOR.Win.Controls.LabelEx labelEx17;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCheckOutDay;
        private EVMETOR.Win.Controls.LabelEx labelEx18;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupAcctNo;
        private EVMETOR.Win.Controls.LabelEx labelEx19;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupAcctBank;
        private EVMETOR.Win.Controls.LabelEx labelEx21;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupTaxNo;
        private EVMETOR.Win.Controls.LabelEx labelEx23;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx labelEx24;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCheckOutDate;
        private EVMETOR.Win.Controls.LabelEx labelEx26;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCreditAmt;
        private EVMETOR.Win.Controls.LabelEx labelEx27;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucOperId;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbOrderFlag;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbPayflag;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbRegionNo;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbCheckOutFlag;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbSupType;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbRalvibexFlag;
        private EVMETOR.Win.Controls.LabelEx labelEx20;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbUseWay;
        private EVMETOR.Win.Controls.LabelEx labelEx22;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBranch;
        private EVMETOR.Win.Controls.LabelEx labelEx25;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private EVMETOR.ExControls.DataGridViewEx dgvItem;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnChoose2;
        private EVMETOR.ExControls.DataGridViewEx dgvYh;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnChoose3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave2;
    }
}
