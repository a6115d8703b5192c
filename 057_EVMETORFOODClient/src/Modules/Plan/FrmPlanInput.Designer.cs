namespace EVMETOR.FOOD.Client.Modules.Plan
{
    partial class FrmPlanInput
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanInput));
            this.tbMain = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tpBaseInfo = new System.Windows.Forms.TabPage();
            this.cmbVipType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chk7 = new System.Windows.Forms.CheckBox();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.chk5 = new System.Windows.Forms.CheckBox();
            this.chk6 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.dtpEndData = new System.Windows.Forms.DateTimePicker();
            this.dtpBeginData = new System.Windows.Forms.DateTimePicker();
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPlanMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPlanName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtStopData = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCheckData = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtStop = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txCheck = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOperData = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOper = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tpRule = new System.Windows.Forms.TabPage();
            this.gbRule = new System.Windows.Forms.GroupBox();
            this.rdoRuleItem = new System.Windows.Forms.RadioButton();
            this.rdoRuleBrand = new System.Windows.Forms.RadioButton();
            this.rdoRuleCls = new System.Windows.Forms.RadioButton();
            this.rdoRuleAll = new System.Windows.Forms.RadioButton();
            this.gbDetail = new System.Windows.Forms.GroupBox();
            this.panDis = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.rdoDisA = new System.Windows.Forms.RadioButton();
            this.rdoDisB = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panPS = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.rdoSpA = new System.Windows.Forms.RadioButton();
            this.rdoSpC = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.rdoSpB = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gbPlanType = new System.Windows.Forms.GroupBox();
            this.rdoSp = new System.Windows.Forms.RadioButton();
            this.rdoDis = new System.Windows.Forms.RadioButton();
            this.tpDetail = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelEx1 = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.dgvDetail = new EVMETOR.ExControls.DataGridViewEx();
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnDelete = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSelect = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnUp = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnDowm = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tbMain.SuspendLayout();
            this.tpBaseInfo.SuspendLayout();
            this.tpRule.SuspendLayout();
            this.gbRule.SuspendLayout();
            this.gbDetail.SuspendLayout();
            this.panDis.SuspendLayout();
            this.panPS.SuspendLayout();
            this.gbPlanType.SuspendLayout();
            this.tpDetail.SuspendLayout();
            this.tableLayoutPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tpBaseInfo);
            this.tbMain.Controls.Add(this.tpRule);
            this.tbMain.Controls.Add(this.tpDetail);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbMain.MyLogoImg = null;
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.ShowCloser = false;
            this.tbMain.Size = new System.Drawing.Size(733, 456);
            this.tbMain.TabIndex = 1;
            this.tbMain.SelectedIndexChanged += new System.EventHandler(this.tbMain_SelectedIndexChanged);
            // 
            // tpBaseInfo
            // 
            this.tpBaseInfo.Controls.Add(this.cmbVipType);
            this.tpBaseInfo.Controls.Add(this.labelEx13);
            this.tpBaseInfo.Controls.Add(this.chk7);
            this.tpBaseInfo.Controls.Add(this.chk4);
            this.tpBaseInfo.Controls.Add(this.chk5);
            this.tpBaseInfo.Controls.Add(this.chk6);
            this.tpBaseInfo.Controls.Add(this.chk2);
            this.tpBaseInfo.Controls.Add(this.chk3);
            this.tpBaseInfo.Controls.Add(this.chk1);
            this.tpBaseInfo.Controls.Add(this.dtpEndData);
            this.tpBaseInfo.Controls.Add(this.dtpBeginData);
            this.tpBaseInfo.Controls.Add(this.labelEx11);
            this.tpBaseInfo.Controls.Add(this.labelEx12);
            this.tpBaseInfo.Controls.Add(this.labelEx4);
            this.tpBaseInfo.Controls.Add(this.labelEx3);
            this.tpBaseInfo.Controls.Add(this.txtPlanMemo);
            this.tpBaseInfo.Controls.Add(this.labelEx2);
            this.tpBaseInfo.Controls.Add(this.txtPlanName);
            this.tpBaseInfo.Controls.Add(this.labelEx10);
            this.tpBaseInfo.Controls.Add(this.labelEx8);
            this.tpBaseInfo.Controls.Add(this.txtStopData);
            this.tpBaseInfo.Controls.Add(this.txtCheckData);
            this.tpBaseInfo.Controls.Add(this.labelEx9);
            this.tpBaseInfo.Controls.Add(this.txtStop);
            this.tpBaseInfo.Controls.Add(this.labelEx7);
            this.tpBaseInfo.Controls.Add(this.txCheck);
            this.tpBaseInfo.Controls.Add(this.labelEx6);
            this.tpBaseInfo.Controls.Add(this.txtOperData);
            this.tpBaseInfo.Controls.Add(this.labelEx5);
            this.tpBaseInfo.Controls.Add(this.txtOper);
            this.tpBaseInfo.Controls.Add(this.labelEx1);
            this.tpBaseInfo.Controls.Add(this.txtPlanNo);
            this.tpBaseInfo.Location = new System.Drawing.Point(4, 26);
            this.tpBaseInfo.Name = "tpBaseInfo";
            this.tpBaseInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpBaseInfo.Size = new System.Drawing.Size(725, 426);
            this.tpBaseInfo.TabIndex = 0;
            this.tpBaseInfo.Text = "基本信息";
            this.tpBaseInfo.UseVisualStyleBackColor = true;
            // 
            // cmbVipType
            // 
            this.cmbVipType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.Location = new System.Drawing.Point(130, 236);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new System.Drawing.Size(277, 20);
            this.cmbVipType.TabIndex = 17;
            this.cmbVipType.SelectedIndexChanged += new System.EventHandler(this.cmbVipType_SelectedIndexChanged);
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(59, 239);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(65, 12);
            this.labelEx13.TabIndex = 153;
            this.labelEx13.Text = "会员等级：";
            this.labelEx13.UserProperty = "";
            // 
            // chk7
            // 
            this.chk7.AutoSize = true;
            this.chk7.Location = new System.Drawing.Point(377, 203);
            this.chk7.Name = "chk7";
            this.chk7.Size = new System.Drawing.Size(36, 16);
            this.chk7.TabIndex = 15;
            this.chk7.Text = "日";
            this.chk7.UseVisualStyleBackColor = true;
            // 
            // chk4
            // 
            this.chk4.AutoSize = true;
            this.chk4.Location = new System.Drawing.Point(251, 203);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(36, 16);
            this.chk4.TabIndex = 12;
            this.chk4.Text = "四";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // chk5
            // 
            this.chk5.AutoSize = true;
            this.chk5.Location = new System.Drawing.Point(293, 203);
            this.chk5.Name = "chk5";
            this.chk5.Size = new System.Drawing.Size(36, 16);
            this.chk5.TabIndex = 13;
            this.chk5.Text = "五";
            this.chk5.UseVisualStyleBackColor = true;
            // 
            // chk6
            // 
            this.chk6.AutoSize = true;
            this.chk6.Location = new System.Drawing.Point(335, 203);
            this.chk6.Name = "chk6";
            this.chk6.Size = new System.Drawing.Size(36, 16);
            this.chk6.TabIndex = 14;
            this.chk6.Text = "六";
            this.chk6.UseVisualStyleBackColor = true;
            // 
            // chk2
            // 
            this.chk2.AutoSize = true;
            this.chk2.Location = new System.Drawing.Point(170, 203);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(36, 16);
            this.chk2.TabIndex = 10;
            this.chk2.Text = "二";
            this.chk2.UseVisualStyleBackColor = true;
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(211, 203);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(36, 16);
            this.chk3.TabIndex = 11;
            this.chk3.Text = "三";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(130, 203);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(36, 16);
            this.chk1.TabIndex = 9;
            this.chk1.Text = "一";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // dtpEndData
            // 
            this.dtpEndData.CustomFormat = "yyyy-MM-dd";
            this.dtpEndData.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndData.Location = new System.Drawing.Point(289, 165);
            this.dtpEndData.Name = "dtpEndData";
            this.dtpEndData.Size = new System.Drawing.Size(118, 21);
            this.dtpEndData.TabIndex = 7;
            // 
            // dtpBeginData
            // 
            this.dtpBeginData.CustomFormat = "yyyy-MM-dd";
            this.dtpBeginData.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBeginData.Location = new System.Drawing.Point(130, 165);
            this.dtpBeginData.Name = "dtpBeginData";
            this.dtpBeginData.Size = new System.Drawing.Size(118, 21);
            this.dtpBeginData.TabIndex = 6;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(263, 170);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(17, 12);
            this.labelEx11.TabIndex = 140;
            this.labelEx11.Text = "至";
            this.labelEx11.UserProperty = "";
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(58, 204);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(65, 12);
            this.labelEx12.TabIndex = 139;
            this.labelEx12.Text = "促 销 日：";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(58, 168);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(65, 12);
            this.labelEx4.TabIndex = 141;
            this.labelEx4.Text = "促销日期：";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(58, 131);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(65, 12);
            this.labelEx3.TabIndex = 143;
            this.labelEx3.Text = "方案摘要：";
            this.labelEx3.UserProperty = "";
            // 
            // txtPlanMemo
            // 
            this.txtPlanMemo.ByteCount = 100;
            this.txtPlanMemo.Location = new System.Drawing.Point(130, 127);
            this.txtPlanMemo.MaxLength = 100;
            this.txtPlanMemo.Name = "txtPlanMemo";
            this.txtPlanMemo.Size = new System.Drawing.Size(277, 21);
            this.txtPlanMemo.TabIndex = 4;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(58, 93);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 142;
            this.labelEx2.Text = "方案名称：";
            this.labelEx2.UserProperty = "";
            // 
            // txtPlanName
            // 
            this.txtPlanName.ByteCount = 50;
            this.txtPlanName.Location = new System.Drawing.Point(130, 89);
            this.txtPlanName.MaxLength = 50;
            this.txtPlanName.Name = "txtPlanName";
            this.txtPlanName.Size = new System.Drawing.Size(277, 21);
            this.txtPlanName.TabIndex = 2;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(422, 240);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(65, 12);
            this.labelEx10.TabIndex = 133;
            this.labelEx10.Text = "终止日期：";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(422, 167);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(65, 12);
            this.labelEx8.TabIndex = 132;
            this.labelEx8.Text = "审核日期：";
            this.labelEx8.UserProperty = "";
            // 
            // txtStopData
            // 
            this.txtStopData.BackColor = System.Drawing.SystemColors.Control;
            this.txtStopData.Enabled = false;
            this.txtStopData.Location = new System.Drawing.Point(494, 236);
            this.txtStopData.Name = "txtStopData";
            this.txtStopData.Size = new System.Drawing.Size(178, 21);
            this.txtStopData.TabIndex = 18;
            // 
            // txtCheckData
            // 
            this.txtCheckData.BackColor = System.Drawing.SystemColors.Control;
            this.txtCheckData.Enabled = false;
            this.txtCheckData.Location = new System.Drawing.Point(494, 163);
            this.txtCheckData.Name = "txtCheckData";
            this.txtCheckData.Size = new System.Drawing.Size(178, 21);
            this.txtCheckData.TabIndex = 8;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(422, 204);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(65, 12);
            this.labelEx9.TabIndex = 135;
            this.labelEx9.Text = "终 止 人：";
            this.labelEx9.UserProperty = "";
            // 
            // txtStop
            // 
            this.txtStop.BackColor = System.Drawing.SystemColors.Control;
            this.txtStop.Enabled = false;
            this.txtStop.Location = new System.Drawing.Point(494, 200);
            this.txtStop.Name = "txtStop";
            this.txtStop.Size = new System.Drawing.Size(178, 21);
            this.txtStop.TabIndex = 16;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(422, 131);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(65, 12);
            this.labelEx7.TabIndex = 134;
            this.labelEx7.Text = "审 核 人：";
            this.labelEx7.UserProperty = "";
            // 
            // txCheck
            // 
            this.txCheck.BackColor = System.Drawing.SystemColors.Control;
            this.txCheck.Enabled = false;
            this.txCheck.Location = new System.Drawing.Point(494, 127);
            this.txCheck.Name = "txCheck";
            this.txCheck.Size = new System.Drawing.Size(178, 21);
            this.txCheck.TabIndex = 5;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(422, 93);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(65, 12);
            this.labelEx6.TabIndex = 138;
            this.labelEx6.Text = "制单日期：";
            this.labelEx6.UserProperty = "";
            // 
            // txtOperData
            // 
            this.txtOperData.BackColor = System.Drawing.SystemColors.Control;
            this.txtOperData.Enabled = false;
            this.txtOperData.Location = new System.Drawing.Point(494, 89);
            this.txtOperData.Name = "txtOperData";
            this.txtOperData.Size = new System.Drawing.Size(178, 21);
            this.txtOperData.TabIndex = 3;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(423, 55);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(65, 12);
            this.labelEx5.TabIndex = 136;
            this.labelEx5.Text = "制 单 人：";
            this.labelEx5.UserProperty = "";
            // 
            // txtOper
            // 
            this.txtOper.BackColor = System.Drawing.SystemColors.Control;
            this.txtOper.Enabled = false;
            this.txtOper.Location = new System.Drawing.Point(494, 51);
            this.txtOper.Name = "txtOper";
            this.txtOper.Size = new System.Drawing.Size(178, 21);
            this.txtOper.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(58, 55);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 137;
            this.labelEx1.Text = "方案编号：";
            this.labelEx1.UserProperty = "";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.BackColor = System.Drawing.SystemColors.Control;
            this.txtPlanNo.Enabled = false;
            this.txtPlanNo.Location = new System.Drawing.Point(131, 50);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(277, 21);
            this.txtPlanNo.TabIndex = 0;
            // 
            // tpRule
            // 
            this.tpRule.Controls.Add(this.gbRule);
            this.tpRule.Controls.Add(this.gbDetail);
            this.tpRule.Controls.Add(this.gbPlanType);
            this.tpRule.Location = new System.Drawing.Point(4, 26);
            this.tpRule.Name = "tpRule";
            this.tpRule.Padding = new System.Windows.Forms.Padding(3);
            this.tpRule.Size = new System.Drawing.Size(725, 426);
            this.tpRule.TabIndex = 1;
            this.tpRule.Text = "促销模式";
            this.tpRule.UseVisualStyleBackColor = true;
            // 
            // gbRule
            // 
            this.gbRule.Controls.Add(this.rdoRuleItem);
            this.gbRule.Controls.Add(this.rdoRuleBrand);
            this.gbRule.Controls.Add(this.rdoRuleCls);
            this.gbRule.Controls.Add(this.rdoRuleAll);
            this.gbRule.Location = new System.Drawing.Point(25, 75);
            this.gbRule.Name = "gbRule";
            this.gbRule.Size = new System.Drawing.Size(678, 40);
            this.gbRule.TabIndex = 1;
            this.gbRule.TabStop = false;
            // 
            // rdoRuleItem
            // 
            this.rdoRuleItem.AutoSize = true;
            this.rdoRuleItem.Location = new System.Drawing.Point(439, 15);
            this.rdoRuleItem.Name = "rdoRuleItem";
            this.rdoRuleItem.Size = new System.Drawing.Size(47, 16);
            this.rdoRuleItem.TabIndex = 3;
            this.rdoRuleItem.Text = "商品";
            this.rdoRuleItem.UseVisualStyleBackColor = true;
            this.rdoRuleItem.CheckedChanged += new System.EventHandler(this.rdoRuleItem_CheckedChanged);
            // 
            // rdoRuleBrand
            // 
            this.rdoRuleBrand.AutoSize = true;
            this.rdoRuleBrand.Location = new System.Drawing.Point(344, 15);
            this.rdoRuleBrand.Name = "rdoRuleBrand";
            this.rdoRuleBrand.Size = new System.Drawing.Size(47, 16);
            this.rdoRuleBrand.TabIndex = 2;
            this.rdoRuleBrand.Text = "品牌";
            this.rdoRuleBrand.UseVisualStyleBackColor = true;
            this.rdoRuleBrand.CheckedChanged += new System.EventHandler(this.rdoRuleItem_CheckedChanged);
            // 
            // rdoRuleCls
            // 
            this.rdoRuleCls.AutoSize = true;
            this.rdoRuleCls.Location = new System.Drawing.Point(244, 15);
            this.rdoRuleCls.Name = "rdoRuleCls";
            this.rdoRuleCls.Size = new System.Drawing.Size(47, 16);
            this.rdoRuleCls.TabIndex = 1;
            this.rdoRuleCls.Text = "类别";
            this.rdoRuleCls.UseVisualStyleBackColor = true;
            this.rdoRuleCls.CheckedChanged += new System.EventHandler(this.rdoRuleItem_CheckedChanged);
            // 
            // rdoRuleAll
            // 
            this.rdoRuleAll.AutoSize = true;
            this.rdoRuleAll.Location = new System.Drawing.Point(145, 15);
            this.rdoRuleAll.Name = "rdoRuleAll";
            this.rdoRuleAll.Size = new System.Drawing.Size(47, 16);
            this.rdoRuleAll.TabIndex = 0;
            this.rdoRuleAll.Text = "全场";
            this.rdoRuleAll.UseVisualStyleBackColor = true;
            this.rdoRuleAll.CheckedChanged += new System.EventHandler(this.rdoRuleItem_CheckedChanged);
            // 
            // gbDetail
            // 
            this.gbDetail.Controls.Add(this.panDis);
            this.gbDetail.Controls.Add(this.panPS);
            this.gbDetail.Location = new System.Drawing.Point(25, 118);
            this.gbDetail.Name = "gbDetail";
            this.gbDetail.Size = new System.Drawing.Size(678, 296);
            this.gbDetail.TabIndex = 2;
            this.gbDetail.TabStop = false;
            this.gbDetail.Text = "范围选择";
            // 
            // panDis
            // 
            this.panDis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panDis.BorderType = System.Windows.Forms.DockStyle.None;
            this.panDis.Controls.Add(this.rdoDisA);
            this.panDis.Controls.Add(this.rdoDisB);
            this.panDis.Controls.Add(this.label1);
            this.panDis.Controls.Add(this.label2);
            this.panDis.Controls.Add(this.label3);
            this.panDis.Location = new System.Drawing.Point(23, 49);
            this.panDis.Name = "panDis";
            this.panDis.Size = new System.Drawing.Size(616, 111);
            this.panDis.TabIndex = 11;
            // 
            // rdoDisA
            // 
            this.rdoDisA.AutoSize = true;
            this.rdoDisA.Location = new System.Drawing.Point(18, 3);
            this.rdoDisA.Name = "rdoDisA";
            this.rdoDisA.Size = new System.Drawing.Size(71, 16);
            this.rdoDisA.TabIndex = 0;
            this.rdoDisA.Text = "直接折扣";
            this.rdoDisA.UseVisualStyleBackColor = true;
            this.rdoDisA.CheckedChanged += new System.EventHandler(this.rdoDisA_CheckedChanged);
            // 
            // rdoDisB
            // 
            this.rdoDisB.AutoSize = true;
            this.rdoDisB.Location = new System.Drawing.Point(18, 51);
            this.rdoDisB.Name = "rdoDisB";
            this.rdoDisB.Size = new System.Drawing.Size(71, 16);
            this.rdoDisB.TabIndex = 2;
            this.rdoDisB.Text = "件数折扣";
            this.rdoDisB.UseVisualStyleBackColor = true;
            this.rdoDisB.CheckedChanged += new System.EventHandler(this.rdoDisA_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(479, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "针对选择的范围，进行直接折扣，例如：全场95折、某一类别\\品牌打9折、特定商品打8折\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(479, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "针对选择的范围，买满多少数量进行折扣，例如：全场买满10个打95折，某一类别\\品牌买\r\n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(209, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "满10个打9折、特定商品买满10个打8折\r\n";
            // 
            // panPS
            // 
            this.panPS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panPS.BorderType = System.Windows.Forms.DockStyle.None;
            this.panPS.Controls.Add(this.rdoSpA);
            this.panPS.Controls.Add(this.rdoSpC);
            this.panPS.Controls.Add(this.label6);
            this.panPS.Controls.Add(this.rdoSpB);
            this.panPS.Controls.Add(this.label7);
            this.panPS.Controls.Add(this.label4);
            this.panPS.Location = new System.Drawing.Point(23, 54);
            this.panPS.Name = "panPS";
            this.panPS.Size = new System.Drawing.Size(616, 162);
            this.panPS.TabIndex = 11;
            // 
            // rdoSpA
            // 
            this.rdoSpA.AutoSize = true;
            this.rdoSpA.Location = new System.Drawing.Point(20, 2);
            this.rdoSpA.Name = "rdoSpA";
            this.rdoSpA.Size = new System.Drawing.Size(71, 16);
            this.rdoSpA.TabIndex = 5;
            this.rdoSpA.Text = "直接特价";
            this.rdoSpA.UseVisualStyleBackColor = true;
            this.rdoSpA.CheckedChanged += new System.EventHandler(this.rdoDisA_CheckedChanged);
            // 
            // rdoSpC
            // 
            this.rdoSpC.AutoSize = true;
            this.rdoSpC.Location = new System.Drawing.Point(20, 97);
            this.rdoSpC.Name = "rdoSpC";
            this.rdoSpC.Size = new System.Drawing.Size(71, 16);
            this.rdoSpC.TabIndex = 9;
            this.rdoSpC.Text = "时段特价";
            this.rdoSpC.UseVisualStyleBackColor = true;
            this.rdoSpC.CheckedChanged += new System.EventHandler(this.rdoDisA_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(467, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "选择的商品买满一定数量时执行新价格，例如：原价150元的玉兰油买满2瓶则每瓶140元";
            // 
            // rdoSpB
            // 
            this.rdoSpB.AutoSize = true;
            this.rdoSpB.Location = new System.Drawing.Point(20, 50);
            this.rdoSpB.Name = "rdoSpB";
            this.rdoSpB.Size = new System.Drawing.Size(71, 16);
            this.rdoSpB.TabIndex = 7;
            this.rdoSpB.Text = "件数特价";
            this.rdoSpB.UseVisualStyleBackColor = true;
            this.rdoSpB.CheckedChanged += new System.EventHandler(this.rdoDisA_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "在设定日期内时间段生效";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "选择的商品直接特价\r\n";
            // 
            // gbPlanType
            // 
            this.gbPlanType.Controls.Add(this.rdoSp);
            this.gbPlanType.Controls.Add(this.rdoDis);
            this.gbPlanType.Location = new System.Drawing.Point(25, 23);
            this.gbPlanType.Name = "gbPlanType";
            this.gbPlanType.Size = new System.Drawing.Size(678, 51);
            this.gbPlanType.TabIndex = 0;
            this.gbPlanType.TabStop = false;
            this.gbPlanType.Text = "模式选择";
            // 
            // rdoSp
            // 
            this.rdoSp.AutoSize = true;
            this.rdoSp.Location = new System.Drawing.Point(344, 19);
            this.rdoSp.Name = "rdoSp";
            this.rdoSp.Size = new System.Drawing.Size(47, 16);
            this.rdoSp.TabIndex = 1;
            this.rdoSp.TabStop = true;
            this.rdoSp.Text = "特价";
            this.rdoSp.UseVisualStyleBackColor = true;
            this.rdoSp.CheckedChanged += new System.EventHandler(this.rdoSp_CheckedChanged);
            // 
            // rdoDis
            // 
            this.rdoDis.AutoSize = true;
            this.rdoDis.Location = new System.Drawing.Point(245, 19);
            this.rdoDis.Name = "rdoDis";
            this.rdoDis.Size = new System.Drawing.Size(47, 16);
            this.rdoDis.TabIndex = 0;
            this.rdoDis.Text = "折扣";
            this.rdoDis.UseVisualStyleBackColor = true;
            this.rdoDis.CheckedChanged += new System.EventHandler(this.rdoSp_CheckedChanged);
            // 
            // tpDetail
            // 
            this.tpDetail.Controls.Add(this.tableLayoutPanelEx1);
            this.tpDetail.Location = new System.Drawing.Point(4, 26);
            this.tpDetail.Name = "tpDetail";
            this.tpDetail.Size = new System.Drawing.Size(725, 426);
            this.tpDetail.TabIndex = 2;
            this.tpDetail.Text = "促销明细";
            this.tpDetail.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.ColumnCount = 1;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.Controls.Add(this.dgvDetail, 0, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.panelEx2, 0, 0);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 2;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(725, 426);
            this.tableLayoutPanelEx1.TabIndex = 2;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowPaging = false;
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Direction = null;
            this.dgvDetail.DtSource = null;
            this.dgvDetail.Editcolor = System.Drawing.Color.Snow;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.FooterVisible = false;
            this.dgvDetail.IsDataLoading = false;
            this.dgvDetail.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvDetail.ListColumn")));
            this.dgvDetail.Location = new System.Drawing.Point(3, 43);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.PageCount = 0;
            this.dgvDetail.PageIndex = 1;
            this.dgvDetail.PageSize = 20;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowNoVisible = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.Size = new System.Drawing.Size(719, 340);
            this.dgvDetail.SortName = null;
            this.dgvDetail.SummaryRowSpace = 0;
            this.dgvDetail.TabIndex = 0;
            this.dgvDetail.TotalCount = 0;
            this.dgvDetail.UserKeyDowns = false;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnDelete);
            this.panelEx2.Controls.Add(this.btnAdd);
            this.panelEx2.Controls.Add(this.btnSelect);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(3, 3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(719, 34);
            this.panelEx2.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelete.Location = new System.Drawing.Point(555, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(393, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "增加(&A)";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(474, 5);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "选择(&C)";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnExit);
            this.panelEx1.Controls.Add(this.btnUp);
            this.panelEx1.Controls.Add(this.btnSave);
            this.panelEx1.Controls.Add(this.btnDowm);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 415);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(733, 41);
            this.panelEx1.TabIndex = 2;
            // 
            // btnExit
            // 
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(562, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(319, 8);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "上一步(&P)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(481, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDowm
            // 
            this.btnDowm.ForeColor = System.Drawing.Color.Transparent;
            this.btnDowm.Location = new System.Drawing.Point(400, 8);
            this.btnDowm.Name = "btnDowm";
            this.btnDowm.Size = new System.Drawing.Size(75, 23);
            this.btnDowm.TabIndex = 3;
            this.btnDowm.Text = "下一步(&N)";
            this.btnDowm.UseVisualStyleBackColor = true;
            this.btnDowm.Click += new System.EventHandler(this.btnDowm_Click);
            // 
            // FrmPlanInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 456);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.tbMain);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPlanInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店促销方案";
            this.Load += new System.EventHandler(this.FrmPlanInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPlanInput_KeyDown);
            this.tbMain.ResumeLayout(false);
            this.tpBaseInfo.ResumeLayout(false);
            this.tpBaseInfo.PerformLayout();
            this.tpRule.ResumeLayout(false);
            this.gbRule.ResumeLayout(false);
            this.gbRule.PerformLayout();
            this.gbDetail.ResumeLayout(false);
            this.panDis.ResumeLayout(false);
            this.panDis.PerformLayout();
            this.panPS.ResumeLayout(false);
            this.panPS.PerformLayout();
            this.gbPlanType.ResumeLayout(false);
            this.gbPlanType.PerformLayout();
            this.tpDetail.ResumeLayout(false);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.TabControlEx tbMain;
        private System.Windows.Forms.TabPage tpBaseInfo;
        private System.Windows.Forms.TabPage tpRule;
        private System.Windows.Forms.TabPage tpDetail;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnUp;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDowm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbVipType;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private System.Windows.Forms.CheckBox chk7;
        private System.Windows.Forms.CheckBox chk4;
        private System.Windows.Forms.CheckBox chk5;
        private System.Windows.Forms.CheckBox chk6;
        private System.Windows.Forms.CheckBox chk2;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.DateTimePicker dtpEndData;
        private System.Windows.Forms.DateTimePicker dtpBeginData;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPlanMemo;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPlanName;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtStopData;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCheckData;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtStop;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txCheck;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOperData;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOper;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPlanNo;
        private System.Windows.Forms.GroupBox gbDetail;
        private System.Windows.Forms.GroupBox gbPlanType;
        private System.Windows.Forms.RadioButton rdoDis;
        private System.Windows.Forms.RadioButton rdoSp;
        private System.Windows.Forms.GroupBox gbRule;
        private System.Windows.Forms.RadioButton rdoRuleItem;
        private System.Windows.Forms.RadioButton rdoRuleBrand;
        private System.Windows.Forms.RadioButton rdoRuleCls;
        private System.Windows.Forms.RadioButton rdoRuleAll;
        private System.Windows.Forms.RadioButton rdoDisB;
        private System.Windows.Forms.RadioButton rdoDisA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdoSpB;
        private System.Windows.Forms.RadioButton rdoSpA;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rdoSpC;
        private EVMETOR.Renbenor.ExControls.PanelEx panDis;
        private EVMETOR.Renbenor.ExControls.PanelEx panPS;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tableLayoutPanelEx1;
        private EVMETOR.ExControls.DataGridViewEx dgvDetail;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDelete;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSelect;
    }
}
