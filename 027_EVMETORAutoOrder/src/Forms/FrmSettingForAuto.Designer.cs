namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmSettingForAuto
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
            this.label1 = new System.Windows.Forms.Label();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnVipCardSetting = new System.Windows.Forms.Button();
            this.btnDishPositioning = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbWinFaceDevice = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnTechSupport = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnfaceQD = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnFaceSetting = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.cmbFace = new System.Windows.Forms.ComboBox();
            this.lblFaceType = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numColumnCnt = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numRowCnt = new System.Windows.Forms.NumericUpDown();
            this.gpbPrint = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.combPrintPort = new System.Windows.Forms.ComboBox();
            this.combPrintName = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.chkHZ = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.numprintPaperWidth = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.combWinPriner = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkWinPriner = new System.Windows.Forms.CheckBox();
            this.btnPrinterTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.gpbother = new System.Windows.Forms.GroupBox();
            this.cbThreeInOne = new System.Windows.Forms.CheckBox();
            this.chkSinglePrintSmallTypeNm = new System.Windows.Forms.CheckBox();
            this.chkOpenCardPay = new System.Windows.Forms.CheckBox();
            this.chkOpenVipPay = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkSinglePrint = new System.Windows.Forms.CheckBox();
            this.chkShowHot = new System.Windows.Forms.CheckBox();
            this.chkOpenWxPay = new System.Windows.Forms.CheckBox();
            this.chkkitchenprint = new System.Windows.Forms.CheckBox();
            this.chkOpenZfbPay = new System.Windows.Forms.CheckBox();
            this.cbkMustCheckPh = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbDish = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.rdbDishSeries = new System.Windows.Forms.RadioButton();
            this.rdbDishType = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.rdbDCJ = new System.Windows.Forms.RadioButton();
            this.rdbPhone = new System.Windows.Forms.RadioButton();
            this.numTimeSpan = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.txtLogo2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnlogo2path = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lbDishType2 = new System.Windows.Forms.Label();
            this.btnDownDishPicture = new System.Windows.Forms.Button();
            this.numTimeForPic = new System.Windows.Forms.NumericUpDown();
            this.label51 = new System.Windows.Forms.Label();
            this.chkEnableDoubleScreen = new System.Windows.Forms.CheckBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label177 = new System.Windows.Forms.Label();
            this.txt_sys_SlePicturePath = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.btn_sys_PicturePath = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label95 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgvAdvertPicture = new System.Windows.Forms.DataGridView();
            this.fileNmae = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDownAdvertPicture = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnUpAdvertPicture = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDelAdvertPicture = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnAddAdvertPicture = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnExit = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numColumnCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowCnt)).BeginInit();
            this.gpbPrint.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numprintPaperWidth)).BeginInit();
            this.groupBox33.SuspendLayout();
            this.gpbother.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSpan)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeForPic)).BeginInit();
            this.groupBox30.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvertPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "收银设置";
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(0, 0);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(100, 23);
            this.labelEx2.TabIndex = 0;
            this.labelEx2.UserProperty = "";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.Control;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(921, 35);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "系统参数设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.btnVipCardSetting);
            this.pnlMain.Controls.Add(this.btnDishPositioning);
            this.pnlMain.Controls.Add(this.tabControl1);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnConfirm);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(921, 787);
            this.pnlMain.TabIndex = 3;
            // 
            // btnVipCardSetting
            // 
            this.btnVipCardSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnVipCardSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipCardSetting.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnVipCardSetting.ForeColor = System.Drawing.Color.White;
            this.btnVipCardSetting.Location = new System.Drawing.Point(142, 734);
            this.btnVipCardSetting.Name = "btnVipCardSetting";
            this.btnVipCardSetting.Size = new System.Drawing.Size(120, 41);
            this.btnVipCardSetting.TabIndex = 8;
            this.btnVipCardSetting.Text = "会员参数设置";
            this.btnVipCardSetting.UseVisualStyleBackColor = false;
            this.btnVipCardSetting.Click += new System.EventHandler(this.btnVipCardSetting_Click);
            // 
            // btnDishPositioning
            // 
            this.btnDishPositioning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnDishPositioning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDishPositioning.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDishPositioning.ForeColor = System.Drawing.Color.White;
            this.btnDishPositioning.Location = new System.Drawing.Point(14, 734);
            this.btnDishPositioning.Name = "btnDishPositioning";
            this.btnDishPositioning.Size = new System.Drawing.Size(120, 41);
            this.btnDishPositioning.TabIndex = 8;
            this.btnDishPositioning.Text = "品项定位";
            this.btnDishPositioning.UseVisualStyleBackColor = false;
            this.btnDishPositioning.Click += new System.EventHandler(this.btnDishPositioning_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(921, 723);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.gpbPrint);
            this.tabPage1.Controls.Add(this.gpbother);
            this.tabPage1.Location = new System.Drawing.Point(4, 32);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(913, 687);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规设置";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbWinFaceDevice);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.btnTechSupport);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.groupBox4.Location = new System.Drawing.Point(10, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(889, 74);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "人脸识别设置";
            // 
            // cbWinFaceDevice
            // 
            this.cbWinFaceDevice.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbWinFaceDevice.FormattingEnabled = true;
            this.cbWinFaceDevice.Items.AddRange(new object[] {
            "无",
            "微信",
            "支付宝",
            "微信+支付宝"});
            this.cbWinFaceDevice.Location = new System.Drawing.Point(128, 30);
            this.cbWinFaceDevice.Name = "cbWinFaceDevice";
            this.cbWinFaceDevice.Size = new System.Drawing.Size(221, 29);
            this.cbWinFaceDevice.TabIndex = 37;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(36, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 21);
            this.label9.TabIndex = 25;
            this.label9.Text = "设备类型：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTechSupport
            // 
            this.btnTechSupport.AutoSize = true;
            this.btnTechSupport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTechSupport.ForeColor = System.Drawing.Color.Transparent;
            this.btnTechSupport.Location = new System.Drawing.Point(374, 28);
            this.btnTechSupport.Name = "btnTechSupport";
            this.btnTechSupport.Size = new System.Drawing.Size(141, 31);
            this.btnTechSupport.TabIndex = 169;
            this.btnTechSupport.Text = "设备提供商选择";
            this.btnTechSupport.UseVisualStyleBackColor = true;
            this.btnTechSupport.Click += new System.EventHandler(this.btnTechSupport_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(523, 34);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(243, 20);
            this.label10.TabIndex = 48;
            this.label10.Text = "(选择的设备提供商需与设备类型一致)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnfaceQD);
            this.groupBox3.Controls.Add(this.btnFaceSetting);
            this.groupBox3.Controls.Add(this.cmbFace);
            this.groupBox3.Controls.Add(this.lblFaceType);
            this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.groupBox3.Location = new System.Drawing.Point(577, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(322, 17);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "安卓人脸设置--配置完需保存并重启后才能使用";
            this.groupBox3.Visible = false;
            // 
            // btnfaceQD
            // 
            this.btnfaceQD.AutoSize = true;
            this.btnfaceQD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnfaceQD.ForeColor = System.Drawing.Color.Transparent;
            this.btnfaceQD.Location = new System.Drawing.Point(461, 35);
            this.btnfaceQD.Name = "btnfaceQD";
            this.btnfaceQD.Size = new System.Drawing.Size(116, 31);
            this.btnfaceQD.TabIndex = 169;
            this.btnfaceQD.Text = "蜻蜓驱动安装";
            this.btnfaceQD.UseVisualStyleBackColor = true;
            this.btnfaceQD.Click += new System.EventHandler(this.btnfaceQD_Click);
            // 
            // btnFaceSetting
            // 
            this.btnFaceSetting.AutoSize = true;
            this.btnFaceSetting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFaceSetting.ForeColor = System.Drawing.Color.Transparent;
            this.btnFaceSetting.Location = new System.Drawing.Point(352, 35);
            this.btnFaceSetting.Name = "btnFaceSetting";
            this.btnFaceSetting.Size = new System.Drawing.Size(86, 31);
            this.btnFaceSetting.TabIndex = 168;
            this.btnFaceSetting.Text = "设置";
            this.btnFaceSetting.UseVisualStyleBackColor = true;
            this.btnFaceSetting.Click += new System.EventHandler(this.btnFaceSetting_Click);
            // 
            // cmbFace
            // 
            this.cmbFace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFace.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbFace.FormattingEnabled = true;
            this.cmbFace.Location = new System.Drawing.Point(122, 32);
            this.cmbFace.Name = "cmbFace";
            this.cmbFace.Size = new System.Drawing.Size(197, 29);
            this.cmbFace.TabIndex = 167;
            // 
            // lblFaceType
            // 
            this.lblFaceType.AutoSize = true;
            this.lblFaceType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFaceType.ForeColor = System.Drawing.Color.Black;
            this.lblFaceType.Location = new System.Drawing.Point(30, 35);
            this.lblFaceType.Name = "lblFaceType";
            this.lblFaceType.Size = new System.Drawing.Size(90, 21);
            this.lblFaceType.TabIndex = 166;
            this.lblFaceType.Text = "设备类型：";
            this.lblFaceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.numColumnCnt);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numRowCnt);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.groupBox1.Location = new System.Drawing.Point(10, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(889, 74);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "点餐界面布局设置--重新登录后生效";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(205, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 53;
            this.label8.Text = "品项列数：";
            // 
            // numColumnCnt
            // 
            this.numColumnCnt.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.numColumnCnt.Location = new System.Drawing.Point(295, 28);
            this.numColumnCnt.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numColumnCnt.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numColumnCnt.Name = "numColumnCnt";
            this.numColumnCnt.Size = new System.Drawing.Size(54, 32);
            this.numColumnCnt.TabIndex = 54;
            this.numColumnCnt.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(36, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 53;
            this.label7.Text = "品项行数：";
            // 
            // numRowCnt
            // 
            this.numRowCnt.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.numRowCnt.Location = new System.Drawing.Point(126, 28);
            this.numRowCnt.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numRowCnt.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numRowCnt.Name = "numRowCnt";
            this.numRowCnt.Size = new System.Drawing.Size(54, 32);
            this.numRowCnt.TabIndex = 54;
            this.numRowCnt.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // gpbPrint
            // 
            this.gpbPrint.BackColor = System.Drawing.Color.White;
            this.gpbPrint.Controls.Add(this.groupBox2);
            this.gpbPrint.Controls.Add(this.label53);
            this.gpbPrint.Controls.Add(this.numprintPaperWidth);
            this.gpbPrint.Controls.Add(this.label52);
            this.gpbPrint.Controls.Add(this.label85);
            this.gpbPrint.Controls.Add(this.groupBox33);
            this.gpbPrint.Controls.Add(this.btnPrinterTest);
            this.gpbPrint.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.gpbPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.gpbPrint.Location = new System.Drawing.Point(10, 183);
            this.gpbPrint.Name = "gpbPrint";
            this.gpbPrint.Size = new System.Drawing.Size(889, 226);
            this.gpbPrint.TabIndex = 3;
            this.gpbPrint.TabStop = false;
            this.gpbPrint.Text = "小票打印机";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.combPrintPort);
            this.groupBox2.Controls.Add(this.combPrintName);
            this.groupBox2.Controls.Add(this.lblIPAddress);
            this.groupBox2.Controls.Add(this.txtIPAddress);
            this.groupBox2.Controls.Add(this.chkHZ);
            this.groupBox2.Location = new System.Drawing.Point(11, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(513, 107);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(20, 36);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(90, 21);
            this.label22.TabIndex = 25;
            this.label22.Text = "名称型号：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(25, 71);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 20);
            this.label21.TabIndex = 26;
            this.label21.Text = "打印端口：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // combPrintPort
            // 
            this.combPrintPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.combPrintPort.FormattingEnabled = true;
            this.combPrintPort.Items.AddRange(new object[] {
            "NONE",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6",
            "LPT1",
            "LPT2",
            "LPT3",
            "LPT4"});
            this.combPrintPort.Location = new System.Drawing.Point(117, 67);
            this.combPrintPort.MaxDropDownItems = 12;
            this.combPrintPort.Name = "combPrintPort";
            this.combPrintPort.Size = new System.Drawing.Size(373, 29);
            this.combPrintPort.TabIndex = 24;
            // 
            // combPrintName
            // 
            this.combPrintName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPrintName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.combPrintName.FormattingEnabled = true;
            this.combPrintName.Location = new System.Drawing.Point(115, 32);
            this.combPrintName.Name = "combPrintName";
            this.combPrintName.Size = new System.Drawing.Size(375, 29);
            this.combPrintName.TabIndex = 23;
            this.combPrintName.SelectedValueChanged += new System.EventHandler(this.combPrintName_SelectedValueChanged);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblIPAddress.ForeColor = System.Drawing.Color.Black;
            this.lblIPAddress.Location = new System.Drawing.Point(21, 69);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(89, 21);
            this.lblIPAddress.TabIndex = 50;
            this.lblIPAddress.Text = "打印机IP：";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblIPAddress.Visible = false;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtIPAddress.Location = new System.Drawing.Point(115, 68);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(232, 29);
            this.txtIPAddress.TabIndex = 49;
            this.txtIPAddress.Visible = false;
            // 
            // chkHZ
            // 
            this.chkHZ.AutoSize = true;
            this.chkHZ.Checked = true;
            this.chkHZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHZ.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkHZ.ForeColor = System.Drawing.Color.Black;
            this.chkHZ.Location = new System.Drawing.Point(15, 0);
            this.chkHZ.Name = "chkHZ";
            this.chkHZ.Size = new System.Drawing.Size(199, 25);
            this.chkHZ.TabIndex = 43;
            this.chkHZ.Text = "汉字打印机(否则为英文)";
            this.chkHZ.UseVisualStyleBackColor = true;
            this.chkHZ.Visible = false;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label53.ForeColor = System.Drawing.Color.Blue;
            this.label53.Location = new System.Drawing.Point(698, 40);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(173, 21);
            this.label53.TabIndex = 53;
            this.label53.Text = "字符(以宋体9号为标准)";
            // 
            // numprintPaperWidth
            // 
            this.numprintPaperWidth.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.numprintPaperWidth.Location = new System.Drawing.Point(635, 35);
            this.numprintPaperWidth.Name = "numprintPaperWidth";
            this.numprintPaperWidth.Size = new System.Drawing.Size(59, 32);
            this.numprintPaperWidth.TabIndex = 52;
            this.numprintPaperWidth.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(547, 40);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(90, 21);
            this.label52.TabIndex = 51;
            this.label52.Text = "纸张宽度：";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label85.ForeColor = System.Drawing.Color.Blue;
            this.label85.Location = new System.Drawing.Point(657, 94);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(215, 20);
            this.label85.TabIndex = 48;
            this.label85.Text = "(测试打印机前请先保存设置信息)";
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.combWinPriner);
            this.groupBox33.Controls.Add(this.label18);
            this.groupBox33.Controls.Add(this.chkWinPriner);
            this.groupBox33.ForeColor = System.Drawing.Color.Black;
            this.groupBox33.Location = new System.Drawing.Point(11, 138);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(513, 74);
            this.groupBox33.TabIndex = 47;
            this.groupBox33.TabStop = false;
            // 
            // combWinPriner
            // 
            this.combWinPriner.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.combWinPriner.FormattingEnabled = true;
            this.combWinPriner.Location = new System.Drawing.Point(117, 33);
            this.combWinPriner.Name = "combWinPriner";
            this.combWinPriner.Size = new System.Drawing.Size(373, 29);
            this.combWinPriner.TabIndex = 37;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.Location = new System.Drawing.Point(20, 36);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 21);
            this.label18.TabIndex = 39;
            this.label18.Text = "驱动打印：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkWinPriner
            // 
            this.chkWinPriner.AutoSize = true;
            this.chkWinPriner.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkWinPriner.ForeColor = System.Drawing.Color.Black;
            this.chkWinPriner.Location = new System.Drawing.Point(15, 0);
            this.chkWinPriner.Name = "chkWinPriner";
            this.chkWinPriner.Size = new System.Drawing.Size(211, 25);
            this.chkWinPriner.TabIndex = 35;
            this.chkWinPriner.Text = "使用Windows驱动打印机";
            this.chkWinPriner.UseVisualStyleBackColor = true;
            this.chkWinPriner.CheckedChanged += new System.EventHandler(this.chkWinPriner_CheckedChanged);
            // 
            // btnPrinterTest
            // 
            this.btnPrinterTest.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPrinterTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrinterTest.Location = new System.Drawing.Point(551, 89);
            this.btnPrinterTest.Name = "btnPrinterTest";
            this.btnPrinterTest.Size = new System.Drawing.Size(100, 30);
            this.btnPrinterTest.TabIndex = 44;
            this.btnPrinterTest.Text = "测试";
            this.btnPrinterTest.UseVisualStyleBackColor = true;
            this.btnPrinterTest.Click += new System.EventHandler(this.btnPrinterTest_Click);
            // 
            // gpbother
            // 
            this.gpbother.BackColor = System.Drawing.Color.White;
            this.gpbother.Controls.Add(this.cbThreeInOne);
            this.gpbother.Controls.Add(this.chkSinglePrintSmallTypeNm);
            this.gpbother.Controls.Add(this.chkOpenCardPay);
            this.gpbother.Controls.Add(this.chkOpenVipPay);
            this.gpbother.Controls.Add(this.label12);
            this.gpbother.Controls.Add(this.chkSinglePrint);
            this.gpbother.Controls.Add(this.chkShowHot);
            this.gpbother.Controls.Add(this.chkOpenWxPay);
            this.gpbother.Controls.Add(this.chkkitchenprint);
            this.gpbother.Controls.Add(this.chkOpenZfbPay);
            this.gpbother.Controls.Add(this.cbkMustCheckPh);
            this.gpbother.Controls.Add(this.panel1);
            this.gpbother.Controls.Add(this.label5);
            this.gpbother.Controls.Add(this.rdbDCJ);
            this.gpbother.Controls.Add(this.rdbPhone);
            this.gpbother.Controls.Add(this.numTimeSpan);
            this.gpbother.Controls.Add(this.label2);
            this.gpbother.Controls.Add(this.label3);
            this.gpbother.Controls.Add(this.label4);
            this.gpbother.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.gpbother.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.gpbother.Location = new System.Drawing.Point(10, 424);
            this.gpbother.Name = "gpbother";
            this.gpbother.Size = new System.Drawing.Size(889, 248);
            this.gpbother.TabIndex = 4;
            this.gpbother.TabStop = false;
            this.gpbother.Text = "点餐结账设置";
            // 
            // cbThreeInOne
            // 
            this.cbThreeInOne.AutoSize = true;
            this.cbThreeInOne.Checked = true;
            this.cbThreeInOne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbThreeInOne.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbThreeInOne.ForeColor = System.Drawing.Color.Black;
            this.cbThreeInOne.Location = new System.Drawing.Point(320, 205);
            this.cbThreeInOne.Name = "cbThreeInOne";
            this.cbThreeInOne.Size = new System.Drawing.Size(125, 25);
            this.cbThreeInOne.TabIndex = 64;
            this.cbThreeInOne.Text = "启用三码合一";
            this.cbThreeInOne.UseVisualStyleBackColor = true;
            // 
            // chkSinglePrintSmallTypeNm
            // 
            this.chkSinglePrintSmallTypeNm.AutoSize = true;
            this.chkSinglePrintSmallTypeNm.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkSinglePrintSmallTypeNm.ForeColor = System.Drawing.Color.Black;
            this.chkSinglePrintSmallTypeNm.Location = new System.Drawing.Point(570, 32);
            this.chkSinglePrintSmallTypeNm.Name = "chkSinglePrintSmallTypeNm";
            this.chkSinglePrintSmallTypeNm.Size = new System.Drawing.Size(237, 25);
            this.chkSinglePrintSmallTypeNm.TabIndex = 63;
            this.chkSinglePrintSmallTypeNm.Text = "小票一菜一打打印菜品小类名";
            this.chkSinglePrintSmallTypeNm.UseVisualStyleBackColor = true;
            // 
            // chkOpenCardPay
            // 
            this.chkOpenCardPay.AutoSize = true;
            this.chkOpenCardPay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkOpenCardPay.ForeColor = System.Drawing.Color.Black;
            this.chkOpenCardPay.Location = new System.Drawing.Point(570, 76);
            this.chkOpenCardPay.Name = "chkOpenCardPay";
            this.chkOpenCardPay.Size = new System.Drawing.Size(109, 25);
            this.chkOpenCardPay.TabIndex = 63;
            this.chkOpenCardPay.Text = "实体卡会员";
            this.chkOpenCardPay.UseVisualStyleBackColor = true;
            this.chkOpenCardPay.CheckedChanged += new System.EventHandler(this.chkOpenCardPay_CheckedChanged);
            // 
            // chkOpenVipPay
            // 
            this.chkOpenVipPay.AutoSize = true;
            this.chkOpenVipPay.Checked = true;
            this.chkOpenVipPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpenVipPay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkOpenVipPay.ForeColor = System.Drawing.Color.Black;
            this.chkOpenVipPay.Location = new System.Drawing.Point(424, 76);
            this.chkOpenVipPay.Name = "chkOpenVipPay";
            this.chkOpenVipPay.Size = new System.Drawing.Size(77, 25);
            this.chkOpenVipPay.TabIndex = 63;
            this.chkOpenVipPay.Text = "微会员";
            this.chkOpenVipPay.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(685, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(186, 19);
            this.label12.TabIndex = 60;
            this.label12.Text = "(至少选中一个，支持人脸识别)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSinglePrint
            // 
            this.chkSinglePrint.AutoSize = true;
            this.chkSinglePrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkSinglePrint.ForeColor = System.Drawing.Color.Black;
            this.chkSinglePrint.Location = new System.Drawing.Point(424, 32);
            this.chkSinglePrint.Name = "chkSinglePrint";
            this.chkSinglePrint.Size = new System.Drawing.Size(125, 25);
            this.chkSinglePrint.TabIndex = 63;
            this.chkSinglePrint.Text = "小票一菜一打";
            this.chkSinglePrint.UseVisualStyleBackColor = true;
            // 
            // chkShowHot
            // 
            this.chkShowHot.AutoSize = true;
            this.chkShowHot.Checked = true;
            this.chkShowHot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowHot.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkShowHot.ForeColor = System.Drawing.Color.Black;
            this.chkShowHot.Location = new System.Drawing.Point(46, 32);
            this.chkShowHot.Name = "chkShowHot";
            this.chkShowHot.Size = new System.Drawing.Size(109, 25);
            this.chkShowHot.TabIndex = 62;
            this.chkShowHot.Text = "显示热销榜";
            this.chkShowHot.UseVisualStyleBackColor = true;
            // 
            // chkOpenWxPay
            // 
            this.chkOpenWxPay.AutoSize = true;
            this.chkOpenWxPay.Checked = true;
            this.chkOpenWxPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpenWxPay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkOpenWxPay.ForeColor = System.Drawing.Color.Black;
            this.chkOpenWxPay.Location = new System.Drawing.Point(320, 76);
            this.chkOpenWxPay.Name = "chkOpenWxPay";
            this.chkOpenWxPay.Size = new System.Drawing.Size(61, 25);
            this.chkOpenWxPay.TabIndex = 61;
            this.chkOpenWxPay.Text = "微信";
            this.chkOpenWxPay.UseVisualStyleBackColor = true;
            // 
            // chkkitchenprint
            // 
            this.chkkitchenprint.AutoSize = true;
            this.chkkitchenprint.Checked = true;
            this.chkkitchenprint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkkitchenprint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkkitchenprint.ForeColor = System.Drawing.Color.Black;
            this.chkkitchenprint.Location = new System.Drawing.Point(320, 32);
            this.chkkitchenprint.Name = "chkkitchenprint";
            this.chkkitchenprint.Size = new System.Drawing.Size(93, 25);
            this.chkkitchenprint.TabIndex = 61;
            this.chkkitchenprint.Text = "是否厨打";
            this.chkkitchenprint.UseVisualStyleBackColor = true;
            // 
            // chkOpenZfbPay
            // 
            this.chkOpenZfbPay.AutoSize = true;
            this.chkOpenZfbPay.Checked = true;
            this.chkOpenZfbPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpenZfbPay.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkOpenZfbPay.ForeColor = System.Drawing.Color.Black;
            this.chkOpenZfbPay.Location = new System.Drawing.Point(168, 76);
            this.chkOpenZfbPay.Name = "chkOpenZfbPay";
            this.chkOpenZfbPay.Size = new System.Drawing.Size(77, 25);
            this.chkOpenZfbPay.TabIndex = 60;
            this.chkOpenZfbPay.Text = "支付宝";
            this.chkOpenZfbPay.UseVisualStyleBackColor = true;
            // 
            // cbkMustCheckPh
            // 
            this.cbkMustCheckPh.AutoSize = true;
            this.cbkMustCheckPh.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbkMustCheckPh.ForeColor = System.Drawing.Color.Black;
            this.cbkMustCheckPh.Location = new System.Drawing.Point(168, 32);
            this.cbkMustCheckPh.Name = "cbkMustCheckPh";
            this.cbkMustCheckPh.Size = new System.Drawing.Size(141, 25);
            this.cbkMustCheckPh.TabIndex = 60;
            this.cbkMustCheckPh.Text = "结算录入桌牌号";
            this.cbkMustCheckPh.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbDish);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.rdbDishSeries);
            this.panel1.Controls.Add(this.rdbDishType);
            this.panel1.Location = new System.Drawing.Point(34, 153);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 36);
            this.panel1.TabIndex = 59;
            // 
            // rdbDish
            // 
            this.rdbDish.AutoSize = true;
            this.rdbDish.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdbDish.ForeColor = System.Drawing.Color.Black;
            this.rdbDish.Location = new System.Drawing.Point(416, 4);
            this.rdbDish.Name = "rdbDish";
            this.rdbDish.Size = new System.Drawing.Size(108, 25);
            this.rdbDish.TabIndex = 59;
            this.rdbDish.Text = "按菜品定位";
            this.rdbDish.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(7, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 21);
            this.label6.TabIndex = 56;
            this.label6.Text = "品项定位方式：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(524, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 19);
            this.label11.TabIndex = 60;
            this.label11.Text = "(按菜品定位仅针对本机有效)";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdbDishSeries
            // 
            this.rdbDishSeries.AutoSize = true;
            this.rdbDishSeries.Checked = true;
            this.rdbDishSeries.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdbDishSeries.ForeColor = System.Drawing.Color.Black;
            this.rdbDishSeries.Location = new System.Drawing.Point(131, 5);
            this.rdbDishSeries.Name = "rdbDishSeries";
            this.rdbDishSeries.Size = new System.Drawing.Size(108, 25);
            this.rdbDishSeries.TabIndex = 58;
            this.rdbDishSeries.TabStop = true;
            this.rdbDishSeries.Text = "按大类定位";
            this.rdbDishSeries.UseVisualStyleBackColor = true;
            // 
            // rdbDishType
            // 
            this.rdbDishType.AutoSize = true;
            this.rdbDishType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdbDishType.ForeColor = System.Drawing.Color.Black;
            this.rdbDishType.Location = new System.Drawing.Point(286, 5);
            this.rdbDishType.Name = "rdbDishType";
            this.rdbDishType.Size = new System.Drawing.Size(108, 25);
            this.rdbDishType.TabIndex = 57;
            this.rdbDishType.Text = "按小类定位";
            this.rdbDishType.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(232, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 21);
            this.label5.TabIndex = 55;
            this.label5.Text = "秒";
            // 
            // rdbDCJ
            // 
            this.rdbDCJ.AutoSize = true;
            this.rdbDCJ.Checked = true;
            this.rdbDCJ.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdbDCJ.ForeColor = System.Drawing.Color.Black;
            this.rdbDCJ.Location = new System.Drawing.Point(166, 113);
            this.rdbDCJ.Name = "rdbDCJ";
            this.rdbDCJ.Size = new System.Drawing.Size(124, 25);
            this.rdbDCJ.TabIndex = 42;
            this.rdbDCJ.TabStop = true;
            this.rdbDCJ.Text = "点菜机扫手机";
            this.rdbDCJ.UseVisualStyleBackColor = true;
            // 
            // rdbPhone
            // 
            this.rdbPhone.AutoSize = true;
            this.rdbPhone.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdbPhone.ForeColor = System.Drawing.Color.Black;
            this.rdbPhone.Location = new System.Drawing.Point(320, 113);
            this.rdbPhone.Name = "rdbPhone";
            this.rdbPhone.Size = new System.Drawing.Size(124, 25);
            this.rdbPhone.TabIndex = 41;
            this.rdbPhone.Text = "手机扫点菜机";
            this.rdbPhone.UseVisualStyleBackColor = true;
            // 
            // numTimeSpan
            // 
            this.numTimeSpan.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.numTimeSpan.Location = new System.Drawing.Point(173, 203);
            this.numTimeSpan.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numTimeSpan.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numTimeSpan.Name = "numTimeSpan";
            this.numTimeSpan.Size = new System.Drawing.Size(49, 32);
            this.numTimeSpan.TabIndex = 54;
            this.numTimeSpan.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(73, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 40;
            this.label2.Text = "支付方式：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(41, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 21);
            this.label3.TabIndex = 40;
            this.label3.Text = "支付扫码方式：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(42, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 21);
            this.label4.TabIndex = 53;
            this.label4.Text = "点菜时间间隔：";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.txtLogo2);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.btnlogo2path);
            this.tabPage2.Controls.Add(this.lbDishType2);
            this.tabPage2.Controls.Add(this.btnDownDishPicture);
            this.tabPage2.Controls.Add(this.numTimeForPic);
            this.tabPage2.Controls.Add(this.label51);
            this.tabPage2.Controls.Add(this.chkEnableDoubleScreen);
            this.tabPage2.Controls.Add(this.groupBox30);
            this.tabPage2.Controls.Add(this.tabControl2);
            this.tabPage2.Location = new System.Drawing.Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(913, 687);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "竖屏设置";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label16.Location = new System.Drawing.Point(165, 610);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(182, 20);
            this.label16.TabIndex = 68;
            this.label16.Text = "建议图片大小:1080*1488";
            // 
            // txtLogo2
            // 
            this.txtLogo2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txtLogo2.Location = new System.Drawing.Point(169, 576);
            this.txtLogo2.MaxLength = 100;
            this.txtLogo2.Name = "txtLogo2";
            this.txtLogo2.Size = new System.Drawing.Size(490, 27);
            this.txtLogo2.TabIndex = 66;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(24, 579);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(144, 20);
            this.label14.TabIndex = 65;
            this.label14.Text = "首页背景图片路径：";
            // 
            // btnlogo2path
            // 
            this.btnlogo2path.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnlogo2path.ForeColor = System.Drawing.Color.Transparent;
            this.btnlogo2path.Location = new System.Drawing.Point(665, 576);
            this.btnlogo2path.Name = "btnlogo2path";
            this.btnlogo2path.Size = new System.Drawing.Size(60, 27);
            this.btnlogo2path.TabIndex = 64;
            this.btnlogo2path.Text = "...";
            this.btnlogo2path.UseVisualStyleBackColor = true;
            this.btnlogo2path.Click += new System.EventHandler(this.btnlogo2path_Click);
            // 
            // lbDishType2
            // 
            this.lbDishType2.AutoSize = true;
            this.lbDishType2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDishType2.ForeColor = System.Drawing.Color.Blue;
            this.lbDishType2.Location = new System.Drawing.Point(170, 501);
            this.lbDishType2.Name = "lbDishType2";
            this.lbDishType2.Size = new System.Drawing.Size(268, 34);
            this.lbDishType2.TabIndex = 60;
            this.lbDishType2.Text = "菜品图片在总部-品项信息里维护,门店可进行下载\r\n下载完成之后,图片路径会自动指向下载目录\r\n";
            // 
            // btnDownDishPicture
            // 
            this.btnDownDishPicture.AutoSize = true;
            this.btnDownDishPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(124)))), ((int)(((byte)(6)))));
            this.btnDownDishPicture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownDishPicture.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnDownDishPicture.ForeColor = System.Drawing.Color.White;
            this.btnDownDishPicture.Location = new System.Drawing.Point(28, 501);
            this.btnDownDishPicture.Name = "btnDownDishPicture";
            this.btnDownDishPicture.Size = new System.Drawing.Size(118, 40);
            this.btnDownDishPicture.TabIndex = 59;
            this.btnDownDishPicture.Text = "下载菜品图片";
            this.btnDownDishPicture.UseVisualStyleBackColor = false;
            this.btnDownDishPicture.Click += new System.EventHandler(this.btnDownDishPicture_Click);
            // 
            // numTimeForPic
            // 
            this.numTimeForPic.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.numTimeForPic.Location = new System.Drawing.Point(169, 455);
            this.numTimeForPic.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTimeForPic.Name = "numTimeForPic";
            this.numTimeForPic.Size = new System.Drawing.Size(59, 27);
            this.numTimeForPic.TabIndex = 53;
            this.numTimeForPic.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label51.Location = new System.Drawing.Point(24, 457);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(139, 20);
            this.label51.TabIndex = 15;
            this.label51.Text = "图片切换间隔(秒)：";
            // 
            // chkEnableDoubleScreen
            // 
            this.chkEnableDoubleScreen.AutoSize = true;
            this.chkEnableDoubleScreen.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.chkEnableDoubleScreen.Location = new System.Drawing.Point(28, 16);
            this.chkEnableDoubleScreen.Name = "chkEnableDoubleScreen";
            this.chkEnableDoubleScreen.Size = new System.Drawing.Size(151, 31);
            this.chkEnableDoubleScreen.TabIndex = 12;
            this.chkEnableDoubleScreen.Text = "启用广告图片";
            this.chkEnableDoubleScreen.UseVisualStyleBackColor = true;
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.label177);
            this.groupBox30.Controls.Add(this.txt_sys_SlePicturePath);
            this.groupBox30.Controls.Add(this.label93);
            this.groupBox30.Controls.Add(this.btn_sys_PicturePath);
            this.groupBox30.Controls.Add(this.label95);
            this.groupBox30.Controls.Add(this.label94);
            this.groupBox30.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBox30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.groupBox30.Location = new System.Drawing.Point(28, 255);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(874, 185);
            this.groupBox30.TabIndex = 11;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "可通过设置以下路径，使点菜的时候界面显示品项图片。";
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label177.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label177.Location = new System.Drawing.Point(78, 146);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(366, 20);
            this.label177.TabIndex = 19;
            this.label177.Text = "2、图片文件大小建议1M以下,大小建议427*320 左右";
            // 
            // txt_sys_SlePicturePath
            // 
            this.txt_sys_SlePicturePath.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.txt_sys_SlePicturePath.Location = new System.Drawing.Point(180, 46);
            this.txt_sys_SlePicturePath.MaxLength = 100;
            this.txt_sys_SlePicturePath.Name = "txt_sys_SlePicturePath";
            this.txt_sys_SlePicturePath.ReadOnly = true;
            this.txt_sys_SlePicturePath.Size = new System.Drawing.Size(490, 27);
            this.txt_sys_SlePicturePath.TabIndex = 8;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label93.ForeColor = System.Drawing.Color.Black;
            this.label93.Location = new System.Drawing.Point(30, 49);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(144, 20);
            this.label93.TabIndex = 7;
            this.label93.Text = "品项图片文件路径：";
            // 
            // btn_sys_PicturePath
            // 
            this.btn_sys_PicturePath.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btn_sys_PicturePath.ForeColor = System.Drawing.Color.Transparent;
            this.btn_sys_PicturePath.Location = new System.Drawing.Point(676, 46);
            this.btn_sys_PicturePath.Name = "btn_sys_PicturePath";
            this.btn_sys_PicturePath.Size = new System.Drawing.Size(60, 27);
            this.btn_sys_PicturePath.TabIndex = 3;
            this.btn_sys_PicturePath.Text = "...";
            this.btn_sys_PicturePath.UseVisualStyleBackColor = true;
            this.btn_sys_PicturePath.Click += new System.EventHandler(this.btn_sys_PicturePath_Click);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label95.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label95.Location = new System.Drawing.Point(96, 117);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(317, 20);
            this.label95.TabIndex = 13;
            this.label95.Text = " 如编码为 001 的品项的图片文件为 001.jpg。";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label94.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label94.Location = new System.Drawing.Point(30, 91);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(496, 20);
            this.label94.TabIndex = 14;
            this.label94.Text = "注意：1、品项图片文件为jpg 文件，图片文件名称必须与菜品编码一致！";
            // 
            // tabControl2
            // 
            this.tabControl2.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.tabControl2.Location = new System.Drawing.Point(46, 53);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(718, 196);
            this.tabControl2.TabIndex = 10;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgvAdvertPicture);
            this.tabPage3.Controls.Add(this.btnDownAdvertPicture);
            this.tabPage3.Controls.Add(this.btnUpAdvertPicture);
            this.tabPage3.Controls.Add(this.btnDelAdvertPicture);
            this.tabPage3.Controls.Add(this.btnAddAdvertPicture);
            this.tabPage3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.tabPage3.Location = new System.Drawing.Point(4, 31);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(710, 161);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "广告图片列表(图片大小:1080*368)";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dgvAdvertPicture
            // 
            this.dgvAdvertPicture.AllowUserToAddRows = false;
            this.dgvAdvertPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAdvertPicture.BackgroundColor = System.Drawing.Color.White;
            this.dgvAdvertPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvAdvertPicture.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdvertPicture.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fileNmae});
            this.dgvAdvertPicture.Location = new System.Drawing.Point(6, 6);
            this.dgvAdvertPicture.Name = "dgvAdvertPicture";
            this.dgvAdvertPicture.ReadOnly = true;
            this.dgvAdvertPicture.RowHeadersWidth = 40;
            this.dgvAdvertPicture.RowTemplate.Height = 23;
            this.dgvAdvertPicture.Size = new System.Drawing.Size(698, 116);
            this.dgvAdvertPicture.TabIndex = 2;
            // 
            // fileNmae
            // 
            this.fileNmae.DataPropertyName = "fileNmae";
            this.fileNmae.HeaderText = "文件名";
            this.fileNmae.Name = "fileNmae";
            this.fileNmae.ReadOnly = true;
            this.fileNmae.Width = 630;
            // 
            // btnDownAdvertPicture
            // 
            this.btnDownAdvertPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownAdvertPicture.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownAdvertPicture.ForeColor = System.Drawing.Color.Transparent;
            this.btnDownAdvertPicture.Location = new System.Drawing.Point(257, 125);
            this.btnDownAdvertPicture.Name = "btnDownAdvertPicture";
            this.btnDownAdvertPicture.Size = new System.Drawing.Size(75, 30);
            this.btnDownAdvertPicture.TabIndex = 1;
            this.btnDownAdvertPicture.Text = "下移";
            this.btnDownAdvertPicture.UseVisualStyleBackColor = true;
            this.btnDownAdvertPicture.Click += new System.EventHandler(this.btnDownAdvertPicture_Click);
            // 
            // btnUpAdvertPicture
            // 
            this.btnUpAdvertPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpAdvertPicture.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpAdvertPicture.ForeColor = System.Drawing.Color.Transparent;
            this.btnUpAdvertPicture.Location = new System.Drawing.Point(176, 125);
            this.btnUpAdvertPicture.Name = "btnUpAdvertPicture";
            this.btnUpAdvertPicture.Size = new System.Drawing.Size(75, 30);
            this.btnUpAdvertPicture.TabIndex = 1;
            this.btnUpAdvertPicture.Text = "上移";
            this.btnUpAdvertPicture.UseVisualStyleBackColor = true;
            this.btnUpAdvertPicture.Click += new System.EventHandler(this.btnUpAdvertPicture_Click);
            // 
            // btnDelAdvertPicture
            // 
            this.btnDelAdvertPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelAdvertPicture.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelAdvertPicture.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelAdvertPicture.Location = new System.Drawing.Point(95, 125);
            this.btnDelAdvertPicture.Name = "btnDelAdvertPicture";
            this.btnDelAdvertPicture.Size = new System.Drawing.Size(75, 30);
            this.btnDelAdvertPicture.TabIndex = 1;
            this.btnDelAdvertPicture.Text = "删除";
            this.btnDelAdvertPicture.UseVisualStyleBackColor = true;
            this.btnDelAdvertPicture.Click += new System.EventHandler(this.btnDelAdvertPicture_Click);
            // 
            // btnAddAdvertPicture
            // 
            this.btnAddAdvertPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAdvertPicture.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddAdvertPicture.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddAdvertPicture.Location = new System.Drawing.Point(14, 125);
            this.btnAddAdvertPicture.Name = "btnAddAdvertPicture";
            this.btnAddAdvertPicture.Size = new System.Drawing.Size(75, 30);
            this.btnAddAdvertPicture.TabIndex = 1;
            this.btnAddAdvertPicture.Text = "添加";
            this.btnAddAdvertPicture.UseVisualStyleBackColor = true;
            this.btnAddAdvertPicture.Click += new System.EventHandler(this.btnAddAdvertPicture_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(792, 733);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(120, 41);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Location = new System.Drawing.Point(666, 734);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(120, 41);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "保存";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FrmSettingForAuto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(921, 822);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSettingForAuto";
            this.Text = "系统参数设置";
            this.Load += new System.EventHandler(this.FrmSettingForPOS_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSettingForPOS_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numColumnCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowCnt)).EndInit();
            this.gpbPrint.ResumeLayout(false);
            this.gpbPrint.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numprintPaperWidth)).EndInit();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.gpbother.ResumeLayout(false);
            this.gpbother.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSpan)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeForPic)).EndInit();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvertPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUpload;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetHQ;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox gpbPrint;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.NumericUpDown numprintPaperWidth;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.GroupBox groupBox33;
        private System.Windows.Forms.ComboBox combWinPriner;
        private System.Windows.Forms.Label label18;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrinterTest;
        private System.Windows.Forms.CheckBox chkWinPriner;
        private System.Windows.Forms.CheckBox chkHZ;
        private System.Windows.Forms.ComboBox combPrintName;
        private System.Windows.Forms.ComboBox combPrintPort;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox gpbother;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdbDCJ;
        private System.Windows.Forms.RadioButton rdbPhone;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numTimeSpan;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.CheckBox chkEnableDoubleScreen;
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.Label label177;
        private System.Windows.Forms.TextBox txt_sys_SlePicturePath;
        private System.Windows.Forms.Label label93;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btn_sys_PicturePath;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.NumericUpDown numTimeForPic;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dgvAdvertPicture;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNmae;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDownAdvertPicture;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUpAdvertPicture;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDelAdvertPicture;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAddAdvertPicture;
        private System.Windows.Forms.Button btnDishPositioning;
        private System.Windows.Forms.RadioButton rdbDishSeries;
        private System.Windows.Forms.RadioButton rdbDishType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown numRowCnt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numColumnCnt;
        private System.Windows.Forms.CheckBox cbkMustCheckPh;
        private System.Windows.Forms.CheckBox chkShowHot;
        private System.Windows.Forms.CheckBox chkkitchenprint;
        private System.Windows.Forms.CheckBox chkSinglePrint;
        private System.Windows.Forms.CheckBox chkSinglePrintSmallTypeNm;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbFace;
        private System.Windows.Forms.Label lblFaceType;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnfaceQD;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnFaceSetting;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cbWinFaceDevice;
        private System.Windows.Forms.Label label9;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTechSupport;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rdbDish;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkOpenVipPay;
        private System.Windows.Forms.CheckBox chkOpenWxPay;
        private System.Windows.Forms.CheckBox chkOpenZfbPay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cbThreeInOne;
        private System.Windows.Forms.CheckBox chkOpenCardPay;
        private System.Windows.Forms.Button btnVipCardSetting;
        private System.Windows.Forms.Label lbDishType2;
        private System.Windows.Forms.Button btnDownDishPicture;
        private System.Windows.Forms.TextBox txtLogo2;
        private System.Windows.Forms.Label label14;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnlogo2path;
        private System.Windows.Forms.Label label16;
    }
}
