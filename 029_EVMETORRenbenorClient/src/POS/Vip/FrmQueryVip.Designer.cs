namespace EVMETOR.Renbenor.Client.POS.Vip
{
    partial class FrmQueryVip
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQueryVip));
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.NumKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.btnQurey = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lbRemainAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbDecNum = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbRemainRalvibex = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbRalvibexNum = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbMemo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbMobile = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbTel = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbEndDate = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbVipName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbVipStatus = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbVipType = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbCardID = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSav = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbCardNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbtips = new System.Windows.Forms.Label();
            this.btnVip = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.tabControlEx1 = new EVMETOR.Renbenor.ExControls.TabControlEx();
            this.tabBaseInfo = new System.Windows.Forms.TabPage();
            this.tabVipInfo = new System.Windows.Forms.TabPage();
            this.lbWeight = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbHeight = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSalaryLevel = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx50 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx51 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx52 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbRegPlace = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbBloodType = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbFavor = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbHomePlace = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbLivePlace = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbCompany = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbZip = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbDegree = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbNation = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbAge = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbMarriage = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSocialId = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx16 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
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
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.radWork7 = new System.Windows.Forms.RadioButton();
            this.radWork6 = new System.Windows.Forms.RadioButton();
            this.radWork5 = new System.Windows.Forms.RadioButton();
            this.radWork3 = new System.Windows.Forms.RadioButton();
            this.radWork4 = new System.Windows.Forms.RadioButton();
            this.radWork2 = new System.Windows.Forms.RadioButton();
            this.radWork1 = new System.Windows.Forms.RadioButton();
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.radWork = new System.Windows.Forms.RadioButton();
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tabCharacteristics = new System.Windows.Forms.TabPage();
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
            this.tabProperty = new System.Windows.Forms.TabPage();
            this.txtSpeTime3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbSpeTime3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSpeTime2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbSpeTime2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSpeTime1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbSpeTime1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty10 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty9 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty8 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty7 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty6 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty5 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtProperty1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbProperty1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.tabControlEx1.SuspendLayout();
            this.tabBaseInfo.SuspendLayout();
            this.tabVipInfo.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tabCharacteristics.SuspendLayout();
            this.plHealth.SuspendLayout();
            this.tabProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(774, 35);
            this.lbTitle.Text = "会员查询";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(642, 7);
            this.btnEsc.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(318, 41);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.btnVip);
            this.plBottom.Controls.Add(this.lbtips);
            this.plBottom.Controls.Add(this.btnQurey);
            this.plBottom.Location = new System.Drawing.Point(0, 336);
            this.plBottom.Size = new System.Drawing.Size(774, 39);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnQurey, 0);
            this.plBottom.Controls.SetChildIndex(this.lbtips, 0);
            this.plBottom.Controls.SetChildIndex(this.btnVip, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.tabControlEx1);
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(774, 301);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.btnGetIC);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx1.Controls.Add(this.NumKey);
            this.panelFrameEx1.Controls.Add(this.txtQuery);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(446, 24);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(324, 257);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 21);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(322, 20);
            this.panelFrameTitleEx2.TabIndex = 35;
            this.panelFrameTitleEx2.Text = "联网状态支持姓名首字母查询,例如:张三 输入ZS";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumKey
            // 
            this.NumKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.NumKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NumKey.BackgroundImage")));
            this.NumKey.Location = new System.Drawing.Point(9, 79);
            this.NumKey.Name = "NumKey";
            this.NumKey.Size = new System.Drawing.Size(305, 164);
            this.NumKey.TabIndex = 34;
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new System.Drawing.Font("宋体", 12F);
            this.txtQuery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtQuery.Location = new System.Drawing.Point(13, 51);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(239, 26);
            this.txtQuery.TabIndex = 0;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(322, 20);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "支持按卡ID、卡号、姓名、邮箱及手机号等条件查询";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnQurey
            // 
            this.btnQurey.ForeColor = System.Drawing.Color.Transparent;
            this.btnQurey.Location = new System.Drawing.Point(572, 7);
            this.btnQurey.Name = "btnQurey";
            this.btnQurey.Size = new System.Drawing.Size(64, 23);
            this.btnQurey.TabIndex = 3;
            this.btnQurey.Text = "查询(&Q)";
            this.btnQurey.UseVisualStyleBackColor = true;
            this.btnQurey.Visible = false;
            this.btnQurey.Click += new System.EventHandler(this.btnQurey_Click);
            // 
            // lbRemainAmt
            // 
            this.lbRemainAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbRemainAmt.ForeColor = System.Drawing.Color.Blue;
            this.lbRemainAmt.Location = new System.Drawing.Point(285, 178);
            this.lbRemainAmt.Name = "lbRemainAmt";
            this.lbRemainAmt.Size = new System.Drawing.Size(91, 12);
            this.lbRemainAmt.TabIndex = 33;
            this.lbRemainAmt.Text = "labelEx13";
            this.lbRemainAmt.UserProperty = "";
            // 
            // lbDecNum
            // 
            this.lbDecNum.BackColor = System.Drawing.Color.Transparent;
            this.lbDecNum.Location = new System.Drawing.Point(285, 157);
            this.lbDecNum.Name = "lbDecNum";
            this.lbDecNum.Size = new System.Drawing.Size(91, 12);
            this.lbDecNum.TabIndex = 32;
            this.lbDecNum.Text = "labelEx12";
            this.lbDecNum.UserProperty = "";
            // 
            // lbRemainRalvibex
            // 
            this.lbRemainRalvibex.BackColor = System.Drawing.Color.Transparent;
            this.lbRemainRalvibex.ForeColor = System.Drawing.Color.Blue;
            this.lbRemainRalvibex.Location = new System.Drawing.Point(81, 178);
            this.lbRemainRalvibex.Name = "lbRemainRalvibex";
            this.lbRemainRalvibex.Size = new System.Drawing.Size(119, 12);
            this.lbRemainRalvibex.TabIndex = 31;
            this.lbRemainRalvibex.Text = "labelEx11";
            this.lbRemainRalvibex.UserProperty = "";
            // 
            // lbRalvibexNum
            // 
            this.lbRalvibexNum.BackColor = System.Drawing.Color.Transparent;
            this.lbRalvibexNum.Location = new System.Drawing.Point(81, 157);
            this.lbRalvibexNum.Name = "lbRalvibexNum";
            this.lbRalvibexNum.Size = new System.Drawing.Size(119, 12);
            this.lbRalvibexNum.TabIndex = 30;
            this.lbRalvibexNum.Text = "labelEx10";
            this.lbRalvibexNum.UserProperty = "";
            // 
            // lbMemo
            // 
            this.lbMemo.BackColor = System.Drawing.Color.Transparent;
            this.lbMemo.Location = new System.Drawing.Point(81, 116);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(271, 34);
            this.lbMemo.TabIndex = 29;
            this.lbMemo.Text = "labelEx9";
            this.lbMemo.UserProperty = "";
            // 
            // lbMobile
            // 
            this.lbMobile.BackColor = System.Drawing.Color.Transparent;
            this.lbMobile.Location = new System.Drawing.Point(286, 88);
            this.lbMobile.Name = "lbMobile";
            this.lbMobile.Size = new System.Drawing.Size(91, 12);
            this.lbMobile.TabIndex = 28;
            this.lbMobile.Text = "labelEx8";
            this.lbMobile.UserProperty = "";
            // 
            // lbTel
            // 
            this.lbTel.BackColor = System.Drawing.Color.Transparent;
            this.lbTel.Location = new System.Drawing.Point(286, 64);
            this.lbTel.Name = "lbTel";
            this.lbTel.Size = new System.Drawing.Size(91, 12);
            this.lbTel.TabIndex = 27;
            this.lbTel.Text = "labelEx7";
            this.lbTel.UserProperty = "";
            // 
            // lbEndDate
            // 
            this.lbEndDate.BackColor = System.Drawing.Color.Transparent;
            this.lbEndDate.Location = new System.Drawing.Point(286, 40);
            this.lbEndDate.Name = "lbEndDate";
            this.lbEndDate.Size = new System.Drawing.Size(91, 12);
            this.lbEndDate.TabIndex = 26;
            this.lbEndDate.Text = "labelEx6";
            this.lbEndDate.UserProperty = "";
            // 
            // lbVipName
            // 
            this.lbVipName.BackColor = System.Drawing.Color.Transparent;
            this.lbVipName.Location = new System.Drawing.Point(81, 88);
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.Size = new System.Drawing.Size(119, 12);
            this.lbVipName.TabIndex = 24;
            this.lbVipName.Text = "labelEx4";
            this.lbVipName.UserProperty = "";
            // 
            // lbVipStatus
            // 
            this.lbVipStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbVipStatus.Location = new System.Drawing.Point(81, 64);
            this.lbVipStatus.Name = "lbVipStatus";
            this.lbVipStatus.Size = new System.Drawing.Size(119, 12);
            this.lbVipStatus.TabIndex = 23;
            this.lbVipStatus.Text = "labelEx3";
            this.lbVipStatus.UserProperty = "";
            // 
            // lbVipType
            // 
            this.lbVipType.BackColor = System.Drawing.Color.Transparent;
            this.lbVipType.Location = new System.Drawing.Point(81, 40);
            this.lbVipType.Name = "lbVipType";
            this.lbVipType.Size = new System.Drawing.Size(119, 12);
            this.lbVipType.TabIndex = 22;
            this.lbVipType.Text = "labelEx2";
            this.lbVipType.UserProperty = "";
            // 
            // lbCardID
            // 
            this.lbCardID.BackColor = System.Drawing.Color.Transparent;
            this.lbCardID.Location = new System.Drawing.Point(81, 16);
            this.lbCardID.Name = "lbCardID";
            this.lbCardID.Size = new System.Drawing.Size(119, 12);
            this.lbCardID.TabIndex = 21;
            this.lbCardID.Text = "labelEx1";
            this.lbCardID.UserProperty = "";
            // 
            // lbSav
            // 
            this.lbSav.AutoSize = true;
            this.lbSav.ForeColor = System.Drawing.Color.Blue;
            this.lbSav.Location = new System.Drawing.Point(222, 178);
            this.lbSav.Name = "lbSav";
            this.lbSav.Size = new System.Drawing.Size(65, 12);
            this.lbSav.TabIndex = 20;
            this.lbSav.Text = "储值余额：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(18, 178);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 19;
            this.label15.Text = "剩余积分：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(222, 157);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 18;
            this.label17.Text = "已用积分：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 157);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 17;
            this.label18.Text = "累计积分：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "备    注：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(222, 64);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 14;
            this.label12.Text = "电话号码：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "卡 状 态：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "卡 类 型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "姓    名：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(222, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "手机号码：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(222, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "卡面卡号：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(222, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "有效期至：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "会 员 ID：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCardNo
            // 
            this.lbCardNo.BackColor = System.Drawing.Color.Transparent;
            this.lbCardNo.Location = new System.Drawing.Point(286, 16);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(91, 12);
            this.lbCardNo.TabIndex = 25;
            this.lbCardNo.Text = "labelEx5";
            this.lbCardNo.UserProperty = "";
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(14, 15);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(209, 12);
            this.lbtips.TabIndex = 13;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnVip
            // 
            this.btnVip.ForeColor = System.Drawing.Color.Transparent;
            this.btnVip.Location = new System.Drawing.Point(471, 7);
            this.btnVip.Name = "btnVip";
            this.btnVip.Size = new System.Drawing.Size(86, 23);
            this.btnVip.TabIndex = 14;
            this.btnVip.Text = "会员新增(N)";
            this.btnVip.UseVisualStyleBackColor = true;
            this.btnVip.Visible = false;
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.tabControlEx1.Controls.Add(this.tabBaseInfo);
            this.tabControlEx1.Controls.Add(this.tabVipInfo);
            this.tabControlEx1.Controls.Add(this.tabCharacteristics);
            this.tabControlEx1.Controls.Add(this.tabProperty);
            this.tabControlEx1.Location = new System.Drawing.Point(16, 9);
            this.tabControlEx1.MyLogoImg = null;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.ShowCloser = false;
            this.tabControlEx1.Size = new System.Drawing.Size(426, 284);
            this.tabControlEx1.TabIndex = 34;
            // 
            // tabBaseInfo
            // 
            this.tabBaseInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.tabBaseInfo.Controls.Add(this.lbRemainAmt);
            this.tabBaseInfo.Controls.Add(this.label6);
            this.tabBaseInfo.Controls.Add(this.lbDecNum);
            this.tabBaseInfo.Controls.Add(this.lbCardNo);
            this.tabBaseInfo.Controls.Add(this.lbRemainRalvibex);
            this.tabBaseInfo.Controls.Add(this.label3);
            this.tabBaseInfo.Controls.Add(this.lbRalvibexNum);
            this.tabBaseInfo.Controls.Add(this.label8);
            this.tabBaseInfo.Controls.Add(this.lbMemo);
            this.tabBaseInfo.Controls.Add(this.label13);
            this.tabBaseInfo.Controls.Add(this.lbMobile);
            this.tabBaseInfo.Controls.Add(this.label4);
            this.tabBaseInfo.Controls.Add(this.lbTel);
            this.tabBaseInfo.Controls.Add(this.label5);
            this.tabBaseInfo.Controls.Add(this.lbEndDate);
            this.tabBaseInfo.Controls.Add(this.label7);
            this.tabBaseInfo.Controls.Add(this.lbVipName);
            this.tabBaseInfo.Controls.Add(this.label12);
            this.tabBaseInfo.Controls.Add(this.lbVipStatus);
            this.tabBaseInfo.Controls.Add(this.label1);
            this.tabBaseInfo.Controls.Add(this.lbVipType);
            this.tabBaseInfo.Controls.Add(this.label18);
            this.tabBaseInfo.Controls.Add(this.lbCardID);
            this.tabBaseInfo.Controls.Add(this.label17);
            this.tabBaseInfo.Controls.Add(this.lbSav);
            this.tabBaseInfo.Controls.Add(this.label15);
            this.tabBaseInfo.Location = new System.Drawing.Point(4, 26);
            this.tabBaseInfo.Name = "tabBaseInfo";
            this.tabBaseInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabBaseInfo.Size = new System.Drawing.Size(418, 254);
            this.tabBaseInfo.TabIndex = 0;
            this.tabBaseInfo.Text = "会员信息";
            // 
            // tabVipInfo
            // 
            this.tabVipInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.tabVipInfo.Controls.Add(this.lbWeight);
            this.tabVipInfo.Controls.Add(this.lbHeight);
            this.tabVipInfo.Controls.Add(this.lbSalaryLevel);
            this.tabVipInfo.Controls.Add(this.labelEx50);
            this.tabVipInfo.Controls.Add(this.labelEx51);
            this.tabVipInfo.Controls.Add(this.labelEx52);
            this.tabVipInfo.Controls.Add(this.lbRegPlace);
            this.tabVipInfo.Controls.Add(this.lbBloodType);
            this.tabVipInfo.Controls.Add(this.lbFavor);
            this.tabVipInfo.Controls.Add(this.lbHomePlace);
            this.tabVipInfo.Controls.Add(this.lbLivePlace);
            this.tabVipInfo.Controls.Add(this.lbCompany);
            this.tabVipInfo.Controls.Add(this.lbZip);
            this.tabVipInfo.Controls.Add(this.lbDegree);
            this.tabVipInfo.Controls.Add(this.lbNation);
            this.tabVipInfo.Controls.Add(this.lbAge);
            this.tabVipInfo.Controls.Add(this.lbMarriage);
            this.tabVipInfo.Controls.Add(this.lbSocialId);
            this.tabVipInfo.Controls.Add(this.labelEx16);
            this.tabVipInfo.Controls.Add(this.labelEx14);
            this.tabVipInfo.Controls.Add(this.labelEx13);
            this.tabVipInfo.Controls.Add(this.labelEx4);
            this.tabVipInfo.Controls.Add(this.labelEx3);
            this.tabVipInfo.Controls.Add(this.labelEx2);
            this.tabVipInfo.Controls.Add(this.labelEx1);
            this.tabVipInfo.Controls.Add(this.labelEx15);
            this.tabVipInfo.Controls.Add(this.labelEx12);
            this.tabVipInfo.Controls.Add(this.labelEx11);
            this.tabVipInfo.Controls.Add(this.panelEx2);
            this.tabVipInfo.Controls.Add(this.panelEx1);
            this.tabVipInfo.Controls.Add(this.labelEx9);
            this.tabVipInfo.Controls.Add(this.labelEx8);
            this.tabVipInfo.Controls.Add(this.labelEx7);
            this.tabVipInfo.Controls.Add(this.radWork7);
            this.tabVipInfo.Controls.Add(this.radWork6);
            this.tabVipInfo.Controls.Add(this.radWork5);
            this.tabVipInfo.Controls.Add(this.radWork3);
            this.tabVipInfo.Controls.Add(this.radWork4);
            this.tabVipInfo.Controls.Add(this.radWork2);
            this.tabVipInfo.Controls.Add(this.radWork1);
            this.tabVipInfo.Controls.Add(this.labelEx6);
            this.tabVipInfo.Controls.Add(this.radWork);
            this.tabVipInfo.Controls.Add(this.labelEx5);
            this.tabVipInfo.Location = new System.Drawing.Point(4, 26);
            this.tabVipInfo.Name = "tabVipInfo";
            this.tabVipInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabVipInfo.Size = new System.Drawing.Size(418, 254);
            this.tabVipInfo.TabIndex = 1;
            this.tabVipInfo.Text = "详细信息";
            // 
            // lbWeight
            // 
            this.lbWeight.BackColor = System.Drawing.Color.Transparent;
            this.lbWeight.Location = new System.Drawing.Point(345, 183);
            this.lbWeight.Name = "lbWeight";
            this.lbWeight.Size = new System.Drawing.Size(60, 12);
            this.lbWeight.TabIndex = 186;
            this.lbWeight.Text = " ";
            this.lbWeight.UserProperty = "";
            // 
            // lbHeight
            // 
            this.lbHeight.BackColor = System.Drawing.Color.Transparent;
            this.lbHeight.Location = new System.Drawing.Point(215, 183);
            this.lbHeight.Name = "lbHeight";
            this.lbHeight.Size = new System.Drawing.Size(60, 12);
            this.lbHeight.TabIndex = 185;
            this.lbHeight.Text = " ";
            this.lbHeight.UserProperty = "";
            // 
            // lbSalaryLevel
            // 
            this.lbSalaryLevel.BackColor = System.Drawing.Color.Transparent;
            this.lbSalaryLevel.Location = new System.Drawing.Point(69, 183);
            this.lbSalaryLevel.Name = "lbSalaryLevel";
            this.lbSalaryLevel.Size = new System.Drawing.Size(80, 12);
            this.lbSalaryLevel.TabIndex = 184;
            this.lbSalaryLevel.Text = " ";
            this.lbSalaryLevel.UserProperty = "";
            // 
            // labelEx50
            // 
            this.labelEx50.AutoSize = true;
            this.labelEx50.BackColor = System.Drawing.Color.Transparent;
            this.labelEx50.Location = new System.Drawing.Point(153, 183);
            this.labelEx50.Name = "labelEx50";
            this.labelEx50.Size = new System.Drawing.Size(59, 12);
            this.labelEx50.TabIndex = 183;
            this.labelEx50.Text = "身高(cm):";
            this.labelEx50.UserProperty = "";
            // 
            // labelEx51
            // 
            this.labelEx51.AutoSize = true;
            this.labelEx51.BackColor = System.Drawing.Color.Transparent;
            this.labelEx51.Location = new System.Drawing.Point(6, 183);
            this.labelEx51.Name = "labelEx51";
            this.labelEx51.Size = new System.Drawing.Size(59, 12);
            this.labelEx51.TabIndex = 182;
            this.labelEx51.Text = "收入水平:";
            this.labelEx51.UserProperty = "";
            // 
            // labelEx52
            // 
            this.labelEx52.AutoSize = true;
            this.labelEx52.BackColor = System.Drawing.Color.Transparent;
            this.labelEx52.Location = new System.Drawing.Point(286, 183);
            this.labelEx52.Name = "labelEx52";
            this.labelEx52.Size = new System.Drawing.Size(59, 12);
            this.labelEx52.TabIndex = 181;
            this.labelEx52.Text = "体重(kg):";
            this.labelEx52.UserProperty = "";
            // 
            // lbRegPlace
            // 
            this.lbRegPlace.BackColor = System.Drawing.Color.Transparent;
            this.lbRegPlace.Location = new System.Drawing.Point(345, 159);
            this.lbRegPlace.Name = "lbRegPlace";
            this.lbRegPlace.Size = new System.Drawing.Size(65, 12);
            this.lbRegPlace.TabIndex = 180;
            this.lbRegPlace.Text = " ";
            this.lbRegPlace.UserProperty = "";
            // 
            // lbBloodType
            // 
            this.lbBloodType.BackColor = System.Drawing.Color.Transparent;
            this.lbBloodType.Location = new System.Drawing.Point(69, 207);
            this.lbBloodType.Name = "lbBloodType";
            this.lbBloodType.Size = new System.Drawing.Size(80, 12);
            this.lbBloodType.TabIndex = 179;
            this.lbBloodType.Text = " ";
            this.lbBloodType.UserProperty = "";
            // 
            // lbFavor
            // 
            this.lbFavor.BackColor = System.Drawing.Color.Transparent;
            this.lbFavor.Location = new System.Drawing.Point(216, 207);
            this.lbFavor.Name = "lbFavor";
            this.lbFavor.Size = new System.Drawing.Size(150, 12);
            this.lbFavor.TabIndex = 178;
            this.lbFavor.Text = " ";
            this.lbFavor.UserProperty = "";
            // 
            // lbHomePlace
            // 
            this.lbHomePlace.BackColor = System.Drawing.Color.Transparent;
            this.lbHomePlace.Location = new System.Drawing.Point(215, 159);
            this.lbHomePlace.Name = "lbHomePlace";
            this.lbHomePlace.Size = new System.Drawing.Size(60, 12);
            this.lbHomePlace.TabIndex = 177;
            this.lbHomePlace.Text = " ";
            this.lbHomePlace.UserProperty = "";
            // 
            // lbLivePlace
            // 
            this.lbLivePlace.BackColor = System.Drawing.Color.Transparent;
            this.lbLivePlace.Location = new System.Drawing.Point(69, 159);
            this.lbLivePlace.Name = "lbLivePlace";
            this.lbLivePlace.Size = new System.Drawing.Size(80, 12);
            this.lbLivePlace.TabIndex = 176;
            this.lbLivePlace.Text = " ";
            this.lbLivePlace.UserProperty = "";
            // 
            // lbCompany
            // 
            this.lbCompany.BackColor = System.Drawing.Color.Transparent;
            this.lbCompany.Location = new System.Drawing.Point(69, 134);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(200, 12);
            this.lbCompany.TabIndex = 175;
            this.lbCompany.Text = " ";
            this.lbCompany.UserProperty = "";
            // 
            // lbZip
            // 
            this.lbZip.BackColor = System.Drawing.Color.Transparent;
            this.lbZip.Location = new System.Drawing.Point(345, 134);
            this.lbZip.Name = "lbZip";
            this.lbZip.Size = new System.Drawing.Size(60, 12);
            this.lbZip.TabIndex = 174;
            this.lbZip.Text = " ";
            this.lbZip.UserProperty = "";
            // 
            // lbDegree
            // 
            this.lbDegree.BackColor = System.Drawing.Color.Transparent;
            this.lbDegree.Location = new System.Drawing.Point(217, 66);
            this.lbDegree.Name = "lbDegree";
            this.lbDegree.Size = new System.Drawing.Size(60, 12);
            this.lbDegree.TabIndex = 173;
            this.lbDegree.Text = " ";
            this.lbDegree.UserProperty = "";
            // 
            // lbNation
            // 
            this.lbNation.BackColor = System.Drawing.Color.Transparent;
            this.lbNation.Location = new System.Drawing.Point(69, 66);
            this.lbNation.Name = "lbNation";
            this.lbNation.Size = new System.Drawing.Size(80, 12);
            this.lbNation.TabIndex = 172;
            this.lbNation.Text = " ";
            this.lbNation.UserProperty = "";
            // 
            // lbAge
            // 
            this.lbAge.BackColor = System.Drawing.Color.Transparent;
            this.lbAge.Location = new System.Drawing.Point(347, 66);
            this.lbAge.Name = "lbAge";
            this.lbAge.Size = new System.Drawing.Size(60, 12);
            this.lbAge.TabIndex = 171;
            this.lbAge.Text = " ";
            this.lbAge.UserProperty = "";
            // 
            // lbMarriage
            // 
            this.lbMarriage.BackColor = System.Drawing.Color.Transparent;
            this.lbMarriage.Location = new System.Drawing.Point(347, 44);
            this.lbMarriage.Name = "lbMarriage";
            this.lbMarriage.Size = new System.Drawing.Size(60, 12);
            this.lbMarriage.TabIndex = 170;
            this.lbMarriage.Text = " ";
            this.lbMarriage.UserProperty = "";
            // 
            // lbSocialId
            // 
            this.lbSocialId.BackColor = System.Drawing.Color.Transparent;
            this.lbSocialId.Location = new System.Drawing.Point(69, 44);
            this.lbSocialId.Name = "lbSocialId";
            this.lbSocialId.Size = new System.Drawing.Size(200, 12);
            this.lbSocialId.TabIndex = 169;
            this.lbSocialId.Text = " ";
            this.lbSocialId.UserProperty = "";
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(154, 207);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(59, 12);
            this.labelEx16.TabIndex = 168;
            this.labelEx16.Text = "爱    好:";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(153, 159);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(59, 12);
            this.labelEx14.TabIndex = 167;
            this.labelEx14.Text = "出 生 地:";
            this.labelEx14.UserProperty = "";
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(6, 159);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 166;
            this.labelEx13.Text = "居 住 地:";
            this.labelEx13.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(286, 134);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 164;
            this.labelEx4.Text = "邮    编:";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(153, 66);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 162;
            this.labelEx3.Text = "文化程度:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(286, 66);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 160;
            this.labelEx2.Text = "年    龄:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(6, 44);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 159;
            this.labelEx1.Text = "证 件 号:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(286, 44);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(59, 12);
            this.labelEx15.TabIndex = 157;
            this.labelEx15.Text = "婚姻状况:";
            this.labelEx15.UserProperty = "";
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(6, 207);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 156;
            this.labelEx12.Text = "血    型:";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(6, 66);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 155;
            this.labelEx11.Text = "民    族:";
            this.labelEx11.UserProperty = "";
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
            this.panelEx2.Location = new System.Drawing.Point(66, 225);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(314, 21);
            this.panelEx2.TabIndex = 154;
            // 
            // radVipIntent1
            // 
            this.radVipIntent1.AutoSize = true;
            this.radVipIntent1.Checked = true;
            this.radVipIntent1.Enabled = false;
            this.radVipIntent1.Location = new System.Drawing.Point(48, 1);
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
            this.radVipIntent3.Enabled = false;
            this.radVipIntent3.Location = new System.Drawing.Point(190, 1);
            this.radVipIntent3.Name = "radVipIntent3";
            this.radVipIntent3.Size = new System.Drawing.Size(71, 16);
            this.radVipIntent3.TabIndex = 115;
            this.radVipIntent3.Text = "店内环境";
            this.radVipIntent3.UseVisualStyleBackColor = true;
            // 
            // radVipIntent
            // 
            this.radVipIntent.AutoSize = true;
            this.radVipIntent.Enabled = false;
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
            this.radVipIntent4.Enabled = false;
            this.radVipIntent4.Location = new System.Drawing.Point(261, 1);
            this.radVipIntent4.Name = "radVipIntent4";
            this.radVipIntent4.Size = new System.Drawing.Size(47, 16);
            this.radVipIntent4.TabIndex = 114;
            this.radVipIntent4.Text = "路过";
            this.radVipIntent4.UseVisualStyleBackColor = true;
            // 
            // radVipIntent2
            // 
            this.radVipIntent2.AutoSize = true;
            this.radVipIntent2.Enabled = false;
            this.radVipIntent2.Location = new System.Drawing.Point(120, 1);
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
            this.panelEx1.Location = new System.Drawing.Point(66, 11);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(319, 25);
            this.panelEx1.TabIndex = 153;
            // 
            // radIdentity5
            // 
            this.radIdentity5.AutoSize = true;
            this.radIdentity5.Enabled = false;
            this.radIdentity5.Location = new System.Drawing.Point(267, 4);
            this.radIdentity5.Name = "radIdentity5";
            this.radIdentity5.Size = new System.Drawing.Size(47, 16);
            this.radIdentity5.TabIndex = 87;
            this.radIdentity5.Text = "其他";
            this.radIdentity5.UseVisualStyleBackColor = true;
            // 
            // radIdentity3
            // 
            this.radIdentity3.AutoSize = true;
            this.radIdentity3.Enabled = false;
            this.radIdentity3.Location = new System.Drawing.Point(163, 4);
            this.radIdentity3.Name = "radIdentity3";
            this.radIdentity3.Size = new System.Drawing.Size(47, 16);
            this.radIdentity3.TabIndex = 86;
            this.radIdentity3.Text = "护照";
            this.radIdentity3.UseVisualStyleBackColor = true;
            // 
            // radIdentity4
            // 
            this.radIdentity4.AutoSize = true;
            this.radIdentity4.Enabled = false;
            this.radIdentity4.Location = new System.Drawing.Point(209, 4);
            this.radIdentity4.Name = "radIdentity4";
            this.radIdentity4.Size = new System.Drawing.Size(59, 16);
            this.radIdentity4.TabIndex = 85;
            this.radIdentity4.Text = "学生证";
            this.radIdentity4.UseVisualStyleBackColor = true;
            // 
            // radIdentity2
            // 
            this.radIdentity2.AutoSize = true;
            this.radIdentity2.Enabled = false;
            this.radIdentity2.Location = new System.Drawing.Point(117, 4);
            this.radIdentity2.Name = "radIdentity2";
            this.radIdentity2.Size = new System.Drawing.Size(47, 16);
            this.radIdentity2.TabIndex = 84;
            this.radIdentity2.Text = "驾照";
            this.radIdentity2.UseVisualStyleBackColor = true;
            // 
            // radIdentity1
            // 
            this.radIdentity1.AutoSize = true;
            this.radIdentity1.Enabled = false;
            this.radIdentity1.Location = new System.Drawing.Point(60, 4);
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
            this.radIdentity.Enabled = false;
            this.radIdentity.Location = new System.Drawing.Point(3, 4);
            this.radIdentity.Name = "radIdentity";
            this.radIdentity.Size = new System.Drawing.Size(59, 16);
            this.radIdentity.TabIndex = 82;
            this.radIdentity.TabStop = true;
            this.radIdentity.Text = "身份证";
            this.radIdentity.UseVisualStyleBackColor = true;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(6, 229);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 151;
            this.labelEx9.Text = "来店动机:";
            this.labelEx9.UserProperty = "";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(6, 134);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 150;
            this.labelEx8.Text = "通讯地址:";
            this.labelEx8.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(275, 159);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(71, 12);
            this.labelEx7.TabIndex = 149;
            this.labelEx7.Text = "户口所在地:";
            this.labelEx7.UserProperty = "";
            // 
            // radWork7
            // 
            this.radWork7.AutoSize = true;
            this.radWork7.Checked = true;
            this.radWork7.Enabled = false;
            this.radWork7.Location = new System.Drawing.Point(230, 111);
            this.radWork7.Name = "radWork7";
            this.radWork7.Size = new System.Drawing.Size(47, 16);
            this.radWork7.TabIndex = 148;
            this.radWork7.TabStop = true;
            this.radWork7.Text = "其他";
            this.radWork7.UseVisualStyleBackColor = true;
            // 
            // radWork6
            // 
            this.radWork6.AutoSize = true;
            this.radWork6.Enabled = false;
            this.radWork6.Location = new System.Drawing.Point(177, 111);
            this.radWork6.Name = "radWork6";
            this.radWork6.Size = new System.Drawing.Size(47, 16);
            this.radWork6.TabIndex = 147;
            this.radWork6.Text = "学生";
            this.radWork6.UseVisualStyleBackColor = true;
            // 
            // radWork5
            // 
            this.radWork5.AutoSize = true;
            this.radWork5.Enabled = false;
            this.radWork5.Location = new System.Drawing.Point(125, 111);
            this.radWork5.Name = "radWork5";
            this.radWork5.Size = new System.Drawing.Size(47, 16);
            this.radWork5.TabIndex = 146;
            this.radWork5.Text = "军人";
            this.radWork5.UseVisualStyleBackColor = true;
            // 
            // radWork3
            // 
            this.radWork3.AutoSize = true;
            this.radWork3.Enabled = false;
            this.radWork3.Location = new System.Drawing.Point(292, 90);
            this.radWork3.Name = "radWork3";
            this.radWork3.Size = new System.Drawing.Size(47, 16);
            this.radWork3.TabIndex = 145;
            this.radWork3.Text = "教师";
            this.radWork3.UseVisualStyleBackColor = true;
            // 
            // radWork4
            // 
            this.radWork4.AutoSize = true;
            this.radWork4.Enabled = false;
            this.radWork4.Location = new System.Drawing.Point(72, 111);
            this.radWork4.Name = "radWork4";
            this.radWork4.Size = new System.Drawing.Size(47, 16);
            this.radWork4.TabIndex = 144;
            this.radWork4.Text = "职员";
            this.radWork4.UseVisualStyleBackColor = true;
            // 
            // radWork2
            // 
            this.radWork2.AutoSize = true;
            this.radWork2.Enabled = false;
            this.radWork2.Location = new System.Drawing.Point(231, 90);
            this.radWork2.Name = "radWork2";
            this.radWork2.Size = new System.Drawing.Size(59, 16);
            this.radWork2.TabIndex = 143;
            this.radWork2.Text = "公务员";
            this.radWork2.UseVisualStyleBackColor = true;
            // 
            // radWork1
            // 
            this.radWork1.AutoSize = true;
            this.radWork1.Enabled = false;
            this.radWork1.Location = new System.Drawing.Point(145, 90);
            this.radWork1.Name = "radWork1";
            this.radWork1.Size = new System.Drawing.Size(83, 16);
            this.radWork1.TabIndex = 142;
            this.radWork1.Text = "企业管理者";
            this.radWork1.UseVisualStyleBackColor = true;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(6, 90);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 141;
            this.labelEx6.Text = "职业选择:";
            this.labelEx6.UserProperty = "";
            // 
            // radWork
            // 
            this.radWork.AutoSize = true;
            this.radWork.Enabled = false;
            this.radWork.Location = new System.Drawing.Point(71, 90);
            this.radWork.Name = "radWork";
            this.radWork.Size = new System.Drawing.Size(71, 16);
            this.radWork.TabIndex = 140;
            this.radWork.Text = "法人代表";
            this.radWork.UseVisualStyleBackColor = true;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(6, 16);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 139;
            this.labelEx5.Text = "证件选择:";
            this.labelEx5.UserProperty = "";
            // 
            // tabCharacteristics
            // 
            this.tabCharacteristics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.tabCharacteristics.Controls.Add(this.chkVipAttention);
            this.tabCharacteristics.Controls.Add(this.plHealth);
            this.tabCharacteristics.Controls.Add(this.labelEx49);
            this.tabCharacteristics.Controls.Add(this.txtForbit3);
            this.tabCharacteristics.Controls.Add(this.txtLikeBuy3);
            this.tabCharacteristics.Controls.Add(this.txtBeforeEat3);
            this.tabCharacteristics.Controls.Add(this.txtNowEat3);
            this.tabCharacteristics.Controls.Add(this.txtForbit2);
            this.tabCharacteristics.Controls.Add(this.txtLikeBuy2);
            this.tabCharacteristics.Controls.Add(this.txtBeforeEat2);
            this.tabCharacteristics.Controls.Add(this.txtNowEat2);
            this.tabCharacteristics.Controls.Add(this.txtForbit1);
            this.tabCharacteristics.Controls.Add(this.txtLikeBuy1);
            this.tabCharacteristics.Controls.Add(this.txtBeforeEat1);
            this.tabCharacteristics.Controls.Add(this.labelEx48);
            this.tabCharacteristics.Controls.Add(this.labelEx44);
            this.tabCharacteristics.Controls.Add(this.labelEx40);
            this.tabCharacteristics.Controls.Add(this.txtNowEat1);
            this.tabCharacteristics.Controls.Add(this.labelEx47);
            this.tabCharacteristics.Controls.Add(this.labelEx43);
            this.tabCharacteristics.Controls.Add(this.labelEx39);
            this.tabCharacteristics.Controls.Add(this.labelEx46);
            this.tabCharacteristics.Controls.Add(this.labelEx36);
            this.tabCharacteristics.Controls.Add(this.labelEx42);
            this.tabCharacteristics.Controls.Add(this.labelEx38);
            this.tabCharacteristics.Controls.Add(this.labelEx45);
            this.tabCharacteristics.Controls.Add(this.labelEx35);
            this.tabCharacteristics.Controls.Add(this.labelEx41);
            this.tabCharacteristics.Controls.Add(this.labelEx34);
            this.tabCharacteristics.Controls.Add(this.labelEx37);
            this.tabCharacteristics.Controls.Add(this.labelEx33);
            this.tabCharacteristics.Controls.Add(this.labelEx32);
            this.tabCharacteristics.Location = new System.Drawing.Point(4, 26);
            this.tabCharacteristics.Name = "tabCharacteristics";
            this.tabCharacteristics.Size = new System.Drawing.Size(418, 254);
            this.tabCharacteristics.TabIndex = 2;
            this.tabCharacteristics.Text = "行业特性";
            // 
            // chkVipAttention
            // 
            this.chkVipAttention.AutoSize = true;
            this.chkVipAttention.Enabled = false;
            this.chkVipAttention.Location = new System.Drawing.Point(99, 193);
            this.chkVipAttention.Name = "chkVipAttention";
            this.chkVipAttention.Size = new System.Drawing.Size(72, 16);
            this.chkVipAttention.TabIndex = 46;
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
            this.plHealth.Location = new System.Drawing.Point(74, 13);
            this.plHealth.Name = "plHealth";
            this.plHealth.Size = new System.Drawing.Size(339, 23);
            this.plHealth.TabIndex = 45;
            // 
            // checkBox30
            // 
            this.checkBox30.AutoSize = true;
            this.checkBox30.Enabled = false;
            this.checkBox30.Location = new System.Drawing.Point(255, 4);
            this.checkBox30.Name = "checkBox30";
            this.checkBox30.Size = new System.Drawing.Size(78, 16);
            this.checkBox30.TabIndex = 4;
            this.checkBox30.Text = "缺维生素B";
            this.checkBox30.UseVisualStyleBackColor = true;
            // 
            // checkBox29
            // 
            this.checkBox29.AutoSize = true;
            this.checkBox29.Enabled = false;
            this.checkBox29.Location = new System.Drawing.Point(184, 4);
            this.checkBox29.Name = "checkBox29";
            this.checkBox29.Size = new System.Drawing.Size(72, 16);
            this.checkBox29.TabIndex = 3;
            this.checkBox29.Text = "阴虚胃寒";
            this.checkBox29.UseVisualStyleBackColor = true;
            // 
            // checkBox28
            // 
            this.checkBox28.AutoSize = true;
            this.checkBox28.Enabled = false;
            this.checkBox28.Location = new System.Drawing.Point(126, 4);
            this.checkBox28.Name = "checkBox28";
            this.checkBox28.Size = new System.Drawing.Size(60, 16);
            this.checkBox28.TabIndex = 2;
            this.checkBox28.Text = "低血糖";
            this.checkBox28.UseVisualStyleBackColor = true;
            // 
            // checkBox27
            // 
            this.checkBox27.AutoSize = true;
            this.checkBox27.Enabled = false;
            this.checkBox27.Location = new System.Drawing.Point(67, 4);
            this.checkBox27.Name = "checkBox27";
            this.checkBox27.Size = new System.Drawing.Size(60, 16);
            this.checkBox27.TabIndex = 1;
            this.checkBox27.Text = "高血压";
            this.checkBox27.UseVisualStyleBackColor = true;
            // 
            // checkBox26
            // 
            this.checkBox26.AutoSize = true;
            this.checkBox26.Enabled = false;
            this.checkBox26.Location = new System.Drawing.Point(7, 4);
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
            this.labelEx49.Location = new System.Drawing.Point(7, 195);
            this.labelEx49.Name = "labelEx49";
            this.labelEx49.Size = new System.Drawing.Size(77, 12);
            this.labelEx49.TabIndex = 44;
            this.labelEx49.Text = "会员关注度：";
            this.labelEx49.UserProperty = "";
            // 
            // txtForbit3
            // 
            this.txtForbit3.Location = new System.Drawing.Point(320, 159);
            this.txtForbit3.MaxLength = 20;
            this.txtForbit3.Name = "txtForbit3";
            this.txtForbit3.ReadOnly = true;
            this.txtForbit3.Size = new System.Drawing.Size(80, 21);
            this.txtForbit3.TabIndex = 41;
            this.txtForbit3.Tag = "禁忌服用产品3";
            // 
            // txtLikeBuy3
            // 
            this.txtLikeBuy3.Location = new System.Drawing.Point(320, 123);
            this.txtLikeBuy3.MaxLength = 20;
            this.txtLikeBuy3.Name = "txtLikeBuy3";
            this.txtLikeBuy3.ReadOnly = true;
            this.txtLikeBuy3.Size = new System.Drawing.Size(80, 21);
            this.txtLikeBuy3.TabIndex = 40;
            this.txtLikeBuy3.Tag = "喜欢购买产品3";
            // 
            // txtBeforeEat3
            // 
            this.txtBeforeEat3.Location = new System.Drawing.Point(321, 89);
            this.txtBeforeEat3.MaxLength = 20;
            this.txtBeforeEat3.Name = "txtBeforeEat3";
            this.txtBeforeEat3.ReadOnly = true;
            this.txtBeforeEat3.Size = new System.Drawing.Size(80, 21);
            this.txtBeforeEat3.TabIndex = 43;
            this.txtBeforeEat3.Tag = "过去曾服用产品3";
            // 
            // txtNowEat3
            // 
            this.txtNowEat3.Location = new System.Drawing.Point(320, 54);
            this.txtNowEat3.MaxLength = 20;
            this.txtNowEat3.Name = "txtNowEat3";
            this.txtNowEat3.ReadOnly = true;
            this.txtNowEat3.Size = new System.Drawing.Size(80, 21);
            this.txtNowEat3.TabIndex = 42;
            this.txtNowEat3.Tag = "目前服用产品3";
            // 
            // txtForbit2
            // 
            this.txtForbit2.Location = new System.Drawing.Point(219, 159);
            this.txtForbit2.MaxLength = 20;
            this.txtForbit2.Name = "txtForbit2";
            this.txtForbit2.ReadOnly = true;
            this.txtForbit2.Size = new System.Drawing.Size(80, 21);
            this.txtForbit2.TabIndex = 37;
            this.txtForbit2.Tag = "禁忌服用产品2";
            // 
            // txtLikeBuy2
            // 
            this.txtLikeBuy2.Location = new System.Drawing.Point(219, 123);
            this.txtLikeBuy2.MaxLength = 20;
            this.txtLikeBuy2.Name = "txtLikeBuy2";
            this.txtLikeBuy2.ReadOnly = true;
            this.txtLikeBuy2.Size = new System.Drawing.Size(80, 21);
            this.txtLikeBuy2.TabIndex = 36;
            this.txtLikeBuy2.Tag = "喜欢购买产品2";
            // 
            // txtBeforeEat2
            // 
            this.txtBeforeEat2.Location = new System.Drawing.Point(220, 89);
            this.txtBeforeEat2.MaxLength = 20;
            this.txtBeforeEat2.Name = "txtBeforeEat2";
            this.txtBeforeEat2.ReadOnly = true;
            this.txtBeforeEat2.Size = new System.Drawing.Size(80, 21);
            this.txtBeforeEat2.TabIndex = 39;
            this.txtBeforeEat2.Tag = "过去曾服用产品2";
            // 
            // txtNowEat2
            // 
            this.txtNowEat2.Location = new System.Drawing.Point(219, 54);
            this.txtNowEat2.MaxLength = 20;
            this.txtNowEat2.Name = "txtNowEat2";
            this.txtNowEat2.ReadOnly = true;
            this.txtNowEat2.Size = new System.Drawing.Size(80, 21);
            this.txtNowEat2.TabIndex = 38;
            this.txtNowEat2.Tag = "目前服用产品2";
            // 
            // txtForbit1
            // 
            this.txtForbit1.Location = new System.Drawing.Point(118, 159);
            this.txtForbit1.MaxLength = 20;
            this.txtForbit1.Name = "txtForbit1";
            this.txtForbit1.ReadOnly = true;
            this.txtForbit1.Size = new System.Drawing.Size(80, 21);
            this.txtForbit1.TabIndex = 33;
            this.txtForbit1.Tag = "禁忌服用产品1";
            // 
            // txtLikeBuy1
            // 
            this.txtLikeBuy1.Location = new System.Drawing.Point(118, 123);
            this.txtLikeBuy1.MaxLength = 20;
            this.txtLikeBuy1.Name = "txtLikeBuy1";
            this.txtLikeBuy1.ReadOnly = true;
            this.txtLikeBuy1.Size = new System.Drawing.Size(80, 21);
            this.txtLikeBuy1.TabIndex = 32;
            this.txtLikeBuy1.Tag = "喜欢购买产品1";
            // 
            // txtBeforeEat1
            // 
            this.txtBeforeEat1.Location = new System.Drawing.Point(119, 89);
            this.txtBeforeEat1.MaxLength = 20;
            this.txtBeforeEat1.Name = "txtBeforeEat1";
            this.txtBeforeEat1.ReadOnly = true;
            this.txtBeforeEat1.Size = new System.Drawing.Size(80, 21);
            this.txtBeforeEat1.TabIndex = 35;
            this.txtBeforeEat1.Tag = "过去曾服用产品1";
            // 
            // labelEx48
            // 
            this.labelEx48.AutoSize = true;
            this.labelEx48.BackColor = System.Drawing.Color.Transparent;
            this.labelEx48.Location = new System.Drawing.Point(302, 162);
            this.labelEx48.Name = "labelEx48";
            this.labelEx48.Size = new System.Drawing.Size(23, 12);
            this.labelEx48.TabIndex = 31;
            this.labelEx48.Text = "3、";
            this.labelEx48.UserProperty = "";
            // 
            // labelEx44
            // 
            this.labelEx44.AutoSize = true;
            this.labelEx44.BackColor = System.Drawing.Color.Transparent;
            this.labelEx44.Location = new System.Drawing.Point(302, 126);
            this.labelEx44.Name = "labelEx44";
            this.labelEx44.Size = new System.Drawing.Size(23, 12);
            this.labelEx44.TabIndex = 30;
            this.labelEx44.Text = "3、";
            this.labelEx44.UserProperty = "";
            // 
            // labelEx40
            // 
            this.labelEx40.AutoSize = true;
            this.labelEx40.BackColor = System.Drawing.Color.Transparent;
            this.labelEx40.Location = new System.Drawing.Point(303, 92);
            this.labelEx40.Name = "labelEx40";
            this.labelEx40.Size = new System.Drawing.Size(23, 12);
            this.labelEx40.TabIndex = 28;
            this.labelEx40.Text = "3、";
            this.labelEx40.UserProperty = "";
            // 
            // txtNowEat1
            // 
            this.txtNowEat1.Location = new System.Drawing.Point(118, 54);
            this.txtNowEat1.MaxLength = 20;
            this.txtNowEat1.Name = "txtNowEat1";
            this.txtNowEat1.ReadOnly = true;
            this.txtNowEat1.Size = new System.Drawing.Size(80, 21);
            this.txtNowEat1.TabIndex = 34;
            this.txtNowEat1.Tag = "目前服用产品1";
            // 
            // labelEx47
            // 
            this.labelEx47.AutoSize = true;
            this.labelEx47.BackColor = System.Drawing.Color.Transparent;
            this.labelEx47.Location = new System.Drawing.Point(200, 162);
            this.labelEx47.Name = "labelEx47";
            this.labelEx47.Size = new System.Drawing.Size(23, 12);
            this.labelEx47.TabIndex = 24;
            this.labelEx47.Text = "2、";
            this.labelEx47.UserProperty = "";
            // 
            // labelEx43
            // 
            this.labelEx43.AutoSize = true;
            this.labelEx43.BackColor = System.Drawing.Color.Transparent;
            this.labelEx43.Location = new System.Drawing.Point(200, 126);
            this.labelEx43.Name = "labelEx43";
            this.labelEx43.Size = new System.Drawing.Size(23, 12);
            this.labelEx43.TabIndex = 25;
            this.labelEx43.Text = "2、";
            this.labelEx43.UserProperty = "";
            // 
            // labelEx39
            // 
            this.labelEx39.AutoSize = true;
            this.labelEx39.BackColor = System.Drawing.Color.Transparent;
            this.labelEx39.Location = new System.Drawing.Point(201, 92);
            this.labelEx39.Name = "labelEx39";
            this.labelEx39.Size = new System.Drawing.Size(23, 12);
            this.labelEx39.TabIndex = 26;
            this.labelEx39.Text = "2、";
            this.labelEx39.UserProperty = "";
            // 
            // labelEx46
            // 
            this.labelEx46.AutoSize = true;
            this.labelEx46.BackColor = System.Drawing.Color.Transparent;
            this.labelEx46.Location = new System.Drawing.Point(99, 162);
            this.labelEx46.Name = "labelEx46";
            this.labelEx46.Size = new System.Drawing.Size(23, 12);
            this.labelEx46.TabIndex = 20;
            this.labelEx46.Text = "1、";
            this.labelEx46.UserProperty = "";
            // 
            // labelEx36
            // 
            this.labelEx36.AutoSize = true;
            this.labelEx36.BackColor = System.Drawing.Color.Transparent;
            this.labelEx36.Location = new System.Drawing.Point(302, 57);
            this.labelEx36.Name = "labelEx36";
            this.labelEx36.Size = new System.Drawing.Size(23, 12);
            this.labelEx36.TabIndex = 29;
            this.labelEx36.Text = "3、";
            this.labelEx36.UserProperty = "";
            // 
            // labelEx42
            // 
            this.labelEx42.AutoSize = true;
            this.labelEx42.BackColor = System.Drawing.Color.Transparent;
            this.labelEx42.Location = new System.Drawing.Point(99, 126);
            this.labelEx42.Name = "labelEx42";
            this.labelEx42.Size = new System.Drawing.Size(23, 12);
            this.labelEx42.TabIndex = 21;
            this.labelEx42.Text = "1、";
            this.labelEx42.UserProperty = "";
            // 
            // labelEx38
            // 
            this.labelEx38.AutoSize = true;
            this.labelEx38.BackColor = System.Drawing.Color.Transparent;
            this.labelEx38.Location = new System.Drawing.Point(100, 92);
            this.labelEx38.Name = "labelEx38";
            this.labelEx38.Size = new System.Drawing.Size(23, 12);
            this.labelEx38.TabIndex = 22;
            this.labelEx38.Text = "1、";
            this.labelEx38.UserProperty = "";
            // 
            // labelEx45
            // 
            this.labelEx45.AutoSize = true;
            this.labelEx45.BackColor = System.Drawing.Color.Transparent;
            this.labelEx45.Location = new System.Drawing.Point(6, 162);
            this.labelEx45.Name = "labelEx45";
            this.labelEx45.Size = new System.Drawing.Size(83, 12);
            this.labelEx45.TabIndex = 16;
            this.labelEx45.Text = "禁忌服用产品:";
            this.labelEx45.UserProperty = "";
            // 
            // labelEx35
            // 
            this.labelEx35.AutoSize = true;
            this.labelEx35.BackColor = System.Drawing.Color.Transparent;
            this.labelEx35.Location = new System.Drawing.Point(200, 57);
            this.labelEx35.Name = "labelEx35";
            this.labelEx35.Size = new System.Drawing.Size(23, 12);
            this.labelEx35.TabIndex = 27;
            this.labelEx35.Text = "2、";
            this.labelEx35.UserProperty = "";
            // 
            // labelEx41
            // 
            this.labelEx41.AutoSize = true;
            this.labelEx41.BackColor = System.Drawing.Color.Transparent;
            this.labelEx41.Location = new System.Drawing.Point(6, 126);
            this.labelEx41.Name = "labelEx41";
            this.labelEx41.Size = new System.Drawing.Size(83, 12);
            this.labelEx41.TabIndex = 17;
            this.labelEx41.Text = "喜欢购买产品:";
            this.labelEx41.UserProperty = "";
            // 
            // labelEx34
            // 
            this.labelEx34.AutoSize = true;
            this.labelEx34.BackColor = System.Drawing.Color.Transparent;
            this.labelEx34.Location = new System.Drawing.Point(99, 57);
            this.labelEx34.Name = "labelEx34";
            this.labelEx34.Size = new System.Drawing.Size(23, 12);
            this.labelEx34.TabIndex = 23;
            this.labelEx34.Text = "1、";
            this.labelEx34.UserProperty = "";
            // 
            // labelEx37
            // 
            this.labelEx37.AutoSize = true;
            this.labelEx37.BackColor = System.Drawing.Color.Transparent;
            this.labelEx37.Location = new System.Drawing.Point(6, 92);
            this.labelEx37.Name = "labelEx37";
            this.labelEx37.Size = new System.Drawing.Size(95, 12);
            this.labelEx37.TabIndex = 19;
            this.labelEx37.Text = "过去曾服用产品:";
            this.labelEx37.UserProperty = "";
            // 
            // labelEx33
            // 
            this.labelEx33.AutoSize = true;
            this.labelEx33.BackColor = System.Drawing.Color.Transparent;
            this.labelEx33.Location = new System.Drawing.Point(6, 57);
            this.labelEx33.Name = "labelEx33";
            this.labelEx33.Size = new System.Drawing.Size(83, 12);
            this.labelEx33.TabIndex = 18;
            this.labelEx33.Text = "目前服用产品:";
            this.labelEx33.UserProperty = "";
            // 
            // labelEx32
            // 
            this.labelEx32.AutoSize = true;
            this.labelEx32.BackColor = System.Drawing.Color.Transparent;
            this.labelEx32.Location = new System.Drawing.Point(6, 17);
            this.labelEx32.Name = "labelEx32";
            this.labelEx32.Size = new System.Drawing.Size(65, 12);
            this.labelEx32.TabIndex = 15;
            this.labelEx32.Text = "健康状况：";
            this.labelEx32.UserProperty = "";
            // 
            // tabProperty
            // 
            this.tabProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.tabProperty.Controls.Add(this.txtSpeTime3);
            this.tabProperty.Controls.Add(this.lbSpeTime3);
            this.tabProperty.Controls.Add(this.txtSpeTime2);
            this.tabProperty.Controls.Add(this.lbSpeTime2);
            this.tabProperty.Controls.Add(this.txtSpeTime1);
            this.tabProperty.Controls.Add(this.lbSpeTime1);
            this.tabProperty.Controls.Add(this.txtProperty10);
            this.tabProperty.Controls.Add(this.lbProperty10);
            this.tabProperty.Controls.Add(this.txtProperty9);
            this.tabProperty.Controls.Add(this.lbProperty9);
            this.tabProperty.Controls.Add(this.txtProperty8);
            this.tabProperty.Controls.Add(this.lbProperty8);
            this.tabProperty.Controls.Add(this.txtProperty7);
            this.tabProperty.Controls.Add(this.lbProperty7);
            this.tabProperty.Controls.Add(this.txtProperty6);
            this.tabProperty.Controls.Add(this.lbProperty6);
            this.tabProperty.Controls.Add(this.txtProperty5);
            this.tabProperty.Controls.Add(this.lbProperty5);
            this.tabProperty.Controls.Add(this.txtProperty4);
            this.tabProperty.Controls.Add(this.lbProperty4);
            this.tabProperty.Controls.Add(this.txtProperty3);
            this.tabProperty.Controls.Add(this.lbProperty3);
            this.tabProperty.Controls.Add(this.txtProperty2);
            this.tabProperty.Controls.Add(this.lbProperty2);
            this.tabProperty.Controls.Add(this.txtProperty1);
            this.tabProperty.Controls.Add(this.lbProperty1);
            this.tabProperty.Location = new System.Drawing.Point(4, 26);
            this.tabProperty.Name = "tabProperty";
            this.tabProperty.Size = new System.Drawing.Size(418, 254);
            this.tabProperty.TabIndex = 3;
            this.tabProperty.Text = "会员属性";
            // 
            // txtSpeTime3
            // 
            this.txtSpeTime3.Location = new System.Drawing.Point(83, 207);
            this.txtSpeTime3.Name = "txtSpeTime3";
            this.txtSpeTime3.ReadOnly = true;
            this.txtSpeTime3.Size = new System.Drawing.Size(120, 21);
            this.txtSpeTime3.TabIndex = 25;
            // 
            // lbSpeTime3
            // 
            this.lbSpeTime3.AutoSize = true;
            this.lbSpeTime3.BackColor = System.Drawing.Color.Transparent;
            this.lbSpeTime3.Location = new System.Drawing.Point(6, 211);
            this.lbSpeTime3.Name = "lbSpeTime3";
            this.lbSpeTime3.Size = new System.Drawing.Size(65, 12);
            this.lbSpeTime3.TabIndex = 24;
            this.lbSpeTime3.Text = "特殊日期3:";
            this.lbSpeTime3.UserProperty = "";
            // 
            // txtSpeTime2
            // 
            this.txtSpeTime2.Location = new System.Drawing.Point(288, 175);
            this.txtSpeTime2.Name = "txtSpeTime2";
            this.txtSpeTime2.ReadOnly = true;
            this.txtSpeTime2.Size = new System.Drawing.Size(120, 21);
            this.txtSpeTime2.TabIndex = 23;
            // 
            // lbSpeTime2
            // 
            this.lbSpeTime2.AutoSize = true;
            this.lbSpeTime2.BackColor = System.Drawing.Color.Transparent;
            this.lbSpeTime2.Location = new System.Drawing.Point(211, 179);
            this.lbSpeTime2.Name = "lbSpeTime2";
            this.lbSpeTime2.Size = new System.Drawing.Size(65, 12);
            this.lbSpeTime2.TabIndex = 22;
            this.lbSpeTime2.Text = "特殊日期2:";
            this.lbSpeTime2.UserProperty = "";
            // 
            // txtSpeTime1
            // 
            this.txtSpeTime1.Location = new System.Drawing.Point(83, 175);
            this.txtSpeTime1.Name = "txtSpeTime1";
            this.txtSpeTime1.ReadOnly = true;
            this.txtSpeTime1.Size = new System.Drawing.Size(120, 21);
            this.txtSpeTime1.TabIndex = 21;
            // 
            // lbSpeTime1
            // 
            this.lbSpeTime1.AutoSize = true;
            this.lbSpeTime1.BackColor = System.Drawing.Color.Transparent;
            this.lbSpeTime1.Location = new System.Drawing.Point(6, 179);
            this.lbSpeTime1.Name = "lbSpeTime1";
            this.lbSpeTime1.Size = new System.Drawing.Size(65, 12);
            this.lbSpeTime1.TabIndex = 20;
            this.lbSpeTime1.Text = "特殊日期1:";
            this.lbSpeTime1.UserProperty = "";
            // 
            // txtProperty10
            // 
            this.txtProperty10.Location = new System.Drawing.Point(288, 143);
            this.txtProperty10.Name = "txtProperty10";
            this.txtProperty10.ReadOnly = true;
            this.txtProperty10.Size = new System.Drawing.Size(120, 21);
            this.txtProperty10.TabIndex = 19;
            // 
            // lbProperty10
            // 
            this.lbProperty10.AutoSize = true;
            this.lbProperty10.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty10.Location = new System.Drawing.Point(211, 147);
            this.lbProperty10.Name = "lbProperty10";
            this.lbProperty10.Size = new System.Drawing.Size(71, 12);
            this.lbProperty10.TabIndex = 18;
            this.lbProperty10.Text = "附加属性10:";
            this.lbProperty10.UserProperty = "";
            // 
            // txtProperty9
            // 
            this.txtProperty9.Location = new System.Drawing.Point(83, 143);
            this.txtProperty9.Name = "txtProperty9";
            this.txtProperty9.ReadOnly = true;
            this.txtProperty9.Size = new System.Drawing.Size(120, 21);
            this.txtProperty9.TabIndex = 17;
            // 
            // lbProperty9
            // 
            this.lbProperty9.AutoSize = true;
            this.lbProperty9.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty9.Location = new System.Drawing.Point(6, 147);
            this.lbProperty9.Name = "lbProperty9";
            this.lbProperty9.Size = new System.Drawing.Size(65, 12);
            this.lbProperty9.TabIndex = 16;
            this.lbProperty9.Text = "附加属性9:";
            this.lbProperty9.UserProperty = "";
            // 
            // txtProperty8
            // 
            this.txtProperty8.Location = new System.Drawing.Point(288, 111);
            this.txtProperty8.Name = "txtProperty8";
            this.txtProperty8.ReadOnly = true;
            this.txtProperty8.Size = new System.Drawing.Size(120, 21);
            this.txtProperty8.TabIndex = 15;
            // 
            // lbProperty8
            // 
            this.lbProperty8.AutoSize = true;
            this.lbProperty8.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty8.Location = new System.Drawing.Point(211, 115);
            this.lbProperty8.Name = "lbProperty8";
            this.lbProperty8.Size = new System.Drawing.Size(65, 12);
            this.lbProperty8.TabIndex = 14;
            this.lbProperty8.Text = "附加属性8:";
            this.lbProperty8.UserProperty = "";
            // 
            // txtProperty7
            // 
            this.txtProperty7.Location = new System.Drawing.Point(83, 111);
            this.txtProperty7.Name = "txtProperty7";
            this.txtProperty7.ReadOnly = true;
            this.txtProperty7.Size = new System.Drawing.Size(120, 21);
            this.txtProperty7.TabIndex = 13;
            // 
            // lbProperty7
            // 
            this.lbProperty7.AutoSize = true;
            this.lbProperty7.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty7.Location = new System.Drawing.Point(6, 115);
            this.lbProperty7.Name = "lbProperty7";
            this.lbProperty7.Size = new System.Drawing.Size(65, 12);
            this.lbProperty7.TabIndex = 12;
            this.lbProperty7.Text = "附加属性7:";
            this.lbProperty7.UserProperty = "";
            // 
            // txtProperty6
            // 
            this.txtProperty6.Location = new System.Drawing.Point(288, 79);
            this.txtProperty6.Name = "txtProperty6";
            this.txtProperty6.ReadOnly = true;
            this.txtProperty6.Size = new System.Drawing.Size(120, 21);
            this.txtProperty6.TabIndex = 11;
            // 
            // lbProperty6
            // 
            this.lbProperty6.AutoSize = true;
            this.lbProperty6.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty6.Location = new System.Drawing.Point(211, 83);
            this.lbProperty6.Name = "lbProperty6";
            this.lbProperty6.Size = new System.Drawing.Size(65, 12);
            this.lbProperty6.TabIndex = 10;
            this.lbProperty6.Text = "附加属性6:";
            this.lbProperty6.UserProperty = "";
            // 
            // txtProperty5
            // 
            this.txtProperty5.Location = new System.Drawing.Point(83, 79);
            this.txtProperty5.Name = "txtProperty5";
            this.txtProperty5.ReadOnly = true;
            this.txtProperty5.Size = new System.Drawing.Size(120, 21);
            this.txtProperty5.TabIndex = 9;
            // 
            // lbProperty5
            // 
            this.lbProperty5.AutoSize = true;
            this.lbProperty5.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty5.Location = new System.Drawing.Point(6, 83);
            this.lbProperty5.Name = "lbProperty5";
            this.lbProperty5.Size = new System.Drawing.Size(65, 12);
            this.lbProperty5.TabIndex = 8;
            this.lbProperty5.Text = "附加属性5:";
            this.lbProperty5.UserProperty = "";
            // 
            // txtProperty4
            // 
            this.txtProperty4.Location = new System.Drawing.Point(288, 47);
            this.txtProperty4.Name = "txtProperty4";
            this.txtProperty4.ReadOnly = true;
            this.txtProperty4.Size = new System.Drawing.Size(120, 21);
            this.txtProperty4.TabIndex = 7;
            // 
            // lbProperty4
            // 
            this.lbProperty4.AutoSize = true;
            this.lbProperty4.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty4.Location = new System.Drawing.Point(211, 51);
            this.lbProperty4.Name = "lbProperty4";
            this.lbProperty4.Size = new System.Drawing.Size(65, 12);
            this.lbProperty4.TabIndex = 6;
            this.lbProperty4.Text = "附加属性4:";
            this.lbProperty4.UserProperty = "";
            // 
            // txtProperty3
            // 
            this.txtProperty3.Location = new System.Drawing.Point(83, 47);
            this.txtProperty3.Name = "txtProperty3";
            this.txtProperty3.ReadOnly = true;
            this.txtProperty3.Size = new System.Drawing.Size(120, 21);
            this.txtProperty3.TabIndex = 5;
            // 
            // lbProperty3
            // 
            this.lbProperty3.AutoSize = true;
            this.lbProperty3.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty3.Location = new System.Drawing.Point(6, 51);
            this.lbProperty3.Name = "lbProperty3";
            this.lbProperty3.Size = new System.Drawing.Size(65, 12);
            this.lbProperty3.TabIndex = 4;
            this.lbProperty3.Text = "附加属性3:";
            this.lbProperty3.UserProperty = "";
            // 
            // txtProperty2
            // 
            this.txtProperty2.Location = new System.Drawing.Point(288, 15);
            this.txtProperty2.Name = "txtProperty2";
            this.txtProperty2.ReadOnly = true;
            this.txtProperty2.Size = new System.Drawing.Size(120, 21);
            this.txtProperty2.TabIndex = 3;
            // 
            // lbProperty2
            // 
            this.lbProperty2.AutoSize = true;
            this.lbProperty2.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty2.Location = new System.Drawing.Point(211, 19);
            this.lbProperty2.Name = "lbProperty2";
            this.lbProperty2.Size = new System.Drawing.Size(65, 12);
            this.lbProperty2.TabIndex = 2;
            this.lbProperty2.Text = "附加属性2:";
            this.lbProperty2.UserProperty = "";
            // 
            // txtProperty1
            // 
            this.txtProperty1.Location = new System.Drawing.Point(83, 15);
            this.txtProperty1.Name = "txtProperty1";
            this.txtProperty1.ReadOnly = true;
            this.txtProperty1.Size = new System.Drawing.Size(120, 21);
            this.txtProperty1.TabIndex = 1;
            // 
            // lbProperty1
            // 
            this.lbProperty1.AutoSize = true;
            this.lbProperty1.BackColor = System.Drawing.Color.Transparent;
            this.lbProperty1.Location = new System.Drawing.Point(6, 19);
            this.lbProperty1.Name = "lbProperty1";
            this.lbProperty1.Size = new System.Drawing.Size(65, 12);
            this.lbProperty1.TabIndex = 0;
            this.lbProperty1.Text = "附加属性1:";
            this.lbProperty1.UserProperty = "";
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(258, 51);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 26);
            this.btnGetIC.TabIndex = 36;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // FrmQueryVip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 375);
            this.Name = "FrmQueryVip";
            this.Text = "FrmQueryVip";
            this.Load += new System.EventHandler(this.FrmQueryVip_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryVip_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.tabControlEx1.ResumeLayout(false);
            this.tabBaseInfo.ResumeLayout(false);
            this.tabBaseInfo.PerformLayout();
            this.tabVipInfo.ResumeLayout(false);
            this.tabVipInfo.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.tabCharacteristics.ResumeLayout(false);
            this.tabCharacteristics.PerformLayout();
            this.plHealth.ResumeLayout(false);
            this.plHealth.PerformLayout();
            this.tabProperty.ResumeLayout(false);
            this.tabProperty.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQurey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtQuery;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbSav;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Win.Controls.LabelEx lbMobile;
        private EVMETOR.Win.Controls.LabelEx lbTel;
        private EVMETOR.Win.Controls.LabelEx lbEndDate;
        private EVMETOR.Win.Controls.LabelEx lbCardNo;
        private EVMETOR.Win.Controls.LabelEx lbVipName;
        private EVMETOR.Win.Controls.LabelEx lbVipStatus;
        private EVMETOR.Win.Controls.LabelEx lbVipType;
        private EVMETOR.Win.Controls.LabelEx lbCardID;
        private EVMETOR.Win.Controls.LabelEx lbRemainAmt;
        private EVMETOR.Win.Controls.LabelEx lbDecNum;
        private EVMETOR.Win.Controls.LabelEx lbRemainRalvibex;
        private EVMETOR.Win.Controls.LabelEx lbRalvibexNum;
        private EVMETOR.Win.Controls.LabelEx lbMemo;
        private System.Windows.Forms.Label lbtips;
        private EVMETOR.Win.Controls.NumKeyBoard NumKey;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnVip;
        private EVMETOR.Renbenor.ExControls.TabControlEx tabControlEx1;
        private System.Windows.Forms.TabPage tabBaseInfo;
        private System.Windows.Forms.TabPage tabVipInfo;
        private System.Windows.Forms.TabPage tabCharacteristics;
        private System.Windows.Forms.CheckBox chkVipAttention;
        private System.Windows.Forms.Panel plHealth;
        private System.Windows.Forms.CheckBox checkBox30;
        private System.Windows.Forms.CheckBox checkBox29;
        private System.Windows.Forms.CheckBox checkBox28;
        private System.Windows.Forms.CheckBox checkBox27;
        private System.Windows.Forms.CheckBox checkBox26;
        private EVMETOR.Win.Controls.LabelEx labelEx49;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat1;
        private EVMETOR.Win.Controls.LabelEx labelEx48;
        private EVMETOR.Win.Controls.LabelEx labelEx44;
        private EVMETOR.Win.Controls.LabelEx labelEx40;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat1;
        private EVMETOR.Win.Controls.LabelEx labelEx47;
        private EVMETOR.Win.Controls.LabelEx labelEx43;
        private EVMETOR.Win.Controls.LabelEx labelEx39;
        private EVMETOR.Win.Controls.LabelEx labelEx46;
        private EVMETOR.Win.Controls.LabelEx labelEx36;
        private EVMETOR.Win.Controls.LabelEx labelEx42;
        private EVMETOR.Win.Controls.LabelEx labelEx38;
        private EVMETOR.Win.Controls.LabelEx labelEx45;
        private EVMETOR.Win.Controls.LabelEx labelEx35;
        private EVMETOR.Win.Controls.LabelEx labelEx41;
        private EVMETOR.Win.Controls.LabelEx labelEx34;
        private EVMETOR.Win.Controls.LabelEx labelEx37;
        private EVMETOR.Win.Controls.LabelEx labelEx33;
        private EVMETOR.Win.Controls.LabelEx labelEx32;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private System.Windows.Forms.RadioButton radVipIntent1;
        private System.Windows.Forms.RadioButton radVipIntent3;
        private System.Windows.Forms.RadioButton radVipIntent;
        private System.Windows.Forms.RadioButton radVipIntent4;
        private System.Windows.Forms.RadioButton radVipIntent2;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private System.Windows.Forms.RadioButton radIdentity5;
        private System.Windows.Forms.RadioButton radIdentity3;
        private System.Windows.Forms.RadioButton radIdentity4;
        private System.Windows.Forms.RadioButton radIdentity2;
        private System.Windows.Forms.RadioButton radIdentity1;
        private System.Windows.Forms.RadioButton radIdentity;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private System.Windows.Forms.RadioButton radWork7;
        private System.Windows.Forms.RadioButton radWork6;
        private System.Windows.Forms.RadioButton radWork5;
        private System.Windows.Forms.RadioButton radWork3;
        private System.Windows.Forms.RadioButton radWork4;
        private System.Windows.Forms.RadioButton radWork2;
        private System.Windows.Forms.RadioButton radWork1;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.RadioButton radWork;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Win.Controls.LabelEx labelEx16;
        private EVMETOR.Win.Controls.LabelEx lbBloodType;
        private EVMETOR.Win.Controls.LabelEx lbFavor;
        private EVMETOR.Win.Controls.LabelEx lbHomePlace;
        private EVMETOR.Win.Controls.LabelEx lbLivePlace;
        private EVMETOR.Win.Controls.LabelEx lbCompany;
        private EVMETOR.Win.Controls.LabelEx lbZip;
        private EVMETOR.Win.Controls.LabelEx lbDegree;
        private EVMETOR.Win.Controls.LabelEx lbNation;
        private EVMETOR.Win.Controls.LabelEx lbAge;
        private EVMETOR.Win.Controls.LabelEx lbMarriage;
        private EVMETOR.Win.Controls.LabelEx lbRegPlace;
        private EVMETOR.Win.Controls.LabelEx lbWeight;
        private EVMETOR.Win.Controls.LabelEx lbHeight;
        private EVMETOR.Win.Controls.LabelEx lbSalaryLevel;
        private EVMETOR.Win.Controls.LabelEx labelEx50;
        private EVMETOR.Win.Controls.LabelEx labelEx51;
        private EVMETOR.Win.Controls.LabelEx labelEx52;
        private EVMETOR.Win.Controls.LabelEx lbSocialId;
        private System.Windows.Forms.TabPage tabProperty;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpeTime3;
        private EVMETOR.Win.Controls.LabelEx lbSpeTime3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpeTime2;
        private EVMETOR.Win.Controls.LabelEx lbSpeTime2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpeTime1;
        private EVMETOR.Win.Controls.LabelEx lbSpeTime1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty10;
        private EVMETOR.Win.Controls.LabelEx lbProperty10;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty9;
        private EVMETOR.Win.Controls.LabelEx lbProperty9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty8;
        private EVMETOR.Win.Controls.LabelEx lbProperty8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty7;
        private EVMETOR.Win.Controls.LabelEx lbProperty7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty6;
        private EVMETOR.Win.Controls.LabelEx lbProperty6;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty5;
        private EVMETOR.Win.Controls.LabelEx lbProperty5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty4;
        private EVMETOR.Win.Controls.LabelEx lbProperty4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty3;
        private EVMETOR.Win.Controls.LabelEx lbProperty3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty2;
        private EVMETOR.Win.Controls.LabelEx lbProperty2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProperty1;
        private EVMETOR.Win.Controls.LabelEx lbProperty1;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
    }
}
