namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmMemberInfo
    {
        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMemberInfo));
            this.btnAlive = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnWrite = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPre = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tabControlEx = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tabBasicInfo = new System.Windows.Forms.TabPage();
            this.ucSourceCardID = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtVipRem = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx17 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx16 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucCreateDate = new System.Windows.Forms.DateTimePicker();
            this.ucOperID = new EVMETOR.FOOD.Client.UControls.UCCombList();
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBthFlag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucVipId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.radFemal = new System.Windows.Forms.RadioButton();
            this.radMale = new System.Windows.Forms.RadioButton();
            this.dtpSavEndDate = new System.Windows.Forms.DateTimePicker();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.dtpSavStartDate = new System.Windows.Forms.DateTimePicker();
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipEndDate = new System.Windows.Forms.DateTimePicker();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipStartDate = new System.Windows.Forms.DateTimePicker();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucUseLimitNum = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucConsumeAmt = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucConsumeCount = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucResidualAmt = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucParentCardId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucRePassword = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucPassword = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucCardNum = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.lbsex = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipEmail = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucMobile = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucVipTel = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBirthday = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucModifyDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucResidualNum = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucRalvibexNum = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucVipTax = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucDecNum = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucCardStatus = new EVMETOR.FOOD.Client.UControls.UCCombList();
            this.ucCardType = new EVMETOR.FOOD.Client.UControls.UCCombList();
            this.tabDetail = new System.Windows.Forms.TabPage();
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucMarriage = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBloodType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbNation = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.radVipIntent1 = new System.Windows.Forms.RadioButton();
            this.radVipIntent3 = new System.Windows.Forms.RadioButton();
            this.radVipIntent = new System.Windows.Forms.RadioButton();
            this.radVipIntent4 = new System.Windows.Forms.RadioButton();
            this.radVipIntent2 = new System.Windows.Forms.RadioButton();
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.radIdentity5 = new System.Windows.Forms.RadioButton();
            this.radIdentity3 = new System.Windows.Forms.RadioButton();
            this.radIdentity4 = new System.Windows.Forms.RadioButton();
            this.radIdentity2 = new System.Windows.Forms.RadioButton();
            this.radIdentity1 = new System.Windows.Forms.RadioButton();
            this.radIdentity = new System.Windows.Forms.RadioButton();
            this.ucMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCompany = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucWeight = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucHeight = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucSalaryLevel = new EVMETOR.FOOD.Client.UControls.UCCombList();
            this.txtRegPlace = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucHomePlace = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.radWork7 = new System.Windows.Forms.RadioButton();
            this.radWork6 = new System.Windows.Forms.RadioButton();
            this.radWork5 = new System.Windows.Forms.RadioButton();
            this.radWork3 = new System.Windows.Forms.RadioButton();
            this.radWork4 = new System.Windows.Forms.RadioButton();
            this.radWork2 = new System.Windows.Forms.RadioButton();
            this.radWork1 = new System.Windows.Forms.RadioButton();
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.radWork = new System.Windows.Forms.RadioButton();
            this.ucZip = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucDegree = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucAge = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucFavor = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucLivePlace = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucSocialId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.tabProperty = new System.Windows.Forms.TabPage();
            this.dtSpeTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtSpeTime2 = new System.Windows.Forms.DateTimePicker();
            this.dtSpeTime1 = new System.Windows.Forms.DateTimePicker();
            this.lblV1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblV2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucV10 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV9 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV8 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV7 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV6 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV5 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV4 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV3 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV2 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucV1 = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.lblD3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblD2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblD1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabHZYP = new System.Windows.Forms.TabPage();
            this.plSymptom = new System.Windows.Forms.Panel();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.plAttention = new System.Windows.Forms.Panel();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.plBother = new System.Windows.Forms.Panel();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.plDermatosis = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.rdoNoHavHZYP = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoHavHZYP = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.plHospital = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.rdoHospital = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoNHospital = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx65 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx64 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCause = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx63 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.labelEx62 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx20 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx19 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx18 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabMYYP = new System.Windows.Forms.TabPage();
            this.labelEx23 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbSex = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cmbBrand = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.dtpBabyBirthday = new System.Windows.Forms.DateTimePicker();
            this.txtBabyPro2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBabyPro3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBabyPro1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtZJM = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx24 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx27 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx28 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx26 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx25 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx22 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx21 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabSPWJ = new System.Windows.Forms.TabPage();
            this.chkSpecial = new System.Windows.Forms.CheckBox();
            this.plServices = new System.Windows.Forms.Panel();
            this.checkBox24 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.plNovely = new System.Windows.Forms.Panel();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.labelEx31 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx30 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx29 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabBJSP = new System.Windows.Forms.TabPage();
            this.chkVipAttention = new System.Windows.Forms.CheckBox();
            this.plHealth = new System.Windows.Forms.Panel();
            this.checkBox30 = new System.Windows.Forms.CheckBox();
            this.checkBox29 = new System.Windows.Forms.CheckBox();
            this.checkBox28 = new System.Windows.Forms.CheckBox();
            this.checkBox27 = new System.Windows.Forms.CheckBox();
            this.checkBox26 = new System.Windows.Forms.CheckBox();
            this.labelEx49 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtForbit3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtLikeBuy3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBeforeEat3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtNowEat3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtForbit2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtLikeBuy2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBeforeEat2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtNowEat2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtForbit1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtLikeBuy1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBeforeEat1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx48 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx44 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx40 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtNowEat1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx47 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx43 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx39 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx46 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx36 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx42 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx38 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx45 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx35 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx41 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx34 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx37 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx33 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx32 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabNZYP = new System.Windows.Forms.TabPage();
            this.txtSpecies5 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCrop5 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx61 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSpecies3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx55 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx60 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCrop3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSpecies4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx54 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx59 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCrop4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSpecies2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx52 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx58 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCrop2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSpecies1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx51 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx57 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCrop1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBreading = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx53 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx56 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtAcreage = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx50 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tabControlEx.SuspendLayout();
            this.tabBasicInfo.SuspendLayout();
            this.tabDetail.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tabProperty.SuspendLayout();
            this.tabHZYP.SuspendLayout();
            this.plSymptom.SuspendLayout();
            this.plAttention.SuspendLayout();
            this.plBother.SuspendLayout();
            this.plDermatosis.SuspendLayout();
            this.plHospital.SuspendLayout();
            this.tabMYYP.SuspendLayout();
            this.tabSPWJ.SuspendLayout();
            this.plServices.SuspendLayout();
            this.plNovely.SuspendLayout();
            this.tabBJSP.SuspendLayout();
            this.plHealth.SuspendLayout();
            this.tabNZYP.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnAlive);
            this.pnlFooter.Controls.Add(this.btnWrite);
            this.pnlFooter.Controls.Add(this.btnPre);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(0, 403);
            this.pnlFooter.Size = new System.Drawing.Size(653, 47);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNext, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPre, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnWrite, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnAlive, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControlEx);
            this.pnlMain.Size = new System.Drawing.Size(653, 354);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(574, 12);
            this.btnClose.TabIndex = 4;
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(653, 49);
            // 
            // btnAlive
            // 
            this.btnAlive.ForeColor = System.Drawing.Color.Transparent;
            this.btnAlive.Location = new System.Drawing.Point(88, 12);
            this.btnAlive.Name = "btnAlive";
            this.btnAlive.Size = new System.Drawing.Size(75, 23);
            this.btnAlive.TabIndex = 6;
            this.btnAlive.Text = "激活(&A)";
            this.btnAlive.UseVisualStyleBackColor = true;
            this.btnAlive.Visible = false;
            this.btnAlive.Click += new System.EventHandler(this.btnAlive_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.ForeColor = System.Drawing.Color.Transparent;
            this.btnWrite.Location = new System.Drawing.Point(331, 12);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(75, 23);
            this.btnWrite.TabIndex = 5;
            this.btnWrite.Text = "写卡(&W)";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnPre
            // 
            this.btnPre.ForeColor = System.Drawing.Color.Transparent;
            this.btnPre.Location = new System.Drawing.Point(169, 12);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(75, 23);
            this.btnPre.TabIndex = 2;
            this.btnPre.Text = "上一行(&P)";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(412, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "新增(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnNext
            // 
            this.btnNext.ForeColor = System.Drawing.Color.Transparent;
            this.btnNext.Location = new System.Drawing.Point(250, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一行(&E)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(493, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabControlEx
            // 
            this.tabControlEx.Controls.Add(this.tabBasicInfo);
            this.tabControlEx.Controls.Add(this.tabDetail);
            this.tabControlEx.Controls.Add(this.tabProperty);
            this.tabControlEx.Controls.Add(this.tabHZYP);
            this.tabControlEx.Controls.Add(this.tabMYYP);
            this.tabControlEx.Controls.Add(this.tabSPWJ);
            this.tabControlEx.Controls.Add(this.tabBJSP);
            this.tabControlEx.Controls.Add(this.tabNZYP);
            this.tabControlEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEx.HotTrack = true;
            this.tabControlEx.ItemSize = new System.Drawing.Size(74, 18);
            this.tabControlEx.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx.MyLogoImg = null;
            this.tabControlEx.Name = "tabControlEx";
            this.tabControlEx.SelectedIndex = 0;
            this.tabControlEx.ShowCloser = false;
            this.tabControlEx.Size = new System.Drawing.Size(653, 354);
            this.tabControlEx.TabIndex = 900;
            // 
            // tabBasicInfo
            // 
            this.tabBasicInfo.BackColor = System.Drawing.Color.White;
            this.tabBasicInfo.Controls.Add(this.ucSourceCardID);
            this.tabBasicInfo.Controls.Add(this.txtVipRem);
            this.tabBasicInfo.Controls.Add(this.labelEx17);
            this.tabBasicInfo.Controls.Add(this.ucVipName);
            this.tabBasicInfo.Controls.Add(this.labelEx16);
            this.tabBasicInfo.Controls.Add(this.labelEx14);
            this.tabBasicInfo.Controls.Add(this.ucCreateDate);
            this.tabBasicInfo.Controls.Add(this.ucOperID);
            this.tabBasicInfo.Controls.Add(this.labelEx13);
            this.tabBasicInfo.Controls.Add(this.ucBthFlag);
            this.tabBasicInfo.Controls.Add(this.ucVipId);
            this.tabBasicInfo.Controls.Add(this.radFemal);
            this.tabBasicInfo.Controls.Add(this.radMale);
            this.tabBasicInfo.Controls.Add(this.dtpSavEndDate);
            this.tabBasicInfo.Controls.Add(this.labelEx3);
            this.tabBasicInfo.Controls.Add(this.dtpSavStartDate);
            this.tabBasicInfo.Controls.Add(this.labelEx4);
            this.tabBasicInfo.Controls.Add(this.ucVipEndDate);
            this.tabBasicInfo.Controls.Add(this.labelEx2);
            this.tabBasicInfo.Controls.Add(this.ucVipStartDate);
            this.tabBasicInfo.Controls.Add(this.labelEx1);
            this.tabBasicInfo.Controls.Add(this.ucBranchNo);
            this.tabBasicInfo.Controls.Add(this.ucUseLimitNum);
            this.tabBasicInfo.Controls.Add(this.ucConsumeAmt);
            this.tabBasicInfo.Controls.Add(this.ucConsumeCount);
            this.tabBasicInfo.Controls.Add(this.ucResidualAmt);
            this.tabBasicInfo.Controls.Add(this.ucParentCardId);
            this.tabBasicInfo.Controls.Add(this.ucRePassword);
            this.tabBasicInfo.Controls.Add(this.ucPassword);
            this.tabBasicInfo.Controls.Add(this.ucCardNum);
            this.tabBasicInfo.Controls.Add(this.lbsex);
            this.tabBasicInfo.Controls.Add(this.ucVipEmail);
            this.tabBasicInfo.Controls.Add(this.ucMobile);
            this.tabBasicInfo.Controls.Add(this.ucVipTel);
            this.tabBasicInfo.Controls.Add(this.ucBirthday);
            this.tabBasicInfo.Controls.Add(this.ucModifyDate);
            this.tabBasicInfo.Controls.Add(this.ucResidualNum);
            this.tabBasicInfo.Controls.Add(this.ucRalvibexNum);
            this.tabBasicInfo.Controls.Add(this.ucVipTax);
            this.tabBasicInfo.Controls.Add(this.ucDecNum);
            this.tabBasicInfo.Controls.Add(this.ucCardStatus);
            this.tabBasicInfo.Controls.Add(this.ucCardType);
            this.tabBasicInfo.Location = new System.Drawing.Point(4, 22);
            this.tabBasicInfo.Name = "tabBasicInfo";
            this.tabBasicInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabBasicInfo.Size = new System.Drawing.Size(645, 328);
            this.tabBasicInfo.TabIndex = 0;
            this.tabBasicInfo.Text = "基本信息";
            this.tabBasicInfo.UseVisualStyleBackColor = true;
            // 
            // ucSourceCardID
            // 
            this.ucSourceCardID.ByteCount = 20000;
            this.ucSourceCardID.CtlWidth = 124;
            this.ucSourceCardID.Enabled = false;
            this.ucSourceCardID.isReadOnly = true;
            this.ucSourceCardID.Location = new System.Drawing.Point(228, 300);
            this.ucSourceCardID.Name = "ucSourceCardID";
            this.ucSourceCardID.PasswordChar = '\0';
            this.ucSourceCardID.Size = new System.Drawing.Size(194, 22);
            this.ucSourceCardID.TabIndex = 101;
            this.ucSourceCardID.Title = "  原卡ID:";
            this.ucSourceCardID.txtEnabled = true;
            this.ucSourceCardID.Value = "";
            // 
            // txtVipRem
            // 
            this.txtVipRem.ByteCount = 20;
            this.txtVipRem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtVipRem.Location = new System.Drawing.Point(293, 39);
            this.txtVipRem.MaxLength = 10;
            this.txtVipRem.Name = "txtVipRem";
            this.txtVipRem.Size = new System.Drawing.Size(124, 21);
            this.txtVipRem.TabIndex = 3;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(233, 44);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 100;
            this.labelEx17.Text = "助 记 码:";
            this.labelEx17.UserProperty = "";
            // 
            // ucVipName
            // 
            this.ucVipName.ByteCount = 8;
            this.ucVipName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ucVipName.Location = new System.Drawing.Point(89, 40);
            this.ucVipName.Name = "ucVipName";
            this.ucVipName.Size = new System.Drawing.Size(123, 21);
            this.ucVipName.TabIndex = 2;
            this.ucVipName.TextChanged += new System.EventHandler(this.ucVipName_TextChanged);
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(29, 45);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(59, 12);
            this.labelEx16.TabIndex = 98;
            this.labelEx16.Text = "姓    名:";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(441, 126);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 97;
            this.labelEx14.Text = "入会日期:";
            this.labelEx14.UserProperty = "";
            // 
            // ucCreateDate
            // 
            this.ucCreateDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucCreateDate.Location = new System.Drawing.Point(500, 122);
            this.ucCreateDate.Name = "ucCreateDate";
            this.ucCreateDate.Size = new System.Drawing.Size(123, 21);
            this.ucCreateDate.TabIndex = 14;
            // 
            // ucOperID
            // 
            this.ucOperID.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.All;
            this.ucOperID.CtlWidth = 123;
            this.ucOperID.Enabled = false;
            this.ucOperID.HashTableData = null;
            this.ucOperID.Id = null;
            this.ucOperID.isEnable = false;
            this.ucOperID.Location = new System.Drawing.Point(435, 269);
            this.ucOperID.Name = "ucOperID";
            this.ucOperID.Size = new System.Drawing.Size(192, 22);
            this.ucOperID.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucOperID.TabIndex = 95;
            this.ucOperID.TextType = EVMETOR.FOOD.Common.ComboBoxValeTyoe.Int;
            this.ucOperID.Title = "操 作 员:";
            this.ucOperID.Value = "";
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(233, 100);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 94;
            this.labelEx13.Text = "公    历:";
            this.labelEx13.UserProperty = "";
            // 
            // ucBthFlag
            // 
            this.ucBthFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucBthFlag.FormattingEnabled = true;
            this.ucBthFlag.Items.AddRange(new object[] {
            "公历",
            "农历"});
            this.ucBthFlag.Location = new System.Drawing.Point(293, 97);
            this.ucBthFlag.Name = "ucBthFlag";
            this.ucBthFlag.Size = new System.Drawing.Size(123, 20);
            this.ucBthFlag.TabIndex = 10;
            // 
            // ucVipId
            // 
            this.ucVipId.ByteCount = 20;
            this.ucVipId.CtlWidth = 124;
            this.ucVipId.isReadOnly = false;
            this.ucVipId.Location = new System.Drawing.Point(228, 13);
            this.ucVipId.Name = "ucVipId";
            this.ucVipId.PasswordChar = '\0';
            this.ucVipId.Size = new System.Drawing.Size(194, 22);
            this.ucVipId.TabIndex = 1;
            this.ucVipId.Title = "会 员 ID:";
            this.ucVipId.txtEnabled = true;
            this.ucVipId.Value = "";
            this.ucVipId.Leave += new System.EventHandler(this.ucVipId_Leave);
            // 
            // radFemal
            // 
            this.radFemal.AutoSize = true;
            this.radFemal.Location = new System.Drawing.Point(564, 41);
            this.radFemal.Name = "radFemal";
            this.radFemal.Size = new System.Drawing.Size(35, 16);
            this.radFemal.TabIndex = 5;
            this.radFemal.Text = "女";
            this.radFemal.UseVisualStyleBackColor = true;
            // 
            // radMale
            // 
            this.radMale.AutoSize = true;
            this.radMale.Checked = true;
            this.radMale.Location = new System.Drawing.Point(511, 41);
            this.radMale.Name = "radMale";
            this.radMale.Size = new System.Drawing.Size(35, 16);
            this.radMale.TabIndex = 4;
            this.radMale.TabStop = true;
            this.radMale.Text = "男";
            this.radMale.UseVisualStyleBackColor = true;
            // 
            // dtpSavEndDate
            // 
            this.dtpSavEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSavEndDate.Location = new System.Drawing.Point(293, 274);
            this.dtpSavEndDate.Name = "dtpSavEndDate";
            this.dtpSavEndDate.Size = new System.Drawing.Size(123, 21);
            this.dtpSavEndDate.TabIndex = 19;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(244, 279);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(23, 12);
            this.labelEx3.TabIndex = 86;
            this.labelEx3.Text = "到:";
            this.labelEx3.UserProperty = "";
            // 
            // dtpSavStartDate
            // 
            this.dtpSavStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSavStartDate.Location = new System.Drawing.Point(89, 274);
            this.dtpSavStartDate.Name = "dtpSavStartDate";
            this.dtpSavStartDate.Size = new System.Drawing.Size(123, 21);
            this.dtpSavStartDate.TabIndex = 18;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(16, 278);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(71, 12);
            this.labelEx4.TabIndex = 84;
            this.labelEx4.Text = "储值有效期:";
            this.labelEx4.UserProperty = "";
            // 
            // ucVipEndDate
            // 
            this.ucVipEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucVipEndDate.Location = new System.Drawing.Point(293, 245);
            this.ucVipEndDate.Name = "ucVipEndDate";
            this.ucVipEndDate.Size = new System.Drawing.Size(123, 21);
            this.ucVipEndDate.TabIndex = 17;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(245, 250);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(23, 12);
            this.labelEx2.TabIndex = 82;
            this.labelEx2.Text = "到:";
            this.labelEx2.UserProperty = "";
            // 
            // ucVipStartDate
            // 
            this.ucVipStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucVipStartDate.Location = new System.Drawing.Point(89, 243);
            this.ucVipStartDate.Name = "ucVipStartDate";
            this.ucVipStartDate.Size = new System.Drawing.Size(123, 21);
            this.ucVipStartDate.TabIndex = 16;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(17, 247);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(71, 12);
            this.labelEx1.TabIndex = 80;
            this.labelEx1.Text = "积分有效期:";
            this.labelEx1.UserProperty = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.ByteCount = 20;
            this.ucBranchNo.CtlWidth = 124;
            this.ucBranchNo.Enabled = false;
            this.ucBranchNo.isReadOnly = true;
            this.ucBranchNo.Location = new System.Drawing.Point(228, 214);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.PasswordChar = '\0';
            this.ucBranchNo.Size = new System.Drawing.Size(194, 22);
            this.ucBranchNo.TabIndex = 79;
            this.ucBranchNo.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucBranchNo.Title = "发卡分店:";
            this.ucBranchNo.txtEnabled = true;
            this.ucBranchNo.Value = "";
            // 
            // ucUseLimitNum
            // 
            this.ucUseLimitNum.ByteCount = 200;
            this.ucUseLimitNum.CtlWidth = 124;
            this.ucUseLimitNum.Enabled = false;
            this.ucUseLimitNum.isReadOnly = true;
            this.ucUseLimitNum.Location = new System.Drawing.Point(24, 212);
            this.ucUseLimitNum.Name = "ucUseLimitNum";
            this.ucUseLimitNum.PasswordChar = '\0';
            this.ucUseLimitNum.Size = new System.Drawing.Size(194, 22);
            this.ucUseLimitNum.TabIndex = 76;
            this.ucUseLimitNum.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucUseLimitNum.Title = "限用次数:";
            this.ucUseLimitNum.txtEnabled = true;
            this.ucUseLimitNum.Value = "999999";
            // 
            // ucConsumeAmt
            // 
            this.ucConsumeAmt.ByteCount = 20;
            this.ucConsumeAmt.CtlWidth = 124;
            this.ucConsumeAmt.Enabled = false;
            this.ucConsumeAmt.isReadOnly = true;
            this.ucConsumeAmt.Location = new System.Drawing.Point(435, 180);
            this.ucConsumeAmt.Name = "ucConsumeAmt";
            this.ucConsumeAmt.PasswordChar = '\0';
            this.ucConsumeAmt.Size = new System.Drawing.Size(194, 22);
            this.ucConsumeAmt.TabIndex = 75;
            this.ucConsumeAmt.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucConsumeAmt.Title = "消费总额:";
            this.ucConsumeAmt.txtEnabled = true;
            this.ucConsumeAmt.Value = "";
            // 
            // ucConsumeCount
            // 
            this.ucConsumeCount.ByteCount = 20;
            this.ucConsumeCount.CtlWidth = 124;
            this.ucConsumeCount.Enabled = false;
            this.ucConsumeCount.isReadOnly = true;
            this.ucConsumeCount.Location = new System.Drawing.Point(228, 155);
            this.ucConsumeCount.Name = "ucConsumeCount";
            this.ucConsumeCount.PasswordChar = '\0';
            this.ucConsumeCount.Size = new System.Drawing.Size(194, 22);
            this.ucConsumeCount.TabIndex = 74;
            this.ucConsumeCount.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucConsumeCount.Title = "消费次数:";
            this.ucConsumeCount.txtEnabled = true;
            this.ucConsumeCount.Value = "";
            // 
            // ucResidualAmt
            // 
            this.ucResidualAmt.ByteCount = 20;
            this.ucResidualAmt.CtlWidth = 124;
            this.ucResidualAmt.Enabled = false;
            this.ucResidualAmt.isReadOnly = true;
            this.ucResidualAmt.Location = new System.Drawing.Point(24, 154);
            this.ucResidualAmt.Name = "ucResidualAmt";
            this.ucResidualAmt.PasswordChar = '\0';
            this.ucResidualAmt.Size = new System.Drawing.Size(194, 22);
            this.ucResidualAmt.TabIndex = 73;
            this.ucResidualAmt.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucResidualAmt.Title = "余    额:";
            this.ucResidualAmt.txtEnabled = true;
            this.ucResidualAmt.Value = "";
            // 
            // ucParentCardId
            // 
            this.ucParentCardId.ByteCount = 20;
            this.ucParentCardId.CtlWidth = 124;
            this.ucParentCardId.isReadOnly = false;
            this.ucParentCardId.Location = new System.Drawing.Point(435, 67);
            this.ucParentCardId.Name = "ucParentCardId";
            this.ucParentCardId.PasswordChar = '\0';
            this.ucParentCardId.Size = new System.Drawing.Size(194, 22);
            this.ucParentCardId.TabIndex = 8;
            this.ucParentCardId.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucParentCardId.Title = "父 卡 ID:";
            this.ucParentCardId.txtEnabled = true;
            this.ucParentCardId.Value = "";
            // 
            // ucRePassword
            // 
            this.ucRePassword.ByteCount = 20000;
            this.ucRePassword.CtlWidth = 124;
            this.ucRePassword.isReadOnly = false;
            this.ucRePassword.Location = new System.Drawing.Point(228, 68);
            this.ucRePassword.Name = "ucRePassword";
            this.ucRePassword.PasswordChar = '*';
            this.ucRePassword.Size = new System.Drawing.Size(194, 22);
            this.ucRePassword.TabIndex = 7;
            this.ucRePassword.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucRePassword.Title = "重复密码:";
            this.ucRePassword.txtEnabled = true;
            this.ucRePassword.Value = "";
            // 
            // ucPassword
            // 
            this.ucPassword.ByteCount = 18;
            this.ucPassword.CtlWidth = 124;
            this.ucPassword.isReadOnly = false;
            this.ucPassword.Location = new System.Drawing.Point(24, 69);
            this.ucPassword.Name = "ucPassword";
            this.ucPassword.PasswordChar = '*';
            this.ucPassword.Size = new System.Drawing.Size(194, 22);
            this.ucPassword.TabIndex = 6;
            this.ucPassword.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucPassword.Title = "密    码:";
            this.ucPassword.txtEnabled = true;
            this.ucPassword.Value = "";
            // 
            // ucCardNum
            // 
            this.ucCardNum.ByteCount = 20;
            this.ucCardNum.CtlWidth = 124;
            this.ucCardNum.isReadOnly = false;
            this.ucCardNum.Location = new System.Drawing.Point(435, 13);
            this.ucCardNum.Name = "ucCardNum";
            this.ucCardNum.PasswordChar = '\0';
            this.ucCardNum.Size = new System.Drawing.Size(194, 22);
            this.ucCardNum.TabIndex = 1;
            this.ucCardNum.Title = "会员卡号:";
            this.ucCardNum.txtEnabled = true;
            this.ucCardNum.Value = "";
            this.ucCardNum.Leave += new System.EventHandler(this.ucCardNum_Leave);
            // 
            // lbsex
            // 
            this.lbsex.AutoSize = true;
            this.lbsex.BackColor = System.Drawing.Color.Transparent;
            this.lbsex.Location = new System.Drawing.Point(441, 44);
            this.lbsex.Name = "lbsex";
            this.lbsex.Size = new System.Drawing.Size(59, 12);
            this.lbsex.TabIndex = 66;
            this.lbsex.Text = "性    别:";
            this.lbsex.UserProperty = "";
            // 
            // ucVipEmail
            // 
            this.ucVipEmail.ByteCount = 30;
            this.ucVipEmail.CtlWidth = 124;
            this.ucVipEmail.isReadOnly = false;
            this.ucVipEmail.Location = new System.Drawing.Point(435, 151);
            this.ucVipEmail.Name = "ucVipEmail";
            this.ucVipEmail.PasswordChar = '\0';
            this.ucVipEmail.Size = new System.Drawing.Size(194, 22);
            this.ucVipEmail.TabIndex = 15;
            this.ucVipEmail.Title = "E-mail:";
            this.ucVipEmail.txtEnabled = true;
            this.ucVipEmail.Value = "";
            // 
            // ucMobile
            // 
            this.ucMobile.ByteCount = 13;
            this.ucMobile.CtlWidth = 124;
            this.ucMobile.isReadOnly = false;
            this.ucMobile.Location = new System.Drawing.Point(228, 127);
            this.ucMobile.Name = "ucMobile";
            this.ucMobile.PasswordChar = '\0';
            this.ucMobile.Size = new System.Drawing.Size(194, 22);
            this.ucMobile.TabIndex = 13;
            this.ucMobile.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucMobile.Title = "手    机:";
            this.ucMobile.txtEnabled = true;
            this.ucMobile.Value = "";
            // 
            // ucVipTel
            // 
            this.ucVipTel.ByteCount = 16;
            this.ucVipTel.CtlWidth = 124;
            this.ucVipTel.isReadOnly = false;
            this.ucVipTel.Location = new System.Drawing.Point(24, 126);
            this.ucVipTel.Name = "ucVipTel";
            this.ucVipTel.PasswordChar = '\0';
            this.ucVipTel.Size = new System.Drawing.Size(194, 22);
            this.ucVipTel.TabIndex = 12;
            this.ucVipTel.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucVipTel.Title = "电    话:";
            this.ucVipTel.txtEnabled = true;
            this.ucVipTel.Value = "";
            // 
            // ucBirthday
            // 
            this.ucBirthday.CtlWidth = 123;
            this.ucBirthday.CustomFormat = "yyyy-MM-dd";
            this.ucBirthday.DateValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucBirthday.EndDate = false;
            this.ucBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucBirthday.IsEnable = true;
            this.ucBirthday.Location = new System.Drawing.Point(24, 97);
            this.ucBirthday.Name = "ucBirthday";
            this.ucBirthday.Size = new System.Drawing.Size(199, 22);
            this.ucBirthday.TabIndex = 9;
            this.ucBirthday.Title = "生    日:";
            this.ucBirthday.Validated += new System.EventHandler(this.ucBirthday_Validated);
            // 
            // ucModifyDate
            // 
            this.ucModifyDate.CtlWidth = 124;
            this.ucModifyDate.CustomFormat = "yyyy-MM-dd";
            this.ucModifyDate.DateValue = new System.DateTime(2011, 11, 30, 0, 0, 0, 0);
            this.ucModifyDate.EndDate = false;
            this.ucModifyDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucModifyDate.IsEnable = false;
            this.ucModifyDate.Location = new System.Drawing.Point(23, 300);
            this.ucModifyDate.Name = "ucModifyDate";
            this.ucModifyDate.Size = new System.Drawing.Size(200, 22);
            this.ucModifyDate.TabIndex = 46;
            this.ucModifyDate.Title = "修改日期:";
            // 
            // ucResidualNum
            // 
            this.ucResidualNum.ByteCount = 20000;
            this.ucResidualNum.CtlWidth = 124;
            this.ucResidualNum.Enabled = false;
            this.ucResidualNum.isReadOnly = true;
            this.ucResidualNum.Location = new System.Drawing.Point(435, 210);
            this.ucResidualNum.Name = "ucResidualNum";
            this.ucResidualNum.PasswordChar = '\0';
            this.ucResidualNum.Size = new System.Drawing.Size(194, 22);
            this.ucResidualNum.TabIndex = 43;
            this.ucResidualNum.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucResidualNum.Title = "剩余积分:";
            this.ucResidualNum.txtEnabled = true;
            this.ucResidualNum.Value = "";
            // 
            // ucRalvibexNum
            // 
            this.ucRalvibexNum.ByteCount = 20000;
            this.ucRalvibexNum.CtlWidth = 124;
            this.ucRalvibexNum.Enabled = false;
            this.ucRalvibexNum.isReadOnly = true;
            this.ucRalvibexNum.Location = new System.Drawing.Point(24, 183);
            this.ucRalvibexNum.Name = "ucRalvibexNum";
            this.ucRalvibexNum.PasswordChar = '\0';
            this.ucRalvibexNum.Size = new System.Drawing.Size(194, 22);
            this.ucRalvibexNum.TabIndex = 41;
            this.ucRalvibexNum.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucRalvibexNum.Title = "累计积分:";
            this.ucRalvibexNum.txtEnabled = true;
            this.ucRalvibexNum.Value = "";
            // 
            // ucVipTax
            // 
            this.ucVipTax.ByteCount = 10;
            this.ucVipTax.CtlWidth = 124;
            this.ucVipTax.isReadOnly = false;
            this.ucVipTax.Location = new System.Drawing.Point(435, 94);
            this.ucVipTax.Name = "ucVipTax";
            this.ucVipTax.PasswordChar = '\0';
            this.ucVipTax.Size = new System.Drawing.Size(194, 22);
            this.ucVipTax.TabIndex = 11;
            this.ucVipTax.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucVipTax.Title = "会    费:";
            this.ucVipTax.txtEnabled = true;
            this.ucVipTax.Value = "";
            // 
            // ucDecNum
            // 
            this.ucDecNum.ByteCount = 20000;
            this.ucDecNum.CtlWidth = 124;
            this.ucDecNum.Enabled = false;
            this.ucDecNum.isReadOnly = true;
            this.ucDecNum.Location = new System.Drawing.Point(228, 185);
            this.ucDecNum.Name = "ucDecNum";
            this.ucDecNum.PasswordChar = '\0';
            this.ucDecNum.Size = new System.Drawing.Size(194, 22);
            this.ucDecNum.TabIndex = 42;
            this.ucDecNum.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucDecNum.Title = "已用积分:";
            this.ucDecNum.txtEnabled = true;
            this.ucDecNum.Value = "";
            // 
            // ucCardStatus
            // 
            this.ucCardStatus.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.All;
            this.ucCardStatus.CtlWidth = 123;
            this.ucCardStatus.HashTableData = null;
            this.ucCardStatus.Id = null;
            this.ucCardStatus.isEnable = false;
            this.ucCardStatus.Location = new System.Drawing.Point(435, 239);
            this.ucCardStatus.Name = "ucCardStatus";
            this.ucCardStatus.Size = new System.Drawing.Size(192, 22);
            this.ucCardStatus.Style = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucCardStatus.TabIndex = 38;
            this.ucCardStatus.TextType = EVMETOR.FOOD.Common.ComboBoxValeTyoe.Int;
            this.ucCardStatus.Title = "卡 状 态:";
            this.ucCardStatus.Value = "";
            // 
            // ucCardType
            // 
            this.ucCardType.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.All;
            this.ucCardType.CtlWidth = 123;
            this.ucCardType.HashTableData = null;
            this.ucCardType.Id = null;
            this.ucCardType.isEnable = true;
            this.ucCardType.Location = new System.Drawing.Point(24, 13);
            this.ucCardType.Name = "ucCardType";
            this.ucCardType.Size = new System.Drawing.Size(192, 22);
            this.ucCardType.Style = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucCardType.TabIndex = 0;
            this.ucCardType.TextType = EVMETOR.FOOD.Common.ComboBoxValeTyoe.Int;
            this.ucCardType.Title = "会员等级:";
            this.ucCardType.Value = "";
            // 
            // tabDetail
            // 
            this.tabDetail.BackColor = System.Drawing.Color.White;
            this.tabDetail.Controls.Add(this.labelEx15);
            this.tabDetail.Controls.Add(this.ucMarriage);
            this.tabDetail.Controls.Add(this.labelEx12);
            this.tabDetail.Controls.Add(this.ucBloodType);
            this.tabDetail.Controls.Add(this.labelEx11);
            this.tabDetail.Controls.Add(this.cmbNation);
            this.tabDetail.Controls.Add(this.panelEx2);
            this.tabDetail.Controls.Add(this.panelEx1);
            this.tabDetail.Controls.Add(this.ucMemo);
            this.tabDetail.Controls.Add(this.labelEx10);
            this.tabDetail.Controls.Add(this.labelEx9);
            this.tabDetail.Controls.Add(this.txtCompany);
            this.tabDetail.Controls.Add(this.labelEx8);
            this.tabDetail.Controls.Add(this.ucWeight);
            this.tabDetail.Controls.Add(this.ucHeight);
            this.tabDetail.Controls.Add(this.ucSalaryLevel);
            this.tabDetail.Controls.Add(this.txtRegPlace);
            this.tabDetail.Controls.Add(this.labelEx7);
            this.tabDetail.Controls.Add(this.ucHomePlace);
            this.tabDetail.Controls.Add(this.radWork7);
            this.tabDetail.Controls.Add(this.radWork6);
            this.tabDetail.Controls.Add(this.radWork5);
            this.tabDetail.Controls.Add(this.radWork3);
            this.tabDetail.Controls.Add(this.radWork4);
            this.tabDetail.Controls.Add(this.radWork2);
            this.tabDetail.Controls.Add(this.radWork1);
            this.tabDetail.Controls.Add(this.labelEx6);
            this.tabDetail.Controls.Add(this.radWork);
            this.tabDetail.Controls.Add(this.ucZip);
            this.tabDetail.Controls.Add(this.ucDegree);
            this.tabDetail.Controls.Add(this.ucAge);
            this.tabDetail.Controls.Add(this.labelEx5);
            this.tabDetail.Controls.Add(this.ucFavor);
            this.tabDetail.Controls.Add(this.ucLivePlace);
            this.tabDetail.Controls.Add(this.ucSocialId);
            this.tabDetail.Location = new System.Drawing.Point(4, 22);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tabDetail.Size = new System.Drawing.Size(543, 258);
            this.tabDetail.TabIndex = 1;
            this.tabDetail.Text = "详细信息";
            this.tabDetail.UseVisualStyleBackColor = true;
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(229, 44);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(59, 12);
            this.labelEx15.TabIndex = 123;
            this.labelEx15.Text = "婚姻状况:";
            this.labelEx15.UserProperty = "";
            // 
            // ucMarriage
            // 
            this.ucMarriage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucMarriage.FormattingEnabled = true;
            this.ucMarriage.Items.AddRange(new object[] {
            "未婚",
            "已婚"});
            this.ucMarriage.Location = new System.Drawing.Point(289, 39);
            this.ucMarriage.Name = "ucMarriage";
            this.ucMarriage.Size = new System.Drawing.Size(123, 20);
            this.ucMarriage.TabIndex = 2;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(30, 209);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 121;
            this.labelEx12.Text = "血    型:";
            this.labelEx12.UserProperty = "";
            // 
            // ucBloodType
            // 
            this.ucBloodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucBloodType.FormattingEnabled = true;
            this.ucBloodType.Items.AddRange(new object[] {
            "A",
            "B",
            "AB",
            "O"});
            this.ucBloodType.Location = new System.Drawing.Point(89, 206);
            this.ucBloodType.Name = "ucBloodType";
            this.ucBloodType.Size = new System.Drawing.Size(123, 20);
            this.ucBloodType.TabIndex = 15;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(29, 71);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 119;
            this.labelEx11.Text = "民    族:";
            this.labelEx11.UserProperty = "";
            // 
            // cmbNation
            // 
            this.cmbNation.FormattingEnabled = true;
            this.cmbNation.Items.AddRange(new object[] {
            "汉",
            "满",
            "回",
            "蒙",
            "壮",
            "藏"});
            this.cmbNation.Location = new System.Drawing.Point(89, 68);
            this.cmbNation.MaxDropDownItems = 6;
            this.cmbNation.MaxLength = 2;
            this.cmbNation.Name = "cmbNation";
            this.cmbNation.Size = new System.Drawing.Size(121, 20);
            this.cmbNation.TabIndex = 4;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.radVipIntent1);
            this.panelEx2.Controls.Add(this.radVipIntent3);
            this.panelEx2.Controls.Add(this.radVipIntent);
            this.panelEx2.Controls.Add(this.radVipIntent4);
            this.panelEx2.Controls.Add(this.radVipIntent2);
            this.panelEx2.Location = new System.Drawing.Point(89, 234);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(340, 21);
            this.panelEx2.TabIndex = 117;
            // 
            // radVipIntent1
            // 
            this.radVipIntent1.AutoSize = true;
            this.radVipIntent1.Checked = true;
            this.radVipIntent1.Location = new System.Drawing.Point(56, 1);
            this.radVipIntent1.Name = "radVipIntent1";
            this.radVipIntent1.Size = new System.Drawing.Size(71, 16);
            this.radVipIntent1.TabIndex = 112;
            this.radVipIntent1.TabStop = true;
            this.radVipIntent1.Text = "服务满意";
            this.radVipIntent1.UseVisualStyleBackColor = true;
            // 
            // radVipIntent3
            // 
            this.radVipIntent3.AutoSize = true;
            this.radVipIntent3.Location = new System.Drawing.Point(210, 1);
            this.radVipIntent3.Name = "radVipIntent3";
            this.radVipIntent3.Size = new System.Drawing.Size(71, 16);
            this.radVipIntent3.TabIndex = 115;
            this.radVipIntent3.Text = "店内环境";
            this.radVipIntent3.UseVisualStyleBackColor = true;
            // 
            // radVipIntent
            // 
            this.radVipIntent.AutoSize = true;
            this.radVipIntent.Location = new System.Drawing.Point(3, 1);
            this.radVipIntent.Name = "radVipIntent";
            this.radVipIntent.Size = new System.Drawing.Size(47, 16);
            this.radVipIntent.TabIndex = 111;
            this.radVipIntent.Text = "促销";
            this.radVipIntent.UseVisualStyleBackColor = true;
            // 
            // radVipIntent4
            // 
            this.radVipIntent4.AutoSize = true;
            this.radVipIntent4.Location = new System.Drawing.Point(287, 1);
            this.radVipIntent4.Name = "radVipIntent4";
            this.radVipIntent4.Size = new System.Drawing.Size(47, 16);
            this.radVipIntent4.TabIndex = 114;
            this.radVipIntent4.Text = "路过";
            this.radVipIntent4.UseVisualStyleBackColor = true;
            // 
            // radVipIntent2
            // 
            this.radVipIntent2.AutoSize = true;
            this.radVipIntent2.Location = new System.Drawing.Point(133, 1);
            this.radVipIntent2.Name = "radVipIntent2";
            this.radVipIntent2.Size = new System.Drawing.Size(71, 16);
            this.radVipIntent2.TabIndex = 113;
            this.radVipIntent2.Text = "朋友介绍";
            this.radVipIntent2.UseVisualStyleBackColor = true;
            // 
            // panelEx1
            // 
            this.panelEx1.AutoSize = true;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.radIdentity5);
            this.panelEx1.Controls.Add(this.radIdentity3);
            this.panelEx1.Controls.Add(this.radIdentity4);
            this.panelEx1.Controls.Add(this.radIdentity2);
            this.panelEx1.Controls.Add(this.radIdentity1);
            this.panelEx1.Controls.Add(this.radIdentity);
            this.panelEx1.Location = new System.Drawing.Point(89, 10);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(354, 25);
            this.panelEx1.TabIndex = 113;
            // 
            // radIdentity5
            // 
            this.radIdentity5.AutoSize = true;
            this.radIdentity5.Location = new System.Drawing.Point(304, 4);
            this.radIdentity5.Name = "radIdentity5";
            this.radIdentity5.Size = new System.Drawing.Size(47, 16);
            this.radIdentity5.TabIndex = 87;
            this.radIdentity5.Text = "其他";
            this.radIdentity5.UseVisualStyleBackColor = true;
            // 
            // radIdentity3
            // 
            this.radIdentity3.AutoSize = true;
            this.radIdentity3.Location = new System.Drawing.Point(186, 4);
            this.radIdentity3.Name = "radIdentity3";
            this.radIdentity3.Size = new System.Drawing.Size(47, 16);
            this.radIdentity3.TabIndex = 86;
            this.radIdentity3.Text = "护照";
            this.radIdentity3.UseVisualStyleBackColor = true;
            // 
            // radIdentity4
            // 
            this.radIdentity4.AutoSize = true;
            this.radIdentity4.Location = new System.Drawing.Point(239, 4);
            this.radIdentity4.Name = "radIdentity4";
            this.radIdentity4.Size = new System.Drawing.Size(59, 16);
            this.radIdentity4.TabIndex = 85;
            this.radIdentity4.Text = "学生证";
            this.radIdentity4.UseVisualStyleBackColor = true;
            // 
            // radIdentity2
            // 
            this.radIdentity2.AutoSize = true;
            this.radIdentity2.Location = new System.Drawing.Point(133, 4);
            this.radIdentity2.Name = "radIdentity2";
            this.radIdentity2.Size = new System.Drawing.Size(47, 16);
            this.radIdentity2.TabIndex = 84;
            this.radIdentity2.Text = "驾照";
            this.radIdentity2.UseVisualStyleBackColor = true;
            // 
            // radIdentity1
            // 
            this.radIdentity1.AutoSize = true;
            this.radIdentity1.Location = new System.Drawing.Point(68, 4);
            this.radIdentity1.Name = "radIdentity1";
            this.radIdentity1.Size = new System.Drawing.Size(59, 16);
            this.radIdentity1.TabIndex = 83;
            this.radIdentity1.Text = "军官证";
            this.radIdentity1.UseVisualStyleBackColor = true;
            // 
            // radIdentity
            // 
            this.radIdentity.AutoSize = true;
            this.radIdentity.Checked = true;
            this.radIdentity.Location = new System.Drawing.Point(3, 4);
            this.radIdentity.Name = "radIdentity";
            this.radIdentity.Size = new System.Drawing.Size(59, 16);
            this.radIdentity.TabIndex = 82;
            this.radIdentity.TabStop = true;
            this.radIdentity.Text = "身份证";
            this.radIdentity.UseVisualStyleBackColor = true;
            // 
            // ucMemo
            // 
            this.ucMemo.ByteCount = 60;
            this.ucMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ucMemo.Location = new System.Drawing.Point(89, 266);
            this.ucMemo.Multiline = true;
            this.ucMemo.Name = "ucMemo";
            this.ucMemo.Size = new System.Drawing.Size(521, 45);
            this.ucMemo.TabIndex = 17;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(29, 269);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 111;
            this.labelEx10.Text = "备    注:";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(30, 237);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 106;
            this.labelEx9.Text = "来店动机:";
            this.labelEx9.UserProperty = "";
            // 
            // txtCompany
            // 
            this.txtCompany.ByteCount = 40;
            this.txtCompany.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCompany.Location = new System.Drawing.Point(89, 120);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(521, 21);
            this.txtCompany.TabIndex = 8;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(29, 123);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 103;
            this.labelEx8.Text = "通讯地址:";
            this.labelEx8.UserProperty = "";
            // 
            // ucWeight
            // 
            this.ucWeight.ByteCount = 6;
            this.ucWeight.CtlWidth = 124;
            this.ucWeight.isReadOnly = false;
            this.ucWeight.Location = new System.Drawing.Point(424, 178);
            this.ucWeight.Name = "ucWeight";
            this.ucWeight.PasswordChar = '\0';
            this.ucWeight.Size = new System.Drawing.Size(194, 22);
            this.ucWeight.TabIndex = 14;
            this.ucWeight.TextType = EVMETOR.FOOD.Common.ValeTyoe.Distance;
            this.ucWeight.Title = "体重(kg):";
            this.ucWeight.txtEnabled = true;
            this.ucWeight.Value = "";
            // 
            // ucHeight
            // 
            this.ucHeight.ByteCount = 5;
            this.ucHeight.CtlWidth = 124;
            this.ucHeight.isReadOnly = false;
            this.ucHeight.Location = new System.Drawing.Point(224, 178);
            this.ucHeight.Name = "ucHeight";
            this.ucHeight.PasswordChar = '\0';
            this.ucHeight.Size = new System.Drawing.Size(194, 22);
            this.ucHeight.TabIndex = 13;
            this.ucHeight.TextType = EVMETOR.FOOD.Common.ValeTyoe.Age;
            this.ucHeight.Title = "身高(cm):";
            this.ucHeight.txtEnabled = true;
            this.ucHeight.Value = "";
            // 
            // ucSalaryLevel
            // 
            this.ucSalaryLevel.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.All;
            this.ucSalaryLevel.CtlWidth = 123;
            this.ucSalaryLevel.HashTableData = null;
            this.ucSalaryLevel.Id = null;
            this.ucSalaryLevel.isEnable = true;
            this.ucSalaryLevel.Location = new System.Drawing.Point(24, 178);
            this.ucSalaryLevel.Name = "ucSalaryLevel";
            this.ucSalaryLevel.Size = new System.Drawing.Size(192, 22);
            this.ucSalaryLevel.Style = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucSalaryLevel.TabIndex = 12;
            this.ucSalaryLevel.TextType = EVMETOR.FOOD.Common.ComboBoxValeTyoe.String;
            this.ucSalaryLevel.Title = "收入水平:";
            this.ucSalaryLevel.Value = "";
            // 
            // txtRegPlace
            // 
            this.txtRegPlace.ByteCount = 20;
            this.txtRegPlace.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRegPlace.Location = new System.Drawing.Point(489, 150);
            this.txtRegPlace.Name = "txtRegPlace";
            this.txtRegPlace.Size = new System.Drawing.Size(123, 21);
            this.txtRegPlace.TabIndex = 11;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(419, 154);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(71, 12);
            this.labelEx7.TabIndex = 97;
            this.labelEx7.Text = "户口所在地:";
            this.labelEx7.UserProperty = "";
            // 
            // ucHomePlace
            // 
            this.ucHomePlace.ByteCount = 20;
            this.ucHomePlace.CtlWidth = 124;
            this.ucHomePlace.isReadOnly = false;
            this.ucHomePlace.Location = new System.Drawing.Point(224, 150);
            this.ucHomePlace.Name = "ucHomePlace";
            this.ucHomePlace.PasswordChar = '\0';
            this.ucHomePlace.Size = new System.Drawing.Size(194, 22);
            this.ucHomePlace.TabIndex = 10;
            this.ucHomePlace.Title = "出 生 地:";
            this.ucHomePlace.txtEnabled = true;
            this.ucHomePlace.Value = "";
            // 
            // radWork7
            // 
            this.radWork7.AutoSize = true;
            this.radWork7.Checked = true;
            this.radWork7.Location = new System.Drawing.Point(520, 96);
            this.radWork7.Name = "radWork7";
            this.radWork7.Size = new System.Drawing.Size(47, 16);
            this.radWork7.TabIndex = 95;
            this.radWork7.TabStop = true;
            this.radWork7.Text = "其他";
            this.radWork7.UseVisualStyleBackColor = true;
            // 
            // radWork6
            // 
            this.radWork6.AutoSize = true;
            this.radWork6.Location = new System.Drawing.Point(470, 96);
            this.radWork6.Name = "radWork6";
            this.radWork6.Size = new System.Drawing.Size(47, 16);
            this.radWork6.TabIndex = 94;
            this.radWork6.Text = "学生";
            this.radWork6.UseVisualStyleBackColor = true;
            // 
            // radWork5
            // 
            this.radWork5.AutoSize = true;
            this.radWork5.Location = new System.Drawing.Point(418, 97);
            this.radWork5.Name = "radWork5";
            this.radWork5.Size = new System.Drawing.Size(47, 16);
            this.radWork5.TabIndex = 93;
            this.radWork5.Text = "军人";
            this.radWork5.UseVisualStyleBackColor = true;
            // 
            // radWork3
            // 
            this.radWork3.AutoSize = true;
            this.radWork3.Location = new System.Drawing.Point(314, 97);
            this.radWork3.Name = "radWork3";
            this.radWork3.Size = new System.Drawing.Size(47, 16);
            this.radWork3.TabIndex = 92;
            this.radWork3.Text = "教师";
            this.radWork3.UseVisualStyleBackColor = true;
            // 
            // radWork4
            // 
            this.radWork4.AutoSize = true;
            this.radWork4.Location = new System.Drawing.Point(365, 97);
            this.radWork4.Name = "radWork4";
            this.radWork4.Size = new System.Drawing.Size(47, 16);
            this.radWork4.TabIndex = 91;
            this.radWork4.Text = "职员";
            this.radWork4.UseVisualStyleBackColor = true;
            // 
            // radWork2
            // 
            this.radWork2.AutoSize = true;
            this.radWork2.Location = new System.Drawing.Point(254, 97);
            this.radWork2.Name = "radWork2";
            this.radWork2.Size = new System.Drawing.Size(59, 16);
            this.radWork2.TabIndex = 90;
            this.radWork2.Text = "公务员";
            this.radWork2.UseVisualStyleBackColor = true;
            // 
            // radWork1
            // 
            this.radWork1.AutoSize = true;
            this.radWork1.Location = new System.Drawing.Point(168, 97);
            this.radWork1.Name = "radWork1";
            this.radWork1.Size = new System.Drawing.Size(83, 16);
            this.radWork1.TabIndex = 89;
            this.radWork1.Text = "企业管理者";
            this.radWork1.UseVisualStyleBackColor = true;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(29, 98);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 88;
            this.labelEx6.Text = "职业选择:";
            this.labelEx6.UserProperty = "";
            // 
            // radWork
            // 
            this.radWork.AutoSize = true;
            this.radWork.Location = new System.Drawing.Point(94, 97);
            this.radWork.Name = "radWork";
            this.radWork.Size = new System.Drawing.Size(71, 16);
            this.radWork.TabIndex = 87;
            this.radWork.Text = "法人代表";
            this.radWork.UseVisualStyleBackColor = true;
            // 
            // ucZip
            // 
            this.ucZip.ByteCount = 18;
            this.ucZip.CtlWidth = 124;
            this.ucZip.isReadOnly = false;
            this.ucZip.Location = new System.Drawing.Point(422, 67);
            this.ucZip.Name = "ucZip";
            this.ucZip.PasswordChar = '\0';
            this.ucZip.Size = new System.Drawing.Size(194, 22);
            this.ucZip.TabIndex = 6;
            this.ucZip.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucZip.Title = "邮   编:";
            this.ucZip.txtEnabled = true;
            this.ucZip.Value = "";
            // 
            // ucDegree
            // 
            this.ucDegree.ByteCount = 18;
            this.ucDegree.CtlWidth = 124;
            this.ucDegree.isReadOnly = false;
            this.ucDegree.Location = new System.Drawing.Point(224, 67);
            this.ucDegree.Name = "ucDegree";
            this.ucDegree.PasswordChar = '\0';
            this.ucDegree.Size = new System.Drawing.Size(194, 22);
            this.ucDegree.TabIndex = 5;
            this.ucDegree.Title = "文化程度:";
            this.ucDegree.txtEnabled = true;
            this.ucDegree.Value = "";
            // 
            // ucAge
            // 
            this.ucAge.ByteCount = 20;
            this.ucAge.CtlWidth = 124;
            this.ucAge.Enabled = false;
            this.ucAge.isReadOnly = true;
            this.ucAge.Location = new System.Drawing.Point(422, 39);
            this.ucAge.Name = "ucAge";
            this.ucAge.PasswordChar = '\0';
            this.ucAge.Size = new System.Drawing.Size(194, 22);
            this.ucAge.TabIndex = 3;
            this.ucAge.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucAge.Title = "年   龄:";
            this.ucAge.txtEnabled = true;
            this.ucAge.Value = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(29, 15);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 76;
            this.labelEx5.Text = "证件选择:";
            this.labelEx5.UserProperty = "";
            // 
            // ucFavor
            // 
            this.ucFavor.ByteCount = 50;
            this.ucFavor.CtlWidth = 124;
            this.ucFavor.isReadOnly = false;
            this.ucFavor.Location = new System.Drawing.Point(224, 206);
            this.ucFavor.Name = "ucFavor";
            this.ucFavor.PasswordChar = '\0';
            this.ucFavor.Size = new System.Drawing.Size(194, 22);
            this.ucFavor.TabIndex = 16;
            this.ucFavor.Title = "爱    好:";
            this.ucFavor.txtEnabled = true;
            this.ucFavor.Value = "";
            // 
            // ucLivePlace
            // 
            this.ucLivePlace.ByteCount = 20;
            this.ucLivePlace.CtlWidth = 124;
            this.ucLivePlace.isReadOnly = false;
            this.ucLivePlace.Location = new System.Drawing.Point(24, 150);
            this.ucLivePlace.Name = "ucLivePlace";
            this.ucLivePlace.PasswordChar = '\0';
            this.ucLivePlace.Size = new System.Drawing.Size(194, 22);
            this.ucLivePlace.TabIndex = 9;
            this.ucLivePlace.Title = "居 住 地:";
            this.ucLivePlace.txtEnabled = true;
            this.ucLivePlace.Value = "";
            // 
            // ucSocialId
            // 
            this.ucSocialId.ByteCount = 18;
            this.ucSocialId.CtlWidth = 124;
            this.ucSocialId.isReadOnly = false;
            this.ucSocialId.Location = new System.Drawing.Point(24, 40);
            this.ucSocialId.Name = "ucSocialId";
            this.ucSocialId.PasswordChar = '\0';
            this.ucSocialId.Size = new System.Drawing.Size(194, 22);
            this.ucSocialId.TabIndex = 1;
            this.ucSocialId.TextType = EVMETOR.FOOD.Common.ValeTyoe.Number;
            this.ucSocialId.Title = "证 件 号:";
            this.ucSocialId.txtEnabled = true;
            this.ucSocialId.Value = "";
            // 
            // tabProperty
            // 
            this.tabProperty.BackColor = System.Drawing.Color.White;
            this.tabProperty.Controls.Add(this.dtSpeTime3);
            this.tabProperty.Controls.Add(this.dtSpeTime2);
            this.tabProperty.Controls.Add(this.dtSpeTime1);
            this.tabProperty.Controls.Add(this.lblV1);
            this.tabProperty.Controls.Add(this.lblV10);
            this.tabProperty.Controls.Add(this.lblV9);
            this.tabProperty.Controls.Add(this.lblV8);
            this.tabProperty.Controls.Add(this.lblV7);
            this.tabProperty.Controls.Add(this.lblV6);
            this.tabProperty.Controls.Add(this.lblV5);
            this.tabProperty.Controls.Add(this.lblV4);
            this.tabProperty.Controls.Add(this.lblV3);
            this.tabProperty.Controls.Add(this.lblV2);
            this.tabProperty.Controls.Add(this.ucV10);
            this.tabProperty.Controls.Add(this.ucV9);
            this.tabProperty.Controls.Add(this.ucV8);
            this.tabProperty.Controls.Add(this.ucV7);
            this.tabProperty.Controls.Add(this.ucV6);
            this.tabProperty.Controls.Add(this.ucV5);
            this.tabProperty.Controls.Add(this.ucV4);
            this.tabProperty.Controls.Add(this.ucV3);
            this.tabProperty.Controls.Add(this.ucV2);
            this.tabProperty.Controls.Add(this.ucV1);
            this.tabProperty.Controls.Add(this.lblD3);
            this.tabProperty.Controls.Add(this.lblD2);
            this.tabProperty.Controls.Add(this.lblD1);
            this.tabProperty.Location = new System.Drawing.Point(4, 22);
            this.tabProperty.Name = "tabProperty";
            this.tabProperty.Padding = new System.Windows.Forms.Padding(3);
            this.tabProperty.Size = new System.Drawing.Size(543, 258);
            this.tabProperty.TabIndex = 2;
            this.tabProperty.Text = "附加信息";
            this.tabProperty.UseVisualStyleBackColor = true;
            // 
            // dtSpeTime3
            // 
            this.dtSpeTime3.CustomFormat = "";
            this.dtSpeTime3.Enabled = false;
            this.dtSpeTime3.Location = new System.Drawing.Point(471, 72);
            this.dtSpeTime3.Name = "dtSpeTime3";
            this.dtSpeTime3.Size = new System.Drawing.Size(130, 21);
            this.dtSpeTime3.TabIndex = 49;
            // 
            // dtSpeTime2
            // 
            this.dtSpeTime2.CustomFormat = "";
            this.dtSpeTime2.Enabled = false;
            this.dtSpeTime2.Location = new System.Drawing.Point(471, 47);
            this.dtSpeTime2.Name = "dtSpeTime2";
            this.dtSpeTime2.Size = new System.Drawing.Size(130, 21);
            this.dtSpeTime2.TabIndex = 48;
            // 
            // dtSpeTime1
            // 
            this.dtSpeTime1.CustomFormat = "";
            this.dtSpeTime1.Enabled = false;
            this.dtSpeTime1.Location = new System.Drawing.Point(471, 20);
            this.dtSpeTime1.Name = "dtSpeTime1";
            this.dtSpeTime1.Size = new System.Drawing.Size(130, 21);
            this.dtSpeTime1.TabIndex = 47;
            this.dtSpeTime1.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // lblV1
            // 
            this.lblV1.BackColor = System.Drawing.Color.Transparent;
            this.lblV1.Location = new System.Drawing.Point(8, 23);
            this.lblV1.Name = "lblV1";
            this.lblV1.Size = new System.Drawing.Size(99, 18);
            this.lblV1.TabIndex = 37;
            this.lblV1.Text = "附加属性1：";
            this.lblV1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV1.UserProperty = "";
            // 
            // lblV10
            // 
            this.lblV10.BackColor = System.Drawing.Color.Transparent;
            this.lblV10.Location = new System.Drawing.Point(8, 266);
            this.lblV10.Name = "lblV10";
            this.lblV10.Size = new System.Drawing.Size(99, 18);
            this.lblV10.TabIndex = 27;
            this.lblV10.Text = "附加属性10：";
            this.lblV10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV10.UserProperty = "";
            // 
            // lblV9
            // 
            this.lblV9.BackColor = System.Drawing.Color.Transparent;
            this.lblV9.Location = new System.Drawing.Point(8, 239);
            this.lblV9.Name = "lblV9";
            this.lblV9.Size = new System.Drawing.Size(99, 18);
            this.lblV9.TabIndex = 24;
            this.lblV9.Text = "附加属性9：";
            this.lblV9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV9.UserProperty = "";
            // 
            // lblV8
            // 
            this.lblV8.BackColor = System.Drawing.Color.Transparent;
            this.lblV8.Location = new System.Drawing.Point(8, 212);
            this.lblV8.Name = "lblV8";
            this.lblV8.Size = new System.Drawing.Size(99, 18);
            this.lblV8.TabIndex = 21;
            this.lblV8.Text = "附加属性8：";
            this.lblV8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV8.UserProperty = "";
            // 
            // lblV7
            // 
            this.lblV7.BackColor = System.Drawing.Color.Transparent;
            this.lblV7.Location = new System.Drawing.Point(8, 185);
            this.lblV7.Name = "lblV7";
            this.lblV7.Size = new System.Drawing.Size(99, 18);
            this.lblV7.TabIndex = 18;
            this.lblV7.Text = "附加属性7：";
            this.lblV7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV7.UserProperty = "";
            // 
            // lblV6
            // 
            this.lblV6.BackColor = System.Drawing.Color.Transparent;
            this.lblV6.Location = new System.Drawing.Point(8, 158);
            this.lblV6.Name = "lblV6";
            this.lblV6.Size = new System.Drawing.Size(99, 18);
            this.lblV6.TabIndex = 15;
            this.lblV6.Text = "附加属性6：";
            this.lblV6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV6.UserProperty = "";
            // 
            // lblV5
            // 
            this.lblV5.BackColor = System.Drawing.Color.Transparent;
            this.lblV5.Location = new System.Drawing.Point(8, 131);
            this.lblV5.Name = "lblV5";
            this.lblV5.Size = new System.Drawing.Size(99, 18);
            this.lblV5.TabIndex = 12;
            this.lblV5.Text = "附加属性5：";
            this.lblV5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV5.UserProperty = "";
            // 
            // lblV4
            // 
            this.lblV4.BackColor = System.Drawing.Color.Transparent;
            this.lblV4.Location = new System.Drawing.Point(8, 104);
            this.lblV4.Name = "lblV4";
            this.lblV4.Size = new System.Drawing.Size(99, 18);
            this.lblV4.TabIndex = 9;
            this.lblV4.Text = "附加属性4：";
            this.lblV4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV4.UserProperty = "";
            // 
            // lblV3
            // 
            this.lblV3.BackColor = System.Drawing.Color.Transparent;
            this.lblV3.Location = new System.Drawing.Point(8, 77);
            this.lblV3.Name = "lblV3";
            this.lblV3.Size = new System.Drawing.Size(99, 18);
            this.lblV3.TabIndex = 6;
            this.lblV3.Text = "附加属性3：";
            this.lblV3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV3.UserProperty = "";
            // 
            // lblV2
            // 
            this.lblV2.BackColor = System.Drawing.Color.Transparent;
            this.lblV2.Location = new System.Drawing.Point(8, 50);
            this.lblV2.Name = "lblV2";
            this.lblV2.Size = new System.Drawing.Size(99, 18);
            this.lblV2.TabIndex = 3;
            this.lblV2.Text = "附加属性2：";
            this.lblV2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblV2.UserProperty = "";
            // 
            // ucV10
            // 
            this.ucV10.Ctl1Width = 80;
            this.ucV10.Ctl2Width = 120;
            this.ucV10.isButtonEnable = false;
            this.ucV10.isEnable = false;
            this.ucV10.IsValidate = false;
            this.ucV10.Location = new System.Drawing.Point(46, 263);
            this.ucV10.Name = "ucV10";
            this.ucV10.ObjName = "";
            this.ucV10.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV10.Result")));
            this.ucV10.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE10;
            this.ucV10.Size = new System.Drawing.Size(312, 23);
            this.ucV10.TabIndex = 46;
            this.ucV10.Title = "";
            this.ucV10.Value = "";
            // 
            // ucV9
            // 
            this.ucV9.Ctl1Width = 80;
            this.ucV9.Ctl2Width = 120;
            this.ucV9.isButtonEnable = false;
            this.ucV9.isEnable = false;
            this.ucV9.IsValidate = false;
            this.ucV9.Location = new System.Drawing.Point(46, 235);
            this.ucV9.Name = "ucV9";
            this.ucV9.ObjName = "";
            this.ucV9.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV9.Result")));
            this.ucV9.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE9;
            this.ucV9.Size = new System.Drawing.Size(312, 23);
            this.ucV9.TabIndex = 45;
            this.ucV9.Title = "";
            this.ucV9.Value = "";
            // 
            // ucV8
            // 
            this.ucV8.Ctl1Width = 80;
            this.ucV8.Ctl2Width = 120;
            this.ucV8.isButtonEnable = false;
            this.ucV8.isEnable = false;
            this.ucV8.IsValidate = false;
            this.ucV8.Location = new System.Drawing.Point(46, 208);
            this.ucV8.Name = "ucV8";
            this.ucV8.ObjName = "";
            this.ucV8.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV8.Result")));
            this.ucV8.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE8;
            this.ucV8.Size = new System.Drawing.Size(312, 23);
            this.ucV8.TabIndex = 44;
            this.ucV8.Title = "";
            this.ucV8.Value = "";
            // 
            // ucV7
            // 
            this.ucV7.Ctl1Width = 80;
            this.ucV7.Ctl2Width = 120;
            this.ucV7.isButtonEnable = false;
            this.ucV7.isEnable = false;
            this.ucV7.IsValidate = false;
            this.ucV7.Location = new System.Drawing.Point(46, 182);
            this.ucV7.Name = "ucV7";
            this.ucV7.ObjName = "";
            this.ucV7.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV7.Result")));
            this.ucV7.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE7;
            this.ucV7.Size = new System.Drawing.Size(312, 23);
            this.ucV7.TabIndex = 43;
            this.ucV7.Title = "";
            this.ucV7.Value = "";
            // 
            // ucV6
            // 
            this.ucV6.Ctl1Width = 80;
            this.ucV6.Ctl2Width = 120;
            this.ucV6.isButtonEnable = false;
            this.ucV6.isEnable = false;
            this.ucV6.IsValidate = false;
            this.ucV6.Location = new System.Drawing.Point(46, 156);
            this.ucV6.Name = "ucV6";
            this.ucV6.ObjName = "";
            this.ucV6.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV6.Result")));
            this.ucV6.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE6;
            this.ucV6.Size = new System.Drawing.Size(312, 23);
            this.ucV6.TabIndex = 42;
            this.ucV6.Title = "";
            this.ucV6.Value = "";
            // 
            // ucV5
            // 
            this.ucV5.Ctl1Width = 80;
            this.ucV5.Ctl2Width = 120;
            this.ucV5.isButtonEnable = false;
            this.ucV5.isEnable = false;
            this.ucV5.IsValidate = false;
            this.ucV5.Location = new System.Drawing.Point(46, 129);
            this.ucV5.Name = "ucV5";
            this.ucV5.ObjName = "";
            this.ucV5.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV5.Result")));
            this.ucV5.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE5;
            this.ucV5.Size = new System.Drawing.Size(312, 23);
            this.ucV5.TabIndex = 41;
            this.ucV5.Title = "";
            this.ucV5.Value = "";
            // 
            // ucV4
            // 
            this.ucV4.Ctl1Width = 80;
            this.ucV4.Ctl2Width = 120;
            this.ucV4.isButtonEnable = false;
            this.ucV4.isEnable = false;
            this.ucV4.IsValidate = false;
            this.ucV4.Location = new System.Drawing.Point(46, 103);
            this.ucV4.Name = "ucV4";
            this.ucV4.ObjName = "";
            this.ucV4.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV4.Result")));
            this.ucV4.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE4;
            this.ucV4.Size = new System.Drawing.Size(312, 23);
            this.ucV4.TabIndex = 40;
            this.ucV4.Title = "";
            this.ucV4.Value = "";
            // 
            // ucV3
            // 
            this.ucV3.Ctl1Width = 80;
            this.ucV3.Ctl2Width = 120;
            this.ucV3.isButtonEnable = false;
            this.ucV3.isEnable = false;
            this.ucV3.IsValidate = false;
            this.ucV3.Location = new System.Drawing.Point(46, 76);
            this.ucV3.Name = "ucV3";
            this.ucV3.ObjName = "";
            this.ucV3.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV3.Result")));
            this.ucV3.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE3;
            this.ucV3.Size = new System.Drawing.Size(312, 23);
            this.ucV3.TabIndex = 39;
            this.ucV3.Title = "";
            this.ucV3.Value = "";
            // 
            // ucV2
            // 
            this.ucV2.Ctl1Width = 80;
            this.ucV2.Ctl2Width = 120;
            this.ucV2.isButtonEnable = false;
            this.ucV2.isEnable = false;
            this.ucV2.IsValidate = false;
            this.ucV2.Location = new System.Drawing.Point(46, 50);
            this.ucV2.Name = "ucV2";
            this.ucV2.ObjName = "";
            this.ucV2.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV2.Result")));
            this.ucV2.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE2;
            this.ucV2.Size = new System.Drawing.Size(312, 23);
            this.ucV2.TabIndex = 38;
            this.ucV2.Title = "";
            this.ucV2.Value = "";
            // 
            // ucV1
            // 
            this.ucV1.Ctl1Width = 80;
            this.ucV1.Ctl2Width = 120;
            this.ucV1.isButtonEnable = false;
            this.ucV1.isEnable = false;
            this.ucV1.IsValidate = false;
            this.ucV1.Location = new System.Drawing.Point(46, 22);
            this.ucV1.Name = "ucV1";
            this.ucV1.ObjName = "";
            this.ucV1.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucV1.Result")));
            this.ucV1.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VIP_TS_CODE1;
            this.ucV1.Size = new System.Drawing.Size(312, 23);
            this.ucV1.TabIndex = 30;
            this.ucV1.Title = "";
            this.ucV1.Value = "";
            // 
            // lblD3
            // 
            this.lblD3.BackColor = System.Drawing.Color.Transparent;
            this.lblD3.Location = new System.Drawing.Point(364, 76);
            this.lblD3.Name = "lblD3";
            this.lblD3.Size = new System.Drawing.Size(104, 18);
            this.lblD3.TabIndex = 36;
            this.lblD3.Text = "特殊日期3：";
            this.lblD3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblD3.UserProperty = "";
            // 
            // lblD2
            // 
            this.lblD2.BackColor = System.Drawing.Color.Transparent;
            this.lblD2.Location = new System.Drawing.Point(364, 49);
            this.lblD2.Name = "lblD2";
            this.lblD2.Size = new System.Drawing.Size(104, 18);
            this.lblD2.TabIndex = 33;
            this.lblD2.Text = "特殊日期2：";
            this.lblD2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblD2.UserProperty = "";
            // 
            // lblD1
            // 
            this.lblD1.BackColor = System.Drawing.Color.Transparent;
            this.lblD1.Location = new System.Drawing.Point(364, 22);
            this.lblD1.Name = "lblD1";
            this.lblD1.Size = new System.Drawing.Size(104, 18);
            this.lblD1.TabIndex = 30;
            this.lblD1.Text = "特殊日期1：";
            this.lblD1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblD1.UserProperty = "";
            // 
            // tabHZYP
            // 
            this.tabHZYP.Controls.Add(this.plSymptom);
            this.tabHZYP.Controls.Add(this.plAttention);
            this.tabHZYP.Controls.Add(this.plBother);
            this.tabHZYP.Controls.Add(this.plDermatosis);
            this.tabHZYP.Controls.Add(this.plHospital);
            this.tabHZYP.Controls.Add(this.labelEx65);
            this.tabHZYP.Controls.Add(this.labelEx64);
            this.tabHZYP.Controls.Add(this.txtCause);
            this.tabHZYP.Controls.Add(this.labelEx63);
            this.tabHZYP.Controls.Add(this.dtpTime);
            this.tabHZYP.Controls.Add(this.labelEx62);
            this.tabHZYP.Controls.Add(this.labelEx20);
            this.tabHZYP.Controls.Add(this.labelEx19);
            this.tabHZYP.Controls.Add(this.labelEx18);
            this.tabHZYP.Location = new System.Drawing.Point(4, 22);
            this.tabHZYP.Name = "tabHZYP";
            this.tabHZYP.Size = new System.Drawing.Size(543, 258);
            this.tabHZYP.TabIndex = 3;
            this.tabHZYP.Text = "化妆用品";
            this.tabHZYP.UseVisualStyleBackColor = true;
            // 
            // plSymptom
            // 
            this.plSymptom.AutoSize = true;
            this.plSymptom.Controls.Add(this.checkBox19);
            this.plSymptom.Controls.Add(this.checkBox18);
            this.plSymptom.Controls.Add(this.checkBox17);
            this.plSymptom.Controls.Add(this.checkBox16);
            this.plSymptom.Location = new System.Drawing.Point(105, 66);
            this.plSymptom.Name = "plSymptom";
            this.plSymptom.Size = new System.Drawing.Size(386, 22);
            this.plSymptom.TabIndex = 24;
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(271, 3);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(48, 16);
            this.checkBox19.TabIndex = 3;
            this.checkBox19.Text = "其他";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(191, 3);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(48, 16);
            this.checkBox18.TabIndex = 2;
            this.checkBox18.Text = "刺痛";
            this.checkBox18.UseVisualStyleBackColor = true;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(97, 2);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(48, 16);
            this.checkBox17.TabIndex = 1;
            this.checkBox17.Text = "发疹";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // checkBox16
            // 
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(12, 2);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(72, 16);
            this.checkBox16.TabIndex = 0;
            this.checkBox16.Text = "皮肤炎症";
            this.checkBox16.UseVisualStyleBackColor = true;
            // 
            // plAttention
            // 
            this.plAttention.AutoSize = true;
            this.plAttention.Controls.Add(this.checkBox15);
            this.plAttention.Controls.Add(this.checkBox14);
            this.plAttention.Controls.Add(this.checkBox13);
            this.plAttention.Controls.Add(this.checkBox12);
            this.plAttention.Controls.Add(this.checkBox11);
            this.plAttention.Location = new System.Drawing.Point(56, 249);
            this.plAttention.Name = "plAttention";
            this.plAttention.Size = new System.Drawing.Size(508, 56);
            this.plAttention.TabIndex = 23;
            // 
            // checkBox15
            // 
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(11, 37);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(72, 16);
            this.checkBox15.TabIndex = 4;
            this.checkBox15.Text = "易于上妆";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // checkBox14
            // 
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(377, 4);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(120, 16);
            this.checkBox14.TabIndex = 3;
            this.checkBox14.TabStop = false;
            this.checkBox14.Text = "无色斑、有透明感";
            this.checkBox14.UseVisualStyleBackColor = true;
            // 
            // checkBox13
            // 
            this.checkBox13.AutoSize = true;
            this.checkBox13.Location = new System.Drawing.Point(251, 4);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(48, 16);
            this.checkBox13.TabIndex = 2;
            this.checkBox13.Text = "光滑";
            this.checkBox13.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(109, 4);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(60, 16);
            this.checkBox12.TabIndex = 1;
            this.checkBox12.Text = "有弹性";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            this.checkBox11.AutoSize = true;
            this.checkBox11.Location = new System.Drawing.Point(11, 4);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(48, 16);
            this.checkBox11.TabIndex = 0;
            this.checkBox11.Text = "细腻";
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // plBother
            // 
            this.plBother.AutoSize = true;
            this.plBother.Controls.Add(this.checkBox10);
            this.plBother.Controls.Add(this.checkBox9);
            this.plBother.Controls.Add(this.checkBox8);
            this.plBother.Controls.Add(this.checkBox7);
            this.plBother.Controls.Add(this.checkBox6);
            this.plBother.Controls.Add(this.checkBox5);
            this.plBother.Controls.Add(this.checkBox4);
            this.plBother.Controls.Add(this.checkBox3);
            this.plBother.Controls.Add(this.checkBox2);
            this.plBother.Controls.Add(this.checkBox1);
            this.plBother.Location = new System.Drawing.Point(56, 139);
            this.plBother.Name = "plBother";
            this.plBother.Size = new System.Drawing.Size(508, 85);
            this.plBother.TabIndex = 22;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(109, 65);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(48, 16);
            this.checkBox10.TabIndex = 8;
            this.checkBox10.Text = "脸红";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(11, 65);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(84, 16);
            this.checkBox9.TabIndex = 8;
            this.checkBox9.Text = "晒黑、晒伤";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(377, 35);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(84, 16);
            this.checkBox8.TabIndex = 7;
            this.checkBox8.Text = "雀斑、色斑";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(251, 35);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(72, 16);
            this.checkBox7.TabIndex = 6;
            this.checkBox7.Text = "肤色晦暗";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(109, 35);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(48, 16);
            this.checkBox6.TabIndex = 5;
            this.checkBox6.Text = "邹纹";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(11, 35);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(48, 16);
            this.checkBox5.TabIndex = 4;
            this.checkBox5.Text = "松弛";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(377, 5);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(48, 16);
            this.checkBox4.TabIndex = 3;
            this.checkBox4.Text = "干燥";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(251, 5);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(72, 16);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "毛孔明显";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(109, 5);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(84, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "油腻、粗糙";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(11, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "粉刺";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // plDermatosis
            // 
            this.plDermatosis.AutoSize = true;
            this.plDermatosis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plDermatosis.BorderType = System.Windows.Forms.DockStyle.None;
            this.plDermatosis.Controls.Add(this.rdoNoHavHZYP);
            this.plDermatosis.Controls.Add(this.rdoHavHZYP);
            this.plDermatosis.Location = new System.Drawing.Point(286, 11);
            this.plDermatosis.Name = "plDermatosis";
            this.plDermatosis.Size = new System.Drawing.Size(138, 22);
            this.plDermatosis.TabIndex = 21;
            // 
            // rdoNoHavHZYP
            // 
            this.rdoNoHavHZYP.AutoSize = true;
            this.rdoNoHavHZYP.Location = new System.Drawing.Point(56, 3);
            this.rdoNoHavHZYP.Name = "rdoNoHavHZYP";
            this.rdoNoHavHZYP.Size = new System.Drawing.Size(35, 16);
            this.rdoNoHavHZYP.TabIndex = 2;
            this.rdoNoHavHZYP.Text = "无";
            this.rdoNoHavHZYP.UseVisualStyleBackColor = true;
            this.rdoNoHavHZYP.Click += new System.EventHandler(this.rdo_Click);
            // 
            // rdoHavHZYP
            // 
            this.rdoHavHZYP.AutoSize = true;
            this.rdoHavHZYP.Checked = true;
            this.rdoHavHZYP.Location = new System.Drawing.Point(4, 3);
            this.rdoHavHZYP.Name = "rdoHavHZYP";
            this.rdoHavHZYP.Size = new System.Drawing.Size(35, 16);
            this.rdoHavHZYP.TabIndex = 1;
            this.rdoHavHZYP.TabStop = true;
            this.rdoHavHZYP.Text = "有";
            this.rdoHavHZYP.UseVisualStyleBackColor = true;
            this.rdoHavHZYP.Click += new System.EventHandler(this.rdo_Click);
            // 
            // plHospital
            // 
            this.plHospital.AutoSize = true;
            this.plHospital.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plHospital.BorderType = System.Windows.Forms.DockStyle.None;
            this.plHospital.Controls.Add(this.rdoHospital);
            this.plHospital.Controls.Add(this.rdoNHospital);
            this.plHospital.Location = new System.Drawing.Point(149, 94);
            this.plHospital.Name = "plHospital";
            this.plHospital.Size = new System.Drawing.Size(200, 21);
            this.plHospital.TabIndex = 20;
            // 
            // rdoHospital
            // 
            this.rdoHospital.AutoSize = true;
            this.rdoHospital.Checked = true;
            this.rdoHospital.Location = new System.Drawing.Point(19, 2);
            this.rdoHospital.Name = "rdoHospital";
            this.rdoHospital.Size = new System.Drawing.Size(35, 16);
            this.rdoHospital.TabIndex = 1;
            this.rdoHospital.TabStop = true;
            this.rdoHospital.Text = "有";
            this.rdoHospital.UseVisualStyleBackColor = true;
            // 
            // rdoNHospital
            // 
            this.rdoNHospital.AutoSize = true;
            this.rdoNHospital.Location = new System.Drawing.Point(93, 2);
            this.rdoNHospital.Name = "rdoNHospital";
            this.rdoNHospital.Size = new System.Drawing.Size(35, 16);
            this.rdoNHospital.TabIndex = 2;
            this.rdoNHospital.Text = "无";
            this.rdoNHospital.UseVisualStyleBackColor = true;
            // 
            // labelEx65
            // 
            this.labelEx65.AutoSize = true;
            this.labelEx65.BackColor = System.Drawing.Color.Transparent;
            this.labelEx65.Location = new System.Drawing.Point(54, 99);
            this.labelEx65.Name = "labelEx65";
            this.labelEx65.Size = new System.Drawing.Size(89, 12);
            this.labelEx65.TabIndex = 15;
            this.labelEx65.Text = "是否去过医院：";
            this.labelEx65.UserProperty = "";
            // 
            // labelEx64
            // 
            this.labelEx64.AutoSize = true;
            this.labelEx64.BackColor = System.Drawing.Color.Transparent;
            this.labelEx64.Location = new System.Drawing.Point(54, 71);
            this.labelEx64.Name = "labelEx64";
            this.labelEx64.Size = new System.Drawing.Size(41, 12);
            this.labelEx64.TabIndex = 10;
            this.labelEx64.Text = "症状：";
            this.labelEx64.UserProperty = "";
            // 
            // txtCause
            // 
            this.txtCause.Location = new System.Drawing.Point(327, 36);
            this.txtCause.MaxLength = 200;
            this.txtCause.Name = "txtCause";
            this.txtCause.Size = new System.Drawing.Size(237, 21);
            this.txtCause.TabIndex = 9;
            this.txtCause.Tag = "化妆用品原因";
            // 
            // labelEx63
            // 
            this.labelEx63.AutoSize = true;
            this.labelEx63.BackColor = System.Drawing.Color.Transparent;
            this.labelEx63.Location = new System.Drawing.Point(284, 39);
            this.labelEx63.Name = "labelEx63";
            this.labelEx63.Size = new System.Drawing.Size(41, 12);
            this.labelEx63.TabIndex = 8;
            this.labelEx63.Text = "原因：";
            this.labelEx63.UserProperty = "";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "yyyy-MM-dd";
            this.dtpTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(105, 35);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(98, 21);
            this.dtpTime.TabIndex = 7;
            // 
            // labelEx62
            // 
            this.labelEx62.AutoSize = true;
            this.labelEx62.BackColor = System.Drawing.Color.Transparent;
            this.labelEx62.Location = new System.Drawing.Point(54, 39);
            this.labelEx62.Name = "labelEx62";
            this.labelEx62.Size = new System.Drawing.Size(41, 12);
            this.labelEx62.TabIndex = 6;
            this.labelEx62.Text = "时间：";
            this.labelEx62.UserProperty = "";
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.Location = new System.Drawing.Point(14, 125);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(101, 12);
            this.labelEx20.TabIndex = 4;
            this.labelEx20.Text = "(二)、皮肤的烦恼";
            this.labelEx20.UserProperty = "";
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.Location = new System.Drawing.Point(14, 235);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(125, 12);
            this.labelEx19.TabIndex = 4;
            this.labelEx19.Text = "(三)、你所关注的事项";
            this.labelEx19.UserProperty = "";
            // 
            // labelEx18
            // 
            this.labelEx18.AutoSize = true;
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.Location = new System.Drawing.Point(14, 15);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(263, 12);
            this.labelEx18.TabIndex = 0;
            this.labelEx18.Text = "(一)、最近一年中有无因化妆品引起的皮肤问题?";
            this.labelEx18.UserProperty = "";
            // 
            // tabMYYP
            // 
            this.tabMYYP.Controls.Add(this.labelEx23);
            this.tabMYYP.Controls.Add(this.cmbSex);
            this.tabMYYP.Controls.Add(this.cmbBrand);
            this.tabMYYP.Controls.Add(this.dtpBabyBirthday);
            this.tabMYYP.Controls.Add(this.txtBabyPro2);
            this.tabMYYP.Controls.Add(this.txtBabyPro3);
            this.tabMYYP.Controls.Add(this.txtBabyPro1);
            this.tabMYYP.Controls.Add(this.txtZJM);
            this.tabMYYP.Controls.Add(this.txtName);
            this.tabMYYP.Controls.Add(this.labelEx24);
            this.tabMYYP.Controls.Add(this.labelEx27);
            this.tabMYYP.Controls.Add(this.labelEx28);
            this.tabMYYP.Controls.Add(this.labelEx26);
            this.tabMYYP.Controls.Add(this.labelEx25);
            this.tabMYYP.Controls.Add(this.labelEx22);
            this.tabMYYP.Controls.Add(this.labelEx21);
            this.tabMYYP.Location = new System.Drawing.Point(4, 22);
            this.tabMYYP.Name = "tabMYYP";
            this.tabMYYP.Size = new System.Drawing.Size(543, 258);
            this.tabMYYP.TabIndex = 4;
            this.tabMYYP.Text = "母婴用品";
            this.tabMYYP.UseVisualStyleBackColor = true;
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.Location = new System.Drawing.Point(14, 77);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(65, 12);
            this.labelEx23.TabIndex = 6;
            this.labelEx23.Text = "宝宝性别：";
            this.labelEx23.UserProperty = "";
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Location = new System.Drawing.Point(84, 74);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(121, 20);
            this.cmbSex.TabIndex = 5;
            // 
            // cmbBrand
            // 
            this.cmbBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrand.FormattingEnabled = true;
            this.cmbBrand.Location = new System.Drawing.Point(84, 119);
            this.cmbBrand.Name = "cmbBrand";
            this.cmbBrand.Size = new System.Drawing.Size(187, 20);
            this.cmbBrand.TabIndex = 4;
            // 
            // dtpBabyBirthday
            // 
            this.dtpBabyBirthday.CustomFormat = "yyyy-MM-dd";
            this.dtpBabyBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBabyBirthday.Location = new System.Drawing.Point(327, 77);
            this.dtpBabyBirthday.Name = "dtpBabyBirthday";
            this.dtpBabyBirthday.Size = new System.Drawing.Size(163, 21);
            this.dtpBabyBirthday.TabIndex = 2;
            // 
            // txtBabyPro2
            // 
            this.txtBabyPro2.Location = new System.Drawing.Point(85, 194);
            this.txtBabyPro2.MaxLength = 40;
            this.txtBabyPro2.Name = "txtBabyPro2";
            this.txtBabyPro2.Size = new System.Drawing.Size(405, 21);
            this.txtBabyPro2.TabIndex = 1;
            this.txtBabyPro2.Tag = "二段奶粉";
            // 
            // txtBabyPro3
            // 
            this.txtBabyPro3.Location = new System.Drawing.Point(85, 230);
            this.txtBabyPro3.MaxLength = 40;
            this.txtBabyPro3.Name = "txtBabyPro3";
            this.txtBabyPro3.Size = new System.Drawing.Size(405, 21);
            this.txtBabyPro3.TabIndex = 1;
            this.txtBabyPro3.Tag = "三段奶粉";
            // 
            // txtBabyPro1
            // 
            this.txtBabyPro1.Location = new System.Drawing.Point(85, 156);
            this.txtBabyPro1.MaxLength = 40;
            this.txtBabyPro1.Name = "txtBabyPro1";
            this.txtBabyPro1.Size = new System.Drawing.Size(405, 21);
            this.txtBabyPro1.TabIndex = 1;
            this.txtBabyPro1.Tag = "一段奶粉";
            // 
            // txtZJM
            // 
            this.txtZJM.Location = new System.Drawing.Point(327, 31);
            this.txtZJM.MaxLength = 20;
            this.txtZJM.Name = "txtZJM";
            this.txtZJM.Size = new System.Drawing.Size(163, 21);
            this.txtZJM.TabIndex = 1;
            this.txtZJM.Tag = "助记码";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(85, 31);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(120, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Tag = "宝宝姓名";
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.Location = new System.Drawing.Point(268, 81);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(65, 12);
            this.labelEx24.TabIndex = 0;
            this.labelEx24.Text = "宝宝生日：";
            this.labelEx24.UserProperty = "";
            // 
            // labelEx27
            // 
            this.labelEx27.AutoSize = true;
            this.labelEx27.BackColor = System.Drawing.Color.Transparent;
            this.labelEx27.Location = new System.Drawing.Point(14, 122);
            this.labelEx27.Name = "labelEx27";
            this.labelEx27.Size = new System.Drawing.Size(77, 12);
            this.labelEx27.TabIndex = 0;
            this.labelEx27.Text = "纸尿裤品牌：";
            this.labelEx27.UserProperty = "";
            // 
            // labelEx28
            // 
            this.labelEx28.AutoSize = true;
            this.labelEx28.BackColor = System.Drawing.Color.Transparent;
            this.labelEx28.Location = new System.Drawing.Point(14, 233);
            this.labelEx28.Name = "labelEx28";
            this.labelEx28.Size = new System.Drawing.Size(65, 12);
            this.labelEx28.TabIndex = 0;
            this.labelEx28.Text = "三段奶粉：";
            this.labelEx28.UserProperty = "";
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.Location = new System.Drawing.Point(14, 197);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(65, 12);
            this.labelEx26.TabIndex = 0;
            this.labelEx26.Text = "二段奶粉：";
            this.labelEx26.UserProperty = "";
            // 
            // labelEx25
            // 
            this.labelEx25.AutoSize = true;
            this.labelEx25.BackColor = System.Drawing.Color.Transparent;
            this.labelEx25.Location = new System.Drawing.Point(14, 159);
            this.labelEx25.Name = "labelEx25";
            this.labelEx25.Size = new System.Drawing.Size(65, 12);
            this.labelEx25.TabIndex = 0;
            this.labelEx25.Text = "一段奶粉：";
            this.labelEx25.UserProperty = "";
            // 
            // labelEx22
            // 
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.Location = new System.Drawing.Point(268, 34);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(53, 12);
            this.labelEx22.TabIndex = 0;
            this.labelEx22.Text = "助记码：";
            this.labelEx22.UserProperty = "";
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.Location = new System.Drawing.Point(14, 34);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(65, 12);
            this.labelEx21.TabIndex = 0;
            this.labelEx21.Text = "宝宝姓名：";
            this.labelEx21.UserProperty = "";
            // 
            // tabSPWJ
            // 
            this.tabSPWJ.Controls.Add(this.chkSpecial);
            this.tabSPWJ.Controls.Add(this.plServices);
            this.tabSPWJ.Controls.Add(this.plNovely);
            this.tabSPWJ.Controls.Add(this.labelEx31);
            this.tabSPWJ.Controls.Add(this.labelEx30);
            this.tabSPWJ.Controls.Add(this.labelEx29);
            this.tabSPWJ.Location = new System.Drawing.Point(4, 22);
            this.tabSPWJ.Name = "tabSPWJ";
            this.tabSPWJ.Size = new System.Drawing.Size(543, 258);
            this.tabSPWJ.TabIndex = 5;
            this.tabSPWJ.Text = "饰品玩具";
            this.tabSPWJ.UseVisualStyleBackColor = true;
            // 
            // chkSpecial
            // 
            this.chkSpecial.AutoSize = true;
            this.chkSpecial.Location = new System.Drawing.Point(132, 132);
            this.chkSpecial.Name = "chkSpecial";
            this.chkSpecial.Size = new System.Drawing.Size(108, 16);
            this.chkSpecial.TabIndex = 9;
            this.chkSpecial.Text = "营业员的专业度";
            this.chkSpecial.UseVisualStyleBackColor = true;
            // 
            // plServices
            // 
            this.plServices.Controls.Add(this.checkBox24);
            this.plServices.Controls.Add(this.checkBox23);
            this.plServices.Location = new System.Drawing.Point(116, 92);
            this.plServices.Name = "plServices";
            this.plServices.Size = new System.Drawing.Size(384, 25);
            this.plServices.TabIndex = 8;
            // 
            // checkBox24
            // 
            this.checkBox24.AutoSize = true;
            this.checkBox24.Location = new System.Drawing.Point(126, 3);
            this.checkBox24.Name = "checkBox24";
            this.checkBox24.Size = new System.Drawing.Size(48, 16);
            this.checkBox24.TabIndex = 1;
            this.checkBox24.Text = "清洗";
            this.checkBox24.UseVisualStyleBackColor = true;
            // 
            // checkBox23
            // 
            this.checkBox23.AutoSize = true;
            this.checkBox23.Location = new System.Drawing.Point(16, 3);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(48, 16);
            this.checkBox23.TabIndex = 0;
            this.checkBox23.Text = "保养";
            this.checkBox23.UseVisualStyleBackColor = true;
            // 
            // plNovely
            // 
            this.plNovely.AutoSize = true;
            this.plNovely.Controls.Add(this.checkBox22);
            this.plNovely.Controls.Add(this.checkBox21);
            this.plNovely.Controls.Add(this.checkBox20);
            this.plNovely.Location = new System.Drawing.Point(116, 50);
            this.plNovely.Name = "plNovely";
            this.plNovely.Size = new System.Drawing.Size(384, 23);
            this.plNovely.TabIndex = 7;
            // 
            // checkBox22
            // 
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(238, 4);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(36, 16);
            this.checkBox22.TabIndex = 2;
            this.checkBox22.Text = "炫";
            this.checkBox22.UseVisualStyleBackColor = true;
            // 
            // checkBox21
            // 
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(126, 4);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(36, 16);
            this.checkBox21.TabIndex = 1;
            this.checkBox21.Text = "奇";
            this.checkBox21.UseVisualStyleBackColor = true;
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(16, 4);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(36, 16);
            this.checkBox20.TabIndex = 0;
            this.checkBox20.Text = "酷";
            this.checkBox20.UseVisualStyleBackColor = true;
            // 
            // labelEx31
            // 
            this.labelEx31.AutoSize = true;
            this.labelEx31.BackColor = System.Drawing.Color.Transparent;
            this.labelEx31.Location = new System.Drawing.Point(47, 97);
            this.labelEx31.Name = "labelEx31";
            this.labelEx31.Size = new System.Drawing.Size(65, 12);
            this.labelEx31.TabIndex = 3;
            this.labelEx31.Text = "后期服务：";
            this.labelEx31.UserProperty = "";
            // 
            // labelEx30
            // 
            this.labelEx30.AutoSize = true;
            this.labelEx30.BackColor = System.Drawing.Color.Transparent;
            this.labelEx30.Location = new System.Drawing.Point(47, 57);
            this.labelEx30.Name = "labelEx30";
            this.labelEx30.Size = new System.Drawing.Size(53, 12);
            this.labelEx30.TabIndex = 1;
            this.labelEx30.Text = "新颖度：";
            this.labelEx30.UserProperty = "";
            // 
            // labelEx29
            // 
            this.labelEx29.AutoSize = true;
            this.labelEx29.BackColor = System.Drawing.Color.Transparent;
            this.labelEx29.Location = new System.Drawing.Point(14, 21);
            this.labelEx29.Name = "labelEx29";
            this.labelEx29.Size = new System.Drawing.Size(149, 12);
            this.labelEx29.TabIndex = 0;
            this.labelEx29.Text = "(一)、您比较注重哪些特性";
            this.labelEx29.UserProperty = "";
            // 
            // tabBJSP
            // 
            this.tabBJSP.Controls.Add(this.chkVipAttention);
            this.tabBJSP.Controls.Add(this.plHealth);
            this.tabBJSP.Controls.Add(this.labelEx49);
            this.tabBJSP.Controls.Add(this.txtForbit3);
            this.tabBJSP.Controls.Add(this.txtLikeBuy3);
            this.tabBJSP.Controls.Add(this.txtBeforeEat3);
            this.tabBJSP.Controls.Add(this.txtNowEat3);
            this.tabBJSP.Controls.Add(this.txtForbit2);
            this.tabBJSP.Controls.Add(this.txtLikeBuy2);
            this.tabBJSP.Controls.Add(this.txtBeforeEat2);
            this.tabBJSP.Controls.Add(this.txtNowEat2);
            this.tabBJSP.Controls.Add(this.txtForbit1);
            this.tabBJSP.Controls.Add(this.txtLikeBuy1);
            this.tabBJSP.Controls.Add(this.txtBeforeEat1);
            this.tabBJSP.Controls.Add(this.labelEx48);
            this.tabBJSP.Controls.Add(this.labelEx44);
            this.tabBJSP.Controls.Add(this.labelEx40);
            this.tabBJSP.Controls.Add(this.txtNowEat1);
            this.tabBJSP.Controls.Add(this.labelEx47);
            this.tabBJSP.Controls.Add(this.labelEx43);
            this.tabBJSP.Controls.Add(this.labelEx39);
            this.tabBJSP.Controls.Add(this.labelEx46);
            this.tabBJSP.Controls.Add(this.labelEx36);
            this.tabBJSP.Controls.Add(this.labelEx42);
            this.tabBJSP.Controls.Add(this.labelEx38);
            this.tabBJSP.Controls.Add(this.labelEx45);
            this.tabBJSP.Controls.Add(this.labelEx35);
            this.tabBJSP.Controls.Add(this.labelEx41);
            this.tabBJSP.Controls.Add(this.labelEx34);
            this.tabBJSP.Controls.Add(this.labelEx37);
            this.tabBJSP.Controls.Add(this.labelEx33);
            this.tabBJSP.Controls.Add(this.labelEx32);
            this.tabBJSP.Location = new System.Drawing.Point(4, 22);
            this.tabBJSP.Name = "tabBJSP";
            this.tabBJSP.Size = new System.Drawing.Size(543, 258);
            this.tabBJSP.TabIndex = 6;
            this.tabBJSP.Text = "保健食品";
            this.tabBJSP.UseVisualStyleBackColor = true;
            // 
            // chkVipAttention
            // 
            this.chkVipAttention.AutoSize = true;
            this.chkVipAttention.Location = new System.Drawing.Point(103, 241);
            this.chkVipAttention.Name = "chkVipAttention";
            this.chkVipAttention.Size = new System.Drawing.Size(72, 16);
            this.chkVipAttention.TabIndex = 14;
            this.chkVipAttention.Text = "健康咨询";
            this.chkVipAttention.UseVisualStyleBackColor = true;
            // 
            // plHealth
            // 
            this.plHealth.AutoSize = true;
            this.plHealth.Controls.Add(this.checkBox30);
            this.plHealth.Controls.Add(this.checkBox29);
            this.plHealth.Controls.Add(this.checkBox28);
            this.plHealth.Controls.Add(this.checkBox27);
            this.plHealth.Controls.Add(this.checkBox26);
            this.plHealth.Location = new System.Drawing.Point(84, 18);
            this.plHealth.Name = "plHealth";
            this.plHealth.Size = new System.Drawing.Size(494, 23);
            this.plHealth.TabIndex = 13;
            // 
            // checkBox30
            // 
            this.checkBox30.AutoSize = true;
            this.checkBox30.Location = new System.Drawing.Point(402, 4);
            this.checkBox30.Name = "checkBox30";
            this.checkBox30.Size = new System.Drawing.Size(78, 16);
            this.checkBox30.TabIndex = 4;
            this.checkBox30.Text = "缺维生素B";
            this.checkBox30.UseVisualStyleBackColor = true;
            // 
            // checkBox29
            // 
            this.checkBox29.AutoSize = true;
            this.checkBox29.Location = new System.Drawing.Point(297, 4);
            this.checkBox29.Name = "checkBox29";
            this.checkBox29.Size = new System.Drawing.Size(72, 16);
            this.checkBox29.TabIndex = 3;
            this.checkBox29.Text = "阴虚胃寒";
            this.checkBox29.UseVisualStyleBackColor = true;
            // 
            // checkBox28
            // 
            this.checkBox28.AutoSize = true;
            this.checkBox28.Location = new System.Drawing.Point(204, 4);
            this.checkBox28.Name = "checkBox28";
            this.checkBox28.Size = new System.Drawing.Size(60, 16);
            this.checkBox28.TabIndex = 2;
            this.checkBox28.Text = "低血糖";
            this.checkBox28.UseVisualStyleBackColor = true;
            // 
            // checkBox27
            // 
            this.checkBox27.AutoSize = true;
            this.checkBox27.Location = new System.Drawing.Point(111, 4);
            this.checkBox27.Name = "checkBox27";
            this.checkBox27.Size = new System.Drawing.Size(60, 16);
            this.checkBox27.TabIndex = 1;
            this.checkBox27.Text = "高血压";
            this.checkBox27.UseVisualStyleBackColor = true;
            // 
            // checkBox26
            // 
            this.checkBox26.AutoSize = true;
            this.checkBox26.Location = new System.Drawing.Point(18, 4);
            this.checkBox26.Name = "checkBox26";
            this.checkBox26.Size = new System.Drawing.Size(60, 16);
            this.checkBox26.TabIndex = 0;
            this.checkBox26.Text = "血脂高";
            this.checkBox26.UseVisualStyleBackColor = true;
            // 
            // labelEx49
            // 
            this.labelEx49.AutoSize = true;
            this.labelEx49.BackColor = System.Drawing.Color.Transparent;
            this.labelEx49.Location = new System.Drawing.Point(3, 245);
            this.labelEx49.Name = "labelEx49";
            this.labelEx49.Size = new System.Drawing.Size(77, 12);
            this.labelEx49.TabIndex = 9;
            this.labelEx49.Text = "会员关注度：";
            this.labelEx49.UserProperty = "";
            // 
            // txtForbit3
            // 
            this.txtForbit3.Location = new System.Drawing.Point(497, 199);
            this.txtForbit3.MaxLength = 20;
            this.txtForbit3.Name = "txtForbit3";
            this.txtForbit3.Size = new System.Drawing.Size(127, 21);
            this.txtForbit3.TabIndex = 8;
            this.txtForbit3.Tag = "禁忌服用产品3";
            // 
            // txtLikeBuy3
            // 
            this.txtLikeBuy3.Location = new System.Drawing.Point(497, 155);
            this.txtLikeBuy3.MaxLength = 20;
            this.txtLikeBuy3.Name = "txtLikeBuy3";
            this.txtLikeBuy3.Size = new System.Drawing.Size(127, 21);
            this.txtLikeBuy3.TabIndex = 8;
            this.txtLikeBuy3.Tag = "喜欢购买产品3";
            // 
            // txtBeforeEat3
            // 
            this.txtBeforeEat3.Location = new System.Drawing.Point(498, 111);
            this.txtBeforeEat3.MaxLength = 20;
            this.txtBeforeEat3.Name = "txtBeforeEat3";
            this.txtBeforeEat3.Size = new System.Drawing.Size(127, 21);
            this.txtBeforeEat3.TabIndex = 8;
            this.txtBeforeEat3.Tag = "过去曾服用产品3";
            // 
            // txtNowEat3
            // 
            this.txtNowEat3.Location = new System.Drawing.Point(497, 61);
            this.txtNowEat3.MaxLength = 20;
            this.txtNowEat3.Name = "txtNowEat3";
            this.txtNowEat3.Size = new System.Drawing.Size(127, 21);
            this.txtNowEat3.TabIndex = 8;
            this.txtNowEat3.Tag = "目前服用产品3";
            // 
            // txtForbit2
            // 
            this.txtForbit2.Location = new System.Drawing.Point(313, 199);
            this.txtForbit2.MaxLength = 20;
            this.txtForbit2.Name = "txtForbit2";
            this.txtForbit2.Size = new System.Drawing.Size(124, 21);
            this.txtForbit2.TabIndex = 7;
            this.txtForbit2.Tag = "禁忌服用产品2";
            // 
            // txtLikeBuy2
            // 
            this.txtLikeBuy2.Location = new System.Drawing.Point(313, 155);
            this.txtLikeBuy2.MaxLength = 20;
            this.txtLikeBuy2.Name = "txtLikeBuy2";
            this.txtLikeBuy2.Size = new System.Drawing.Size(124, 21);
            this.txtLikeBuy2.TabIndex = 7;
            this.txtLikeBuy2.Tag = "喜欢购买产品2";
            // 
            // txtBeforeEat2
            // 
            this.txtBeforeEat2.Location = new System.Drawing.Point(314, 111);
            this.txtBeforeEat2.MaxLength = 20;
            this.txtBeforeEat2.Name = "txtBeforeEat2";
            this.txtBeforeEat2.Size = new System.Drawing.Size(124, 21);
            this.txtBeforeEat2.TabIndex = 7;
            this.txtBeforeEat2.Tag = "过去曾服用产品2";
            // 
            // txtNowEat2
            // 
            this.txtNowEat2.Location = new System.Drawing.Point(313, 61);
            this.txtNowEat2.MaxLength = 20;
            this.txtNowEat2.Name = "txtNowEat2";
            this.txtNowEat2.Size = new System.Drawing.Size(124, 21);
            this.txtNowEat2.TabIndex = 7;
            this.txtNowEat2.Tag = "目前服用产品2";
            // 
            // txtForbit1
            // 
            this.txtForbit1.Location = new System.Drawing.Point(129, 199);
            this.txtForbit1.MaxLength = 20;
            this.txtForbit1.Name = "txtForbit1";
            this.txtForbit1.Size = new System.Drawing.Size(119, 21);
            this.txtForbit1.TabIndex = 6;
            this.txtForbit1.Tag = "禁忌服用产品1";
            // 
            // txtLikeBuy1
            // 
            this.txtLikeBuy1.Location = new System.Drawing.Point(129, 155);
            this.txtLikeBuy1.MaxLength = 20;
            this.txtLikeBuy1.Name = "txtLikeBuy1";
            this.txtLikeBuy1.Size = new System.Drawing.Size(119, 21);
            this.txtLikeBuy1.TabIndex = 6;
            this.txtLikeBuy1.Tag = "喜欢购买产品1";
            // 
            // txtBeforeEat1
            // 
            this.txtBeforeEat1.Location = new System.Drawing.Point(130, 111);
            this.txtBeforeEat1.MaxLength = 20;
            this.txtBeforeEat1.Name = "txtBeforeEat1";
            this.txtBeforeEat1.Size = new System.Drawing.Size(119, 21);
            this.txtBeforeEat1.TabIndex = 6;
            this.txtBeforeEat1.Tag = "过去曾服用产品1";
            // 
            // labelEx48
            // 
            this.labelEx48.AutoSize = true;
            this.labelEx48.BackColor = System.Drawing.Color.Transparent;
            this.labelEx48.Location = new System.Drawing.Point(468, 202);
            this.labelEx48.Name = "labelEx48";
            this.labelEx48.Size = new System.Drawing.Size(23, 12);
            this.labelEx48.TabIndex = 5;
            this.labelEx48.Text = "3、";
            this.labelEx48.UserProperty = "";
            // 
            // labelEx44
            // 
            this.labelEx44.AutoSize = true;
            this.labelEx44.BackColor = System.Drawing.Color.Transparent;
            this.labelEx44.Location = new System.Drawing.Point(468, 158);
            this.labelEx44.Name = "labelEx44";
            this.labelEx44.Size = new System.Drawing.Size(23, 12);
            this.labelEx44.TabIndex = 5;
            this.labelEx44.Text = "3、";
            this.labelEx44.UserProperty = "";
            // 
            // labelEx40
            // 
            this.labelEx40.AutoSize = true;
            this.labelEx40.BackColor = System.Drawing.Color.Transparent;
            this.labelEx40.Location = new System.Drawing.Point(469, 114);
            this.labelEx40.Name = "labelEx40";
            this.labelEx40.Size = new System.Drawing.Size(23, 12);
            this.labelEx40.TabIndex = 5;
            this.labelEx40.Text = "3、";
            this.labelEx40.UserProperty = "";
            // 
            // txtNowEat1
            // 
            this.txtNowEat1.Location = new System.Drawing.Point(129, 61);
            this.txtNowEat1.MaxLength = 20;
            this.txtNowEat1.Name = "txtNowEat1";
            this.txtNowEat1.Size = new System.Drawing.Size(119, 21);
            this.txtNowEat1.TabIndex = 6;
            this.txtNowEat1.Tag = "目前服用产品1";
            // 
            // labelEx47
            // 
            this.labelEx47.AutoSize = true;
            this.labelEx47.BackColor = System.Drawing.Color.Transparent;
            this.labelEx47.Location = new System.Drawing.Point(284, 202);
            this.labelEx47.Name = "labelEx47";
            this.labelEx47.Size = new System.Drawing.Size(23, 12);
            this.labelEx47.TabIndex = 4;
            this.labelEx47.Text = "2、";
            this.labelEx47.UserProperty = "";
            // 
            // labelEx43
            // 
            this.labelEx43.AutoSize = true;
            this.labelEx43.BackColor = System.Drawing.Color.Transparent;
            this.labelEx43.Location = new System.Drawing.Point(284, 158);
            this.labelEx43.Name = "labelEx43";
            this.labelEx43.Size = new System.Drawing.Size(23, 12);
            this.labelEx43.TabIndex = 4;
            this.labelEx43.Text = "2、";
            this.labelEx43.UserProperty = "";
            // 
            // labelEx39
            // 
            this.labelEx39.AutoSize = true;
            this.labelEx39.BackColor = System.Drawing.Color.Transparent;
            this.labelEx39.Location = new System.Drawing.Point(285, 114);
            this.labelEx39.Name = "labelEx39";
            this.labelEx39.Size = new System.Drawing.Size(23, 12);
            this.labelEx39.TabIndex = 4;
            this.labelEx39.Text = "2、";
            this.labelEx39.UserProperty = "";
            // 
            // labelEx46
            // 
            this.labelEx46.AutoSize = true;
            this.labelEx46.BackColor = System.Drawing.Color.Transparent;
            this.labelEx46.Location = new System.Drawing.Point(100, 202);
            this.labelEx46.Name = "labelEx46";
            this.labelEx46.Size = new System.Drawing.Size(23, 12);
            this.labelEx46.TabIndex = 3;
            this.labelEx46.Text = "1、";
            this.labelEx46.UserProperty = "";
            // 
            // labelEx36
            // 
            this.labelEx36.AutoSize = true;
            this.labelEx36.BackColor = System.Drawing.Color.Transparent;
            this.labelEx36.Location = new System.Drawing.Point(468, 64);
            this.labelEx36.Name = "labelEx36";
            this.labelEx36.Size = new System.Drawing.Size(23, 12);
            this.labelEx36.TabIndex = 5;
            this.labelEx36.Text = "3、";
            this.labelEx36.UserProperty = "";
            // 
            // labelEx42
            // 
            this.labelEx42.AutoSize = true;
            this.labelEx42.BackColor = System.Drawing.Color.Transparent;
            this.labelEx42.Location = new System.Drawing.Point(100, 158);
            this.labelEx42.Name = "labelEx42";
            this.labelEx42.Size = new System.Drawing.Size(23, 12);
            this.labelEx42.TabIndex = 3;
            this.labelEx42.Text = "1、";
            this.labelEx42.UserProperty = "";
            // 
            // labelEx38
            // 
            this.labelEx38.AutoSize = true;
            this.labelEx38.BackColor = System.Drawing.Color.Transparent;
            this.labelEx38.Location = new System.Drawing.Point(101, 114);
            this.labelEx38.Name = "labelEx38";
            this.labelEx38.Size = new System.Drawing.Size(23, 12);
            this.labelEx38.TabIndex = 3;
            this.labelEx38.Text = "1、";
            this.labelEx38.UserProperty = "";
            // 
            // labelEx45
            // 
            this.labelEx45.AutoSize = true;
            this.labelEx45.BackColor = System.Drawing.Color.Transparent;
            this.labelEx45.Location = new System.Drawing.Point(3, 202);
            this.labelEx45.Name = "labelEx45";
            this.labelEx45.Size = new System.Drawing.Size(83, 12);
            this.labelEx45.TabIndex = 2;
            this.labelEx45.Text = "禁忌服用产品:";
            this.labelEx45.UserProperty = "";
            // 
            // labelEx35
            // 
            this.labelEx35.AutoSize = true;
            this.labelEx35.BackColor = System.Drawing.Color.Transparent;
            this.labelEx35.Location = new System.Drawing.Point(284, 64);
            this.labelEx35.Name = "labelEx35";
            this.labelEx35.Size = new System.Drawing.Size(23, 12);
            this.labelEx35.TabIndex = 4;
            this.labelEx35.Text = "2、";
            this.labelEx35.UserProperty = "";
            // 
            // labelEx41
            // 
            this.labelEx41.AutoSize = true;
            this.labelEx41.BackColor = System.Drawing.Color.Transparent;
            this.labelEx41.Location = new System.Drawing.Point(3, 158);
            this.labelEx41.Name = "labelEx41";
            this.labelEx41.Size = new System.Drawing.Size(83, 12);
            this.labelEx41.TabIndex = 2;
            this.labelEx41.Text = "喜欢购买产品:";
            this.labelEx41.UserProperty = "";
            // 
            // labelEx34
            // 
            this.labelEx34.AutoSize = true;
            this.labelEx34.BackColor = System.Drawing.Color.Transparent;
            this.labelEx34.Location = new System.Drawing.Point(100, 64);
            this.labelEx34.Name = "labelEx34";
            this.labelEx34.Size = new System.Drawing.Size(23, 12);
            this.labelEx34.TabIndex = 3;
            this.labelEx34.Text = "1、";
            this.labelEx34.UserProperty = "";
            // 
            // labelEx37
            // 
            this.labelEx37.AutoSize = true;
            this.labelEx37.BackColor = System.Drawing.Color.Transparent;
            this.labelEx37.Location = new System.Drawing.Point(3, 114);
            this.labelEx37.Name = "labelEx37";
            this.labelEx37.Size = new System.Drawing.Size(95, 12);
            this.labelEx37.TabIndex = 2;
            this.labelEx37.Text = "过去曾服用产品:";
            this.labelEx37.UserProperty = "";
            // 
            // labelEx33
            // 
            this.labelEx33.AutoSize = true;
            this.labelEx33.BackColor = System.Drawing.Color.Transparent;
            this.labelEx33.Location = new System.Drawing.Point(3, 64);
            this.labelEx33.Name = "labelEx33";
            this.labelEx33.Size = new System.Drawing.Size(83, 12);
            this.labelEx33.TabIndex = 2;
            this.labelEx33.Text = "目前服用产品:";
            this.labelEx33.UserProperty = "";
            // 
            // labelEx32
            // 
            this.labelEx32.AutoSize = true;
            this.labelEx32.BackColor = System.Drawing.Color.Transparent;
            this.labelEx32.Location = new System.Drawing.Point(3, 24);
            this.labelEx32.Name = "labelEx32";
            this.labelEx32.Size = new System.Drawing.Size(65, 12);
            this.labelEx32.TabIndex = 0;
            this.labelEx32.Text = "健康状况：";
            this.labelEx32.UserProperty = "";
            // 
            // tabNZYP
            // 
            this.tabNZYP.Controls.Add(this.txtSpecies5);
            this.tabNZYP.Controls.Add(this.txtCrop5);
            this.tabNZYP.Controls.Add(this.labelEx61);
            this.tabNZYP.Controls.Add(this.txtSpecies3);
            this.tabNZYP.Controls.Add(this.labelEx55);
            this.tabNZYP.Controls.Add(this.labelEx60);
            this.tabNZYP.Controls.Add(this.txtCrop3);
            this.tabNZYP.Controls.Add(this.txtSpecies4);
            this.tabNZYP.Controls.Add(this.labelEx54);
            this.tabNZYP.Controls.Add(this.labelEx59);
            this.tabNZYP.Controls.Add(this.txtCrop4);
            this.tabNZYP.Controls.Add(this.txtSpecies2);
            this.tabNZYP.Controls.Add(this.labelEx52);
            this.tabNZYP.Controls.Add(this.labelEx58);
            this.tabNZYP.Controls.Add(this.txtCrop2);
            this.tabNZYP.Controls.Add(this.txtSpecies1);
            this.tabNZYP.Controls.Add(this.labelEx51);
            this.tabNZYP.Controls.Add(this.labelEx57);
            this.tabNZYP.Controls.Add(this.txtCrop1);
            this.tabNZYP.Controls.Add(this.txtBreading);
            this.tabNZYP.Controls.Add(this.labelEx53);
            this.tabNZYP.Controls.Add(this.labelEx56);
            this.tabNZYP.Controls.Add(this.txtAcreage);
            this.tabNZYP.Controls.Add(this.labelEx50);
            this.tabNZYP.Location = new System.Drawing.Point(4, 22);
            this.tabNZYP.Name = "tabNZYP";
            this.tabNZYP.Size = new System.Drawing.Size(543, 258);
            this.tabNZYP.TabIndex = 7;
            this.tabNZYP.Text = "农资用品";
            this.tabNZYP.UseVisualStyleBackColor = true;
            // 
            // txtSpecies5
            // 
            this.txtSpecies5.AcceptsTab = true;
            this.txtSpecies5.Location = new System.Drawing.Point(149, 302);
            this.txtSpecies5.MaxLength = 40;
            this.txtSpecies5.Name = "txtSpecies5";
            this.txtSpecies5.Size = new System.Drawing.Size(340, 21);
            this.txtSpecies5.TabIndex = 5;
            this.txtSpecies5.Tag = "养殖品种5";
            // 
            // txtCrop5
            // 
            this.txtCrop5.Location = new System.Drawing.Point(149, 143);
            this.txtCrop5.MaxLength = 40;
            this.txtCrop5.Name = "txtCrop5";
            this.txtCrop5.Size = new System.Drawing.Size(340, 21);
            this.txtCrop5.TabIndex = 5;
            this.txtCrop5.Tag = "作物品种5";
            // 
            // labelEx61
            // 
            this.labelEx61.AutoSize = true;
            this.labelEx61.BackColor = System.Drawing.Color.Transparent;
            this.labelEx61.Location = new System.Drawing.Point(64, 305);
            this.labelEx61.Name = "labelEx61";
            this.labelEx61.Size = new System.Drawing.Size(71, 12);
            this.labelEx61.TabIndex = 4;
            this.labelEx61.Text = "养殖品种5：";
            this.labelEx61.UserProperty = "";
            // 
            // txtSpecies3
            // 
            this.txtSpecies3.Location = new System.Drawing.Point(149, 248);
            this.txtSpecies3.MaxLength = 40;
            this.txtSpecies3.Name = "txtSpecies3";
            this.txtSpecies3.Size = new System.Drawing.Size(340, 21);
            this.txtSpecies3.TabIndex = 5;
            this.txtSpecies3.Tag = "养殖品种3";
            // 
            // labelEx55
            // 
            this.labelEx55.AutoSize = true;
            this.labelEx55.BackColor = System.Drawing.Color.Transparent;
            this.labelEx55.Location = new System.Drawing.Point(64, 146);
            this.labelEx55.Name = "labelEx55";
            this.labelEx55.Size = new System.Drawing.Size(71, 12);
            this.labelEx55.TabIndex = 4;
            this.labelEx55.Text = "作物品种5：";
            this.labelEx55.UserProperty = "";
            // 
            // labelEx60
            // 
            this.labelEx60.AutoSize = true;
            this.labelEx60.BackColor = System.Drawing.Color.Transparent;
            this.labelEx60.Location = new System.Drawing.Point(64, 251);
            this.labelEx60.Name = "labelEx60";
            this.labelEx60.Size = new System.Drawing.Size(71, 12);
            this.labelEx60.TabIndex = 4;
            this.labelEx60.Text = "养殖品种3：";
            this.labelEx60.UserProperty = "";
            // 
            // txtCrop3
            // 
            this.txtCrop3.Location = new System.Drawing.Point(149, 89);
            this.txtCrop3.MaxLength = 40;
            this.txtCrop3.Name = "txtCrop3";
            this.txtCrop3.Size = new System.Drawing.Size(340, 21);
            this.txtCrop3.TabIndex = 5;
            this.txtCrop3.Tag = "作物品种3";
            // 
            // txtSpecies4
            // 
            this.txtSpecies4.Location = new System.Drawing.Point(149, 275);
            this.txtSpecies4.MaxLength = 40;
            this.txtSpecies4.Name = "txtSpecies4";
            this.txtSpecies4.Size = new System.Drawing.Size(340, 21);
            this.txtSpecies4.TabIndex = 5;
            this.txtSpecies4.Tag = "养殖品种4";
            // 
            // labelEx54
            // 
            this.labelEx54.AutoSize = true;
            this.labelEx54.BackColor = System.Drawing.Color.Transparent;
            this.labelEx54.Location = new System.Drawing.Point(64, 92);
            this.labelEx54.Name = "labelEx54";
            this.labelEx54.Size = new System.Drawing.Size(71, 12);
            this.labelEx54.TabIndex = 4;
            this.labelEx54.Text = "作物品种3：";
            this.labelEx54.UserProperty = "";
            // 
            // labelEx59
            // 
            this.labelEx59.AutoSize = true;
            this.labelEx59.BackColor = System.Drawing.Color.Transparent;
            this.labelEx59.Location = new System.Drawing.Point(64, 278);
            this.labelEx59.Name = "labelEx59";
            this.labelEx59.Size = new System.Drawing.Size(71, 12);
            this.labelEx59.TabIndex = 4;
            this.labelEx59.Text = "养殖品种4：";
            this.labelEx59.UserProperty = "";
            // 
            // txtCrop4
            // 
            this.txtCrop4.Location = new System.Drawing.Point(149, 116);
            this.txtCrop4.MaxLength = 40;
            this.txtCrop4.Name = "txtCrop4";
            this.txtCrop4.Size = new System.Drawing.Size(340, 21);
            this.txtCrop4.TabIndex = 5;
            this.txtCrop4.Tag = "作物品种4";
            // 
            // txtSpecies2
            // 
            this.txtSpecies2.Location = new System.Drawing.Point(149, 221);
            this.txtSpecies2.MaxLength = 40;
            this.txtSpecies2.Name = "txtSpecies2";
            this.txtSpecies2.Size = new System.Drawing.Size(340, 21);
            this.txtSpecies2.TabIndex = 5;
            this.txtSpecies2.Tag = "养殖品种2";
            // 
            // labelEx52
            // 
            this.labelEx52.AutoSize = true;
            this.labelEx52.BackColor = System.Drawing.Color.Transparent;
            this.labelEx52.Location = new System.Drawing.Point(64, 119);
            this.labelEx52.Name = "labelEx52";
            this.labelEx52.Size = new System.Drawing.Size(71, 12);
            this.labelEx52.TabIndex = 4;
            this.labelEx52.Text = "作物品种4：";
            this.labelEx52.UserProperty = "";
            // 
            // labelEx58
            // 
            this.labelEx58.AutoSize = true;
            this.labelEx58.BackColor = System.Drawing.Color.Transparent;
            this.labelEx58.Location = new System.Drawing.Point(64, 224);
            this.labelEx58.Name = "labelEx58";
            this.labelEx58.Size = new System.Drawing.Size(71, 12);
            this.labelEx58.TabIndex = 4;
            this.labelEx58.Text = "养殖品种2：";
            this.labelEx58.UserProperty = "";
            // 
            // txtCrop2
            // 
            this.txtCrop2.Location = new System.Drawing.Point(149, 62);
            this.txtCrop2.MaxLength = 40;
            this.txtCrop2.Name = "txtCrop2";
            this.txtCrop2.Size = new System.Drawing.Size(340, 21);
            this.txtCrop2.TabIndex = 5;
            this.txtCrop2.Tag = "作物品种2";
            // 
            // txtSpecies1
            // 
            this.txtSpecies1.Location = new System.Drawing.Point(149, 194);
            this.txtSpecies1.MaxLength = 40;
            this.txtSpecies1.Name = "txtSpecies1";
            this.txtSpecies1.Size = new System.Drawing.Size(340, 21);
            this.txtSpecies1.TabIndex = 5;
            this.txtSpecies1.Tag = "养殖品种1";
            // 
            // labelEx51
            // 
            this.labelEx51.AutoSize = true;
            this.labelEx51.BackColor = System.Drawing.Color.Transparent;
            this.labelEx51.Location = new System.Drawing.Point(64, 65);
            this.labelEx51.Name = "labelEx51";
            this.labelEx51.Size = new System.Drawing.Size(71, 12);
            this.labelEx51.TabIndex = 4;
            this.labelEx51.Text = "作物品种2：";
            this.labelEx51.UserProperty = "";
            // 
            // labelEx57
            // 
            this.labelEx57.AutoSize = true;
            this.labelEx57.BackColor = System.Drawing.Color.Transparent;
            this.labelEx57.Location = new System.Drawing.Point(64, 197);
            this.labelEx57.Name = "labelEx57";
            this.labelEx57.Size = new System.Drawing.Size(71, 12);
            this.labelEx57.TabIndex = 4;
            this.labelEx57.Text = "养殖品种1：";
            this.labelEx57.UserProperty = "";
            // 
            // txtCrop1
            // 
            this.txtCrop1.Location = new System.Drawing.Point(149, 35);
            this.txtCrop1.MaxLength = 40;
            this.txtCrop1.Name = "txtCrop1";
            this.txtCrop1.Size = new System.Drawing.Size(340, 21);
            this.txtCrop1.TabIndex = 5;
            this.txtCrop1.Tag = "作物品种1";
            // 
            // txtBreading
            // 
            this.txtBreading.Location = new System.Drawing.Point(203, 169);
            this.txtBreading.Name = "txtBreading";
            this.txtBreading.Size = new System.Drawing.Size(100, 21);
            this.txtBreading.TabIndex = 2;
            this.txtBreading.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // labelEx53
            // 
            this.labelEx53.AutoSize = true;
            this.labelEx53.BackColor = System.Drawing.Color.Transparent;
            this.labelEx53.Location = new System.Drawing.Point(64, 38);
            this.labelEx53.Name = "labelEx53";
            this.labelEx53.Size = new System.Drawing.Size(71, 12);
            this.labelEx53.TabIndex = 4;
            this.labelEx53.Text = "作物品种1：";
            this.labelEx53.UserProperty = "";
            // 
            // labelEx56
            // 
            this.labelEx56.AutoSize = true;
            this.labelEx56.BackColor = System.Drawing.Color.Transparent;
            this.labelEx56.Location = new System.Drawing.Point(26, 172);
            this.labelEx56.Name = "labelEx56";
            this.labelEx56.Size = new System.Drawing.Size(293, 12);
            this.labelEx56.TabIndex = 0;
            this.labelEx56.Text = "(二)、养殖特性       养殖面积                 亩";
            this.labelEx56.UserProperty = "";
            // 
            // txtAcreage
            // 
            this.txtAcreage.Location = new System.Drawing.Point(203, 8);
            this.txtAcreage.Name = "txtAcreage";
            this.txtAcreage.Size = new System.Drawing.Size(100, 21);
            this.txtAcreage.TabIndex = 2;
            this.txtAcreage.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // labelEx50
            // 
            this.labelEx50.AutoSize = true;
            this.labelEx50.BackColor = System.Drawing.Color.Transparent;
            this.labelEx50.Location = new System.Drawing.Point(26, 11);
            this.labelEx50.Name = "labelEx50";
            this.labelEx50.Size = new System.Drawing.Size(293, 12);
            this.labelEx50.TabIndex = 0;
            this.labelEx50.Text = "(一)、种植特性       种植面积                 亩";
            this.labelEx50.UserProperty = "";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(18, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 100;
            this.lblTitle.Text = "会员信息";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(18, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 110;
            this.lblNote.Text = "会员信息维护";
            this.lblNote.UserProperty = "";
            // 
            // FrmMemberInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 450);
            this.KeyPreview = true;
            this.Name = "FrmMemberInfo";
            this.Text = "会员信息";
            this.Activated += new System.EventHandler(this.FrmMemberInfo_Activated);
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMemberInfo_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tabControlEx.ResumeLayout(false);
            this.tabBasicInfo.ResumeLayout(false);
            this.tabBasicInfo.PerformLayout();
            this.tabDetail.ResumeLayout(false);
            this.tabDetail.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.tabProperty.ResumeLayout(false);
            this.tabHZYP.ResumeLayout(false);
            this.tabHZYP.PerformLayout();
            this.plSymptom.ResumeLayout(false);
            this.plSymptom.PerformLayout();
            this.plAttention.ResumeLayout(false);
            this.plAttention.PerformLayout();
            this.plBother.ResumeLayout(false);
            this.plBother.PerformLayout();
            this.plDermatosis.ResumeLayout(false);
            this.plDermatosis.PerformLayout();
            this.plHospital.ResumeLayout(false);
            this.plHospital.PerformLayout();
            this.tabMYYP.ResumeLayout(false);
            this.tabMYYP.PerformLayout();
            this.tabSPWJ.ResumeLayout(false);
            this.tabSPWJ.PerformLayout();
            this.plServices.ResumeLayout(false);
            this.plServices.PerformLayout();
            this.plNovely.ResumeLayout(false);
            this.plNovely.PerformLayout();
            this.tabBJSP.ResumeLayout(false);
            this.tabBJSP.PerformLayout();
            this.plHealth.ResumeLayout(false);
            this.plHealth.PerformLayout();
            this.tabNZYP.ResumeLayout(false);
            this.tabNZYP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
