namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMivotorSettingForDevice
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.tcnMain = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpPrinter = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.combPrintName = new System.Windows.Forms.ComboBox();
            this.btnPrinterAdd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPrinterEdit = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.combPrintPort = new System.Windows.Forms.ComboBox();
            this.btnPrintTest = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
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
            this.btnDefautCMD = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.txtDrawerFile = new System.Windows.Forms.TextBox();
            this.btnDrawerFile = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnTest = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.tpDisplayer = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.combDisplayer = new System.Windows.Forms.ComboBox();
            this.btnDisplayerAdd = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDisplayerEdit = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.combCustPort = new System.Windows.Forms.ComboBox();
            this.btnDispTest = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.tpReader = new System.Windows.Forms.TabPage();
            this.label41 = new System.Windows.Forms.Label();
            this.combRWName = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.combRWPort = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.combRWBaudRate = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ictype = new System.Windows.Forms.ComboBox();
            this.tpBalance = new System.Windows.Forms.TabPage();
            this.tcnBalance = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tpBalanceSet = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.cbBBarscale = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cBxPlu = new System.Windows.Forms.CheckBox();
            this.CBxCodefmt = new System.Windows.Forms.CheckBox();
            this.cBxTh = new System.Windows.Forms.CheckBox();
            this.cBxFreshno = new System.Windows.Forms.CheckBox();
            this.tBxFreshno = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.nUDDegLen = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.nUDWgtLen = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.nUDFreshamt = new System.Windows.Forms.NumericUpDown();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label59 = new System.Windows.Forms.Label();
            this.rBnFullname = new System.Windows.Forms.RadioButton();
            this.rBnSubname = new System.Windows.Forms.RadioButton();
            this.label62 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.cbBPartNo = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.tBxFilename = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tpBalanceItem = new System.Windows.Forms.TabPage();
            this.groupBoxEx5 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.btnQAddItem = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnAddIItem = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDelItem = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnSavItem = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.butSh = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.butSelectAll = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.comboBoxBarType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.buttonEx9 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnGet = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.dgItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tpDouble = new System.Windows.Forms.TabPage();
            this.cbDouble = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbFullScreen = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbxDisplayItemPic = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbxUsePicBox = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.lblDisplayItemPic = new EVMETOR.Win.Controls.LabelEx(this.components);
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
            this.dgv1 = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.buttonEx1 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx2 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx4 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx3 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.groupBoxEx4 = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.dgv2 = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.buttonEx8 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx7 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx5 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx6 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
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
            this.btnScaleTest = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnDelWgt = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.btn_setting = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.tbxBaudrate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.textBox1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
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
            this.buttonEx11 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.waiting1 = new EVMETOR.Renbenor.Client.Common.Waiting();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonEx14 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx13 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx12 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.buttonEx10 = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.dataGridViewEx1 = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tpKitchenPrinter = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.cbxKitchenPrinter1 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cbxKitchenStyle1 = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cbxKitchenPrinter2 = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cbxKitchenStyle2 = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cbxKitchenPrinter3 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cbxKitchenStyle3 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cbxKitchenPrinter4 = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cbxKitchenStyle4 = new System.Windows.Forms.ComboBox();
            this.tpSbPrinter = new System.Windows.Forms.TabPage();
            this.label37 = new System.Windows.Forms.Label();
            this.cboLabelPrinterModel = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cboLabelPrinterPort = new System.Windows.Forms.ComboBox();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.txtPrinterName = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtLabelPrintHeight = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtLabelPrintWidth = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtRowHeight = new System.Windows.Forms.TextBox();
            this.filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tcnMain.SuspendLayout();
            this.tpPrinter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tpCashBox.SuspendLayout();
            this.tpDisplayer.SuspendLayout();
            this.tpReader.SuspendLayout();
            this.tpBalance.SuspendLayout();
            this.tcnBalance.SuspendLayout();
            this.tpBalanceSet.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDDegLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDWgtLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDFreshamt)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tpBalanceItem.SuspendLayout();
            this.groupBoxEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.tpDouble.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.groupBoxEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.tpScale.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnl_not3700panel1.SuspendLayout();
            this.pnl_not3700panel2.SuspendLayout();
            this.pnl_not3700panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.tpKitchenPrinter.SuspendLayout();
            this.tpSbPrinter.SuspendLayout();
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
            this.combDrawerPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4", "LPT1", "钱箱驱动文件"});
            this.combDrawerPort.Location = new System.Drawing.Point(82, 14);
            this.combDrawerPort.Name = "combDrawerPort";
            this.combDrawerPort.Size = new System.Drawing.Size(121, 20);
            this.combDrawerPort.SelectedIndexChanged += new System.EventHandler(this.combDrawerPort_SelectedIndexChanged);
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
            // label15
            // 
            this.tpCashBox.Controls.Add(this.label15);
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 12);
            this.label15.Text = "驱动文件：";
            // 
            // txtDrawerFile
            // 
            this.tpCashBox.Controls.Add(this.txtDrawerFile);
            this.txtDrawerFile.Location = new System.Drawing.Point(82, 76);
            this.txtDrawerFile.Name = "txtDrawerFile";
            this.txtDrawerFile.Size = new System.Drawing.Size(200, 21);
            // 
            // btnDrawerFile
            // 
            this.tpCashBox.Controls.Add(this.btnDrawerFile);
            this.btnDrawerFile.Location = new System.Drawing.Point(288, 76);
            this.btnDrawerFile.Name = "btnDrawerFile";
            this.btnDrawerFile.Size = new System.Drawing.Size(75, 23);
            this.btnDrawerFile.Text = "浏览...";
            this.btnDrawerFile.UseVisualStyleBackColor = true;
            this.btnDrawerFile.ForeColor = System.Drawing.Color.Transparent;
            this.btnDrawerFile.Click += new System.EventHandler(this.btnDrawerFile_Click);
            // 
            // btnTest
            // 
            this.tpCashBox.Controls.Add(this.btnTest);
            this.btnTest.Location = new System.Drawing.Point(12, 108);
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
            this.label26.Location = new System.Drawing.Point(12, 143);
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
            // label42
            // 
            this.tpReader.Controls.Add(this.label42);
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 47);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(40, 12);
            this.label42.Text = "端口：";
            // 
            // combRWPort
            // 
            this.tpReader.Controls.Add(this.combRWPort);
            this.combRWPort.FormattingEnabled = true;
            this.combRWPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4"});
            this.combRWPort.Location = new System.Drawing.Point(58, 44);
            this.combRWPort.Name = "combRWPort";
            this.combRWPort.Size = new System.Drawing.Size(121, 20);
            // 
            // label43
            // 
            this.tpReader.Controls.Add(this.label43);
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 77);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(52, 12);
            this.label43.Text = "波特率：";
            // 
            // combRWBaudRate
            // 
            this.tpReader.Controls.Add(this.combRWBaudRate);
            this.combRWBaudRate.FormattingEnabled = true;
            this.combRWBaudRate.Items.AddRange(new object[] {"2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            this.combRWBaudRate.Location = new System.Drawing.Point(70, 74);
            this.combRWBaudRate.Name = "combRWBaudRate";
            this.combRWBaudRate.Size = new System.Drawing.Size(121, 20);
            // 
            // label13
            // 
            this.tpReader.Controls.Add(this.label13);
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 107);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 12);
            this.label13.Text = "卡类型：";
            // 
            // ictype
            // 
            this.tpReader.Controls.Add(this.ictype);
            this.ictype.FormattingEnabled = true;
            this.ictype.Location = new System.Drawing.Point(70, 104);
            this.ictype.Name = "ictype";
            this.ictype.Size = new System.Drawing.Size(121, 20);
            this.tpReader.BackColor = System.Drawing.Color.White;
            this.tpReader.Location = new System.Drawing.Point(4, 26);
            this.tpReader.Name = "tpReader";
            this.tpReader.Size = new System.Drawing.Size(592, 403);
            this.tpReader.Text = "IC卡读卡器";
            this.tpReader.UseVisualStyleBackColor = true;
            // 
            // tpBalance
            // 
            this.tcnMain.Controls.Add(this.tpBalance);
            // 
            // tpBalanceSet
            // 
            this.tcnBalance.Controls.Add(this.tpBalanceSet);
            // 
            // label30
            // 
            this.tpBalanceSet.Controls.Add(this.label30);
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 17);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(76, 12);
            this.label30.Text = "条码秤类型：";
            // 
            // cbBBarscale
            // 
            this.tpBalanceSet.Controls.Add(this.cbBBarscale);
            this.cbBBarscale.FormattingEnabled = true;
            this.cbBBarscale.Items.AddRange(new object[] {"1 晟元", "2 德利", "3 电兵", "4 维拓", "5 佛称", "6 双利", "7 太航", "8 百识", "9 条码秤", "A 安徽条码秤", "B 豪迈", "C 条码秤", "D 条码秤", "E 条码秤", "F 富兴文标", "I 条码秤", "K 第三方秤", "L 条码秤", "M 条码秤", "N 条码秤", "O 条码秤", "P 条码秤", "Q 条码秤", "R 条码秤"});
            this.cbBBarscale.Location = new System.Drawing.Point(94, 14);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = new System.Drawing.Size(200, 21);
            this.cbBBarscale.SelectedIndexChanged += new System.EventHandler(this.cbBBarscale_SelectedIndexChanged);
            // 
            // cBxPlu
            // 
            this.groupBox4.Controls.Add(this.cBxPlu);
            this.cBxPlu.AutoSize = true;
            this.cBxPlu.Location = new System.Drawing.Point(10, 20);
            this.cBxPlu.Name = "cBxPlu";
            this.cBxPlu.Size = new System.Drawing.Size(88, 16);
            this.cBxPlu.Text = "PLU码同货号";
            this.cBxPlu.UseVisualStyleBackColor = true;
            this.cBxPlu.CheckedChanged += new System.EventHandler(this.cBxPlu_CheckedChanged);
            // 
            // CBxCodefmt
            // 
            this.groupBox4.Controls.Add(this.CBxCodefmt);
            this.CBxCodefmt.AutoSize = true;
            this.CBxCodefmt.Location = new System.Drawing.Point(104, 20);
            this.CBxCodefmt.Name = "CBxCodefmt";
            this.CBxCodefmt.Size = new System.Drawing.Size(82, 16);
            this.CBxCodefmt.Text = "条码含金额";
            this.CBxCodefmt.UseVisualStyleBackColor = true;
            // 
            // cBxTh
            // 
            this.groupBox4.Controls.Add(this.cBxTh);
            this.cBxTh.AutoSize = true;
            this.cBxTh.Location = new System.Drawing.Point(192, 20);
            this.cBxTh.Name = "cBxTh";
            this.cBxTh.Size = new System.Drawing.Size(70, 16);
            this.cBxTh.Text = "克斤转换";
            this.cBxTh.UseVisualStyleBackColor = true;
            // 
            // cBxFreshno
            // 
            this.groupBox4.Controls.Add(this.cBxFreshno);
            this.cBxFreshno.AutoSize = true;
            this.cBxFreshno.Location = new System.Drawing.Point(10, 50);
            this.cBxFreshno.Name = "cBxFreshno";
            this.cBxFreshno.Size = new System.Drawing.Size(94, 16);
            this.cBxFreshno.Text = "生鲜码前缀：";
            this.cBxFreshno.UseVisualStyleBackColor = true;
            // 
            // tBxFreshno
            // 
            this.groupBox4.Controls.Add(this.tBxFreshno);
            this.tBxFreshno.Location = new System.Drawing.Point(110, 50);
            this.tBxFreshno.Name = "tBxFreshno";
            this.tBxFreshno.Size = new System.Drawing.Size(40, 21);
            // 
            // label34
            // 
            this.groupBox4.Controls.Add(this.label34);
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 83);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(64, 12);
            this.label34.Text = "货号长度：";
            // 
            // nUDDegLen
            // 
            this.groupBox4.Controls.Add(this.nUDDegLen);
            this.nUDDegLen.Location = new System.Drawing.Point(80, 80);
            this.nUDDegLen.Name = "nUDDegLen";
            this.nUDDegLen.Size = new System.Drawing.Size(50, 21);
            this.nUDDegLen.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nUDDegLen.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label35
            // 
            this.groupBox4.Controls.Add(this.label35);
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(136, 83);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(64, 12);
            this.label35.Text = "重量长度：";
            // 
            // nUDWgtLen
            // 
            this.groupBox4.Controls.Add(this.nUDWgtLen);
            this.nUDWgtLen.Location = new System.Drawing.Point(206, 80);
            this.nUDWgtLen.Name = "nUDWgtLen";
            this.nUDWgtLen.Size = new System.Drawing.Size(50, 21);
            this.nUDWgtLen.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nUDWgtLen.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label50
            // 
            this.groupBox4.Controls.Add(this.label50);
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(262, 83);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(64, 12);
            this.label50.Text = "金额长度：";
            // 
            // nUDFreshamt
            // 
            this.groupBox4.Controls.Add(this.nUDFreshamt);
            this.nUDFreshamt.Location = new System.Drawing.Point(332, 80);
            this.nUDFreshamt.Name = "nUDFreshamt";
            this.nUDFreshamt.Size = new System.Drawing.Size(50, 21);
            this.nUDFreshamt.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nUDFreshamt.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label64
            // 
            this.groupBox4.Controls.Add(this.label64);
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(10, 113);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(172, 12);
            this.label64.Text = "注：长度按秤的条码规则设置。";
            // 
            // groupBox4
            // 
            this.tpBalanceSet.Controls.Add(this.groupBox4);
            this.groupBox4.Location = new System.Drawing.Point(12, 44);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(398, 146);
            this.groupBox4.Text = "条码格式";
            // 
            // label59
            // 
            this.groupBox3.Controls.Add(this.label59);
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(10, 23);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(40, 12);
            this.label59.Text = "品名：";
            // 
            // rBnFullname
            // 
            this.groupBox3.Controls.Add(this.rBnFullname);
            this.rBnFullname.AutoSize = true;
            this.rBnFullname.Location = new System.Drawing.Point(56, 20);
            this.rBnFullname.Name = "rBnFullname";
            this.rBnFullname.Size = new System.Drawing.Size(46, 16);
            this.rBnFullname.Text = "全称";
            this.rBnFullname.UseVisualStyleBackColor = true;
            this.rBnFullname.Checked = true;
            // 
            // rBnSubname
            // 
            this.groupBox3.Controls.Add(this.rBnSubname);
            this.rBnSubname.AutoSize = true;
            this.rBnSubname.Location = new System.Drawing.Point(108, 20);
            this.rBnSubname.Name = "rBnSubname";
            this.rBnSubname.Size = new System.Drawing.Size(46, 16);
            this.rBnSubname.Text = "简称";
            this.rBnSubname.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            this.groupBox3.Controls.Add(this.label62);
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(160, 23);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(136, 12);
            this.label62.Text = "(品名取商品全称或简称)";
            // 
            // label60
            // 
            this.groupBox3.Controls.Add(this.label60);
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(10, 53);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(52, 12);
            this.label60.Text = "部门号：";
            // 
            // cbBPartNo
            // 
            this.groupBox3.Controls.Add(this.cbBPartNo);
            this.cbBPartNo.FormattingEnabled = true;
            this.cbBPartNo.Items.AddRange(new object[] {"1", "2", "3", "4", "5", "6", "7", "8", "9"});
            this.cbBPartNo.Location = new System.Drawing.Point(68, 50);
            this.cbBPartNo.Name = "cbBPartNo";
            this.cbBPartNo.Size = new System.Drawing.Size(121, 20);
            // 
            // label65
            // 
            this.groupBox3.Controls.Add(this.label65);
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(195, 53);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(112, 12);
            this.label65.Text = "(部门号随商品下传)";
            // 
            // label61
            // 
            this.groupBox3.Controls.Add(this.label61);
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(10, 83);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(52, 12);
            this.label61.Text = "文件名：";
            // 
            // tBxFilename
            // 
            this.groupBox3.Controls.Add(this.tBxFilename);
            this.tBxFilename.Location = new System.Drawing.Point(68, 80);
            this.tBxFilename.Name = "tBxFilename";
            this.tBxFilename.Size = new System.Drawing.Size(200, 21);
            // 
            // groupBox3
            // 
            this.tpBalanceSet.Controls.Add(this.groupBox3);
            this.groupBox3.Location = new System.Drawing.Point(12, 199);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(323, 116);
            this.groupBox3.Text = "下传选项";
            // 
            // label63
            // 
            this.tpBalanceSet.Controls.Add(this.label63);
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(12, 327);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(172, 12);
            this.label63.Text = "注：下传前先保存条码秤商品。";
            // 
            // labelEx9
            // 
            this.tpBalanceSet.Controls.Add(this.labelEx9);
            this.labelEx9.AutoSize = true;
            this.labelEx9.Location = new System.Drawing.Point(12, 357);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(172, 12);
            this.labelEx9.Text = "选中要下传的商品后按“下传”。";
            this.tpBalanceSet.BackColor = System.Drawing.Color.White;
            this.tpBalanceSet.Location = new System.Drawing.Point(4, 26);
            this.tpBalanceSet.Name = "tpBalanceSet";
            this.tpBalanceSet.Size = new System.Drawing.Size(572, 360);
            this.tpBalanceSet.Text = "条码秤设置";
            this.tpBalanceSet.UseVisualStyleBackColor = true;
            // 
            // tpBalanceItem
            // 
            this.tcnBalance.Controls.Add(this.tpBalanceItem);
            // 
            // btnQAddItem
            // 
            this.groupBoxEx5.Controls.Add(this.btnQAddItem);
            this.btnQAddItem.Location = new System.Drawing.Point(10, 20);
            this.btnQAddItem.Name = "btnQAddItem";
            this.btnQAddItem.Size = new System.Drawing.Size(88, 23);
            this.btnQAddItem.Text = "全部称重商品";
            this.btnQAddItem.UseVisualStyleBackColor = true;
            this.btnQAddItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnQAddItem.Click += new System.EventHandler(this.btnQAddItem_Click);
            // 
            // btnAddIItem
            // 
            this.groupBoxEx5.Controls.Add(this.btnAddIItem);
            this.btnAddIItem.Location = new System.Drawing.Point(104, 20);
            this.btnAddIItem.Name = "btnAddIItem";
            this.btnAddIItem.Size = new System.Drawing.Size(75, 23);
            this.btnAddIItem.Text = "选择商品";
            this.btnAddIItem.UseVisualStyleBackColor = true;
            this.btnAddIItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddIItem.Click += new System.EventHandler(this.btnItemSelect_Click);
            // 
            // btnDelItem
            // 
            this.groupBoxEx5.Controls.Add(this.btnDelItem);
            this.btnDelItem.Location = new System.Drawing.Point(185, 20);
            this.btnDelItem.Name = "btnDelItem";
            this.btnDelItem.Size = new System.Drawing.Size(75, 23);
            this.btnDelItem.Text = "删除";
            this.btnDelItem.UseVisualStyleBackColor = true;
            this.btnDelItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
            // 
            // btnSavItem
            // 
            this.groupBoxEx5.Controls.Add(this.btnSavItem);
            this.btnSavItem.Location = new System.Drawing.Point(266, 20);
            this.btnSavItem.Name = "btnSavItem";
            this.btnSavItem.Size = new System.Drawing.Size(75, 23);
            this.btnSavItem.Text = "保存";
            this.btnSavItem.UseVisualStyleBackColor = true;
            this.btnSavItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnSavItem.Click += new System.EventHandler(this.btnSavItem_Click);
            // 
            // butSh
            // 
            this.groupBoxEx5.Controls.Add(this.butSh);
            this.butSh.Location = new System.Drawing.Point(347, 20);
            this.butSh.Name = "butSh";
            this.butSh.Size = new System.Drawing.Size(75, 23);
            this.butSh.Text = "刷新价格";
            this.butSh.UseVisualStyleBackColor = true;
            this.butSh.ForeColor = System.Drawing.Color.Transparent;
            this.butSh.Click += new System.EventHandler(this.butSh_Click);
            // 
            // butSelectAll
            // 
            this.groupBoxEx5.Controls.Add(this.butSelectAll);
            this.butSelectAll.Location = new System.Drawing.Point(428, 20);
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.Size = new System.Drawing.Size(75, 23);
            this.butSelectAll.Text = "全选";
            this.butSelectAll.UseVisualStyleBackColor = true;
            this.butSelectAll.ForeColor = System.Drawing.Color.Transparent;
            this.butSelectAll.Click += new System.EventHandler(this.butSelectAll_Click);
            // 
            // labelEx8
            // 
            this.groupBoxEx5.Controls.Add(this.labelEx8);
            this.labelEx8.AutoSize = true;
            this.labelEx8.Location = new System.Drawing.Point(10, 55);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(64, 12);
            this.labelEx8.Text = "条码类型：";
            // 
            // comboBoxBarType
            // 
            this.groupBoxEx5.Controls.Add(this.comboBoxBarType);
            this.comboBoxBarType.FormattingEnabled = true;
            this.comboBoxBarType.Items.AddRange(new object[] {"0", "1", "2"});
            this.comboBoxBarType.Location = new System.Drawing.Point(80, 52);
            this.comboBoxBarType.Name = "comboBoxBarType";
            this.comboBoxBarType.Size = new System.Drawing.Size(121, 20);
            // 
            // buttonEx9
            // 
            this.groupBoxEx5.Controls.Add(this.buttonEx9);
            this.buttonEx9.Location = new System.Drawing.Point(207, 52);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(75, 23);
            this.buttonEx9.Text = "下传";
            this.buttonEx9.UseVisualStyleBackColor = true;
            this.buttonEx9.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx9.Click += new System.EventHandler(this.btn_downloadItems);
            // 
            // btnGet
            // 
            this.groupBoxEx5.Controls.Add(this.btnGet);
            this.btnGet.Location = new System.Drawing.Point(288, 52);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(75, 23);
            this.btnGet.Text = "读取";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.ForeColor = System.Drawing.Color.Transparent;
            this.btnGet.Visible = false;
            // 
            // groupBoxEx5
            // 
            this.tpBalanceItem.Controls.Add(this.groupBoxEx5);
            this.groupBoxEx5.Location = new System.Drawing.Point(12, 14);
            this.groupBoxEx5.Name = "groupBoxEx5";
            this.groupBoxEx5.Size = new System.Drawing.Size(519, 90);
            this.groupBoxEx5.Text = "条码秤商品";
            // 
            // dgItem
            // 
            this.tpBalanceItem.Controls.Add(this.dgItem);
            this.dgItem.Location = new System.Drawing.Point(12, 113);
            this.dgItem.Name = "dgItem";
            this.dgItem.Size = new System.Drawing.Size(555, 230);
            this.tpBalanceItem.BackColor = System.Drawing.Color.White;
            this.tpBalanceItem.Location = new System.Drawing.Point(4, 26);
            this.tpBalanceItem.Name = "tpBalanceItem";
            this.tpBalanceItem.Size = new System.Drawing.Size(572, 360);
            this.tpBalanceItem.Text = "条码秤商品";
            this.tpBalanceItem.UseVisualStyleBackColor = true;
            this.tcnBalance.ItemSize = new System.Drawing.Size(72, 21);
            this.tcnBalance.Name = "tcnBalance";
            this.tcnBalance.SelectedIndex = 0;
            // 
            // tcnBalance
            // 
            this.tpBalance.Controls.Add(this.tcnBalance);
            this.tcnBalance.Location = new System.Drawing.Point(12, 14);
            this.tcnBalance.Name = "tcnBalance";
            this.tcnBalance.Size = new System.Drawing.Size(580, 390);
            this.tcnBalance.SelectedIndexChanged += new System.EventHandler(this.tcnBalance_SelectedIndexChanged);
            this.tpBalance.BackColor = System.Drawing.Color.White;
            this.tpBalance.Location = new System.Drawing.Point(4, 26);
            this.tpBalance.Name = "tpBalance";
            this.tpBalance.Size = new System.Drawing.Size(592, 403);
            this.tpBalance.Text = "条码秤";
            this.tpBalance.UseVisualStyleBackColor = true;
            // 
            // tpDouble
            // 
            this.tcnMain.Controls.Add(this.tpDouble);
            // 
            // cbDouble
            // 
            this.tpDouble.Controls.Add(this.cbDouble);
            this.cbDouble.AutoSize = true;
            this.cbDouble.Location = new System.Drawing.Point(12, 14);
            this.cbDouble.Name = "cbDouble";
            this.cbDouble.Size = new System.Drawing.Size(70, 16);
            this.cbDouble.Text = "启用双屏";
            // 
            // cbFullScreen
            // 
            this.tpDouble.Controls.Add(this.cbFullScreen);
            this.cbFullScreen.AutoSize = true;
            this.cbFullScreen.Location = new System.Drawing.Point(88, 14);
            this.cbFullScreen.Name = "cbFullScreen";
            this.cbFullScreen.Size = new System.Drawing.Size(70, 16);
            this.cbFullScreen.Text = "全屏显示";
            // 
            // cbxDisplayItemPic
            // 
            this.tpDouble.Controls.Add(this.cbxDisplayItemPic);
            this.cbxDisplayItemPic.AutoSize = true;
            this.cbxDisplayItemPic.Location = new System.Drawing.Point(164, 14);
            this.cbxDisplayItemPic.Name = "cbxDisplayItemPic";
            this.cbxDisplayItemPic.Size = new System.Drawing.Size(94, 16);
            this.cbxDisplayItemPic.Text = "显示商品图片";
            // 
            // cbxUsePicBox
            // 
            this.tpDouble.Controls.Add(this.cbxUsePicBox);
            this.cbxUsePicBox.AutoSize = true;
            this.cbxUsePicBox.Location = new System.Drawing.Point(264, 14);
            this.cbxUsePicBox.Name = "cbxUsePicBox";
            this.cbxUsePicBox.Size = new System.Drawing.Size(82, 16);
            this.cbxUsePicBox.Text = "使用图片框";
            // 
            // lblDisplayItemPic
            // 
            this.tpDouble.Controls.Add(this.lblDisplayItemPic);
            this.lblDisplayItemPic.AutoSize = true;
            this.lblDisplayItemPic.Location = new System.Drawing.Point(12, 47);
            this.lblDisplayItemPic.Name = "lblDisplayItemPic";
            this.lblDisplayItemPic.Size = new System.Drawing.Size(148, 12);
            this.lblDisplayItemPic.Text = "(商品图片放在程序目录下)";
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
            this.groupBoxEx1.Location = new System.Drawing.Point(12, 74);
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
            this.groupBoxEx2.Location = new System.Drawing.Point(376, 74);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(312, 56);
            this.groupBoxEx2.Text = "窗口大小";
            // 
            // dgv1
            // 
            this.groupBoxEx3.Controls.Add(this.dgv1);
            this.dgv1.Location = new System.Drawing.Point(10, 20);
            this.dgv1.Name = "dgv1";
            this.dgv1.Size = new System.Drawing.Size(260, 150);
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.filename });
            // 
            // buttonEx1
            // 
            this.groupBoxEx3.Controls.Add(this.buttonEx1);
            this.buttonEx1.Location = new System.Drawing.Point(10, 179);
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
            this.buttonEx2.Location = new System.Drawing.Point(91, 179);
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
            this.buttonEx4.Location = new System.Drawing.Point(152, 179);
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
            this.buttonEx3.Location = new System.Drawing.Point(213, 179);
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
            this.groupBoxEx3.Location = new System.Drawing.Point(12, 139);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(286, 217);
            this.groupBoxEx3.Text = "播放列表";
            // 
            // dgv2
            // 
            this.groupBoxEx4.Controls.Add(this.dgv2);
            this.dgv2.Location = new System.Drawing.Point(10, 20);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(260, 150);
            this.dgv2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.filepath });
            // 
            // buttonEx8
            // 
            this.groupBoxEx4.Controls.Add(this.buttonEx8);
            this.buttonEx8.Location = new System.Drawing.Point(10, 179);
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
            this.buttonEx7.Location = new System.Drawing.Point(91, 179);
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
            this.buttonEx5.Location = new System.Drawing.Point(152, 179);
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
            this.buttonEx6.Location = new System.Drawing.Point(213, 179);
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
            this.groupBoxEx4.Location = new System.Drawing.Point(304, 139);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(286, 217);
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
            // btnScaleTest
            // 
            this.tpScale.Controls.Add(this.btnScaleTest);
            this.btnScaleTest.Location = new System.Drawing.Point(12, 134);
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
            this.btnDelWgt.Location = new System.Drawing.Point(93, 134);
            this.btnDelWgt.Name = "btnDelWgt";
            this.btnDelWgt.Size = new System.Drawing.Size(88, 23);
            this.btnDelWgt.Text = "清除秤内商品";
            this.btnDelWgt.UseVisualStyleBackColor = true;
            this.btnDelWgt.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelWgt.Click += new System.EventHandler(this.btnDelWgt_Click);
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
            this.comboBox2.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "COM3", "COM4", "USB"});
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
            // label16
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(266, 55);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 12);
            this.label16.Text = "(不明时填0)";
            // 
            // groupBox1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 88);
            this.groupBox1.Text = "通讯设置";
            // 
            // labelEx10
            // 
            this.tabPage1.Controls.Add(this.labelEx10);
            this.labelEx10.AutoSize = true;
            this.labelEx10.Location = new System.Drawing.Point(12, 114);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(64, 12);
            this.labelEx10.Text = "下载方式：";
            // 
            // cmbDownType
            // 
            this.tabPage1.Controls.Add(this.cmbDownType);
            this.cmbDownType.FormattingEnabled = true;
            this.cmbDownType.Location = new System.Drawing.Point(82, 111);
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
            this.tabPage1.Controls.Add(this.pnl_not3700panel1);
            this.pnl_not3700panel1.Location = new System.Drawing.Point(209, 111);
            this.pnl_not3700panel1.Name = "pnl_not3700panel1";
            this.pnl_not3700panel1.Size = new System.Drawing.Size(172, 42);
            // 
            // radioButton3
            // 
            this.tabPage1.Controls.Add(this.radioButton3);
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(387, 111);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(70, 16);
            this.radioButton3.Text = "商品盘点";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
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
            this.pnl_not3700panel2.Location = new System.Drawing.Point(12, 162);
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
            this.pnl_not3700panel3.Location = new System.Drawing.Point(302, 162);
            this.pnl_not3700panel3.Name = "pnl_not3700panel3";
            this.pnl_not3700panel3.Size = new System.Drawing.Size(101, 44);
            // 
            // waiting1
            // 
            this.tabPage1.Controls.Add(this.waiting1);
            this.waiting1.Location = new System.Drawing.Point(409, 162);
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
            this.dataGridViewEx1.Size = new System.Drawing.Size(540, 150);
            // 
            // groupBox2
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.groupBox2.Location = new System.Drawing.Point(12, 215);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(566, 217);
            this.groupBox2.Text = "出、入库挑选商品下传";
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(592, 403);
            this.tabPage1.Text = "盘点机";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tpKitchenPrinter
            // 
            this.tcnMain.Controls.Add(this.tpKitchenPrinter);
            // 
            // label17
            // 
            this.tpKitchenPrinter.Controls.Add(this.label17);
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 12);
            this.label17.Text = "厨房打印机1：";
            // 
            // cbxKitchenPrinter1
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenPrinter1);
            this.cbxKitchenPrinter1.FormattingEnabled = true;
            this.cbxKitchenPrinter1.Location = new System.Drawing.Point(100, 14);
            this.cbxKitchenPrinter1.Name = "cbxKitchenPrinter1";
            this.cbxKitchenPrinter1.Size = new System.Drawing.Size(200, 21);
            this.cbxKitchenPrinter1.Tag = "KitchenPrinter1";
            // 
            // label20
            // 
            this.tpKitchenPrinter.Controls.Add(this.label20);
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(306, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 12);
            this.label20.Text = "纸宽：";
            // 
            // cbxKitchenStyle1
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenStyle1);
            this.cbxKitchenStyle1.FormattingEnabled = true;
            this.cbxKitchenStyle1.Items.AddRange(new object[] {"58mm", "76mm", "80mm"});
            this.cbxKitchenStyle1.Location = new System.Drawing.Point(352, 14);
            this.cbxKitchenStyle1.Name = "cbxKitchenStyle1";
            this.cbxKitchenStyle1.Size = new System.Drawing.Size(70, 21);
            this.cbxKitchenStyle1.Tag = "KitchenPrinterStyle1";
            // 
            // label31
            // 
            this.tpKitchenPrinter.Controls.Add(this.label31);
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 47);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(82, 12);
            this.label31.Text = "厨房打印机2：";
            // 
            // cbxKitchenPrinter2
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenPrinter2);
            this.cbxKitchenPrinter2.FormattingEnabled = true;
            this.cbxKitchenPrinter2.Location = new System.Drawing.Point(100, 44);
            this.cbxKitchenPrinter2.Name = "cbxKitchenPrinter2";
            this.cbxKitchenPrinter2.Size = new System.Drawing.Size(200, 21);
            this.cbxKitchenPrinter2.Tag = "KitchenPrinter2";
            // 
            // label29
            // 
            this.tpKitchenPrinter.Controls.Add(this.label29);
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(306, 47);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(40, 12);
            this.label29.Text = "纸宽：";
            // 
            // cbxKitchenStyle2
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenStyle2);
            this.cbxKitchenStyle2.FormattingEnabled = true;
            this.cbxKitchenStyle2.Items.AddRange(new object[] {"58mm", "76mm", "80mm"});
            this.cbxKitchenStyle2.Location = new System.Drawing.Point(352, 44);
            this.cbxKitchenStyle2.Name = "cbxKitchenStyle2";
            this.cbxKitchenStyle2.Size = new System.Drawing.Size(70, 21);
            this.cbxKitchenStyle2.Tag = "KitchenPrinterStyle2";
            // 
            // label33
            // 
            this.tpKitchenPrinter.Controls.Add(this.label33);
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 77);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(82, 12);
            this.label33.Text = "厨房打印机3：";
            // 
            // cbxKitchenPrinter3
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenPrinter3);
            this.cbxKitchenPrinter3.FormattingEnabled = true;
            this.cbxKitchenPrinter3.Location = new System.Drawing.Point(100, 74);
            this.cbxKitchenPrinter3.Name = "cbxKitchenPrinter3";
            this.cbxKitchenPrinter3.Size = new System.Drawing.Size(200, 21);
            this.cbxKitchenPrinter3.Tag = "KitchenPrinter3";
            // 
            // label32
            // 
            this.tpKitchenPrinter.Controls.Add(this.label32);
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(306, 77);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(40, 12);
            this.label32.Text = "纸宽：";
            // 
            // cbxKitchenStyle3
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenStyle3);
            this.cbxKitchenStyle3.FormattingEnabled = true;
            this.cbxKitchenStyle3.Items.AddRange(new object[] {"58mm", "76mm", "80mm"});
            this.cbxKitchenStyle3.Location = new System.Drawing.Point(352, 74);
            this.cbxKitchenStyle3.Name = "cbxKitchenStyle3";
            this.cbxKitchenStyle3.Size = new System.Drawing.Size(70, 21);
            this.cbxKitchenStyle3.Tag = "KitchenPrinterStyle3";
            // 
            // label23
            // 
            this.tpKitchenPrinter.Controls.Add(this.label23);
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 107);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(82, 12);
            this.label23.Text = "厨房打印机4：";
            // 
            // cbxKitchenPrinter4
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenPrinter4);
            this.cbxKitchenPrinter4.FormattingEnabled = true;
            this.cbxKitchenPrinter4.Location = new System.Drawing.Point(100, 104);
            this.cbxKitchenPrinter4.Name = "cbxKitchenPrinter4";
            this.cbxKitchenPrinter4.Size = new System.Drawing.Size(200, 21);
            this.cbxKitchenPrinter4.Tag = "KitchenPrinter4";
            // 
            // label36
            // 
            this.tpKitchenPrinter.Controls.Add(this.label36);
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(306, 107);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(40, 12);
            this.label36.Text = "纸宽：";
            // 
            // cbxKitchenStyle4
            // 
            this.tpKitchenPrinter.Controls.Add(this.cbxKitchenStyle4);
            this.cbxKitchenStyle4.FormattingEnabled = true;
            this.cbxKitchenStyle4.Items.AddRange(new object[] {"58mm", "76mm", "80mm"});
            this.cbxKitchenStyle4.Location = new System.Drawing.Point(352, 104);
            this.cbxKitchenStyle4.Name = "cbxKitchenStyle4";
            this.cbxKitchenStyle4.Size = new System.Drawing.Size(70, 21);
            this.cbxKitchenStyle4.Tag = "KitchenPrinterStyle4";
            this.tpKitchenPrinter.BackColor = System.Drawing.Color.White;
            this.tpKitchenPrinter.Location = new System.Drawing.Point(4, 26);
            this.tpKitchenPrinter.Name = "tpKitchenPrinter";
            this.tpKitchenPrinter.Size = new System.Drawing.Size(592, 403);
            this.tpKitchenPrinter.Text = "厨房打印机";
            this.tpKitchenPrinter.UseVisualStyleBackColor = true;
            // 
            // tpSbPrinter
            // 
            this.tcnMain.Controls.Add(this.tpSbPrinter);
            // 
            // label37
            // 
            this.tpSbPrinter.Controls.Add(this.label37);
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(12, 17);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(76, 12);
            this.label37.Text = "打印机型号：";
            // 
            // cboLabelPrinterModel
            // 
            this.tpSbPrinter.Controls.Add(this.cboLabelPrinterModel);
            this.cboLabelPrinterModel.FormattingEnabled = true;
            this.cboLabelPrinterModel.Items.AddRange(new object[] {"NONE", "佳博GP-3120T", "佳博GP-3120TL", "佳博GP-3150T", "立象OS-2130D", "立象OS-214PLUS", "立象203DT"});
            this.cboLabelPrinterModel.Location = new System.Drawing.Point(94, 14);
            this.cboLabelPrinterModel.Name = "cboLabelPrinterModel";
            this.cboLabelPrinterModel.Size = new System.Drawing.Size(160, 21);
            // 
            // label40
            // 
            this.tpSbPrinter.Controls.Add(this.label40);
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 47);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(64, 12);
            this.label40.Text = "打印端口：";
            // 
            // cboLabelPrinterPort
            // 
            this.tpSbPrinter.Controls.Add(this.cboLabelPrinterPort);
            this.cboLabelPrinterPort.FormattingEnabled = true;
            this.cboLabelPrinterPort.Items.AddRange(new object[] {"NONE", "COM1", "COM2", "LPT1", "USB"});
            this.cboLabelPrinterPort.Location = new System.Drawing.Point(82, 44);
            this.cboLabelPrinterPort.Name = "cboLabelPrinterPort";
            this.cboLabelPrinterPort.Size = new System.Drawing.Size(121, 20);
            this.cboLabelPrinterPort.SelectedIndexChanged += new System.EventHandler(this.cboLabelPrinterPort_SelectedIndexChanged);
            // 
            // lblPrinterName
            // 
            this.tpSbPrinter.Controls.Add(this.lblPrinterName);
            this.lblPrinterName.AutoSize = true;
            this.lblPrinterName.Location = new System.Drawing.Point(12, 77);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(64, 12);
            this.lblPrinterName.Text = "驱动名称：";
            this.lblPrinterName.Visible = false;
            // 
            // txtPrinterName
            // 
            this.tpSbPrinter.Controls.Add(this.txtPrinterName);
            this.txtPrinterName.Location = new System.Drawing.Point(82, 74);
            this.txtPrinterName.Name = "txtPrinterName";
            this.txtPrinterName.Size = new System.Drawing.Size(200, 21);
            this.txtPrinterName.Visible = false;
            // 
            // label38
            // 
            this.tpSbPrinter.Controls.Add(this.label38);
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(12, 107);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(64, 12);
            this.label38.Text = "标签高度：";
            // 
            // txtLabelPrintHeight
            // 
            this.tpSbPrinter.Controls.Add(this.txtLabelPrintHeight);
            this.txtLabelPrintHeight.Location = new System.Drawing.Point(82, 104);
            this.txtLabelPrintHeight.Name = "txtLabelPrintHeight";
            this.txtLabelPrintHeight.Size = new System.Drawing.Size(50, 21);
            // 
            // label39
            // 
            this.tpSbPrinter.Controls.Add(this.label39);
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(138, 107);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(64, 12);
            this.label39.Text = "标签宽度：";
            // 
            // txtLabelPrintWidth
            // 
            this.tpSbPrinter.Controls.Add(this.txtLabelPrintWidth);
            this.txtLabelPrintWidth.Location = new System.Drawing.Point(208, 104);
            this.txtLabelPrintWidth.Name = "txtLabelPrintWidth";
            this.txtLabelPrintWidth.Size = new System.Drawing.Size(50, 21);
            // 
            // label44
            // 
            this.tpSbPrinter.Controls.Add(this.label44);
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(264, 107);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(64, 12);
            this.label44.Text = "字体行高：";
            // 
            // txtRowHeight
            // 
            this.tpSbPrinter.Controls.Add(this.txtRowHeight);
            this.txtRowHeight.Location = new System.Drawing.Point(334, 104);
            this.txtRowHeight.Name = "txtRowHeight";
            this.txtRowHeight.Size = new System.Drawing.Size(50, 21);
            this.tpSbPrinter.BackColor = System.Drawing.Color.White;
            this.tpSbPrinter.Location = new System.Drawing.Point(4, 26);
            this.tpSbPrinter.Name = "tpSbPrinter";
            this.tpSbPrinter.Size = new System.Drawing.Size(592, 403);
            this.tpSbPrinter.Text = "标签打印机";
            this.tpSbPrinter.UseVisualStyleBackColor = true;
            this.tcnMain.ItemSize = new System.Drawing.Size(72, 21);
            this.tcnMain.Name = "tcnMain";
            this.tcnMain.SelectedIndex = 0;
            this.filename.HeaderText = "文件名";
            this.filename.Name = "filename";
            this.filename.DataPropertyName = "filename";
            this.filename.Width = 240;
            this.filepath.HeaderText = "广告内容";
            this.filepath.Name = "filepath";
            this.filepath.DataPropertyName = "filepath";
            this.filepath.Width = 240;
            // 
            // tvMain
            // 
            System.Windows.Forms.TreeNode tvDevice = new System.Windows.Forms.TreeNode("设备设置");
            tvDevice.Name = "tvDevice";
            tvDevice.Nodes.Add("tvPrinter", "小票打印机");
            tvDevice.Nodes.Add("tvCashBox", "钱箱");
            tvDevice.Nodes.Add("tvDisplayer", "客显");
            tvDevice.Nodes.Add("tvIcCard", "IC卡读卡器");
            tvDevice.Nodes.Add("tvBalance", "条码秤");
            tvDevice.Nodes.Add("tvDouble", "双屏");
            tvDevice.Nodes.Add("tvScale", "电子台秤");
            tvDevice.Nodes.Add("tvPdj", "盘点机");
            tvDevice.Nodes.Add("tvKitchenPrinter", "厨房打印机");
            tvDevice.Nodes.Add("tvSbPrinter", "标签打印机");
            this.tvMain.Nodes.Add(tvDevice);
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
            this.tpPrinter.ResumeLayout(false);
            this.tpPrinter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tpCashBox.ResumeLayout(false);
            this.tpCashBox.PerformLayout();
            this.tpDisplayer.ResumeLayout(false);
            this.tpDisplayer.PerformLayout();
            this.tpReader.ResumeLayout(false);
            this.tpReader.PerformLayout();
            this.tpBalance.ResumeLayout(false);
            this.tpBalance.PerformLayout();
            this.tcnBalance.ResumeLayout(false);
            this.tcnBalance.PerformLayout();
            this.tpBalanceSet.ResumeLayout(false);
            this.tpBalanceSet.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDDegLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDWgtLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDFreshamt)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tpBalanceItem.ResumeLayout(false);
            this.tpBalanceItem.PerformLayout();
            this.groupBoxEx5.ResumeLayout(false);
            this.groupBoxEx5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.tpDouble.ResumeLayout(false);
            this.tpDouble.PerformLayout();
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
            this.pnl_not3700panel1.ResumeLayout(false);
            this.pnl_not3700panel1.PerformLayout();
            this.pnl_not3700panel2.ResumeLayout(false);
            this.pnl_not3700panel2.PerformLayout();
            this.pnl_not3700panel3.ResumeLayout(false);
            this.pnl_not3700panel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.tpKitchenPrinter.ResumeLayout(false);
            this.tpKitchenPrinter.PerformLayout();
            this.tpSbPrinter.ResumeLayout(false);
            this.tpSbPrinter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
