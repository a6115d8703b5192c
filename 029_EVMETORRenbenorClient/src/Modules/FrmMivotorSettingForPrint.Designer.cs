namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmMivotorSettingForPrint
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("收银小票设置");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("收银小票格式");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("收银小票预览");
            this.tvMain = new System.Windows.Forms.TreeView();
            this.chk_prn_lq_sum = new System.Windows.Forms.CheckBox();
            this.cBVipSavCount = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chkIsPrtHangBill = new System.Windows.Forms.CheckBox();
            this.chkIsPrtAfterPay = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtMoreFoot6 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tpPrtFormat = new System.Windows.Forms.TabPage();
            this.emPayTips = new System.Windows.Forms.MaskedTextBox();
            this.cbPayTips = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.emPayAmt = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.emPayName = new System.Windows.Forms.MaskedTextBox();
            this.emItemAmt = new System.Windows.Forms.MaskedTextBox();
            this.cbPayAmt = new System.Windows.Forms.CheckBox();
            this.emItemPrice = new System.Windows.Forms.MaskedTextBox();
            this.cbPayName = new System.Windows.Forms.CheckBox();
            this.emItemNum = new System.Windows.Forms.MaskedTextBox();
            this.combPrtWidth = new System.Windows.Forms.ComboBox();
            this.emItemName = new System.Windows.Forms.MaskedTextBox();
            this.lblPrtWidth = new System.Windows.Forms.Label();
            this.cbItemAmt = new System.Windows.Forms.CheckBox();
            this.lblItemHeader = new System.Windows.Forms.Label();
            this.cbItemPrice = new System.Windows.Forms.CheckBox();
            this.cbItemName = new System.Windows.Forms.CheckBox();
            this.cbItemNum = new System.Windows.Forms.CheckBox();
            this.txtMoreFoot5 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.nudBillPrtNum = new System.Windows.Forms.NumericUpDown();
            this.chk_pos_prn_can_not = new System.Windows.Forms.CheckBox();
            this.txtMoreFoot4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.chkIsPromotionFlag = new System.Windows.Forms.CheckBox();
            this.chkPrtSource = new System.Windows.Forms.CheckBox();
            this.ckhPrtRowDicount = new System.Windows.Forms.CheckBox();
            this.tpPrtFooter = new System.Windows.Forms.TabPage();
            this.nudBankLast = new System.Windows.Forms.NumericUpDown();
            this.cbxBankLast = new System.Windows.Forms.CheckBox();
            this.cbxTmpCusAddr = new System.Windows.Forms.CheckBox();
            this.cbxTmpCusName = new System.Windows.Forms.CheckBox();
            this.cbxTmpCusMemo = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btnFootLogoPath = new System.Windows.Forms.Button();
            this.txtFootLogoPath = new System.Windows.Forms.TextBox();
            this.cbxIsPrnFootLogo = new System.Windows.Forms.CheckBox();
            this.txtMoreFoot3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMoreFoot2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMoreFoot1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbPrtEVMETOR = new System.Windows.Forms.CheckBox();
            this.numEmptyline = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.cbbPayOtherZh = new System.Windows.Forms.CheckBox();
            this.chkPosPrintChg = new System.Windows.Forms.CheckBox();
            this.chkPrtNoSpec = new System.Windows.Forms.CheckBox();
            this.chkPrtAllAmt = new System.Windows.Forms.CheckBox();
            this.chkIsPrtDis = new System.Windows.Forms.CheckBox();
            this.chkPosPrtChange = new System.Windows.Forms.CheckBox();
            this.cbbFootAlign6 = new System.Windows.Forms.ComboBox();
            this.cbbFootAlign5 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbbFootAlign4 = new System.Windows.Forms.ComboBox();
            this.cbbFootAlign3 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbbFootAlign2 = new System.Windows.Forms.ComboBox();
            this.cbbFootAlign1 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tpPrtOther = new System.Windows.Forms.TabPage();
            this.nudJCprnNum = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.nudSaveCardPrnNum = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.cbxprint_savcount_detail = new System.Windows.Forms.CheckBox();
            this.cbxprint_savcount = new System.Windows.Forms.CheckBox();
            this.tpPrtView = new System.Windows.Forms.TabPage();
            this.txtPrtView = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbPrtCnLine = new System.Windows.Forms.CheckBox();
            this.cbGifItem = new System.Windows.Forms.CheckBox();
            this.numHeaderline = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbTitleAlign1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxTitleBigFont = new System.Windows.Forms.CheckBox();
            this.cbbTitleAlign2 = new System.Windows.Forms.ComboBox();
            this.txtMoreTitle4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMoreTitle3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tpPrtHead = new System.Windows.Forms.TabPage();
            this.lblMemo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.btnHeadLogoPath = new System.Windows.Forms.Button();
            this.txtHeadLogoPath = new System.Windows.Forms.TextBox();
            this.cbxIsPrnHeadLogo = new System.Windows.Forms.CheckBox();
            this.chkPrintRdm = new System.Windows.Forms.CheckBox();
            this.txtMoreTitle2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtMoreTitle1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtTitle = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbTitleAlign4 = new System.Windows.Forms.ComboBox();
            this.cbbTitleAlign3 = new System.Windows.Forms.ComboBox();
            this.chkPosTimeSecond = new System.Windows.Forms.CheckBox();
            this.chkPosTime = new System.Windows.Forms.CheckBox();
            this.chkPosSheetNo = new System.Windows.Forms.CheckBox();
            this.chkPosOperName = new System.Windows.Forms.CheckBox();
            this.chkPosOperNo = new System.Windows.Forms.CheckBox();
            this.chkPosSaleManName = new System.Windows.Forms.CheckBox();
            this.chkPosSaleManNo = new System.Windows.Forms.CheckBox();
            this.chkPosStoreName = new System.Windows.Forms.CheckBox();
            this.chkPosStoreNo = new System.Windows.Forms.CheckBox();
            this.chkPosBranchName = new System.Windows.Forms.CheckBox();
            this.chkPosBranchNo = new System.Windows.Forms.CheckBox();
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpPrtDetail = new System.Windows.Forms.TabPage();
            this.nudTotalDp = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.nudPriceDp = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.nudQtyDp = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.ckhPrtMemo = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.rbSubNO = new System.Windows.Forms.RadioButton();
            this.rbSubName = new System.Windows.Forms.RadioButton();
            this.rbNo = new System.Windows.Forms.RadioButton();
            this.cbItemNo = new System.Windows.Forms.CheckBox();
            this.rbFullNo = new System.Windows.Forms.RadioButton();
            this.tpPosTemplatePrint = new System.Windows.Forms.TabPage();
            this.btnViewPosTmplDoc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nudTmplRowCount = new System.Windows.Forms.NumericUpDown();
            this.cbxEnablePOStmpPrint = new System.Windows.Forms.CheckBox();
            this.btnTestPosTemplate = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnEnterPosTemplate = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ofdHeadLogo = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tpPrtFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBillPrtNum)).BeginInit();
            this.tpPrtFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBankLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyline)).BeginInit();
            this.tpPrtOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJCprnNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSaveCardPrnNum)).BeginInit();
            this.tpPrtView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeaderline)).BeginInit();
            this.tpPrtHead.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpPrtDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriceDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyDp)).BeginInit();
            this.tpPosTemplatePrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTmplRowCount)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tvMain);
            this.pnlMain.Controls.Add(this.tcnMain);
            this.pnlMain.Size = new System.Drawing.Size(744, 423);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.labelEx1);
            this.pnlFooter.Location = new System.Drawing.Point(0, 472);
            this.pnlFooter.Size = new System.Drawing.Size(744, 49);
            this.pnlFooter.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnDefault, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(657, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(744, 49);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(567, 14);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(475, 14);
            this.btnDefault.Text = "复制(F1)";
            // 
            // lblNote
            // 
            this.lblNote.Size = new System.Drawing.Size(53, 12);
            this.lblNote.Text = "打印设置";
            // 
            // tvMain
            // 
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.HotTracking = true;
            this.tvMain.ItemHeight = 20;
            this.tvMain.Location = new System.Drawing.Point(10, 11);
            this.tvMain.Name = "tvMain";
            treeNode1.Name = "tvPrint";
            treeNode1.Text = "收银小票设置";
            treeNode2.Name = "tvPrintFormat";
            treeNode2.Text = "收银小票格式";
            treeNode3.Name = "tvPrintView";
            treeNode3.Text = "收银小票预览";
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(130, 404);
            this.tvMain.TabIndex = 8;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // chk_prn_lq_sum
            // 
            this.chk_prn_lq_sum.AutoSize = true;
            this.chk_prn_lq_sum.Location = new System.Drawing.Point(39, 81);
            this.chk_prn_lq_sum.Name = "chk_prn_lq_sum";
            this.chk_prn_lq_sum.Size = new System.Drawing.Size(192, 16);
            this.chk_prn_lq_sum.TabIndex = 51;
            this.chk_prn_lq_sum.Text = "多张礼券付款时只打印汇总记录";
            this.chk_prn_lq_sum.UseVisualStyleBackColor = true;
            // 
            // cBVipSavCount
            // 
            this.cBVipSavCount.AutoSize = true;
            this.cBVipSavCount.BackColor = System.Drawing.Color.Transparent;
            this.cBVipSavCount.Location = new System.Drawing.Point(142, 254);
            this.cBVipSavCount.Name = "cBVipSavCount";
            this.cBVipSavCount.Size = new System.Drawing.Size(108, 16);
            this.cBVipSavCount.TabIndex = 164;
            this.cBVipSavCount.Text = "打印储值卡余额";
            this.cBVipSavCount.UseVisualStyleBackColor = true;
            // 
            // chkIsPrtHangBill
            // 
            this.chkIsPrtHangBill.AutoSize = true;
            this.chkIsPrtHangBill.Location = new System.Drawing.Point(39, 59);
            this.chkIsPrtHangBill.Name = "chkIsPrtHangBill";
            this.chkIsPrtHangBill.Size = new System.Drawing.Size(96, 16);
            this.chkIsPrtHangBill.TabIndex = 46;
            this.chkIsPrtHangBill.Text = "打印挂单凭证";
            this.chkIsPrtHangBill.UseVisualStyleBackColor = true;
            // 
            // chkIsPrtAfterPay
            // 
            this.chkIsPrtAfterPay.AutoSize = true;
            this.chkIsPrtAfterPay.Location = new System.Drawing.Point(39, 33);
            this.chkIsPrtAfterPay.Name = "chkIsPrtAfterPay";
            this.chkIsPrtAfterPay.Size = new System.Drawing.Size(132, 16);
            this.chkIsPrtAfterPay.TabIndex = 49;
            this.chkIsPrtAfterPay.Text = "销售付款后打印小票";
            this.chkIsPrtAfterPay.UseVisualStyleBackColor = true;
            this.chkIsPrtAfterPay.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(36, 130);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(113, 12);
            this.label16.TabIndex = 50;
            this.label16.Text = "结算小票打印份数：";
            // 
            // txtMoreFoot6
            // 
            this.txtMoreFoot6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot6.Location = new System.Drawing.Point(114, 171);
            this.txtMoreFoot6.Name = "txtMoreFoot6";
            this.txtMoreFoot6.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot6.TabIndex = 163;
            // 
            // tpPrtFormat
            // 
            this.tpPrtFormat.BackColor = System.Drawing.Color.White;
            this.tpPrtFormat.Controls.Add(this.emPayTips);
            this.tpPrtFormat.Controls.Add(this.cbPayTips);
            this.tpPrtFormat.Controls.Add(this.label1);
            this.tpPrtFormat.Controls.Add(this.emPayAmt);
            this.tpPrtFormat.Controls.Add(this.label7);
            this.tpPrtFormat.Controls.Add(this.emPayName);
            this.tpPrtFormat.Controls.Add(this.emItemAmt);
            this.tpPrtFormat.Controls.Add(this.cbPayAmt);
            this.tpPrtFormat.Controls.Add(this.emItemPrice);
            this.tpPrtFormat.Controls.Add(this.cbPayName);
            this.tpPrtFormat.Controls.Add(this.emItemNum);
            this.tpPrtFormat.Controls.Add(this.combPrtWidth);
            this.tpPrtFormat.Controls.Add(this.emItemName);
            this.tpPrtFormat.Controls.Add(this.lblPrtWidth);
            this.tpPrtFormat.Controls.Add(this.cbItemAmt);
            this.tpPrtFormat.Controls.Add(this.lblItemHeader);
            this.tpPrtFormat.Controls.Add(this.cbItemPrice);
            this.tpPrtFormat.Controls.Add(this.cbItemName);
            this.tpPrtFormat.Controls.Add(this.cbItemNum);
            this.tpPrtFormat.Location = new System.Drawing.Point(4, 26);
            this.tpPrtFormat.Name = "tpPrtFormat";
            this.tpPrtFormat.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFormat.Size = new System.Drawing.Size(583, 374);
            this.tpPrtFormat.TabIndex = 4;
            this.tpPrtFormat.Text = "小票格式  ";
            // 
            // emPayTips
            // 
            this.emPayTips.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayTips.Location = new System.Drawing.Point(276, 246);
            this.emPayTips.Mask = "99";
            this.emPayTips.Name = "emPayTips";
            this.emPayTips.PromptChar = ' ';
            this.emPayTips.Size = new System.Drawing.Size(45, 21);
            this.emPayTips.TabIndex = 51;
            this.emPayTips.Text = "10";
            // 
            // cbPayTips
            // 
            this.cbPayTips.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayTips.Enabled = false;
            this.cbPayTips.Location = new System.Drawing.Point(40, 249);
            this.cbPayTips.Name = "cbPayTips";
            this.cbPayTips.Size = new System.Drawing.Size(145, 16);
            this.cbPayTips.TabIndex = 50;
            this.cbPayTips.Text = "付款找零 ";
            this.cbPayTips.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 221);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(309, 23);
            this.label1.TabIndex = 59;
            this.label1.Text = "______________________________________________________________________________________________";
            // 
            // emPayAmt
            // 
            this.emPayAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayAmt.Location = new System.Drawing.Point(276, 300);
            this.emPayAmt.Mask = "99";
            this.emPayAmt.Name = "emPayAmt";
            this.emPayAmt.PromptChar = ' ';
            this.emPayAmt.Size = new System.Drawing.Size(45, 21);
            this.emPayAmt.TabIndex = 55;
            this.emPayAmt.Text = "10";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(32, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(309, 23);
            this.label7.TabIndex = 58;
            this.label7.Text = "______________________________________________________________________________________________";
            // 
            // emPayName
            // 
            this.emPayName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emPayName.Location = new System.Drawing.Point(276, 273);
            this.emPayName.Mask = "99";
            this.emPayName.Name = "emPayName";
            this.emPayName.PromptChar = ' ';
            this.emPayName.Size = new System.Drawing.Size(45, 21);
            this.emPayName.TabIndex = 53;
            this.emPayName.Text = "20";
            // 
            // emItemAmt
            // 
            this.emItemAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemAmt.Location = new System.Drawing.Point(276, 187);
            this.emItemAmt.Mask = "99";
            this.emItemAmt.Name = "emItemAmt";
            this.emItemAmt.PromptChar = ' ';
            this.emItemAmt.Size = new System.Drawing.Size(45, 21);
            this.emItemAmt.TabIndex = 49;
            this.emItemAmt.Text = "8";
            // 
            // cbPayAmt
            // 
            this.cbPayAmt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayAmt.Location = new System.Drawing.Point(40, 303);
            this.cbPayAmt.Name = "cbPayAmt";
            this.cbPayAmt.Size = new System.Drawing.Size(145, 16);
            this.cbPayAmt.TabIndex = 54;
            this.cbPayAmt.Text = "付款、找零金额     ";
            this.cbPayAmt.UseVisualStyleBackColor = true;
            // 
            // emItemPrice
            // 
            this.emItemPrice.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemPrice.Location = new System.Drawing.Point(276, 136);
            this.emItemPrice.Mask = "99";
            this.emItemPrice.Name = "emItemPrice";
            this.emItemPrice.PromptChar = ' ';
            this.emItemPrice.Size = new System.Drawing.Size(45, 21);
            this.emItemPrice.TabIndex = 47;
            this.emItemPrice.Text = "8";
            // 
            // cbPayName
            // 
            this.cbPayName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPayName.Location = new System.Drawing.Point(40, 276);
            this.cbPayName.Name = "cbPayName";
            this.cbPayName.Size = new System.Drawing.Size(145, 16);
            this.cbPayName.TabIndex = 52;
            this.cbPayName.Text = "付款、找零名称     ";
            this.cbPayName.UseVisualStyleBackColor = true;
            // 
            // emItemNum
            // 
            this.emItemNum.HidePromptOnLeave = true;
            this.emItemNum.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemNum.Location = new System.Drawing.Point(276, 162);
            this.emItemNum.Mask = "99";
            this.emItemNum.Name = "emItemNum";
            this.emItemNum.PromptChar = ' ';
            this.emItemNum.Size = new System.Drawing.Size(45, 21);
            this.emItemNum.TabIndex = 45;
            this.emItemNum.Text = "6";
            // 
            // combPrtWidth
            // 
            this.combPrtWidth.FormattingEnabled = true;
            this.combPrtWidth.Items.AddRange(new object[] {
            "40个字符(大于70mm)",
            "32个字符(58mm)"});
            this.combPrtWidth.Location = new System.Drawing.Point(98, 34);
            this.combPrtWidth.Name = "combPrtWidth";
            this.combPrtWidth.Size = new System.Drawing.Size(223, 20);
            this.combPrtWidth.TabIndex = 56;
            this.combPrtWidth.SelectedIndexChanged += new System.EventHandler(this.combPrtWidth_SelectedIndexChanged);
            // 
            // emItemName
            // 
            this.emItemName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.emItemName.Location = new System.Drawing.Point(276, 108);
            this.emItemName.Mask = "99";
            this.emItemName.Name = "emItemName";
            this.emItemName.PromptChar = ' ';
            this.emItemName.Size = new System.Drawing.Size(45, 21);
            this.emItemName.TabIndex = 43;
            this.emItemName.Text = "10";
            // 
            // lblPrtWidth
            // 
            this.lblPrtWidth.AutoSize = true;
            this.lblPrtWidth.Location = new System.Drawing.Point(38, 38);
            this.lblPrtWidth.Name = "lblPrtWidth";
            this.lblPrtWidth.Size = new System.Drawing.Size(65, 12);
            this.lblPrtWidth.TabIndex = 57;
            this.lblPrtWidth.Text = "小票总宽：";
            // 
            // cbItemAmt
            // 
            this.cbItemAmt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemAmt.Location = new System.Drawing.Point(40, 189);
            this.cbItemAmt.Name = "cbItemAmt";
            this.cbItemAmt.Size = new System.Drawing.Size(145, 16);
            this.cbItemAmt.TabIndex = 48;
            this.cbItemAmt.Text = "小计           ";
            this.cbItemAmt.UseVisualStyleBackColor = true;
            // 
            // lblItemHeader
            // 
            this.lblItemHeader.AutoSize = true;
            this.lblItemHeader.Location = new System.Drawing.Point(35, 88);
            this.lblItemHeader.Name = "lblItemHeader";
            this.lblItemHeader.Size = new System.Drawing.Size(293, 12);
            this.lblItemHeader.TabIndex = 42;
            this.lblItemHeader.Text = " 项目                打印             宽度(字符)";
            // 
            // cbItemPrice
            // 
            this.cbItemPrice.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemPrice.Location = new System.Drawing.Point(40, 136);
            this.cbItemPrice.Name = "cbItemPrice";
            this.cbItemPrice.Size = new System.Drawing.Size(145, 16);
            this.cbItemPrice.TabIndex = 46;
            this.cbItemPrice.Text = "单价           ";
            this.cbItemPrice.UseVisualStyleBackColor = true;
            // 
            // cbItemName
            // 
            this.cbItemName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemName.Enabled = false;
            this.cbItemName.Location = new System.Drawing.Point(40, 110);
            this.cbItemName.Name = "cbItemName";
            this.cbItemName.Size = new System.Drawing.Size(145, 16);
            this.cbItemName.TabIndex = 41;
            this.cbItemName.Text = "品名/货号   ";
            this.cbItemName.UseVisualStyleBackColor = true;
            // 
            // cbItemNum
            // 
            this.cbItemNum.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbItemNum.Location = new System.Drawing.Point(40, 162);
            this.cbItemNum.Name = "cbItemNum";
            this.cbItemNum.Size = new System.Drawing.Size(145, 16);
            this.cbItemNum.TabIndex = 44;
            this.cbItemNum.Text = "数量           ";
            this.cbItemNum.UseVisualStyleBackColor = true;
            // 
            // txtMoreFoot5
            // 
            this.txtMoreFoot5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot5.Location = new System.Drawing.Point(114, 144);
            this.txtMoreFoot5.Name = "txtMoreFoot5";
            this.txtMoreFoot5.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot5.TabIndex = 162;
            // 
            // nudBillPrtNum
            // 
            this.nudBillPrtNum.Location = new System.Drawing.Point(183, 124);
            this.nudBillPrtNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBillPrtNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBillPrtNum.Name = "nudBillPrtNum";
            this.nudBillPrtNum.Size = new System.Drawing.Size(48, 21);
            this.nudBillPrtNum.TabIndex = 47;
            this.nudBillPrtNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chk_pos_prn_can_not
            // 
            this.chk_pos_prn_can_not.AutoSize = true;
            this.chk_pos_prn_can_not.Location = new System.Drawing.Point(39, 103);
            this.chk_pos_prn_can_not.Name = "chk_pos_prn_can_not";
            this.chk_pos_prn_can_not.Size = new System.Drawing.Size(132, 16);
            this.chk_pos_prn_can_not.TabIndex = 52;
            this.chk_pos_prn_can_not.Text = "整单取消不打印小票";
            this.chk_pos_prn_can_not.UseVisualStyleBackColor = true;
            // 
            // txtMoreFoot4
            // 
            this.txtMoreFoot4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot4.Location = new System.Drawing.Point(114, 117);
            this.txtMoreFoot4.Name = "txtMoreFoot4";
            this.txtMoreFoot4.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot4.TabIndex = 161;
            // 
            // chkIsPromotionFlag
            // 
            this.chkIsPromotionFlag.AutoSize = true;
            this.chkIsPromotionFlag.Location = new System.Drawing.Point(37, 162);
            this.chkIsPromotionFlag.Name = "chkIsPromotionFlag";
            this.chkIsPromotionFlag.Size = new System.Drawing.Size(174, 16);
            this.chkIsPromotionFlag.TabIndex = 145;
            this.chkIsPromotionFlag.Text = "促销让利商品打印作'*'标记";
            this.chkIsPromotionFlag.UseVisualStyleBackColor = true;
            // 
            // chkPrtSource
            // 
            this.chkPrtSource.AutoSize = true;
            this.chkPrtSource.Location = new System.Drawing.Point(229, 139);
            this.chkPrtSource.Name = "chkPrtSource";
            this.chkPrtSource.Size = new System.Drawing.Size(120, 16);
            this.chkPrtSource.TabIndex = 144;
            this.chkPrtSource.Text = "特价商品打印原价";
            this.chkPrtSource.UseVisualStyleBackColor = true;
            this.chkPrtSource.CheckedChanged += new System.EventHandler(this.chkPrtSource_CheckedChanged);
            // 
            // ckhPrtRowDicount
            // 
            this.ckhPrtRowDicount.AutoSize = true;
            this.ckhPrtRowDicount.Location = new System.Drawing.Point(37, 140);
            this.ckhPrtRowDicount.Name = "ckhPrtRowDicount";
            this.ckhPrtRowDicount.Size = new System.Drawing.Size(192, 16);
            this.ckhPrtRowDicount.TabIndex = 146;
            this.ckhPrtRowDicount.Text = "打印折扣率(打印原价必须选择)";
            this.ckhPrtRowDicount.UseVisualStyleBackColor = true;
            this.ckhPrtRowDicount.CheckedChanged += new System.EventHandler(this.ckhPrtRowDicount_CheckedChanged);
            // 
            // tpPrtFooter
            // 
            this.tpPrtFooter.BackColor = System.Drawing.Color.White;
            this.tpPrtFooter.Controls.Add(this.nudBankLast);
            this.tpPrtFooter.Controls.Add(this.cbxBankLast);
            this.tpPrtFooter.Controls.Add(this.cbxTmpCusAddr);
            this.tpPrtFooter.Controls.Add(this.cbxTmpCusName);
            this.tpPrtFooter.Controls.Add(this.cbxTmpCusMemo);
            this.tpPrtFooter.Controls.Add(this.label22);
            this.tpPrtFooter.Controls.Add(this.btnFootLogoPath);
            this.tpPrtFooter.Controls.Add(this.txtFootLogoPath);
            this.tpPrtFooter.Controls.Add(this.cbxIsPrnFootLogo);
            this.tpPrtFooter.Controls.Add(this.cBVipSavCount);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot6);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot5);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot4);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot3);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot2);
            this.tpPrtFooter.Controls.Add(this.txtMoreFoot1);
            this.tpPrtFooter.Controls.Add(this.cbbPrtEVMETOR);
            this.tpPrtFooter.Controls.Add(this.numEmptyline);
            this.tpPrtFooter.Controls.Add(this.label20);
            this.tpPrtFooter.Controls.Add(this.cbbPayOtherZh);
            this.tpPrtFooter.Controls.Add(this.chkPosPrintChg);
            this.tpPrtFooter.Controls.Add(this.chkPrtNoSpec);
            this.tpPrtFooter.Controls.Add(this.chkPrtAllAmt);
            this.tpPrtFooter.Controls.Add(this.chkIsPrtDis);
            this.tpPrtFooter.Controls.Add(this.chkPosPrtChange);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign6);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign5);
            this.tpPrtFooter.Controls.Add(this.label14);
            this.tpPrtFooter.Controls.Add(this.label15);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign4);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign3);
            this.tpPrtFooter.Controls.Add(this.label9);
            this.tpPrtFooter.Controls.Add(this.label11);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign2);
            this.tpPrtFooter.Controls.Add(this.cbbFootAlign1);
            this.tpPrtFooter.Controls.Add(this.label12);
            this.tpPrtFooter.Controls.Add(this.label13);
            this.tpPrtFooter.Location = new System.Drawing.Point(4, 26);
            this.tpPrtFooter.Name = "tpPrtFooter";
            this.tpPrtFooter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtFooter.Size = new System.Drawing.Size(583, 374);
            this.tpPrtFooter.TabIndex = 2;
            this.tpPrtFooter.Text = "小票票尾  ";
            // 
            // nudBankLast
            // 
            this.nudBankLast.Location = new System.Drawing.Point(360, 279);
            this.nudBankLast.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBankLast.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBankLast.Name = "nudBankLast";
            this.nudBankLast.Size = new System.Drawing.Size(39, 21);
            this.nudBankLast.TabIndex = 173;
            this.nudBankLast.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // cbxBankLast
            // 
            this.cbxBankLast.AutoSize = true;
            this.cbxBankLast.Location = new System.Drawing.Point(237, 283);
            this.cbxBankLast.Name = "cbxBankLast";
            this.cbxBankLast.Size = new System.Drawing.Size(120, 16);
            this.cbxBankLast.TabIndex = 172;
            this.cbxBankLast.Text = "打印银行卡后几位";
            this.cbxBankLast.UseVisualStyleBackColor = true;
            // 
            // cbxTmpCusAddr
            // 
            this.cbxTmpCusAddr.AutoSize = true;
            this.cbxTmpCusAddr.Location = new System.Drawing.Point(398, 258);
            this.cbxTmpCusAddr.Name = "cbxTmpCusAddr";
            this.cbxTmpCusAddr.Size = new System.Drawing.Size(120, 16);
            this.cbxTmpCusAddr.TabIndex = 171;
            this.cbxTmpCusAddr.Text = "打印临时客户地址";
            this.cbxTmpCusAddr.UseVisualStyleBackColor = true;
            // 
            // cbxTmpCusName
            // 
            this.cbxTmpCusName.AutoSize = true;
            this.cbxTmpCusName.Location = new System.Drawing.Point(398, 226);
            this.cbxTmpCusName.Name = "cbxTmpCusName";
            this.cbxTmpCusName.Size = new System.Drawing.Size(120, 28);
            this.cbxTmpCusName.TabIndex = 170;
            this.cbxTmpCusName.Text = "打印临时客户名称\r\n及电话及联系人";
            this.cbxTmpCusName.UseVisualStyleBackColor = true;
            // 
            // cbxTmpCusMemo
            // 
            this.cbxTmpCusMemo.AutoSize = true;
            this.cbxTmpCusMemo.Location = new System.Drawing.Point(399, 208);
            this.cbxTmpCusMemo.Name = "cbxTmpCusMemo";
            this.cbxTmpCusMemo.Size = new System.Drawing.Size(120, 16);
            this.cbxTmpCusMemo.TabIndex = 169;
            this.cbxTmpCusMemo.Text = "打印临时客户备注";
            this.cbxTmpCusMemo.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(60, 331);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 168;
            this.label22.Text = "图片LOGO路径";
            // 
            // btnFootLogoPath
            // 
            this.btnFootLogoPath.Location = new System.Drawing.Point(320, 326);
            this.btnFootLogoPath.Name = "btnFootLogoPath";
            this.btnFootLogoPath.Size = new System.Drawing.Size(57, 23);
            this.btnFootLogoPath.TabIndex = 167;
            this.btnFootLogoPath.Text = "选择(&B)";
            this.btnFootLogoPath.UseVisualStyleBackColor = true;
            this.btnFootLogoPath.Click += new System.EventHandler(this.btnFootLogoPath_Click);
            // 
            // txtFootLogoPath
            // 
            this.txtFootLogoPath.Location = new System.Drawing.Point(143, 328);
            this.txtFootLogoPath.MaxLength = 255;
            this.txtFootLogoPath.Name = "txtFootLogoPath";
            this.txtFootLogoPath.Size = new System.Drawing.Size(171, 21);
            this.txtFootLogoPath.TabIndex = 166;
            // 
            // cbxIsPrnFootLogo
            // 
            this.cbxIsPrnFootLogo.AutoSize = true;
            this.cbxIsPrnFootLogo.Location = new System.Drawing.Point(40, 306);
            this.cbxIsPrnFootLogo.Name = "cbxIsPrnFootLogo";
            this.cbxIsPrnFootLogo.Size = new System.Drawing.Size(504, 16);
            this.cbxIsPrnFootLogo.TabIndex = 165;
            this.cbxIsPrnFootLogo.Text = "票尾打印图片LOGO(仅限WINDOWS驱动打印,如需打印二维码请将二维码处理成图片后选择。)";
            this.cbxIsPrnFootLogo.UseVisualStyleBackColor = true;
            // 
            // txtMoreFoot3
            // 
            this.txtMoreFoot3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot3.Location = new System.Drawing.Point(114, 90);
            this.txtMoreFoot3.Name = "txtMoreFoot3";
            this.txtMoreFoot3.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot3.TabIndex = 160;
            // 
            // txtMoreFoot2
            // 
            this.txtMoreFoot2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot2.Location = new System.Drawing.Point(114, 63);
            this.txtMoreFoot2.Name = "txtMoreFoot2";
            this.txtMoreFoot2.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot2.TabIndex = 159;
            // 
            // txtMoreFoot1
            // 
            this.txtMoreFoot1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreFoot1.Location = new System.Drawing.Point(114, 36);
            this.txtMoreFoot1.Name = "txtMoreFoot1";
            this.txtMoreFoot1.Size = new System.Drawing.Size(362, 21);
            this.txtMoreFoot1.TabIndex = 158;
            // 
            // cbbPrtEVMETOR
            // 
            this.cbbPrtEVMETOR.AutoSize = true;
            this.cbbPrtEVMETOR.Location = new System.Drawing.Point(40, 254);
            this.cbbPrtEVMETOR.Name = "cbbPrtEVMETOR";
            this.cbbPrtEVMETOR.Size = new System.Drawing.Size(96, 16);
            this.cbbPrtEVMETOR.TabIndex = 157;
            this.cbbPrtEVMETOR.Text = "打印星海软件";
            this.cbbPrtEVMETOR.UseVisualStyleBackColor = true;
            // 
            // numEmptyline
            // 
            this.numEmptyline.Location = new System.Drawing.Point(125, 279);
            this.numEmptyline.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numEmptyline.Name = "numEmptyline";
            this.numEmptyline.Size = new System.Drawing.Size(39, 21);
            this.numEmptyline.TabIndex = 156;
            this.numEmptyline.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(38, 282);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 16);
            this.label20.TabIndex = 155;
            this.label20.Text = "票尾空白行数：";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbPayOtherZh
            // 
            this.cbbPayOtherZh.AutoSize = true;
            this.cbbPayOtherZh.Location = new System.Drawing.Point(141, 231);
            this.cbbPayOtherZh.Name = "cbbPayOtherZh";
            this.cbbPayOtherZh.Size = new System.Drawing.Size(252, 16);
            this.cbbPayOtherZh.TabIndex = 152;
            this.cbbPayOtherZh.Text = "其它付款方式结算时，打印找零折合人民币";
            this.cbbPayOtherZh.UseVisualStyleBackColor = true;
            // 
            // chkPosPrintChg
            // 
            this.chkPosPrintChg.AutoSize = true;
            this.chkPosPrintChg.Location = new System.Drawing.Point(281, 254);
            this.chkPosPrintChg.Name = "chkPosPrintChg";
            this.chkPosPrintChg.Size = new System.Drawing.Size(96, 16);
            this.chkPosPrintChg.TabIndex = 154;
            this.chkPosPrintChg.Text = "打印找零信息";
            this.chkPosPrintChg.UseVisualStyleBackColor = true;
            this.chkPosPrintChg.Visible = false;
            // 
            // chkPrtNoSpec
            // 
            this.chkPrtNoSpec.AutoSize = true;
            this.chkPrtNoSpec.Location = new System.Drawing.Point(39, 210);
            this.chkPrtNoSpec.Name = "chkPrtNoSpec";
            this.chkPrtNoSpec.Size = new System.Drawing.Size(96, 16);
            this.chkPrtNoSpec.TabIndex = 150;
            this.chkPrtNoSpec.Text = "打印原价总计";
            this.chkPrtNoSpec.UseVisualStyleBackColor = true;
            // 
            // chkPrtAllAmt
            // 
            this.chkPrtAllAmt.AutoSize = true;
            this.chkPrtAllAmt.Location = new System.Drawing.Point(255, 209);
            this.chkPrtAllAmt.Name = "chkPrtAllAmt";
            this.chkPrtAllAmt.Size = new System.Drawing.Size(138, 16);
            this.chkPrtAllAmt.TabIndex = 151;
            this.chkPrtAllAmt.Text = "打印总计(合计+折让)";
            this.chkPrtAllAmt.UseVisualStyleBackColor = true;
            this.chkPrtAllAmt.Visible = false;
            // 
            // chkIsPrtDis
            // 
            this.chkIsPrtDis.AutoSize = true;
            this.chkIsPrtDis.Location = new System.Drawing.Point(141, 210);
            this.chkIsPrtDis.Name = "chkIsPrtDis";
            this.chkIsPrtDis.Size = new System.Drawing.Size(96, 16);
            this.chkIsPrtDis.TabIndex = 149;
            this.chkIsPrtDis.Text = "打印优惠金额";
            this.chkIsPrtDis.UseVisualStyleBackColor = true;
            // 
            // chkPosPrtChange
            // 
            this.chkPosPrtChange.AutoSize = true;
            this.chkPosPrtChange.Location = new System.Drawing.Point(39, 232);
            this.chkPosPrtChange.Name = "chkPosPrtChange";
            this.chkPosPrtChange.Size = new System.Drawing.Size(96, 16);
            this.chkPosPrtChange.TabIndex = 153;
            this.chkPosPrtChange.Text = "打印抹零信息";
            this.chkPosPrtChange.UseVisualStyleBackColor = true;
            // 
            // cbbFootAlign6
            // 
            this.cbbFootAlign6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign6.FormattingEnabled = true;
            this.cbbFootAlign6.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign6.Location = new System.Drawing.Point(482, 172);
            this.cbbFootAlign6.Name = "cbbFootAlign6";
            this.cbbFootAlign6.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign6.TabIndex = 148;
            // 
            // cbbFootAlign5
            // 
            this.cbbFootAlign5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign5.FormattingEnabled = true;
            this.cbbFootAlign5.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign5.Location = new System.Drawing.Point(482, 145);
            this.cbbFootAlign5.Name = "cbbFootAlign5";
            this.cbbFootAlign5.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign5.TabIndex = 147;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(37, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 12);
            this.label14.TabIndex = 146;
            this.label14.Text = "票尾信息6：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(37, 148);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 145;
            this.label15.Text = "票尾信息5：";
            // 
            // cbbFootAlign4
            // 
            this.cbbFootAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign4.FormattingEnabled = true;
            this.cbbFootAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign4.Location = new System.Drawing.Point(482, 117);
            this.cbbFootAlign4.Name = "cbbFootAlign4";
            this.cbbFootAlign4.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign4.TabIndex = 144;
            // 
            // cbbFootAlign3
            // 
            this.cbbFootAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign3.FormattingEnabled = true;
            this.cbbFootAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign3.Location = new System.Drawing.Point(482, 90);
            this.cbbFootAlign3.Name = "cbbFootAlign3";
            this.cbbFootAlign3.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign3.TabIndex = 143;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(37, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 12);
            this.label9.TabIndex = 142;
            this.label9.Text = "票尾信息4：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(37, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 12);
            this.label11.TabIndex = 141;
            this.label11.Text = "票尾信息3：";
            // 
            // cbbFootAlign2
            // 
            this.cbbFootAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign2.FormattingEnabled = true;
            this.cbbFootAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign2.Location = new System.Drawing.Point(482, 63);
            this.cbbFootAlign2.Name = "cbbFootAlign2";
            this.cbbFootAlign2.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign2.TabIndex = 140;
            // 
            // cbbFootAlign1
            // 
            this.cbbFootAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFootAlign1.FormattingEnabled = true;
            this.cbbFootAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbFootAlign1.Location = new System.Drawing.Point(482, 36);
            this.cbbFootAlign1.Name = "cbbFootAlign1";
            this.cbbFootAlign1.Size = new System.Drawing.Size(72, 20);
            this.cbbFootAlign1.TabIndex = 139;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(37, 66);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 138;
            this.label12.Text = "票尾信息2：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(37, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 137;
            this.label13.Text = "票尾信息1：";
            // 
            // tpPrtOther
            // 
            this.tpPrtOther.BackColor = System.Drawing.Color.White;
            this.tpPrtOther.Controls.Add(this.nudJCprnNum);
            this.tpPrtOther.Controls.Add(this.label24);
            this.tpPrtOther.Controls.Add(this.nudSaveCardPrnNum);
            this.tpPrtOther.Controls.Add(this.label19);
            this.tpPrtOther.Controls.Add(this.cbxprint_savcount_detail);
            this.tpPrtOther.Controls.Add(this.cbxprint_savcount);
            this.tpPrtOther.Controls.Add(this.chk_pos_prn_can_not);
            this.tpPrtOther.Controls.Add(this.chk_prn_lq_sum);
            this.tpPrtOther.Controls.Add(this.chkIsPrtHangBill);
            this.tpPrtOther.Controls.Add(this.chkIsPrtAfterPay);
            this.tpPrtOther.Controls.Add(this.label16);
            this.tpPrtOther.Controls.Add(this.nudBillPrtNum);
            this.tpPrtOther.Location = new System.Drawing.Point(4, 26);
            this.tpPrtOther.Name = "tpPrtOther";
            this.tpPrtOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtOther.Size = new System.Drawing.Size(583, 374);
            this.tpPrtOther.TabIndex = 3;
            this.tpPrtOther.Text = "小票其它  ";
            // 
            // nudJCprnNum
            // 
            this.nudJCprnNum.Location = new System.Drawing.Point(183, 178);
            this.nudJCprnNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudJCprnNum.Name = "nudJCprnNum";
            this.nudJCprnNum.Size = new System.Drawing.Size(48, 21);
            this.nudJCprnNum.TabIndex = 60;
            this.nudJCprnNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudJCprnNum.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(38, 178);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(143, 12);
            this.label24.TabIndex = 59;
            this.label24.Text = "寄存/取货小票打印份数：";
            this.label24.Visible = false;
            // 
            // nudSaveCardPrnNum
            // 
            this.nudSaveCardPrnNum.Location = new System.Drawing.Point(183, 151);
            this.nudSaveCardPrnNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSaveCardPrnNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSaveCardPrnNum.Name = "nudSaveCardPrnNum";
            this.nudSaveCardPrnNum.Size = new System.Drawing.Size(48, 21);
            this.nudSaveCardPrnNum.TabIndex = 58;
            this.nudSaveCardPrnNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(37, 153);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(149, 12);
            this.label19.TabIndex = 57;
            this.label19.Text = "储值卡付款小票打印份数：";
            // 
            // cbxprint_savcount_detail
            // 
            this.cbxprint_savcount_detail.AutoSize = true;
            this.cbxprint_savcount_detail.Location = new System.Drawing.Point(324, 84);
            this.cbxprint_savcount_detail.Name = "cbxprint_savcount_detail";
            this.cbxprint_savcount_detail.Size = new System.Drawing.Size(168, 16);
            this.cbxprint_savcount_detail.TabIndex = 56;
            this.cbxprint_savcount_detail.Text = "只显示明细次数(储值项目)";
            this.cbxprint_savcount_detail.UseVisualStyleBackColor = true;
            this.cbxprint_savcount_detail.Visible = false;
            // 
            // cbxprint_savcount
            // 
            this.cbxprint_savcount.AutoSize = true;
            this.cbxprint_savcount.Location = new System.Drawing.Point(324, 59);
            this.cbxprint_savcount.Name = "cbxprint_savcount";
            this.cbxprint_savcount.Size = new System.Drawing.Size(180, 16);
            this.cbxprint_savcount.TabIndex = 55;
            this.cbxprint_savcount.Text = "打印储值卡项目项目剩余次数";
            this.cbxprint_savcount.UseVisualStyleBackColor = true;
            this.cbxprint_savcount.Visible = false;
            this.cbxprint_savcount.CheckedChanged += new System.EventHandler(this.cbxprint_savcount_CheckedChanged);
            // 
            // tpPrtView
            // 
            this.tpPrtView.BackColor = System.Drawing.Color.White;
            this.tpPrtView.Controls.Add(this.txtPrtView);
            this.tpPrtView.Location = new System.Drawing.Point(4, 26);
            this.tpPrtView.Name = "tpPrtView";
            this.tpPrtView.Padding = new System.Windows.Forms.Padding(60);
            this.tpPrtView.Size = new System.Drawing.Size(583, 374);
            this.tpPrtView.TabIndex = 5;
            this.tpPrtView.Text = "小票预览   ";
            // 
            // txtPrtView
            // 
            this.txtPrtView.BackColor = System.Drawing.Color.White;
            this.txtPrtView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrtView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPrtView.Location = new System.Drawing.Point(60, 60);
            this.txtPrtView.Multiline = true;
            this.txtPrtView.Name = "txtPrtView";
            this.txtPrtView.ReadOnly = true;
            this.txtPrtView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPrtView.Size = new System.Drawing.Size(463, 254);
            this.txtPrtView.TabIndex = 0;
            // 
            // cbPrtCnLine
            // 
            this.cbPrtCnLine.AutoSize = true;
            this.cbPrtCnLine.Location = new System.Drawing.Point(37, 92);
            this.cbPrtCnLine.Name = "cbPrtCnLine";
            this.cbPrtCnLine.Size = new System.Drawing.Size(312, 16);
            this.cbPrtCnLine.TabIndex = 147;
            this.cbPrtCnLine.Text = "货号和品名作为第一行，价格信息作为第二行打印输出";
            this.cbPrtCnLine.UseVisualStyleBackColor = true;
            // 
            // cbGifItem
            // 
            this.cbGifItem.AutoSize = true;
            this.cbGifItem.Location = new System.Drawing.Point(37, 118);
            this.cbGifItem.Name = "cbGifItem";
            this.cbGifItem.Size = new System.Drawing.Size(144, 16);
            this.cbGifItem.TabIndex = 148;
            this.cbGifItem.Text = "赠送商品打印(赠)标记";
            this.cbGifItem.UseVisualStyleBackColor = true;
            // 
            // numHeaderline
            // 
            this.numHeaderline.Location = new System.Drawing.Point(120, 29);
            this.numHeaderline.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numHeaderline.Name = "numHeaderline";
            this.numHeaderline.Size = new System.Drawing.Size(39, 21);
            this.numHeaderline.TabIndex = 102;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(35, 35);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(89, 12);
            this.label58.TabIndex = 101;
            this.label58.Text = "票头空白行数：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 167);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 100;
            this.label5.Text = "附加信息4：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 96;
            this.label4.Text = "附加信息2：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 95;
            this.label3.Text = "附加信息1：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 94;
            this.label2.Text = "小票标题 ：";
            // 
            // cbbTitleAlign1
            // 
            this.cbbTitleAlign1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign1.FormattingEnabled = true;
            this.cbbTitleAlign1.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign1.Location = new System.Drawing.Point(483, 83);
            this.cbbTitleAlign1.Name = "cbbTitleAlign1";
            this.cbbTitleAlign1.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign1.TabIndex = 98;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 99;
            this.label6.Text = "附加信息3：";
            // 
            // cbxTitleBigFont
            // 
            this.cbxTitleBigFont.AutoSize = true;
            this.cbxTitleBigFont.Location = new System.Drawing.Point(483, 58);
            this.cbxTitleBigFont.Name = "cbxTitleBigFont";
            this.cbxTitleBigFont.Size = new System.Drawing.Size(72, 16);
            this.cbxTitleBigFont.TabIndex = 97;
            this.cbxTitleBigFont.Text = "大号字体";
            this.cbxTitleBigFont.UseVisualStyleBackColor = true;
            // 
            // cbbTitleAlign2
            // 
            this.cbbTitleAlign2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign2.FormattingEnabled = true;
            this.cbbTitleAlign2.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign2.Location = new System.Drawing.Point(483, 110);
            this.cbbTitleAlign2.Name = "cbbTitleAlign2";
            this.cbbTitleAlign2.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign2.TabIndex = 103;
            // 
            // txtMoreTitle4
            // 
            this.txtMoreTitle4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreTitle4.Location = new System.Drawing.Point(114, 163);
            this.txtMoreTitle4.Name = "txtMoreTitle4";
            this.txtMoreTitle4.Size = new System.Drawing.Size(362, 21);
            this.txtMoreTitle4.TabIndex = 110;
            // 
            // txtMoreTitle3
            // 
            this.txtMoreTitle3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreTitle3.Location = new System.Drawing.Point(114, 136);
            this.txtMoreTitle3.Name = "txtMoreTitle3";
            this.txtMoreTitle3.Size = new System.Drawing.Size(362, 21);
            this.txtMoreTitle3.TabIndex = 109;
            // 
            // tpPrtHead
            // 
            this.tpPrtHead.BackColor = System.Drawing.Color.White;
            this.tpPrtHead.Controls.Add(this.lblMemo);
            this.tpPrtHead.Controls.Add(this.label21);
            this.tpPrtHead.Controls.Add(this.btnHeadLogoPath);
            this.tpPrtHead.Controls.Add(this.txtHeadLogoPath);
            this.tpPrtHead.Controls.Add(this.cbxIsPrnHeadLogo);
            this.tpPrtHead.Controls.Add(this.chkPrintRdm);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle4);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle3);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle2);
            this.tpPrtHead.Controls.Add(this.txtMoreTitle1);
            this.tpPrtHead.Controls.Add(this.txtTitle);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign4);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign3);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign2);
            this.tpPrtHead.Controls.Add(this.numHeaderline);
            this.tpPrtHead.Controls.Add(this.label58);
            this.tpPrtHead.Controls.Add(this.label5);
            this.tpPrtHead.Controls.Add(this.label6);
            this.tpPrtHead.Controls.Add(this.cbbTitleAlign1);
            this.tpPrtHead.Controls.Add(this.cbxTitleBigFont);
            this.tpPrtHead.Controls.Add(this.label4);
            this.tpPrtHead.Controls.Add(this.label3);
            this.tpPrtHead.Controls.Add(this.label2);
            this.tpPrtHead.Controls.Add(this.chkPosTimeSecond);
            this.tpPrtHead.Controls.Add(this.chkPosTime);
            this.tpPrtHead.Controls.Add(this.chkPosSheetNo);
            this.tpPrtHead.Controls.Add(this.chkPosOperName);
            this.tpPrtHead.Controls.Add(this.chkPosOperNo);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManName);
            this.tpPrtHead.Controls.Add(this.chkPosSaleManNo);
            this.tpPrtHead.Controls.Add(this.chkPosStoreName);
            this.tpPrtHead.Controls.Add(this.chkPosStoreNo);
            this.tpPrtHead.Controls.Add(this.chkPosBranchName);
            this.tpPrtHead.Controls.Add(this.chkPosBranchNo);
            this.tpPrtHead.Location = new System.Drawing.Point(4, 26);
            this.tpPrtHead.Name = "tpPrtHead";
            this.tpPrtHead.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtHead.Size = new System.Drawing.Size(583, 374);
            this.tpPrtHead.TabIndex = 2;
            this.tpPrtHead.Text = "小票票头  ";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.BackColor = System.Drawing.Color.Transparent;
            this.lblMemo.ForeColor = System.Drawing.Color.Red;
            this.lblMemo.Location = new System.Drawing.Point(61, 318);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(239, 12);
            this.lblMemo.TabIndex = 116;
            this.lblMemo.Text = "LOGO图片尺寸大小建议在160*80(宽*高)以内";
            this.lblMemo.UserProperty = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(58, 295);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 12);
            this.label21.TabIndex = 115;
            this.label21.Text = "图片LOGO路径";
            // 
            // btnHeadLogoPath
            // 
            this.btnHeadLogoPath.Location = new System.Drawing.Point(318, 290);
            this.btnHeadLogoPath.Name = "btnHeadLogoPath";
            this.btnHeadLogoPath.Size = new System.Drawing.Size(57, 23);
            this.btnHeadLogoPath.TabIndex = 114;
            this.btnHeadLogoPath.Text = "选择(&B)";
            this.btnHeadLogoPath.UseVisualStyleBackColor = true;
            this.btnHeadLogoPath.Click += new System.EventHandler(this.btnHeadLogoPath_Click);
            // 
            // txtHeadLogoPath
            // 
            this.txtHeadLogoPath.Location = new System.Drawing.Point(141, 292);
            this.txtHeadLogoPath.MaxLength = 255;
            this.txtHeadLogoPath.Name = "txtHeadLogoPath";
            this.txtHeadLogoPath.Size = new System.Drawing.Size(171, 21);
            this.txtHeadLogoPath.TabIndex = 113;
            // 
            // cbxIsPrnHeadLogo
            // 
            this.cbxIsPrnHeadLogo.AutoSize = true;
            this.cbxIsPrnHeadLogo.Location = new System.Drawing.Point(39, 270);
            this.cbxIsPrnHeadLogo.Name = "cbxIsPrnHeadLogo";
            this.cbxIsPrnHeadLogo.Size = new System.Drawing.Size(504, 16);
            this.cbxIsPrnHeadLogo.TabIndex = 112;
            this.cbxIsPrnHeadLogo.Text = "票头打印图片LOGO(仅限WINDOWS驱动打印,如需打印二维码请将二维码处理成图片后选择。)";
            this.cbxIsPrnHeadLogo.UseVisualStyleBackColor = true;
            // 
            // chkPrintRdm
            // 
            this.chkPrintRdm.AutoSize = true;
            this.chkPrintRdm.Location = new System.Drawing.Point(37, 341);
            this.chkPrintRdm.Name = "chkPrintRdm";
            this.chkPrintRdm.Size = new System.Drawing.Size(108, 16);
            this.chkPrintRdm.TabIndex = 111;
            this.chkPrintRdm.Text = "打印随机小票号";
            this.chkPrintRdm.UseVisualStyleBackColor = true;
            this.chkPrintRdm.Visible = false;
            this.chkPrintRdm.Click += new System.EventHandler(this.chk_Click);
            // 
            // txtMoreTitle2
            // 
            this.txtMoreTitle2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreTitle2.Location = new System.Drawing.Point(114, 109);
            this.txtMoreTitle2.Name = "txtMoreTitle2";
            this.txtMoreTitle2.Size = new System.Drawing.Size(362, 21);
            this.txtMoreTitle2.TabIndex = 108;
            // 
            // txtMoreTitle1
            // 
            this.txtMoreTitle1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMoreTitle1.Location = new System.Drawing.Point(114, 83);
            this.txtMoreTitle1.Name = "txtMoreTitle1";
            this.txtMoreTitle1.Size = new System.Drawing.Size(362, 21);
            this.txtMoreTitle1.TabIndex = 107;
            // 
            // txtTitle
            // 
            this.txtTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtTitle.Location = new System.Drawing.Point(114, 56);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(362, 21);
            this.txtTitle.TabIndex = 106;
            // 
            // cbbTitleAlign4
            // 
            this.cbbTitleAlign4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign4.FormattingEnabled = true;
            this.cbbTitleAlign4.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign4.Location = new System.Drawing.Point(483, 164);
            this.cbbTitleAlign4.Name = "cbbTitleAlign4";
            this.cbbTitleAlign4.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign4.TabIndex = 105;
            // 
            // cbbTitleAlign3
            // 
            this.cbbTitleAlign3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTitleAlign3.FormattingEnabled = true;
            this.cbbTitleAlign3.Items.AddRange(new object[] {
            "居左",
            "居中",
            "居右"});
            this.cbbTitleAlign3.Location = new System.Drawing.Point(483, 137);
            this.cbbTitleAlign3.Name = "cbbTitleAlign3";
            this.cbbTitleAlign3.Size = new System.Drawing.Size(72, 20);
            this.cbbTitleAlign3.TabIndex = 104;
            // 
            // chkPosTimeSecond
            // 
            this.chkPosTimeSecond.AutoSize = true;
            this.chkPosTimeSecond.Location = new System.Drawing.Point(255, 243);
            this.chkPosTimeSecond.Name = "chkPosTimeSecond";
            this.chkPosTimeSecond.Size = new System.Drawing.Size(204, 16);
            this.chkPosTimeSecond.TabIndex = 93;
            this.chkPosTimeSecond.Text = "打印时间精确到秒(时间必须选择)";
            this.chkPosTimeSecond.UseVisualStyleBackColor = true;
            this.chkPosTimeSecond.CheckedChanged += new System.EventHandler(this.chkPosTimeSecond_CheckedChanged);
            // 
            // chkPosTime
            // 
            this.chkPosTime.AutoSize = true;
            this.chkPosTime.Location = new System.Drawing.Point(146, 243);
            this.chkPosTime.Name = "chkPosTime";
            this.chkPosTime.Size = new System.Drawing.Size(72, 16);
            this.chkPosTime.TabIndex = 92;
            this.chkPosTime.Text = "打印时间";
            this.chkPosTime.UseVisualStyleBackColor = true;
            // 
            // chkPosSheetNo
            // 
            this.chkPosSheetNo.AutoSize = true;
            this.chkPosSheetNo.Location = new System.Drawing.Point(39, 243);
            this.chkPosSheetNo.Name = "chkPosSheetNo";
            this.chkPosSheetNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosSheetNo.TabIndex = 91;
            this.chkPosSheetNo.Text = "打印小票单号";
            this.chkPosSheetNo.UseVisualStyleBackColor = true;
            this.chkPosSheetNo.Click += new System.EventHandler(this.chk_Click);
            // 
            // chkPosOperName
            // 
            this.chkPosOperName.AutoSize = true;
            this.chkPosOperName.Location = new System.Drawing.Point(368, 221);
            this.chkPosOperName.Name = "chkPosOperName";
            this.chkPosOperName.Size = new System.Drawing.Size(108, 16);
            this.chkPosOperName.TabIndex = 90;
            this.chkPosOperName.Text = "打印收银员名称";
            this.chkPosOperName.UseVisualStyleBackColor = true;
            // 
            // chkPosOperNo
            // 
            this.chkPosOperNo.AutoSize = true;
            this.chkPosOperNo.Location = new System.Drawing.Point(255, 221);
            this.chkPosOperNo.Name = "chkPosOperNo";
            this.chkPosOperNo.Size = new System.Drawing.Size(108, 16);
            this.chkPosOperNo.TabIndex = 89;
            this.chkPosOperNo.Text = "打印收银员编码";
            this.chkPosOperNo.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManName
            // 
            this.chkPosSaleManName.AutoSize = true;
            this.chkPosSaleManName.Location = new System.Drawing.Point(146, 221);
            this.chkPosSaleManName.Name = "chkPosSaleManName";
            this.chkPosSaleManName.Size = new System.Drawing.Size(108, 16);
            this.chkPosSaleManName.TabIndex = 88;
            this.chkPosSaleManName.Text = "打印营业员名称";
            this.chkPosSaleManName.UseVisualStyleBackColor = true;
            // 
            // chkPosSaleManNo
            // 
            this.chkPosSaleManNo.AutoSize = true;
            this.chkPosSaleManNo.Location = new System.Drawing.Point(39, 221);
            this.chkPosSaleManNo.Name = "chkPosSaleManNo";
            this.chkPosSaleManNo.Size = new System.Drawing.Size(108, 16);
            this.chkPosSaleManNo.TabIndex = 87;
            this.chkPosSaleManNo.Text = "打印营业员编码";
            this.chkPosSaleManNo.UseVisualStyleBackColor = true;
            // 
            // chkPosStoreName
            // 
            this.chkPosStoreName.AutoSize = true;
            this.chkPosStoreName.Location = new System.Drawing.Point(368, 199);
            this.chkPosStoreName.Name = "chkPosStoreName";
            this.chkPosStoreName.Size = new System.Drawing.Size(96, 16);
            this.chkPosStoreName.TabIndex = 86;
            this.chkPosStoreName.Text = "打印仓库名称";
            this.chkPosStoreName.UseVisualStyleBackColor = true;
            // 
            // chkPosStoreNo
            // 
            this.chkPosStoreNo.AutoSize = true;
            this.chkPosStoreNo.Location = new System.Drawing.Point(255, 199);
            this.chkPosStoreNo.Name = "chkPosStoreNo";
            this.chkPosStoreNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosStoreNo.TabIndex = 85;
            this.chkPosStoreNo.Text = "打印仓库编码";
            this.chkPosStoreNo.UseVisualStyleBackColor = true;
            // 
            // chkPosBranchName
            // 
            this.chkPosBranchName.AutoSize = true;
            this.chkPosBranchName.Location = new System.Drawing.Point(146, 199);
            this.chkPosBranchName.Name = "chkPosBranchName";
            this.chkPosBranchName.Size = new System.Drawing.Size(96, 16);
            this.chkPosBranchName.TabIndex = 84;
            this.chkPosBranchName.Text = "打印分店名称";
            this.chkPosBranchName.UseVisualStyleBackColor = true;
            // 
            // chkPosBranchNo
            // 
            this.chkPosBranchNo.AutoSize = true;
            this.chkPosBranchNo.Location = new System.Drawing.Point(39, 199);
            this.chkPosBranchNo.Name = "chkPosBranchNo";
            this.chkPosBranchNo.Size = new System.Drawing.Size(96, 16);
            this.chkPosBranchNo.TabIndex = 83;
            this.chkPosBranchNo.Text = "打印分店编码";
            this.chkPosBranchNo.UseVisualStyleBackColor = true;
            // 
            // tcnMain
            // 
            this.tcnMain.Controls.Add(this.tpPrtHead);
            this.tcnMain.Controls.Add(this.tpPrtDetail);
            this.tcnMain.Controls.Add(this.tpPrtFooter);
            this.tcnMain.Controls.Add(this.tpPrtOther);
            this.tcnMain.Controls.Add(this.tpPrtFormat);
            this.tcnMain.Controls.Add(this.tpPrtView);
            this.tcnMain.Controls.Add(this.tpPosTemplatePrint);
            this.tcnMain.DisplayStyle = EVMETOR.Renbenor.ExControls.TabStyle.VisualStudio;
            this.tcnMain.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tcnMain.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tcnMain.DisplayStyleProvider.FocusTrack = false;
            this.tcnMain.DisplayStyleProvider.HotTrack = true;
            this.tcnMain.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tcnMain.DisplayStyleProvider.Opacity = 1F;
            this.tcnMain.DisplayStyleProvider.Overlap = 7;
            this.tcnMain.DisplayStyleProvider.Padding = new System.Drawing.Point(14, 1);
            this.tcnMain.DisplayStyleProvider.ShowTabCloser = false;
            this.tcnMain.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tcnMain.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tcnMain.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tcnMain.HotTrack = true;
            this.tcnMain.ItemSize = new System.Drawing.Size(72, 21);
            this.tcnMain.Location = new System.Drawing.Point(147, 11);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.tcnMain.Size = new System.Drawing.Size(591, 404);
            this.tcnMain.TabIndex = 9;
            // 
            // tpPrtDetail
            // 
            this.tpPrtDetail.BackColor = System.Drawing.Color.White;
            this.tpPrtDetail.Controls.Add(this.nudTotalDp);
            this.tpPrtDetail.Controls.Add(this.label18);
            this.tpPrtDetail.Controls.Add(this.nudPriceDp);
            this.tpPrtDetail.Controls.Add(this.label17);
            this.tpPrtDetail.Controls.Add(this.nudQtyDp);
            this.tpPrtDetail.Controls.Add(this.label10);
            this.tpPrtDetail.Controls.Add(this.ckhPrtMemo);
            this.tpPrtDetail.Controls.Add(this.label23);
            this.tpPrtDetail.Controls.Add(this.rbSubNO);
            this.tpPrtDetail.Controls.Add(this.rbSubName);
            this.tpPrtDetail.Controls.Add(this.rbNo);
            this.tpPrtDetail.Controls.Add(this.cbItemNo);
            this.tpPrtDetail.Controls.Add(this.rbFullNo);
            this.tpPrtDetail.Controls.Add(this.cbGifItem);
            this.tpPrtDetail.Controls.Add(this.cbPrtCnLine);
            this.tpPrtDetail.Controls.Add(this.chkIsPromotionFlag);
            this.tpPrtDetail.Controls.Add(this.chkPrtSource);
            this.tpPrtDetail.Controls.Add(this.ckhPrtRowDicount);
            this.tpPrtDetail.Location = new System.Drawing.Point(4, 26);
            this.tpPrtDetail.Name = "tpPrtDetail";
            this.tpPrtDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrtDetail.Size = new System.Drawing.Size(583, 374);
            this.tpPrtDetail.TabIndex = 3;
            this.tpPrtDetail.Text = "小票明细  ";
            // 
            // nudTotalDp
            // 
            this.nudTotalDp.Location = new System.Drawing.Point(120, 203);
            this.nudTotalDp.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudTotalDp.Name = "nudTotalDp";
            this.nudTotalDp.Size = new System.Drawing.Size(39, 21);
            this.nudTotalDp.TabIndex = 157;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(35, 209);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 12);
            this.label18.TabIndex = 156;
            this.label18.Text = "合计小数位数：";
            // 
            // nudPriceDp
            // 
            this.nudPriceDp.Location = new System.Drawing.Point(312, 180);
            this.nudPriceDp.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudPriceDp.Name = "nudPriceDp";
            this.nudPriceDp.Size = new System.Drawing.Size(39, 21);
            this.nudPriceDp.TabIndex = 155;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(227, 186);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 12);
            this.label17.TabIndex = 154;
            this.label17.Text = "单价小数位数：";
            // 
            // nudQtyDp
            // 
            this.nudQtyDp.Location = new System.Drawing.Point(120, 180);
            this.nudQtyDp.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudQtyDp.Name = "nudQtyDp";
            this.nudQtyDp.Size = new System.Drawing.Size(39, 21);
            this.nudQtyDp.TabIndex = 153;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(35, 186);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 152;
            this.label10.Text = "数量小数位数：";
            // 
            // ckhPrtMemo
            // 
            this.ckhPrtMemo.AutoSize = true;
            this.ckhPrtMemo.Location = new System.Drawing.Point(229, 161);
            this.ckhPrtMemo.Name = "ckhPrtMemo";
            this.ckhPrtMemo.Size = new System.Drawing.Size(96, 16);
            this.ckhPrtMemo.TabIndex = 151;
            this.ckhPrtMemo.Text = "是否打印备注";
            this.ckhPrtMemo.UseVisualStyleBackColor = true;
            this.ckhPrtMemo.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(35, 39);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(71, 12);
            this.label23.TabIndex = 150;
            this.label23.Text = "商品名称 ：";
            // 
            // rbSubNO
            // 
            this.rbSubNO.AutoSize = true;
            this.rbSubNO.Location = new System.Drawing.Point(247, 37);
            this.rbSubNO.Name = "rbSubNO";
            this.rbSubNO.Size = new System.Drawing.Size(131, 16);
            this.rbSubNO.TabIndex = 141;
            this.rbSubNO.Text = "打印商品简称和货号";
            this.rbSubNO.UseVisualStyleBackColor = true;
            // 
            // rbSubName
            // 
            this.rbSubName.AutoSize = true;
            this.rbSubName.Checked = true;
            this.rbSubName.Location = new System.Drawing.Point(112, 37);
            this.rbSubName.Name = "rbSubName";
            this.rbSubName.Size = new System.Drawing.Size(95, 16);
            this.rbSubName.TabIndex = 140;
            this.rbSubName.TabStop = true;
            this.rbSubName.Text = "打印商品简称";
            this.rbSubName.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Location = new System.Drawing.Point(112, 59);
            this.rbNo.Name = "rbNo";
            this.rbNo.Size = new System.Drawing.Size(71, 16);
            this.rbNo.TabIndex = 142;
            this.rbNo.Text = "打印货号";
            this.rbNo.UseVisualStyleBackColor = true;
            // 
            // cbItemNo
            // 
            this.cbItemNo.AutoSize = true;
            this.cbItemNo.Location = new System.Drawing.Point(229, 118);
            this.cbItemNo.Name = "cbItemNo";
            this.cbItemNo.Size = new System.Drawing.Size(132, 16);
            this.cbItemNo.TabIndex = 149;
            this.cbItemNo.Text = "货号使用自编码打印";
            this.cbItemNo.UseVisualStyleBackColor = true;
            // 
            // rbFullNo
            // 
            this.rbFullNo.AutoSize = true;
            this.rbFullNo.Location = new System.Drawing.Point(247, 59);
            this.rbFullNo.Name = "rbFullNo";
            this.rbFullNo.Size = new System.Drawing.Size(131, 16);
            this.rbFullNo.TabIndex = 143;
            this.rbFullNo.Text = "打印商品全称和货号";
            this.rbFullNo.UseVisualStyleBackColor = true;
            // 
            // tpPosTemplatePrint
            // 
            this.tpPosTemplatePrint.Controls.Add(this.btnViewPosTmplDoc);
            this.tpPosTemplatePrint.Controls.Add(this.label26);
            this.tpPosTemplatePrint.Controls.Add(this.label25);
            this.tpPosTemplatePrint.Controls.Add(this.nudTmplRowCount);
            this.tpPosTemplatePrint.Controls.Add(this.cbxEnablePOStmpPrint);
            this.tpPosTemplatePrint.Controls.Add(this.btnTestPosTemplate);
            this.tpPosTemplatePrint.Controls.Add(this.btnEnterPosTemplate);
            this.tpPosTemplatePrint.Location = new System.Drawing.Point(4, 26);
            this.tpPosTemplatePrint.Name = "tpPosTemplatePrint";
            this.tpPosTemplatePrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpPosTemplatePrint.Size = new System.Drawing.Size(583, 374);
            this.tpPosTemplatePrint.TabIndex = 6;
            this.tpPosTemplatePrint.Text = "收银小票模板打印";
            this.tpPosTemplatePrint.UseVisualStyleBackColor = true;
            // 
            // btnViewPosTmplDoc
            // 
            this.btnViewPosTmplDoc.ForeColor = System.Drawing.Color.Transparent;
            this.btnViewPosTmplDoc.Location = new System.Drawing.Point(174, 169);
            this.btnViewPosTmplDoc.Name = "btnViewPosTmplDoc";
            this.btnViewPosTmplDoc.Size = new System.Drawing.Size(98, 23);
            this.btnViewPosTmplDoc.TabIndex = 12;
            this.btnViewPosTmplDoc.Text = "查看说明文档";
            this.btnViewPosTmplDoc.UseVisualStyleBackColor = true;
            this.btnViewPosTmplDoc.Click += new System.EventHandler(this.btnViewPosTmplDoc_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(48, 42);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(353, 24);
            this.label26.TabIndex = 11;
            this.label26.Text = "说明：\r\n只能在联网情况下查看预览数据。且保证销售流水中有一条记录。\r\n";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(48, 136);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 12);
            this.label25.TabIndex = 10;
            this.label25.Text = "预览数据行数";
            // 
            // nudTmplRowCount
            // 
            this.nudTmplRowCount.Location = new System.Drawing.Point(205, 134);
            this.nudTmplRowCount.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudTmplRowCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTmplRowCount.Name = "nudTmplRowCount";
            this.nudTmplRowCount.Size = new System.Drawing.Size(55, 21);
            this.nudTmplRowCount.TabIndex = 9;
            this.nudTmplRowCount.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            // 
            // cbxEnablePOStmpPrint
            // 
            this.cbxEnablePOStmpPrint.AutoSize = true;
            this.cbxEnablePOStmpPrint.Location = new System.Drawing.Point(50, 105);
            this.cbxEnablePOStmpPrint.Name = "cbxEnablePOStmpPrint";
            this.cbxEnablePOStmpPrint.Size = new System.Drawing.Size(222, 16);
            this.cbxEnablePOStmpPrint.TabIndex = 8;
            this.cbxEnablePOStmpPrint.Text = "启用模板打印(仅限WINDOWS驱动打印)";
            this.cbxEnablePOStmpPrint.UseVisualStyleBackColor = true;
            // 
            // btnTestPosTemplate
            // 
            this.btnTestPosTemplate.ForeColor = System.Drawing.Color.Transparent;
            this.btnTestPosTemplate.Location = new System.Drawing.Point(459, 310);
            this.btnTestPosTemplate.Name = "btnTestPosTemplate";
            this.btnTestPosTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnTestPosTemplate.TabIndex = 7;
            this.btnTestPosTemplate.Text = "测试打印";
            this.btnTestPosTemplate.UseVisualStyleBackColor = true;
            this.btnTestPosTemplate.Click += new System.EventHandler(this.btnTestPosTemplate_Click);
            // 
            // btnEnterPosTemplate
            // 
            this.btnEnterPosTemplate.ForeColor = System.Drawing.Color.Transparent;
            this.btnEnterPosTemplate.Location = new System.Drawing.Point(50, 169);
            this.btnEnterPosTemplate.Name = "btnEnterPosTemplate";
            this.btnEnterPosTemplate.Size = new System.Drawing.Size(98, 23);
            this.btnEnterPosTemplate.TabIndex = 6;
            this.btnEnterPosTemplate.Text = "打开设计界面";
            this.btnEnterPosTemplate.UseVisualStyleBackColor = true;
            this.btnEnterPosTemplate.Click += new System.EventHandler(this.btnEnterPosTemplate_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(239, 12);
            this.labelEx1.TabIndex = 6;
            this.labelEx1.Text = "必须登记POS机号，收银小票设置才能生效！";
            this.labelEx1.UserProperty = "";
            // 
            // ofdHeadLogo
            // 
            this.ofdHeadLogo.FileName = "openFileDialog1";
            // 
            // FrmMivotorSettingForPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 521);
            this.Name = "FrmMivotorSettingForPrint";
            this.Text = "打印设置";
            this.Load += new System.EventHandler(this.FrmMivotorSettingForPrint_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tpPrtFormat.ResumeLayout(false);
            this.tpPrtFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBillPrtNum)).EndInit();
            this.tpPrtFooter.ResumeLayout(false);
            this.tpPrtFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBankLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyline)).EndInit();
            this.tpPrtOther.ResumeLayout(false);
            this.tpPrtOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJCprnNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSaveCardPrnNum)).EndInit();
            this.tpPrtView.ResumeLayout(false);
            this.tpPrtView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeaderline)).EndInit();
            this.tpPrtHead.ResumeLayout(false);
            this.tpPrtHead.PerformLayout();
            this.tcnMain.ResumeLayout(false);
            this.tpPrtDetail.ResumeLayout(false);
            this.tpPrtDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotalDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriceDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtyDp)).EndInit();
            this.tpPosTemplatePrint.ResumeLayout(false);
            this.tpPosTemplatePrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTmplRowCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tvMain;
        private EVMETOR.Renbenor.ExControls.TabControlNav tcnMain;
        private System.Windows.Forms.TabPage tpPrtHead;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreTitle4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreTitle3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreTitle2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreTitle1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtTitle;
        private System.Windows.Forms.ComboBox cbbTitleAlign4;
        private System.Windows.Forms.ComboBox cbbTitleAlign3;
        private System.Windows.Forms.ComboBox cbbTitleAlign2;
        private System.Windows.Forms.NumericUpDown numHeaderline;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbbTitleAlign1;
        private System.Windows.Forms.CheckBox cbxTitleBigFont;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkPosTimeSecond;
        private System.Windows.Forms.CheckBox chkPosTime;
        private System.Windows.Forms.CheckBox chkPosSheetNo;
        private System.Windows.Forms.CheckBox chkPosOperName;
        private System.Windows.Forms.CheckBox chkPosOperNo;
        private System.Windows.Forms.CheckBox chkPosSaleManName;
        private System.Windows.Forms.CheckBox chkPosSaleManNo;
        private System.Windows.Forms.CheckBox chkPosStoreName;
        private System.Windows.Forms.CheckBox chkPosStoreNo;
        private System.Windows.Forms.CheckBox chkPosBranchName;
        private System.Windows.Forms.CheckBox chkPosBranchNo;
        private System.Windows.Forms.TabPage tpPrtDetail;
        private System.Windows.Forms.CheckBox ckhPrtMemo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton rbSubNO;
        private System.Windows.Forms.RadioButton rbSubName;
        private System.Windows.Forms.RadioButton rbNo;
        private System.Windows.Forms.CheckBox cbItemNo;
        private System.Windows.Forms.RadioButton rbFullNo;
        private System.Windows.Forms.CheckBox cbGifItem;
        private System.Windows.Forms.CheckBox cbPrtCnLine;
        private System.Windows.Forms.CheckBox chkIsPromotionFlag;
        private System.Windows.Forms.CheckBox chkPrtSource;
        private System.Windows.Forms.CheckBox ckhPrtRowDicount;
        private System.Windows.Forms.TabPage tpPrtFooter;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cBVipSavCount;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot6;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMoreFoot1;
        private System.Windows.Forms.CheckBox cbbPrtEVMETOR;
        private System.Windows.Forms.NumericUpDown numEmptyline;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox cbbPayOtherZh;
        private System.Windows.Forms.CheckBox chkPosPrintChg;
        private System.Windows.Forms.CheckBox chkPrtNoSpec;
        private System.Windows.Forms.CheckBox chkPrtAllAmt;
        private System.Windows.Forms.CheckBox chkIsPrtDis;
        private System.Windows.Forms.CheckBox chkPosPrtChange;
        private System.Windows.Forms.ComboBox cbbFootAlign6;
        private System.Windows.Forms.ComboBox cbbFootAlign5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbbFootAlign4;
        private System.Windows.Forms.ComboBox cbbFootAlign3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbbFootAlign2;
        private System.Windows.Forms.ComboBox cbbFootAlign1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabPage tpPrtOther;
        private System.Windows.Forms.CheckBox chk_pos_prn_can_not;
        private System.Windows.Forms.CheckBox chk_prn_lq_sum;
        private System.Windows.Forms.CheckBox chkIsPrtHangBill;
        private System.Windows.Forms.CheckBox chkIsPrtAfterPay;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown nudBillPrtNum;
        private System.Windows.Forms.TabPage tpPrtFormat;
        private System.Windows.Forms.MaskedTextBox emPayTips;
        private System.Windows.Forms.CheckBox cbPayTips;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox emPayAmt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox emPayName;
        private System.Windows.Forms.MaskedTextBox emItemAmt;
        private System.Windows.Forms.CheckBox cbPayAmt;
        private System.Windows.Forms.MaskedTextBox emItemPrice;
        private System.Windows.Forms.CheckBox cbPayName;
        private System.Windows.Forms.MaskedTextBox emItemNum;
        private System.Windows.Forms.ComboBox combPrtWidth;
        private System.Windows.Forms.MaskedTextBox emItemName;
        private System.Windows.Forms.Label lblPrtWidth;
        private System.Windows.Forms.CheckBox cbItemAmt;
        private System.Windows.Forms.Label lblItemHeader;
        private System.Windows.Forms.CheckBox cbItemPrice;
        private System.Windows.Forms.CheckBox cbItemName;
        private System.Windows.Forms.CheckBox cbItemNum;
        private System.Windows.Forms.TabPage tpPrtView;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPrtView;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private System.Windows.Forms.CheckBox cbxprint_savcount_detail;
        private System.Windows.Forms.CheckBox cbxprint_savcount;
        private System.Windows.Forms.NumericUpDown nudTotalDp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown nudPriceDp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudQtyDp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudSaveCardPrnNum;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkPrintRdm;
        private System.Windows.Forms.CheckBox cbxIsPrnHeadLogo;
        private System.Windows.Forms.Button btnHeadLogoPath;
        private System.Windows.Forms.TextBox txtHeadLogoPath;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.OpenFileDialog ofdHeadLogo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnFootLogoPath;
        private System.Windows.Forms.TextBox txtFootLogoPath;
        private System.Windows.Forms.CheckBox cbxIsPrnFootLogo;
        private System.Windows.Forms.CheckBox cbxTmpCusMemo;
        private System.Windows.Forms.CheckBox cbxTmpCusAddr;
        private System.Windows.Forms.CheckBox cbxTmpCusName;
        private System.Windows.Forms.CheckBox cbxBankLast;
        private System.Windows.Forms.NumericUpDown nudBankLast;
        private System.Windows.Forms.NumericUpDown nudJCprnNum;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TabPage tpPosTemplatePrint;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown nudTmplRowCount;
        private System.Windows.Forms.CheckBox cbxEnablePOStmpPrint;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTestPosTemplate;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEnterPosTemplate;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnViewPosTmplDoc;
        private EVMETOR.Win.Controls.LabelEx lblMemo;
    }
}
