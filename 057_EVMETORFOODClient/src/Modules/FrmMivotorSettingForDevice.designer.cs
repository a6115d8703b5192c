namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : EVMETOR.FOOD.Client.FormBase.FrmSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.tvMain = new System.Windows.Forms.TreeView();
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpPcSet = new System.Windows.Forms.TabPage();
            this.gpPCSet = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.lstPCSet = new System.Windows.Forms.ListBox();
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbContWeighing = new System.Windows.Forms.CheckBox();
            this.cbbConfirmWgt = new System.Windows.Forms.CheckBox();
            this.chkDS982 = new System.Windows.Forms.CheckBox();
            this.cbbIsFreshWay = new System.Windows.Forms.CheckBox();
            this.cbbIsLeftBlank = new System.Windows.Forms.CheckBox();
            this.chkPCScale = new System.Windows.Forms.CheckBox();
            this.btnSetPCScale = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnMht = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tpPrinter = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.combPrintName = new System.Windows.Forms.ComboBox();
            this.btnPrinterAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrinterEdit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.combPrintPort = new System.Windows.Forms.ComboBox();
            this.btnPrintTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.chkHZ = new System.Windows.Forms.CheckBox();
            this.chkWinPriner = new System.Windows.Forms.CheckBox();
            this.combWinPriner = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxFontName = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkWinPrinerCashBox = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tpCashBox = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.combDrawerPort = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDrawerCommand = new System.Windows.Forms.TextBox();
            this.btnDefautCMD = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.cBxBoardCashBox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.combCashBox = new System.Windows.Forms.ComboBox();
            this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.tpDisplayer = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.combDisplayer = new System.Windows.Forms.ComboBox();
            this.btnDisplayerAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDisplayerEdit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.combCustPort = new System.Windows.Forms.ComboBox();
            this.btnDispTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.cbbDisplayer = new System.Windows.Forms.CheckBox();
            this.tpReader = new System.Windows.Forms.TabPage();
            this.label41 = new System.Windows.Forms.Label();
            this.combRWName = new System.Windows.Forms.ComboBox();
            this.btn_SetTBOX = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.combRWPort = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.combRWBaudRate = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ictype = new System.Windows.Forms.ComboBox();
            this.tpNewDouble = new System.Windows.Forms.TabPage();
            this.btnViceSetting = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tpDouble = new System.Windows.Forms.TabPage();
            this.groupBoxEx6 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.cbDouble = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbFullScreen = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbxDisplayItemPic = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbxUsePicBox = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.groupBoxEx1 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbRed = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbGreen = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbBlue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbColor = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.groupBoxEx2 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.cbWH = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbWidth = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbHeight = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.groupBoxEx3 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.dgv1 = new EVMETOR.ExControls.DataGridViewEx();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx4 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.groupBoxEx4 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.dgv2 = new EVMETOR.ExControls.DataGridViewEx();
            this.buttonEx8 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx7 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx5 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx6 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tpScale = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbScale = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbScalePort = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbScaledatabit = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbbScalebond = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbbScalestopbit = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbbScalebuf = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbbScalecheck = new System.Windows.Forms.ComboBox();
            this.cbbGetweight = new System.Windows.Forms.CheckBox();
            this.cbIsWeightUnitKg = new System.Windows.Forms.CheckBox();
            this.btnScaleTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDelWgt = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.btn_setting = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.tbxBaudrate = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBoxEx5 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.label30 = new System.Windows.Forms.Label();
            this.cmbDownType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.pnl_not3700panel1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.pnl_not3700panel2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.pnl_not3700panel3 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.buttonEx11 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonEx14 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx13 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx12 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx10 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.dataGridViewEx1 = new EVMETOR.ExControls.DataGridViewEx();
            this.tpLabelPrinter = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.cboLabelPrinterModel = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboLabelPrinterPort = new System.Windows.Forms.ComboBox();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.txtPrinterName = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtLabelPrintHeight = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtLabelPrintWidth = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtRowHeight = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtCodeHeight = new System.Windows.Forms.TextBox();
            this.tpUnionPay = new System.Windows.Forms.TabPage();
            this.chkEnableUP = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cboUnionPay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.pnlUnionPrint = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chkPrintUP = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.lblPrintNum = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.nudPrintNum = new EVMETOR.Renbenor.ExControls.NumericUpDownEx(this.components);
            this.flow_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpPcSet.SuspendLayout();
            this.gpPCSet.SuspendLayout();
            this.tpPrinter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tpCashBox.SuspendLayout();
            this.tpDisplayer.SuspendLayout();
            this.tpReader.SuspendLayout();
            this.tpNewDouble.SuspendLayout();
            this.tpDouble.SuspendLayout();
            this.groupBoxEx6.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.groupBoxEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.tpScale.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxEx5.SuspendLayout();
            this.pnl_not3700panel1.SuspendLayout();
            this.pnl_not3700panel2.SuspendLayout();
            this.pnl_not3700panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.tpLabelPrinter.SuspendLayout();
            this.tpUnionPay.SuspendLayout();
            this.pnlUnionPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintNum)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcnMain);
            this.pnlMain.Controls.Add(this.tvMain);
            this.pnlMain.Size = new System.Drawing.Size(757, 451);
            this.pnlFooter.Location = new System.Drawing.Point(0, 500);
            this.pnlFooter.Size = new System.Drawing.Size(757, 49);
            this.btnClose.Location = new System.Drawing.Point(669, 14);
            this.btnClose.Visible = true;
            this.pnlTitle.Size = new System.Drawing.Size(757, 49);
            this.btnSave.Location = new System.Drawing.Point(569, 14);
            this.btnDefault.Location = new System.Drawing.Point(469, 14);
            this.tcnMain.Location = new System.Drawing.Point(149, 9);
            this.tcnMain.Size = new System.Drawing.Size(600, 433);
            this.tcnMain.TabIndex = 4;
            // 
            // tpPcSet
            // 
            this.tcnMain.Controls.Add(this.tpPcSet);
            // 
            // lstPCSet
            // 
            this.gpPCSet.Controls.Add(this.lstPCSet);
            this.lstPCSet.Location = new System.Drawing.Point(10, 20);
            this.lstPCSet.Name = "lstPCSet";
            this.lstPCSet.Size = new System.Drawing.Size(200, 180);
            this.lstPCSet.SelectedIndexChanged += new System.EventHandler(this.lstPCSet_SelectedIndexChanged);
            // 
            // gpPCSet
            // 
            this.tpPcSet.Controls.Add(this.gpPCSet);
            this.gpPCSet.Location = new System.Drawing.Point(12, 14);
            this.gpPCSet.Name = "gpPCSet";
            this.gpPCSet.Size = new System.Drawing.Size(226, 215);
            this.gpPCSet.Text = "收银秤(一体机)类型";
            // 
            // labelEx14
            // 
            this.tpPcSet.Controls.Add(this.labelEx14);
            this.labelEx14.AutoSize = true;
            this.labelEx14.Location = new System.Drawing.Point(244, 17);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(340, 100);
            this.labelEx14.Text = "请参照硬件说明书对硬件进行设置。";
            this.labelEx14.AutoSize = false;
            // 
            // labelEx8
            // 
            this.tpPcSet.Controls.Add(this.labelEx8);
            this.labelEx8.AutoSize = true;
            this.labelEx8.Location = new System.Drawing.Point(12, 241);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(400, 12);
            this.labelEx8.Text = "选择本机的收银秤或一体机类型，打印机、客显、钱箱和电子秤随之设置。";
            // 
            // cbbContWeighing
            // 
            this.tpPcSet.Controls.Add(this.cbbContWeighing);
            this.cbbContWeighing.AutoSize = true;
            this.cbbContWeighing.Location = new System.Drawing.Point(12, 268);
            this.cbbContWeighing.Name = "cbbContWeighing";
            this.cbbContWeighing.Size = new System.Drawing.Size(70, 16);
            this.cbbContWeighing.Text = "连续称重";
            this.cbbContWeighing.UseVisualStyleBackColor = true;
            this.cbbContWeighing.CheckedChanged += new System.EventHandler(this.cbbContWeighing_CheckedChanged);
            // 
            // cbbConfirmWgt
            // 
            this.tpPcSet.Controls.Add(this.cbbConfirmWgt);
            this.cbbConfirmWgt.AutoSize = true;
            this.cbbConfirmWgt.Location = new System.Drawing.Point(88, 268);
            this.cbbConfirmWgt.Name = "cbbConfirmWgt";
            this.cbbConfirmWgt.Size = new System.Drawing.Size(106, 16);
            this.cbbConfirmWgt.Text = "重量稳定后确认";
            this.cbbConfirmWgt.UseVisualStyleBackColor = true;
            // 
            // chkDS982
            // 
            this.tpPcSet.Controls.Add(this.chkDS982);
            this.chkDS982.AutoSize = true;
            this.chkDS982.Location = new System.Drawing.Point(200, 268);
            this.chkDS982.Name = "chkDS982";
            this.chkDS982.Size = new System.Drawing.Size(76, 16);
            this.chkDS982.Text = "DS982取重";
            this.chkDS982.UseVisualStyleBackColor = true;
            // 
            // cbbIsFreshWay
            // 
            this.tpPcSet.Controls.Add(this.cbbIsFreshWay);
            this.cbbIsFreshWay.AutoSize = true;
            this.cbbIsFreshWay.Location = new System.Drawing.Point(282, 268);
            this.cbbIsFreshWay.Name = "cbbIsFreshWay";
            this.cbbIsFreshWay.Size = new System.Drawing.Size(94, 16);
            this.cbbIsFreshWay.Text = "生鲜称重方式";
            this.cbbIsFreshWay.UseVisualStyleBackColor = true;
            // 
            // cbbIsLeftBlank
            // 
            this.tpPcSet.Controls.Add(this.cbbIsLeftBlank);
            this.cbbIsLeftBlank.AutoSize = true;
            this.cbbIsLeftBlank.Location = new System.Drawing.Point(12, 298);
            this.cbbIsLeftBlank.Name = "cbbIsLeftBlank";
            this.cbbIsLeftBlank.Size = new System.Drawing.Size(94, 16);
            this.cbbIsLeftBlank.Text = "标签左边留空";
            this.cbbIsLeftBlank.UseVisualStyleBackColor = true;
            // 
            // chkPCScale
            // 
            this.tpPcSet.Controls.Add(this.chkPCScale);
            this.chkPCScale.AutoSize = true;
            this.chkPCScale.Location = new System.Drawing.Point(112, 298);
            this.chkPCScale.Name = "chkPCScale";
            this.chkPCScale.Size = new System.Drawing.Size(106, 16);
            this.chkPCScale.Text = "使用收银秤接口";
            this.chkPCScale.UseVisualStyleBackColor = true;
            this.chkPCScale.CheckedChanged += new System.EventHandler(this.chkPCScale_CheckedChanged);
            // 
            // btnSetPCScale
            // 
            this.tpPcSet.Controls.Add(this.btnSetPCScale);
            this.btnSetPCScale.Location = new System.Drawing.Point(224, 298);
            this.btnSetPCScale.Name = "btnSetPCScale";
            this.btnSetPCScale.Size = new System.Drawing.Size(76, 23);
            this.btnSetPCScale.Text = "收银秤设置";
            this.btnSetPCScale.UseVisualStyleBackColor = true;
            this.btnSetPCScale.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetPCScale.Click += new System.EventHandler(this.btnSetPCScale_Click);
            // 
            // btnMht
            // 
            this.tpPcSet.Controls.Add(this.btnMht);
            this.btnMht.Location = new System.Drawing.Point(306, 298);
            this.btnMht.Name = "btnMht";
            this.btnMht.Size = new System.Drawing.Size(75, 23);
            this.btnMht.Text = "说明文档";
            this.btnMht.UseVisualStyleBackColor = true;
            this.btnMht.ForeColor = System.Drawing.Color.Transparent;
            this.btnMht.Visible = false;
            this.btnMht.Click += new System.EventHandler(this.btnMht_Click);
            // 
            // labelEx9
            // 
            this.tpPcSet.Controls.Add(this.labelEx9);
            this.labelEx9.AutoSize = true;
            this.labelEx9.Location = new System.Drawing.Point(12, 333);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(220, 12);
            this.labelEx9.Text = "(打印机、客显和钱箱可在各自页面修改)";
            this.tpPcSet.BackColor = System.Drawing.Color.White;
            this.tpPcSet.Location = new System.Drawing.Point(4, 26);
            this.tpPcSet.Name = "tpPcSet";
            this.tpPcSet.Size = new System.Drawing.Size(592, 403);
            this.tpPcSet.Text = "收银秤类型";
            this.tpPcSet.UseVisualStyleBackColor = true;
            // 
            // tpPrinter
            // 
            this.tcnMain.Controls.Add(this.tpPrinter);
            // 
            // label18
            // 
            this.tpPrinter.Controls.Add(this.label18);
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 12);
            this.label18.Text = "打印机名称：";
            // 
            // combPrintName
            // 
            this.tpPrinter.Controls.Add(this.combPrintName);
            this.combPrintName.FormattingEnabled = true;
            this.combPrintName.Location = new System.Drawing.Point(94, 14);
            this.combPrintName.Name = "combPrintName";
            this.combPrintName.Size = new System.Drawing.Size(160, 21);
            // 
            // btnPrinterAdd
            // 
            this.tpPrinter.Controls.Add(this.btnPrinterAdd);
            this.btnPrinterAdd.Location = new System.Drawing.Point(260, 14);
            this.btnPrinterAdd.Name = "btnPrinterAdd";
            this.btnPrinterAdd.Size = new System.Drawing.Size(75, 23);
            this.btnPrinterAdd.Text = "新增";
            this.btnPrinterAdd.UseVisualStyleBackColor = true;
            this.btnPrinterAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrinterAdd.Click += new System.EventHandler(this.btnPrinterAdd_Click);
            // 
            // btnPrinterEdit
            // 
            this.tpPrinter.Controls.Add(this.btnPrinterEdit);
            this.btnPrinterEdit.Location = new System.Drawing.Point(341, 14);
            this.btnPrinterEdit.Name = "btnPrinterEdit";
            this.btnPrinterEdit.Size = new System.Drawing.Size(75, 23);
            this.btnPrinterEdit.Text = "修改";
            this.btnPrinterEdit.UseVisualStyleBackColor = true;
            this.btnPrinterEdit.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrinterEdit.Click += new System.EventHandler(this.btnPrinterEdit_Click);
            // 
            // label19
            // 
            this.tpPrinter.Controls.Add(this.label19);
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(64, 12);
            this.label19.Text = "打印端口：";
            // 
            // combPrintPort
            // 
            this.tpPrinter.Controls.Add(this.combPrintPort);
            this.combPrintPort.FormattingEnabled = true;
            this.combPrintPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4", "LPT1", "LPT2"});
            this.combPrintPort.Location = new System.Drawing.Point(82, 46);
            this.combPrintPort.Name = "combPrintPort";
            this.combPrintPort.Size = new System.Drawing.Size(121, 20);
            // 
            // btnPrintTest
            // 
            this.tpPrinter.Controls.Add(this.btnPrintTest);
            this.btnPrintTest.Location = new System.Drawing.Point(209, 46);
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Size = new System.Drawing.Size(75, 23);
            this.btnPrintTest.Text = "打印测试";
            this.btnPrintTest.UseVisualStyleBackColor = true;
            this.btnPrintTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // chkHZ
            // 
            this.tpPrinter.Controls.Add(this.chkHZ);
            this.chkHZ.AutoSize = true;
            this.chkHZ.Location = new System.Drawing.Point(12, 78);
            this.chkHZ.Name = "chkHZ";
            this.chkHZ.Size = new System.Drawing.Size(154, 16);
            this.chkHZ.Text = "汉字打印机(否则为英文)";
            this.chkHZ.UseVisualStyleBackColor = true;
            // 
            // chkWinPriner
            // 
            this.tpPrinter.Controls.Add(this.chkWinPriner);
            this.chkWinPriner.AutoSize = true;
            this.chkWinPriner.Location = new System.Drawing.Point(12, 108);
            this.chkWinPriner.Name = "chkWinPriner";
            this.chkWinPriner.Size = new System.Drawing.Size(160, 16);
            this.chkWinPriner.Text = "使用Windows驱动打印机：";
            this.chkWinPriner.UseVisualStyleBackColor = true;
            this.chkWinPriner.CheckedChanged += new System.EventHandler(this.chkWinPriner_CheckedChanged);
            // 
            // combWinPriner
            // 
            this.tpPrinter.Controls.Add(this.combWinPriner);
            this.combWinPriner.FormattingEnabled = true;
            this.combWinPriner.Location = new System.Drawing.Point(178, 108);
            this.combWinPriner.Name = "combWinPriner";
            this.combWinPriner.Size = new System.Drawing.Size(200, 21);
            // 
            // label14
            // 
            this.tpPrinter.Controls.Add(this.label14);
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 141);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 12);
            this.label14.Text = "打印字体：";
            // 
            // cbxFontName
            // 
            this.tpPrinter.Controls.Add(this.cbxFontName);
            this.cbxFontName.FormattingEnabled = true;
            this.cbxFontName.Items.AddRange(new object[] {"宋体", "黑体", "楷体", "仿宋"});
            this.cbxFontName.Location = new System.Drawing.Point(82, 138);
            this.cbxFontName.Name = "cbxFontName";
            this.cbxFontName.Size = new System.Drawing.Size(121, 20);
            // 
            // label21
            // 
            this.tpPrinter.Controls.Add(this.label21);
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(209, 141);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 12);
            this.label21.Text = "字体大小：";
            // 
            // numFontSize
            // 
            this.tpPrinter.Controls.Add(this.numFontSize);
            this.numFontSize.Location = new System.Drawing.Point(279, 138);
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(60, 21);
            this.numFontSize.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFontSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // chkWinPrinerCashBox
            // 
            this.tpPrinter.Controls.Add(this.chkWinPrinerCashBox);
            this.chkWinPrinerCashBox.AutoSize = true;
            this.chkWinPrinerCashBox.Location = new System.Drawing.Point(12, 168);
            this.chkWinPrinerCashBox.Name = "chkWinPrinerCashBox";
            this.chkWinPrinerCashBox.Size = new System.Drawing.Size(118, 16);
            this.chkWinPrinerCashBox.Text = "驱动打印机接钱箱";
            this.chkWinPrinerCashBox.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.tpPrinter.Controls.Add(this.label22);
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 201);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(280, 12);
            this.label22.Text = "注：托利多iSmart秤的打印机随秤设置，不可修改。";
            this.tpPrinter.BackColor = System.Drawing.Color.White;
            this.tpPrinter.Location = new System.Drawing.Point(4, 26);
            this.tpPrinter.Name = "tpPrinter";
            this.tpPrinter.Size = new System.Drawing.Size(592, 403);
            this.tpPrinter.Text = "小票打印机";
            this.tpPrinter.UseVisualStyleBackColor = true;
            // 
            // tpCashBox
            // 
            this.tcnMain.Controls.Add(this.tpCashBox);
            // 
            // label24
            // 
            this.tpCashBox.Controls.Add(this.label24);
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(64, 12);
            this.label24.Text = "钱箱端口：";
            // 
            // combDrawerPort
            // 
            this.tpCashBox.Controls.Add(this.combDrawerPort);
            this.combDrawerPort.FormattingEnabled = true;
            this.combDrawerPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4", "LPT1"});
            this.combDrawerPort.Location = new System.Drawing.Point(82, 14);
            this.combDrawerPort.Name = "combDrawerPort";
            this.combDrawerPort.Size = new System.Drawing.Size(121, 20);
            // 
            // label25
            // 
            this.tpCashBox.Controls.Add(this.label25);
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 47);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(76, 12);
            this.label25.Text = "开钱箱指令：";
            // 
            // txtDrawerCommand
            // 
            this.tpCashBox.Controls.Add(this.txtDrawerCommand);
            this.txtDrawerCommand.Location = new System.Drawing.Point(94, 44);
            this.txtDrawerCommand.Name = "txtDrawerCommand";
            this.txtDrawerCommand.Size = new System.Drawing.Size(200, 21);
            // 
            // btnDefautCMD
            // 
            this.tpCashBox.Controls.Add(this.btnDefautCMD);
            this.btnDefautCMD.Location = new System.Drawing.Point(300, 44);
            this.btnDefautCMD.Name = "btnDefautCMD";
            this.btnDefautCMD.Size = new System.Drawing.Size(75, 23);
            this.btnDefautCMD.Text = "恢复默认";
            this.btnDefautCMD.UseVisualStyleBackColor = true;
            this.btnDefautCMD.ForeColor = System.Drawing.Color.Transparent;
            this.btnDefautCMD.Click += new System.EventHandler(this.btnDefautCMD_Click);
            // 
            // cBxBoardCashBox
            // 
            this.tpCashBox.Controls.Add(this.cBxBoardCashBox);
            this.cBxBoardCashBox.AutoSize = true;
            this.cBxBoardCashBox.Location = new System.Drawing.Point(12, 76);
            this.cBxBoardCashBox.Name = "cBxBoardCashBox";
            this.cBxBoardCashBox.Size = new System.Drawing.Size(130, 16);
            this.cBxBoardCashBox.Text = "钱箱接在驱动板上：";
            this.cBxBoardCashBox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.tpCashBox.Controls.Add(this.label15);
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 109);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 12);
            this.label15.Text = "驱动板钱箱型号：";
            // 
            // combCashBox
            // 
            this.tpCashBox.Controls.Add(this.combCashBox);
            this.combCashBox.FormattingEnabled = true;
            this.combCashBox.Items.AddRange(new object[] {"NONE", "底板(国际)", "底板(内销)"});
            this.combCashBox.Location = new System.Drawing.Point(118, 106);
            this.combCashBox.Name = "combCashBox";
            this.combCashBox.Size = new System.Drawing.Size(121, 20);
            // 
            // btnTest
            // 
            this.tpCashBox.Controls.Add(this.btnTest);
            this.btnTest.Location = new System.Drawing.Point(12, 136);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.Text = "钱箱测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label26
            // 
            this.tpCashBox.Controls.Add(this.label26);
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 171);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(256, 12);
            this.label26.Text = "注：钱箱接在小票打印机上时，端口选择NONE。";
            this.tpCashBox.BackColor = System.Drawing.Color.White;
            this.tpCashBox.Location = new System.Drawing.Point(4, 26);
            this.tpCashBox.Name = "tpCashBox";
            this.tpCashBox.Size = new System.Drawing.Size(592, 403);
            this.tpCashBox.Text = "钱箱";
            this.tpCashBox.UseVisualStyleBackColor = true;
            // 
            // tpDisplayer
            // 
            this.tcnMain.Controls.Add(this.tpDisplayer);
            // 
            // label27
            // 
            this.tpDisplayer.Controls.Add(this.label27);
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 17);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 12);
            this.label27.Text = "客显型号：";
            // 
            // combDisplayer
            // 
            this.tpDisplayer.Controls.Add(this.combDisplayer);
            this.combDisplayer.FormattingEnabled = true;
            this.combDisplayer.Location = new System.Drawing.Point(82, 14);
            this.combDisplayer.Name = "combDisplayer";
            this.combDisplayer.Size = new System.Drawing.Size(160, 21);
            this.combDisplayer.SelectedIndexChanged += new System.EventHandler(this.combDisplayer_SelectedIndexChanged);
            // 
            // btnDisplayerAdd
            // 
            this.tpDisplayer.Controls.Add(this.btnDisplayerAdd);
            this.btnDisplayerAdd.Location = new System.Drawing.Point(248, 14);
            this.btnDisplayerAdd.Name = "btnDisplayerAdd";
            this.btnDisplayerAdd.Size = new System.Drawing.Size(75, 23);
            this.btnDisplayerAdd.Text = "新增";
            this.btnDisplayerAdd.UseVisualStyleBackColor = true;
            this.btnDisplayerAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnDisplayerAdd.Click += new System.EventHandler(this.btnDisplayerAdd_Click);
            // 
            // btnDisplayerEdit
            // 
            this.tpDisplayer.Controls.Add(this.btnDisplayerEdit);
            this.btnDisplayerEdit.Location = new System.Drawing.Point(329, 14);
            this.btnDisplayerEdit.Name = "btnDisplayerEdit";
            this.btnDisplayerEdit.Size = new System.Drawing.Size(75, 23);
            this.btnDisplayerEdit.Text = "修改";
            this.btnDisplayerEdit.UseVisualStyleBackColor = true;
            this.btnDisplayerEdit.ForeColor = System.Drawing.Color.Transparent;
            this.btnDisplayerEdit.Click += new System.EventHandler(this.btnDisplayerEdit_Click);
            // 
            // label28
            // 
            this.tpDisplayer.Controls.Add(this.label28);
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(12, 49);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(64, 12);
            this.label28.Text = "客显端口：";
            // 
            // combCustPort
            // 
            this.tpDisplayer.Controls.Add(this.combCustPort);
            this.combCustPort.FormattingEnabled = true;
            this.combCustPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4"});
            this.combCustPort.Location = new System.Drawing.Point(82, 46);
            this.combCustPort.Name = "combCustPort";
            this.combCustPort.Size = new System.Drawing.Size(121, 20);
            // 
            // btnDispTest
            // 
            this.tpDisplayer.Controls.Add(this.btnDispTest);
            this.btnDispTest.Location = new System.Drawing.Point(209, 46);
            this.btnDispTest.Name = "btnDispTest";
            this.btnDispTest.Size = new System.Drawing.Size(75, 23);
            this.btnDispTest.Text = "显示测试";
            this.btnDispTest.UseVisualStyleBackColor = true;
            this.btnDispTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnDispTest.Click += new System.EventHandler(this.btnDispTest_Click);
            // 
            // cbbDisplayer
            // 
            this.tpDisplayer.Controls.Add(this.cbbDisplayer);
            this.cbbDisplayer.AutoSize = true;
            this.cbbDisplayer.Location = new System.Drawing.Point(12, 78);
            this.cbbDisplayer.Name = "cbbDisplayer";
            this.cbbDisplayer.Size = new System.Drawing.Size(70, 16);
            this.cbbDisplayer.Text = "单行客显";
            this.cbbDisplayer.UseVisualStyleBackColor = true;
            this.tpDisplayer.BackColor = System.Drawing.Color.White;
            this.tpDisplayer.Location = new System.Drawing.Point(4, 26);
            this.tpDisplayer.Name = "tpDisplayer";
            this.tpDisplayer.Size = new System.Drawing.Size(592, 403);
            this.tpDisplayer.Text = "客显";
            this.tpDisplayer.UseVisualStyleBackColor = true;
            // 
            // tpReader
            // 
            this.tcnMain.Controls.Add(this.tpReader);
            // 
            // label41
            // 
            this.tpReader.Controls.Add(this.label41);
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 17);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(52, 12);
            this.label41.Text = "读卡器：";
            // 
            // combRWName
            // 
            this.tpReader.Controls.Add(this.combRWName);
            this.combRWName.FormattingEnabled = true;
            this.combRWName.Items.AddRange(new object[] {"NONE", "德卡读卡器", "接触式IC卡读卡器", "天创射频读卡器", "USB读卡器", "HNT300"});
            this.combRWName.Location = new System.Drawing.Point(70, 14);
            this.combRWName.Name = "combRWName";
            this.combRWName.Size = new System.Drawing.Size(160, 21);
            this.combRWName.SelectedIndexChanged += new System.EventHandler(this.combRWName_SelectedIndexChanged);
            // 
            // btn_SetTBOX
            // 
            this.tpReader.Controls.Add(this.btn_SetTBOX);
            this.btn_SetTBOX.Location = new System.Drawing.Point(236, 14);
            this.btn_SetTBOX.Name = "btn_SetTBOX";
            this.btn_SetTBOX.Size = new System.Drawing.Size(75, 23);
            this.btn_SetTBOX.Text = "TBOX设置";
            this.btn_SetTBOX.UseVisualStyleBackColor = true;
            this.btn_SetTBOX.Click += new System.EventHandler(this.btn_SetTBOX_Click);
            // 
            // label42
            // 
            this.tpReader.Controls.Add(this.label42);
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 49);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(40, 12);
            this.label42.Text = "端口：";
            // 
            // combRWPort
            // 
            this.tpReader.Controls.Add(this.combRWPort);
            this.combRWPort.FormattingEnabled = true;
            this.combRWPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4"});
            this.combRWPort.Location = new System.Drawing.Point(58, 46);
            this.combRWPort.Name = "combRWPort";
            this.combRWPort.Size = new System.Drawing.Size(121, 20);
            // 
            // label43
            // 
            this.tpReader.Controls.Add(this.label43);
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 79);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(52, 12);
            this.label43.Text = "波特率：";
            // 
            // combRWBaudRate
            // 
            this.tpReader.Controls.Add(this.combRWBaudRate);
            this.combRWBaudRate.FormattingEnabled = true;
            this.combRWBaudRate.Items.AddRange(new object[] {"2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            this.combRWBaudRate.Location = new System.Drawing.Point(70, 76);
            this.combRWBaudRate.Name = "combRWBaudRate";
            this.combRWBaudRate.Size = new System.Drawing.Size(121, 20);
            // 
            // label13
            // 
            this.tpReader.Controls.Add(this.label13);
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 12);
            this.label13.Text = "卡类型：";
            // 
            // ictype
            // 
            this.tpReader.Controls.Add(this.ictype);
            this.ictype.FormattingEnabled = true;
            this.ictype.Location = new System.Drawing.Point(70, 106);
            this.ictype.Name = "ictype";
            this.ictype.Size = new System.Drawing.Size(121, 20);
            this.tpReader.BackColor = System.Drawing.Color.White;
            this.tpReader.Location = new System.Drawing.Point(4, 26);
            this.tpReader.Name = "tpReader";
            this.tpReader.Size = new System.Drawing.Size(592, 403);
            this.tpReader.Text = "IC卡读卡器";
            this.tpReader.UseVisualStyleBackColor = true;
            // 
            // tpNewDouble
            // 
            this.tcnMain.Controls.Add(this.tpNewDouble);
            // 
            // btnViceSetting
            // 
            this.tpNewDouble.Controls.Add(this.btnViceSetting);
            this.btnViceSetting.Location = new System.Drawing.Point(12, 14);
            this.btnViceSetting.Name = "btnViceSetting";
            this.btnViceSetting.Size = new System.Drawing.Size(75, 23);
            this.btnViceSetting.Text = "副屏设置";
            this.btnViceSetting.UseVisualStyleBackColor = true;
            this.btnViceSetting.ForeColor = System.Drawing.Color.Transparent;
            this.btnViceSetting.Click += new System.EventHandler(this.btnViceSetting_Click);
            this.tpNewDouble.BackColor = System.Drawing.Color.White;
            this.tpNewDouble.Location = new System.Drawing.Point(4, 26);
            this.tpNewDouble.Name = "tpNewDouble";
            this.tpNewDouble.Size = new System.Drawing.Size(592, 403);
            this.tpNewDouble.Text = "双屏";
            this.tpNewDouble.UseVisualStyleBackColor = true;
            // 
            // tpDouble
            // 
            this.tcnMain.Controls.Add(this.tpDouble);
            // 
            // cbDouble
            // 
            this.groupBoxEx6.Controls.Add(this.cbDouble);
            this.cbDouble.AutoSize = true;
            this.cbDouble.Location = new System.Drawing.Point(10, 20);
            this.cbDouble.Name = "cbDouble";
            this.cbDouble.Size = new System.Drawing.Size(70, 16);
            this.cbDouble.Text = "启用双屏";
            // 
            // cbFullScreen
            // 
            this.groupBoxEx6.Controls.Add(this.cbFullScreen);
            this.cbFullScreen.AutoSize = true;
            this.cbFullScreen.Location = new System.Drawing.Point(86, 20);
            this.cbFullScreen.Name = "cbFullScreen";
            this.cbFullScreen.Size = new System.Drawing.Size(70, 16);
            this.cbFullScreen.Text = "全屏显示";
            // 
            // cbxDisplayItemPic
            // 
            this.groupBoxEx6.Controls.Add(this.cbxDisplayItemPic);
            this.cbxDisplayItemPic.AutoSize = true;
            this.cbxDisplayItemPic.Location = new System.Drawing.Point(162, 20);
            this.cbxDisplayItemPic.Name = "cbxDisplayItemPic";
            this.cbxDisplayItemPic.Size = new System.Drawing.Size(94, 16);
            this.cbxDisplayItemPic.Text = "显示商品图片";
            // 
            // cbxUsePicBox
            // 
            this.groupBoxEx6.Controls.Add(this.cbxUsePicBox);
            this.cbxUsePicBox.AutoSize = true;
            this.cbxUsePicBox.Location = new System.Drawing.Point(262, 20);
            this.cbxUsePicBox.Name = "cbxUsePicBox";
            this.cbxUsePicBox.Size = new System.Drawing.Size(82, 16);
            this.cbxUsePicBox.Text = "使用图片框";
            // 
            // labelEx15
            // 
            this.groupBoxEx6.Controls.Add(this.labelEx15);
            this.labelEx15.AutoSize = true;
            this.labelEx15.Location = new System.Drawing.Point(10, 53);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(148, 12);
            this.labelEx15.Text = "(商品图片放在程序目录下)";
            // 
            // groupBoxEx6
            // 
            this.tpDouble.Controls.Add(this.groupBoxEx6);
            this.groupBoxEx6.Location = new System.Drawing.Point(12, 14);
            this.groupBoxEx6.Name = "groupBoxEx6";
            this.groupBoxEx6.Size = new System.Drawing.Size(360, 86);
            this.groupBoxEx6.Text = "显示";
            // 
            // labelEx1
            // 
            this.groupBoxEx1.Controls.Add(this.labelEx1);
            this.labelEx1.AutoSize = true;
            this.labelEx1.Location = new System.Drawing.Point(10, 23);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(28, 12);
            this.labelEx1.Text = "红：";
            // 
            // tbRed
            // 
            this.groupBoxEx1.Controls.Add(this.tbRed);
            this.tbRed.Location = new System.Drawing.Point(44, 20);
            this.tbRed.Name = "tbRed";
            this.tbRed.Size = new System.Drawing.Size(40, 21);
            this.tbRed.Leave += new System.EventHandler(this.tbRed_Leave);
            // 
            // labelEx2
            // 
            this.groupBoxEx1.Controls.Add(this.labelEx2);
            this.labelEx2.AutoSize = true;
            this.labelEx2.Location = new System.Drawing.Point(90, 23);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(28, 12);
            this.labelEx2.Text = "绿：";
            // 
            // tbGreen
            // 
            this.groupBoxEx1.Controls.Add(this.tbGreen);
            this.tbGreen.Location = new System.Drawing.Point(124, 20);
            this.tbGreen.Name = "tbGreen";
            this.tbGreen.Size = new System.Drawing.Size(40, 21);
            this.tbGreen.Leave += new System.EventHandler(this.tbGreen_Leave);
            // 
            // labelEx3
            // 
            this.groupBoxEx1.Controls.Add(this.labelEx3);
            this.labelEx3.AutoSize = true;
            this.labelEx3.Location = new System.Drawing.Point(170, 23);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(28, 12);
            this.labelEx3.Text = "蓝：";
            // 
            // tbBlue
            // 
            this.groupBoxEx1.Controls.Add(this.tbBlue);
            this.tbBlue.Location = new System.Drawing.Point(204, 20);
            this.tbBlue.Name = "tbBlue";
            this.tbBlue.Size = new System.Drawing.Size(40, 21);
            this.tbBlue.Leave += new System.EventHandler(this.tbBlue_Leave);
            // 
            // lbColor
            // 
            this.groupBoxEx1.Controls.Add(this.lbColor);
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(250, 23);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(40, 21);
            this.lbColor.Text = "      ";
            this.lbColor.AutoSize = false;
            this.lbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // labelEx6
            // 
            this.groupBoxEx1.Controls.Add(this.labelEx6);
            this.labelEx6.AutoSize = true;
            this.labelEx6.Location = new System.Drawing.Point(296, 23);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(46, 12);
            this.labelEx6.Text = "(0-255)";
            // 
            // groupBoxEx1
            // 
            this.tpDouble.Controls.Add(this.groupBoxEx1);
            this.groupBoxEx1.Location = new System.Drawing.Point(12, 109);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(358, 56);
            this.groupBoxEx1.Text = "背景颜色";
            // 
            // cbWH
            // 
            this.groupBoxEx2.Controls.Add(this.cbWH);
            this.cbWH.AutoSize = true;
            this.cbWH.Location = new System.Drawing.Point(10, 20);
            this.cbWH.Name = "cbWH";
            this.cbWH.Size = new System.Drawing.Size(82, 16);
            this.cbWH.Text = "自定义大小";
            this.cbWH.CheckedChanged += new System.EventHandler(this.cbWH_CheckedChanged);
            // 
            // labelEx4
            // 
            this.groupBoxEx2.Controls.Add(this.labelEx4);
            this.labelEx4.AutoSize = true;
            this.labelEx4.Location = new System.Drawing.Point(98, 23);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(28, 12);
            this.labelEx4.Text = "宽：";
            // 
            // tbWidth
            // 
            this.groupBoxEx2.Controls.Add(this.tbWidth);
            this.tbWidth.Location = new System.Drawing.Point(132, 20);
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.Size = new System.Drawing.Size(45, 21);
            this.tbWidth.Enabled = false;
            // 
            // labelEx5
            // 
            this.groupBoxEx2.Controls.Add(this.labelEx5);
            this.labelEx5.AutoSize = true;
            this.labelEx5.Location = new System.Drawing.Point(183, 23);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(28, 12);
            this.labelEx5.Text = "高：";
            // 
            // tbHeight
            // 
            this.groupBoxEx2.Controls.Add(this.tbHeight);
            this.tbHeight.Location = new System.Drawing.Point(217, 20);
            this.tbHeight.Name = "tbHeight";
            this.tbHeight.Size = new System.Drawing.Size(45, 21);
            this.tbHeight.Enabled = false;
            // 
            // labelEx7
            // 
            this.groupBoxEx2.Controls.Add(this.labelEx7);
            this.labelEx7.AutoSize = true;
            this.labelEx7.Location = new System.Drawing.Point(268, 23);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(28, 12);
            this.labelEx7.Text = "像素";
            // 
            // groupBoxEx2
            // 
            this.tpDouble.Controls.Add(this.groupBoxEx2);
            this.groupBoxEx2.Location = new System.Drawing.Point(376, 109);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(312, 56);
            this.groupBoxEx2.Text = "窗口大小";
            // 
            // dgv1
            // 
            this.groupBoxEx3.Controls.Add(this.dgv1);
            this.dgv1.Location = new System.Drawing.Point(10, 20);
            this.dgv1.Name = "dgv1";
            this.dgv1.Size = new System.Drawing.Size(260, 140);
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.flow_id, this.filename });
            // 
            // buttonEx1
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx1);
            this.buttonEx1.Location = new System.Drawing.Point(10, 169);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 23);
            this.buttonEx1.Text = "添加";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // buttonEx2
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx2);
            this.buttonEx2.Location = new System.Drawing.Point(91, 169);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(55, 21);
            this.buttonEx2.Text = "删除";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx4
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx4);
            this.buttonEx4.Location = new System.Drawing.Point(152, 169);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(55, 21);
            this.buttonEx4.Text = "上移";
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // buttonEx3
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx3);
            this.buttonEx3.Location = new System.Drawing.Point(213, 169);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(55, 21);
            this.buttonEx3.Text = "下移";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // groupBoxEx3
            // 
            this.tpDouble.Controls.Add(this.groupBoxEx3);
            this.groupBoxEx3.Location = new System.Drawing.Point(12, 174);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(286, 207);
            this.groupBoxEx3.Text = "播放列表";
            // 
            // dgv2
            // 
            this.groupBoxEx4.Controls.Add(this.dgv2);
            this.dgv2.Location = new System.Drawing.Point(10, 20);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(260, 140);
            this.dgv2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.flow_no, this.filepath });
            // 
            // buttonEx8
            // 
            this.groupBoxEx4.Controls.Add(this.buttonEx8);
            this.buttonEx8.Location = new System.Drawing.Point(10, 169);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(75, 23);
            this.buttonEx8.Text = "添加";
            this.buttonEx8.UseVisualStyleBackColor = true;
            this.buttonEx8.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx8.Click += new System.EventHandler(this.buttonEx8_Click);
            // 
            // buttonEx7
            // 
            this.groupBoxEx4.Controls.Add(this.buttonEx7);
            this.buttonEx7.Location = new System.Drawing.Point(91, 169);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(55, 21);
            this.buttonEx7.Text = "删除";
            this.buttonEx7.UseVisualStyleBackColor = true;
            this.buttonEx7.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx7.Click += new System.EventHandler(this.buttonEx7_Click);
            // 
            // buttonEx5
            // 
            this.groupBoxEx4.Controls.Add(this.buttonEx5);
            this.buttonEx5.Location = new System.Drawing.Point(152, 169);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(55, 21);
            this.buttonEx5.Text = "上移";
            this.buttonEx5.UseVisualStyleBackColor = true;
            this.buttonEx5.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
            // 
            // buttonEx6
            // 
            this.groupBoxEx4.Controls.Add(this.buttonEx6);
            this.buttonEx6.Location = new System.Drawing.Point(213, 169);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(55, 21);
            this.buttonEx6.Text = "下移";
            this.buttonEx6.UseVisualStyleBackColor = true;
            this.buttonEx6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx6.Click += new System.EventHandler(this.buttonEx6_Click);
            // 
            // groupBoxEx4
            // 
            this.tpDouble.Controls.Add(this.groupBoxEx4);
            this.groupBoxEx4.Location = new System.Drawing.Point(304, 174);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(286, 207);
            this.groupBoxEx4.Text = "广告内容";
            this.tpDouble.BackColor = System.Drawing.Color.White;
            this.tpDouble.Location = new System.Drawing.Point(4, 26);
            this.tpDouble.Name = "tpDouble";
            this.tpDouble.Size = new System.Drawing.Size(592, 403);
            this.tpDouble.Text = "双屏";
            this.tpDouble.UseVisualStyleBackColor = true;
            // 
            // tpScale
            // 
            this.tcnMain.Controls.Add(this.tpScale);
            // 
            // label1
            // 
            this.tpScale.Controls.Add(this.label1);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 12);
            this.label1.Text = "电子秤型号：";
            // 
            // cbbScale
            // 
            this.tpScale.Controls.Add(this.cbbScale);
            this.cbbScale.FormattingEnabled = true;
            this.cbbScale.Location = new System.Drawing.Point(94, 14);
            this.cbbScale.Name = "cbbScale";
            this.cbbScale.Size = new System.Drawing.Size(200, 21);
            this.cbbScale.SelectedIndexChanged += new System.EventHandler(this.cbbScale_SelectedIndexChanged);
            // 
            // label2
            // 
            this.tpScale.Controls.Add(this.label2);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 12);
            this.label2.Text = "端口：";
            // 
            // cbbScalePort
            // 
            this.tpScale.Controls.Add(this.cbbScalePort);
            this.cbbScalePort.FormattingEnabled = true;
            this.cbbScalePort.Items.AddRange(new object[] {"COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM7", "COM8"});
            this.cbbScalePort.Location = new System.Drawing.Point(58, 44);
            this.cbbScalePort.Name = "cbbScalePort";
            this.cbbScalePort.Size = new System.Drawing.Size(121, 20);
            // 
            // label3
            // 
            this.tpScale.Controls.Add(this.label3);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 12);
            this.label3.Text = "数据位：";
            // 
            // cbbScaledatabit
            // 
            this.tpScale.Controls.Add(this.cbbScaledatabit);
            this.cbbScaledatabit.FormattingEnabled = true;
            this.cbbScaledatabit.Items.AddRange(new object[] {"8", "7"});
            this.cbbScaledatabit.Location = new System.Drawing.Point(243, 44);
            this.cbbScaledatabit.Name = "cbbScaledatabit";
            this.cbbScaledatabit.Size = new System.Drawing.Size(60, 21);
            // 
            // label4
            // 
            this.tpScale.Controls.Add(this.label4);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 12);
            this.label4.Text = "波特率：";
            // 
            // cbbScalebond
            // 
            this.tpScale.Controls.Add(this.cbbScalebond);
            this.cbbScalebond.FormattingEnabled = true;
            this.cbbScalebond.Items.AddRange(new object[] {"9600", "1200", "2400", "4800", "19200", "38400"});
            this.cbbScalebond.Location = new System.Drawing.Point(70, 74);
            this.cbbScalebond.Name = "cbbScalebond";
            this.cbbScalebond.Size = new System.Drawing.Size(121, 20);
            // 
            // label5
            // 
            this.tpScale.Controls.Add(this.label5);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(197, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 12);
            this.label5.Text = "停止位：";
            // 
            // cbbScalestopbit
            // 
            this.tpScale.Controls.Add(this.cbbScalestopbit);
            this.cbbScalestopbit.FormattingEnabled = true;
            this.cbbScalestopbit.Items.AddRange(new object[] {"1", "2"});
            this.cbbScalestopbit.Location = new System.Drawing.Point(255, 74);
            this.cbbScalestopbit.Name = "cbbScalestopbit";
            this.cbbScalestopbit.Size = new System.Drawing.Size(60, 21);
            // 
            // label6
            // 
            this.tpScale.Controls.Add(this.label6);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 12);
            this.label6.Text = "缓冲区：";
            // 
            // cbbScalebuf
            // 
            this.tpScale.Controls.Add(this.cbbScalebuf);
            this.cbbScalebuf.FormattingEnabled = true;
            this.cbbScalebuf.Items.AddRange(new object[] {"1024", "2048", "4096"});
            this.cbbScalebuf.Location = new System.Drawing.Point(70, 104);
            this.cbbScalebuf.Name = "cbbScalebuf";
            this.cbbScalebuf.Size = new System.Drawing.Size(121, 20);
            // 
            // label7
            // 
            this.tpScale.Controls.Add(this.label7);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(197, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 12);
            this.label7.Text = "校验位：";
            // 
            // cbbScalecheck
            // 
            this.tpScale.Controls.Add(this.cbbScalecheck);
            this.cbbScalecheck.FormattingEnabled = true;
            this.cbbScalecheck.Items.AddRange(new object[] {"N", "O", "E"});
            this.cbbScalecheck.Location = new System.Drawing.Point(255, 104);
            this.cbbScalecheck.Name = "cbbScalecheck";
            this.cbbScalecheck.Size = new System.Drawing.Size(60, 21);
            // 
            // cbbGetweight
            // 
            this.tpScale.Controls.Add(this.cbbGetweight);
            this.cbbGetweight.AutoSize = true;
            this.cbbGetweight.Location = new System.Drawing.Point(12, 134);
            this.cbbGetweight.Name = "cbbGetweight";
            this.cbbGetweight.Size = new System.Drawing.Size(82, 16);
            this.cbbGetweight.Text = "收银时取重";
            this.cbbGetweight.UseVisualStyleBackColor = true;
            // 
            // cbIsWeightUnitKg
            // 
            this.tpScale.Controls.Add(this.cbIsWeightUnitKg);
            this.cbIsWeightUnitKg.AutoSize = true;
            this.cbIsWeightUnitKg.Location = new System.Drawing.Point(100, 134);
            this.cbIsWeightUnitKg.Name = "cbIsWeightUnitKg";
            this.cbIsWeightUnitKg.Size = new System.Drawing.Size(106, 16);
            this.cbIsWeightUnitKg.Text = "重量单位为千克";
            this.cbIsWeightUnitKg.UseVisualStyleBackColor = true;
            // 
            // btnScaleTest
            // 
            this.tpScale.Controls.Add(this.btnScaleTest);
            this.btnScaleTest.Location = new System.Drawing.Point(12, 164);
            this.btnScaleTest.Name = "btnScaleTest";
            this.btnScaleTest.Size = new System.Drawing.Size(75, 23);
            this.btnScaleTest.Text = "测试";
            this.btnScaleTest.UseVisualStyleBackColor = true;
            this.btnScaleTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnScaleTest.Click += new System.EventHandler(this.btnScaleTest_Click);
            // 
            // btnDelWgt
            // 
            this.tpScale.Controls.Add(this.btnDelWgt);
            this.btnDelWgt.Location = new System.Drawing.Point(93, 164);
            this.btnDelWgt.Name = "btnDelWgt";
            this.btnDelWgt.Size = new System.Drawing.Size(88, 23);
            this.btnDelWgt.Text = "清除秤内商品";
            this.btnDelWgt.UseVisualStyleBackColor = true;
            this.btnDelWgt.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelWgt.Click += new System.EventHandler(this.btnDelWgt_Click);
            // 
            // labelEx10
            // 
            this.tpScale.Controls.Add(this.labelEx10);
            this.labelEx10.AutoSize = true;
            this.labelEx10.Location = new System.Drawing.Point(12, 199);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(560, 40);
            this.labelEx10.Text = "";
            this.labelEx10.AutoSize = false;
            this.tpScale.BackColor = System.Drawing.Color.White;
            this.tpScale.Location = new System.Drawing.Point(4, 26);
            this.tpScale.Name = "tpScale";
            this.tpScale.Size = new System.Drawing.Size(592, 403);
            this.tpScale.Text = "电子台秤";
            this.tpScale.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tcnMain.Controls.Add(this.tabPage1);
            // 
            // label9
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 12);
            this.label9.Text = "盘点机型号：";
            // 
            // comboBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {"NONE", "SX3300", "SX3500", "SX3700"});
            this.comboBox1.Location = new System.Drawing.Point(92, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label10
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(219, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 12);
            this.label10.Text = "端口：";
            // 
            // comboBox2
            // 
            this.groupBox1.Controls.Add(this.comboBox2);
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4"});
            this.comboBox2.Location = new System.Drawing.Point(265, 20);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(121, 20);
            // 
            // btn_setting
            // 
            this.groupBox1.Controls.Add(this.btn_setting);
            this.btn_setting.Location = new System.Drawing.Point(392, 20);
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(76, 23);
            this.btn_setting.Text = "配置盘点机";
            this.btn_setting.UseVisualStyleBackColor = true;
            this.btn_setting.ForeColor = System.Drawing.Color.Transparent;
            this.btn_setting.Visible = false;
            this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
            // 
            // label11
            // 
            this.groupBox1.Controls.Add(this.label11);
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 12);
            this.label11.Text = "波特率：";
            // 
            // tbxBaudrate
            // 
            this.groupBox1.Controls.Add(this.tbxBaudrate);
            this.tbxBaudrate.Location = new System.Drawing.Point(68, 52);
            this.tbxBaudrate.Name = "tbxBaudrate";
            this.tbxBaudrate.Size = new System.Drawing.Size(80, 21);
            // 
            // label12
            // 
            this.groupBox1.Controls.Add(this.label12);
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(154, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 12);
            this.label12.Text = "机号：";
            // 
            // textBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.textBox1.Location = new System.Drawing.Point(200, 52);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 21);
            // 
            // groupBox1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 88);
            this.groupBox1.Text = "通讯设置";
            // 
            // label30
            // 
            this.groupBoxEx5.Controls.Add(this.label30);
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 23);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(64, 12);
            this.label30.Text = "下载方式：";
            // 
            // cmbDownType
            // 
            this.groupBoxEx5.Controls.Add(this.cmbDownType);
            this.cmbDownType.FormattingEnabled = true;
            this.cmbDownType.Location = new System.Drawing.Point(80, 20);
            this.cmbDownType.Name = "cmbDownType";
            this.cmbDownType.Size = new System.Drawing.Size(121, 20);
            this.cmbDownType.SelectedValueChanged += new System.EventHandler(this.cmbDownType_SelectedValueChanged);
            // 
            // radioButton1
            // 
            this.pnl_not3700panel1.Controls.Add(this.radioButton1);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 6);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(70, 16);
            this.radioButton1.Text = "入库盘点";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Checked = true;
            // 
            // radioButton2
            // 
            this.pnl_not3700panel1.Controls.Add(this.radioButton2);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(86, 6);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(70, 16);
            this.radioButton2.Text = "出库盘点";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // pnl_not3700panel1
            // 
            this.groupBoxEx5.Controls.Add(this.pnl_not3700panel1);
            this.pnl_not3700panel1.Location = new System.Drawing.Point(207, 20);
            this.pnl_not3700panel1.Name = "pnl_not3700panel1";
            this.pnl_not3700panel1.Size = new System.Drawing.Size(172, 42);
            // 
            // radioButton3
            // 
            this.groupBoxEx5.Controls.Add(this.radioButton3);
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(385, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(70, 16);
            this.radioButton3.Text = "商品盘点";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            // 
            // groupBoxEx5
            // 
            this.tabPage1.Controls.Add(this.groupBoxEx5);
            this.groupBoxEx5.Location = new System.Drawing.Point(12, 111);
            this.groupBoxEx5.Name = "groupBoxEx5";
            this.groupBoxEx5.Size = new System.Drawing.Size(471, 77);
            this.groupBoxEx5.Text = "盘点机";
            // 
            // checkBox2
            // 
            this.pnl_not3700panel2.Controls.Add(this.checkBox2);
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(10, 6);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(82, 16);
            this.checkBox2.Text = "不下传售价";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.pnl_not3700panel2.Controls.Add(this.checkBox1);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(98, 6);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(82, 16);
            this.checkBox1.Text = "不下传进价";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.pnl_not3700panel2.Controls.Add(this.checkBox3);
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(186, 6);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(82, 16);
            this.checkBox3.Text = "不下传库存";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // pnl_not3700panel2
            // 
            this.tabPage1.Controls.Add(this.pnl_not3700panel2);
            this.pnl_not3700panel2.Location = new System.Drawing.Point(12, 197);
            this.pnl_not3700panel2.Name = "pnl_not3700panel2";
            this.pnl_not3700panel2.Size = new System.Drawing.Size(284, 42);
            // 
            // buttonEx11
            // 
            this.pnl_not3700panel3.Controls.Add(this.buttonEx11);
            this.buttonEx11.Location = new System.Drawing.Point(10, 6);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(75, 23);
            this.buttonEx11.Text = "上传";
            this.buttonEx11.UseVisualStyleBackColor = true;
            this.buttonEx11.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx11.Visible = false;
            // 
            // pnl_not3700panel3
            // 
            this.tabPage1.Controls.Add(this.pnl_not3700panel3);
            this.pnl_not3700panel3.Location = new System.Drawing.Point(302, 197);
            this.pnl_not3700panel3.Name = "pnl_not3700panel3";
            this.pnl_not3700panel3.Size = new System.Drawing.Size(101, 44);
            // 
            // waiting1
            // 
            this.tabPage1.Controls.Add(this.waiting1);
            this.waiting1.Location = new System.Drawing.Point(409, 197);
            this.waiting1.Name = "waiting1";
            this.waiting1.Size = new System.Drawing.Size(40, 40);
            this.waiting1.Visible = false;
            // 
            // buttonEx14
            // 
            this.groupBox2.Controls.Add(this.buttonEx14);
            this.buttonEx14.Location = new System.Drawing.Point(10, 20);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(75, 23);
            this.buttonEx14.Text = "全部商品";
            this.buttonEx14.UseVisualStyleBackColor = true;
            this.buttonEx14.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx14.Click += new System.EventHandler(this.buttonEx14_Click);
            // 
            // buttonEx13
            // 
            this.groupBox2.Controls.Add(this.buttonEx13);
            this.buttonEx13.Location = new System.Drawing.Point(91, 20);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(75, 23);
            this.buttonEx13.Text = "商品";
            this.buttonEx13.UseVisualStyleBackColor = true;
            this.buttonEx13.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx13.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx12
            // 
            this.groupBox2.Controls.Add(this.buttonEx12);
            this.buttonEx12.Location = new System.Drawing.Point(172, 20);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(75, 23);
            this.buttonEx12.Text = "删除";
            this.buttonEx12.UseVisualStyleBackColor = true;
            this.buttonEx12.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx12.Click += new System.EventHandler(this.buttonEx12_Click);
            // 
            // buttonEx10
            // 
            this.groupBox2.Controls.Add(this.buttonEx10);
            this.buttonEx10.Location = new System.Drawing.Point(253, 20);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(75, 23);
            this.buttonEx10.Text = "下传";
            this.buttonEx10.UseVisualStyleBackColor = true;
            this.buttonEx10.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx10.Click += new System.EventHandler(this.buttonEx10_Click);
            // 
            // dataGridViewEx1
            // 
            this.groupBox2.Controls.Add(this.dataGridViewEx1);
            this.dataGridViewEx1.Location = new System.Drawing.Point(10, 52);
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.Size = new System.Drawing.Size(540, 130);
            // 
            // groupBox2
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.groupBox2.Location = new System.Drawing.Point(12, 250);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(566, 197);
            this.groupBox2.Text = "出、入库挑选商品下传";
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(592, 403);
            this.tabPage1.Text = "盘点机";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tpLabelPrinter
            // 
            this.tcnMain.Controls.Add(this.tpLabelPrinter);
            // 
            // label20
            // 
            this.tpLabelPrinter.Controls.Add(this.label20);
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 12);
            this.label20.Text = "打印机型号：";
            // 
            // cboLabelPrinterModel
            // 
            this.tpLabelPrinter.Controls.Add(this.cboLabelPrinterModel);
            this.cboLabelPrinterModel.FormattingEnabled = true;
            this.cboLabelPrinterModel.Items.AddRange(new object[] {"NONE", "佳博GP-3120T", "佳博GP-3120TL", "佳博GP-3150T", "立象OS-2130D", "立象OS-214PLUS", "立象203DT"});
            this.cboLabelPrinterModel.Location = new System.Drawing.Point(94, 14);
            this.cboLabelPrinterModel.Name = "cboLabelPrinterModel";
            this.cboLabelPrinterModel.Size = new System.Drawing.Size(160, 21);
            // 
            // label16
            // 
            this.tpLabelPrinter.Controls.Add(this.label16);
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 12);
            this.label16.Text = "打印端口：";
            // 
            // cboLabelPrinterPort
            // 
            this.tpLabelPrinter.Controls.Add(this.cboLabelPrinterPort);
            this.cboLabelPrinterPort.FormattingEnabled = true;
            this.cboLabelPrinterPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "LPT1", "USB"});
            this.cboLabelPrinterPort.Location = new System.Drawing.Point(82, 44);
            this.cboLabelPrinterPort.Name = "cboLabelPrinterPort";
            this.cboLabelPrinterPort.Size = new System.Drawing.Size(121, 20);
            this.cboLabelPrinterPort.SelectedIndexChanged += new System.EventHandler(this.cboLabelPrinterPort_SelectedIndexChanged);
            // 
            // lblPrinterName
            // 
            this.tpLabelPrinter.Controls.Add(this.lblPrinterName);
            this.lblPrinterName.AutoSize = true;
            this.lblPrinterName.Location = new System.Drawing.Point(12, 77);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(64, 12);
            this.lblPrinterName.Text = "驱动名称：";
            this.lblPrinterName.Visible = false;
            // 
            // txtPrinterName
            // 
            this.tpLabelPrinter.Controls.Add(this.txtPrinterName);
            this.txtPrinterName.Location = new System.Drawing.Point(82, 74);
            this.txtPrinterName.Name = "txtPrinterName";
            this.txtPrinterName.Size = new System.Drawing.Size(200, 21);
            this.txtPrinterName.Visible = false;
            // 
            // label17
            // 
            this.tpLabelPrinter.Controls.Add(this.label17);
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 107);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 12);
            this.label17.Text = "标签高度：";
            // 
            // txtLabelPrintHeight
            // 
            this.tpLabelPrinter.Controls.Add(this.txtLabelPrintHeight);
            this.txtLabelPrintHeight.Location = new System.Drawing.Point(82, 104);
            this.txtLabelPrintHeight.Name = "txtLabelPrintHeight";
            this.txtLabelPrintHeight.Size = new System.Drawing.Size(50, 21);
            // 
            // label31
            // 
            this.tpLabelPrinter.Controls.Add(this.label31);
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(138, 107);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 12);
            this.label31.Text = "标签宽度：";
            // 
            // txtLabelPrintWidth
            // 
            this.tpLabelPrinter.Controls.Add(this.txtLabelPrintWidth);
            this.txtLabelPrintWidth.Location = new System.Drawing.Point(208, 104);
            this.txtLabelPrintWidth.Name = "txtLabelPrintWidth";
            this.txtLabelPrintWidth.Size = new System.Drawing.Size(50, 21);
            // 
            // label29
            // 
            this.tpLabelPrinter.Controls.Add(this.label29);
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(12, 137);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(64, 12);
            this.label29.Text = "字体行高：";
            // 
            // txtRowHeight
            // 
            this.tpLabelPrinter.Controls.Add(this.txtRowHeight);
            this.txtRowHeight.Location = new System.Drawing.Point(82, 134);
            this.txtRowHeight.Name = "txtRowHeight";
            this.txtRowHeight.Size = new System.Drawing.Size(50, 21);
            // 
            // label23
            // 
            this.tpLabelPrinter.Controls.Add(this.label23);
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(138, 137);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 12);
            this.label23.Text = "条码高度：";
            // 
            // txtCodeHeight
            // 
            this.tpLabelPrinter.Controls.Add(this.txtCodeHeight);
            this.txtCodeHeight.Location = new System.Drawing.Point(208, 134);
            this.txtCodeHeight.Name = "txtCodeHeight";
            this.txtCodeHeight.Size = new System.Drawing.Size(50, 21);
            this.tpLabelPrinter.BackColor = System.Drawing.Color.White;
            this.tpLabelPrinter.Location = new System.Drawing.Point(4, 26);
            this.tpLabelPrinter.Name = "tpLabelPrinter";
            this.tpLabelPrinter.Size = new System.Drawing.Size(592, 403);
            this.tpLabelPrinter.Text = "标签打印机";
            this.tpLabelPrinter.UseVisualStyleBackColor = true;
            // 
            // tpUnionPay
            // 
            this.tcnMain.Controls.Add(this.tpUnionPay);
            // 
            // chkEnableUP
            // 
            this.tpUnionPay.Controls.Add(this.chkEnableUP);
            this.chkEnableUP.AutoSize = true;
            this.chkEnableUP.Location = new System.Drawing.Point(12, 14);
            this.chkEnableUP.Name = "chkEnableUP";
            this.chkEnableUP.Size = new System.Drawing.Size(94, 16);
            this.chkEnableUP.Text = "启用银联支付";
            // 
            // labelEx13
            // 
            this.tpUnionPay.Controls.Add(this.labelEx13);
            this.labelEx13.AutoSize = true;
            this.labelEx13.Location = new System.Drawing.Point(12, 47);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(64, 12);
            this.labelEx13.Text = "银联类型：";
            // 
            // cboUnionPay
            // 
            this.tpUnionPay.Controls.Add(this.cboUnionPay);
            this.cboUnionPay.FormattingEnabled = true;
            this.cboUnionPay.Location = new System.Drawing.Point(82, 44);
            this.cboUnionPay.Name = "cboUnionPay";
            this.cboUnionPay.Size = new System.Drawing.Size(121, 20);
            this.cboUnionPay.SelectedIndexChanged += new System.EventHandler(this.cboUnionPay_SelectedIndexChanged);
            // 
            // chkPrintUP
            // 
            this.pnlUnionPrint.Controls.Add(this.chkPrintUP);
            this.chkPrintUP.AutoSize = true;
            this.chkPrintUP.Location = new System.Drawing.Point(10, 6);
            this.chkPrintUP.Name = "chkPrintUP";
            this.chkPrintUP.Size = new System.Drawing.Size(82, 16);
            this.chkPrintUP.Text = "打印签购单";
            // 
            // lblPrintNum
            // 
            this.pnlUnionPrint.Controls.Add(this.lblPrintNum);
            this.lblPrintNum.AutoSize = true;
            this.lblPrintNum.Location = new System.Drawing.Point(98, 9);
            this.lblPrintNum.Name = "lblPrintNum";
            this.lblPrintNum.Size = new System.Drawing.Size(64, 12);
            this.lblPrintNum.Text = "打印份数：";
            // 
            // nudPrintNum
            // 
            this.pnlUnionPrint.Controls.Add(this.nudPrintNum);
            this.nudPrintNum.Location = new System.Drawing.Point(168, 6);
            this.nudPrintNum.Name = "nudPrintNum";
            this.nudPrintNum.Size = new System.Drawing.Size(60, 21);
            this.nudPrintNum.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // pnlUnionPrint
            // 
            this.tpUnionPay.Controls.Add(this.pnlUnionPrint);
            this.pnlUnionPrint.Location = new System.Drawing.Point(12, 74);
            this.pnlUnionPrint.Name = "pnlUnionPrint";
            this.pnlUnionPrint.Size = new System.Drawing.Size(244, 42);
            this.tpUnionPay.BackColor = System.Drawing.Color.White;
            this.tpUnionPay.Location = new System.Drawing.Point(4, 26);
            this.tpUnionPay.Name = "tpUnionPay";
            this.tpUnionPay.Size = new System.Drawing.Size(592, 403);
            this.tpUnionPay.Text = "银联";
            this.tpUnionPay.UseVisualStyleBackColor = true;
            this.tcnMain.ItemSize = new System.Drawing.Size(72, 21);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.flow_id.HeaderText = "序号";
            this.flow_id.Name = "flow_id";
            this.flow_id.DataPropertyName = "flow_id";
            this.flow_id.Width = 40;
            this.filename.HeaderText = "文件名";
            this.filename.Name = "filename";
            this.filename.DataPropertyName = "filename";
            this.filename.Width = 200;
            this.flow_no.HeaderText = "序号";
            this.flow_no.Name = "flow_no";
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.Width = 40;
            this.filepath.HeaderText = "广告内容";
            this.filepath.Name = "filepath";
            this.filepath.DataPropertyName = "filepath";
            this.filepath.Width = 200;
            // 
            // tvMain
            // 
            System.Windows.Forms.TreeNode tvDevice = new System.Windows.Forms.TreeNode("设备设置");
            tvDevice.Name = "tvDevice";
            tvDevice.Nodes.Add("tvPcType", "收银秤类型");
            tvDevice.Nodes.Add("tvPrinter", "小票打印机");
            tvDevice.Nodes.Add("tvCashBox", "钱箱");
            tvDevice.Nodes.Add("tvDisplayer", "客显");
            tvDevice.Nodes.Add("tvIcCard", "IC卡读卡器");
            tvDevice.Nodes.Add("tvDouble", "双屏");
            tvDevice.Nodes.Add("tvScale", "电子台秤");
            tvDevice.Nodes.Add("tvPdj", "盘点机");
            tvDevice.Nodes.Add("tvLabelPrinter", "标签打印机");
            this.tvMain.Nodes.Add(tvDevice);
            this.tvMain.Nodes.Add("tvUnionPay", "银联支付");
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.ItemHeight = 20;
            this.tvMain.Location = new System.Drawing.Point(12, 9);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new System.Drawing.Size(130, 429);
            this.tvMain.TabIndex = 3;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // FrmMivotorSettingForDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 549);
            this.Name = "FrmMivotorSettingForDevice";
            this.Text = "设备设置";
            this.Load += new System.EventHandler(this.FrmMivotorSettingForDevice_Load);
            this.tcnMain.ResumeLayout(false);
            this.tcnMain.PerformLayout();
            this.tpPcSet.ResumeLayout(false);
            this.tpPcSet.PerformLayout();
            this.gpPCSet.ResumeLayout(false);
            this.gpPCSet.PerformLayout();
            this.tpPrinter.ResumeLayout(false);
            this.tpPrinter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tpCashBox.ResumeLayout(false);
            this.tpCashBox.PerformLayout();
            this.tpDisplayer.ResumeLayout(false);
            this.tpDisplayer.PerformLayout();
            this.tpReader.ResumeLayout(false);
            this.tpReader.PerformLayout();
            this.tpNewDouble.ResumeLayout(false);
            this.tpNewDouble.PerformLayout();
            this.tpDouble.ResumeLayout(false);
            this.tpDouble.PerformLayout();
            this.groupBoxEx6.ResumeLayout(false);
            this.groupBoxEx6.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            this.groupBoxEx3.ResumeLayout(false);
            this.groupBoxEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.groupBoxEx4.ResumeLayout(false);
            this.groupBoxEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.tpScale.ResumeLayout(false);
            this.tpScale.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxEx5.ResumeLayout(false);
            this.groupBoxEx5.PerformLayout();
            this.pnl_not3700panel1.ResumeLayout(false);
            this.pnl_not3700panel1.PerformLayout();
            this.pnl_not3700panel2.ResumeLayout(false);
            this.pnl_not3700panel2.PerformLayout();
            this.pnl_not3700panel3.ResumeLayout(false);
            this.pnl_not3700panel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.tpLabelPrinter.ResumeLayout(false);
            this.tpLabelPrinter.PerformLayout();
            this.tpUnionPay.ResumeLayout(false);
            this.tpUnionPay.PerformLayout();
            this.pnlUnionPrint.ResumeLayout(false);
            this.pnlUnionPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintNum)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView tvMain;
        private EVMETOR.Renbenor.ExControls.TabControlNav tcnMain;
        private System.Windows.Forms.TabPage tpPrinter;
        private System.Windows.Forms.CheckBox chkWinPrinerCashBox;
        private System.Windows.Forms.ComboBox combPrintName;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintTest;
        private System.Windows.Forms.NumericUpDown numFontSize;
        private System.Windows.Forms.ComboBox combWinPriner;
        private System.Windows.Forms.ComboBox combPrintPort;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrinterAdd;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkWinPriner;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrinterEdit;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tpCashBox;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDefautCMD;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTest;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDrawerCommand;
        private System.Windows.Forms.ComboBox combDrawerPort;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TabPage tpDisplayer;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDispTest;
        private System.Windows.Forms.ComboBox combCustPort;
        private System.Windows.Forms.ComboBox combDisplayer;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDisplayerEdit;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDisplayerAdd;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TabPage tpReader;
        private System.Windows.Forms.ComboBox combRWBaudRate;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox combRWPort;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox combRWName;
        private System.Windows.Forms.TabPage tpDouble;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx5;
        private EVMETOR.ExControls.DataGridViewEx dgv2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx6;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx7;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx8;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.ExControls.DataGridViewEx dgv1;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbHeight;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbWidth;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWH;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.Win.Controls.LabelEx lbColor;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbBlue;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbGreen;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbRed;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbDouble;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private System.Windows.Forms.TabPage tpScale;
        private System.Windows.Forms.ComboBox cbbScale;
        private System.Windows.Forms.ComboBox cbbScalePort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbbGetweight;
        private System.Windows.Forms.ComboBox cbbScalebuf;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbbScalecheck;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbbScalestopbit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbbScalebond;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbbScaledatabit;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnScaleTest;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDelWgt;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx10;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx11;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx12;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx13;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx14;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.GroupBox groupBox2;
        private EVMETOR.ExControls.DataGridViewEx dataGridViewEx1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbxBaudrate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox ictype;
        private System.Windows.Forms.Label label13;
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
        private System.Windows.Forms.ComboBox cbxFontName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkHZ;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx5;
        private System.Windows.Forms.TabPage tpPcSet;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gpPCSet;
        private System.Windows.Forms.ListBox lstPCSet;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private System.Windows.Forms.CheckBox cbbContWeighing;
        private System.Windows.Forms.CheckBox cbbDisplayer;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private System.Windows.Forms.ComboBox combCashBox;
        private System.Windows.Forms.CheckBox cBxBoardCashBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage tpLabelPrinter;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtLabelPrintHeight;
        private System.Windows.Forms.ComboBox cboLabelPrinterPort;
        private System.Windows.Forms.ComboBox cboLabelPrinterModel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtRowHeight;
        private System.Windows.Forms.TextBox txtCodeHeight;
        private System.Windows.Forms.TextBox txtLabelPrintWidth;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.TextBox txtPrinterName;
        private System.Windows.Forms.CheckBox cbbConfirmWgt;
        private System.Windows.Forms.CheckBox chkDS982;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx6;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbxDisplayItemPic;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbFullScreen;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMht;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.RadioButton radioButton3;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbDownType;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btn_setting;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel3;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel1;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel2;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbxUsePicBox;
        private System.Windows.Forms.TabPage tpUnionPay;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cboUnionPay;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkEnableUP;
        private EVMETOR.Win.Controls.LabelEx lblPrintNum;
        private EVMETOR.Renbenor.ExControls.NumericUpDownEx nudPrintNum;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkPrintUP;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlUnionPrint;
        private System.Windows.Forms.Button btn_SetTBOX;
        private System.Windows.Forms.CheckBox cbbIsFreshWay;
        private System.Windows.Forms.CheckBox cbIsWeightUnitKg;
        private System.Windows.Forms.TabPage tpNewDouble;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnViceSetting;
        private System.Windows.Forms.CheckBox cbbIsLeftBlank;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSetPCScale;
        private System.Windows.Forms.CheckBox chkPCScale;

        private bool IsShowMS;
        protected System.Data.DataTable _DtExistsItemSubno;
        private bool ib_chag_price;
        private bool _bDibaoQingFeng;
        private bool isdownload;
        private bool isDefault;
        private System.Data.DataTable mWeighterSet;
        private System.Data.DataTable mWeighterSet1;
    }
}
