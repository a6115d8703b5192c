namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmPointValueToAmt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPointValueToAmt));
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnConvert = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtUseAccnum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plInfo = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.txtBranchNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblMsg = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtFlowNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOperName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtConDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtResidualAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRalvibexNum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardStatus = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx17 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txttel = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSocialId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblCredential = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCard = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtResAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtAccingFlag = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSavingFlag = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbinfo = new System.Windows.Forms.Label();
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.plInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.lbinfo);
            this.pnlFooter.Location = new System.Drawing.Point(0, 355);
            this.pnlFooter.Size = new System.Drawing.Size(827, 46);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.lbinfo, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Controls.Add(this.btnGetIC);
            this.pnlMain.Controls.Add(this.txtResAmt);
            this.pnlMain.Controls.Add(this.labelEx7);
            this.pnlMain.Controls.Add(this.txtUseAccnum);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.btnConvert);
            this.pnlMain.Controls.Add(this.txtCardId);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.plInfo);
            this.pnlMain.Size = new System.Drawing.Size(827, 306);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(698, 11);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.txtSavingFlag);
            this.pnlTitle.Controls.Add(this.txtAccingFlag);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(827, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(70, 12);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "积分转储值";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(14, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "积分转储值操作";
            this.lblNote.UserProperty = "";
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(362, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(77, 20);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(235, 21);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.Enter += new System.EventHandler(this.txtCardId_Enter);
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            this.txtCardId.Leave += new System.EventHandler(this.txtCardId_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(17, 24);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // btnConvert
            // 
            this.btnConvert.ForeColor = System.Drawing.Color.Transparent;
            this.btnConvert.Location = new System.Drawing.Point(363, 47);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 4;
            this.btnConvert.Text = "转储值(&E)";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(16, 50);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "使用积分:";
            this.labelEx2.UserProperty = "";
            // 
            // txtUseAccnum
            // 
            this.txtUseAccnum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtUseAccnum.Location = new System.Drawing.Point(77, 47);
            this.txtUseAccnum.Name = "txtUseAccnum";
            this.txtUseAccnum.Size = new System.Drawing.Size(95, 21);
            this.txtUseAccnum.TabIndex = 3;
            this.txtUseAccnum.TextType = 2;
            this.txtUseAccnum.Leave += new System.EventHandler(this.txtUseAccnum_Leave);
            // 
            // plInfo
            // 
            this.plInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plInfo.BorderType = System.Windows.Forms.DockStyle.Top;
            this.plInfo.Controls.Add(this.txtBranchNo);
            this.plInfo.Controls.Add(this.lblMsg);
            this.plInfo.Controls.Add(this.labelEx12);
            this.plInfo.Controls.Add(this.txtFlowNo);
            this.plInfo.Controls.Add(this.labelEx13);
            this.plInfo.Controls.Add(this.txtOperName);
            this.plInfo.Controls.Add(this.labelEx6);
            this.plInfo.Controls.Add(this.txtConDate);
            this.plInfo.Controls.Add(this.labelEx10);
            this.plInfo.Controls.Add(this.txtResidualAmt);
            this.plInfo.Controls.Add(this.labelEx9);
            this.plInfo.Controls.Add(this.txtRalvibexNum);
            this.plInfo.Controls.Add(this.labelEx5);
            this.plInfo.Controls.Add(this.txtCardStatus);
            this.plInfo.Controls.Add(this.labelEx17);
            this.plInfo.Controls.Add(this.txttel);
            this.plInfo.Controls.Add(this.labelEx11);
            this.plInfo.Controls.Add(this.txtSocialId);
            this.plInfo.Controls.Add(this.lblCredential);
            this.plInfo.Controls.Add(this.txtCardName);
            this.plInfo.Controls.Add(this.labelEx8);
            this.plInfo.Controls.Add(this.txtCardNo);
            this.plInfo.Controls.Add(this.labelEx4);
            this.plInfo.Controls.Add(this.txtCard);
            this.plInfo.Controls.Add(this.labelEx3);
            this.plInfo.Location = new System.Drawing.Point(13, 81);
            this.plInfo.Name = "plInfo";
            this.plInfo.Size = new System.Drawing.Size(407, 210);
            this.plInfo.TabIndex = 6;
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBranchNo.Location = new System.Drawing.Point(252, 30);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.ReadOnly = true;
            this.txtBranchNo.Size = new System.Drawing.Size(149, 21);
            this.txtBranchNo.TabIndex = 41;
            this.txtBranchNo.TextType = 5;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg.Location = new System.Drawing.Point(9, 10);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 11;
            this.lblMsg.UserProperty = "";
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(193, 34);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(59, 12);
            this.labelEx12.TabIndex = 40;
            this.labelEx12.Text = "发卡分店:";
            this.labelEx12.UserProperty = "";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFlowNo.Location = new System.Drawing.Point(64, 30);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.ReadOnly = true;
            this.txtFlowNo.Size = new System.Drawing.Size(109, 21);
            this.txtFlowNo.TabIndex = 39;
            this.txtFlowNo.TextType = 5;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(4, 34);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(59, 12);
            this.labelEx13.TabIndex = 38;
            this.labelEx13.Text = "流 水 号:";
            this.labelEx13.UserProperty = "";
            // 
            // txtOperName
            // 
            this.txtOperName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtOperName.Location = new System.Drawing.Point(64, 151);
            this.txtOperName.Name = "txtOperName";
            this.txtOperName.ReadOnly = true;
            this.txtOperName.Size = new System.Drawing.Size(107, 21);
            this.txtOperName.TabIndex = 37;
            this.txtOperName.TextType = 5;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(4, 154);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 36;
            this.labelEx6.Text = "操 作 员:";
            this.labelEx6.UserProperty = "";
            // 
            // txtConDate
            // 
            this.txtConDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtConDate.Location = new System.Drawing.Point(254, 149);
            this.txtConDate.Name = "txtConDate";
            this.txtConDate.ReadOnly = true;
            this.txtConDate.Size = new System.Drawing.Size(147, 21);
            this.txtConDate.TabIndex = 35;
            this.txtConDate.TextType = 5;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(194, 154);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 12);
            this.labelEx10.TabIndex = 34;
            this.labelEx10.Text = "兑换日期:";
            this.labelEx10.UserProperty = "";
            // 
            // txtResidualAmt
            // 
            this.txtResidualAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResidualAmt.Location = new System.Drawing.Point(64, 184);
            this.txtResidualAmt.Name = "txtResidualAmt";
            this.txtResidualAmt.ReadOnly = true;
            this.txtResidualAmt.Size = new System.Drawing.Size(106, 21);
            this.txtResidualAmt.TabIndex = 33;
            this.txtResidualAmt.TextType = 5;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(4, 187);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 32;
            this.labelEx9.Text = "卡 余 额:";
            this.labelEx9.UserProperty = "";
            // 
            // txtRalvibexNum
            // 
            this.txtRalvibexNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexNum.Location = new System.Drawing.Point(64, 120);
            this.txtRalvibexNum.Name = "txtRalvibexNum";
            this.txtRalvibexNum.ReadOnly = true;
            this.txtRalvibexNum.Size = new System.Drawing.Size(107, 21);
            this.txtRalvibexNum.TabIndex = 29;
            this.txtRalvibexNum.TextType = 5;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(4, 123);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 28;
            this.labelEx5.Text = "卡 积 分:";
            this.labelEx5.UserProperty = "";
            // 
            // txtCardStatus
            // 
            this.txtCardStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardStatus.Location = new System.Drawing.Point(254, 182);
            this.txtCardStatus.Name = "txtCardStatus";
            this.txtCardStatus.ReadOnly = true;
            this.txtCardStatus.Size = new System.Drawing.Size(148, 21);
            this.txtCardStatus.TabIndex = 25;
            this.txtCardStatus.TextType = 5;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(196, 187);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 24;
            this.labelEx17.Text = "卡 状 态:";
            this.labelEx17.UserProperty = "";
            // 
            // txttel
            // 
            this.txttel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txttel.Location = new System.Drawing.Point(253, 119);
            this.txttel.Name = "txttel";
            this.txttel.ReadOnly = true;
            this.txttel.Size = new System.Drawing.Size(148, 21);
            this.txttel.TabIndex = 13;
            this.txttel.TextType = 5;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(194, 122);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 12;
            this.labelEx11.Text = "联系电话:";
            this.labelEx11.UserProperty = "";
            // 
            // txtSocialId
            // 
            this.txtSocialId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSocialId.Location = new System.Drawing.Point(252, 89);
            this.txtSocialId.Name = "txtSocialId";
            this.txtSocialId.ReadOnly = true;
            this.txtSocialId.Size = new System.Drawing.Size(149, 21);
            this.txtSocialId.TabIndex = 9;
            this.txtSocialId.TextType = 5;
            // 
            // lblCredential
            // 
            this.lblCredential.AutoSize = true;
            this.lblCredential.BackColor = System.Drawing.Color.Transparent;
            this.lblCredential.Location = new System.Drawing.Point(193, 92);
            this.lblCredential.Name = "lblCredential";
            this.lblCredential.Size = new System.Drawing.Size(59, 12);
            this.lblCredential.TabIndex = 8;
            this.lblCredential.Text = "身 份 证:";
            this.lblCredential.UserProperty = "";
            // 
            // txtCardName
            // 
            this.txtCardName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardName.Location = new System.Drawing.Point(64, 89);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(108, 21);
            this.txtCardName.TabIndex = 7;
            this.txtCardName.TextType = 5;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(4, 92);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 6;
            this.labelEx8.Text = "会员姓名:";
            this.labelEx8.UserProperty = "";
            // 
            // txtCardNo
            // 
            this.txtCardNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardNo.Location = new System.Drawing.Point(253, 59);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.ReadOnly = true;
            this.txtCardNo.Size = new System.Drawing.Size(148, 21);
            this.txtCardNo.TabIndex = 3;
            this.txtCardNo.TextType = 5;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(193, 63);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "卡    号:";
            this.labelEx4.UserProperty = "";
            // 
            // txtCard
            // 
            this.txtCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCard.Location = new System.Drawing.Point(64, 59);
            this.txtCard.Name = "txtCard";
            this.txtCard.ReadOnly = true;
            this.txtCard.Size = new System.Drawing.Size(108, 21);
            this.txtCard.TabIndex = 1;
            this.txtCard.TextType = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(4, 63);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "会员卡ID:";
            this.labelEx3.UserProperty = "";
            // 
            // txtResAmt
            // 
            this.txtResAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResAmt.Location = new System.Drawing.Point(265, 47);
            this.txtResAmt.Name = "txtResAmt";
            this.txtResAmt.ReadOnly = true;
            this.txtResAmt.Size = new System.Drawing.Size(93, 21);
            this.txtResAmt.TabIndex = 9;
            this.txtResAmt.TextType = 1;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(206, 52);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 10;
            this.labelEx7.Text = "换取储值:";
            this.labelEx7.UserProperty = "";
            // 
            // txtAccingFlag
            // 
            this.txtAccingFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtAccingFlag.Location = new System.Drawing.Point(183, 22);
            this.txtAccingFlag.Name = "txtAccingFlag";
            this.txtAccingFlag.Size = new System.Drawing.Size(75, 21);
            this.txtAccingFlag.TabIndex = 14;
            this.txtAccingFlag.Text = "积分卡Flag";
            this.txtAccingFlag.TextType = 5;
            this.txtAccingFlag.Visible = false;
            // 
            // txtSavingFlag
            // 
            this.txtSavingFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSavingFlag.Location = new System.Drawing.Point(280, 23);
            this.txtSavingFlag.Name = "txtSavingFlag";
            this.txtSavingFlag.Size = new System.Drawing.Size(62, 21);
            this.txtSavingFlag.TabIndex = 15;
            this.txtSavingFlag.Text = "储值卡Flag";
            this.txtSavingFlag.TextType = 5;
            this.txtSavingFlag.Visible = false;
            // 
            // lbinfo
            // 
            this.lbinfo.AutoSize = true;
            this.lbinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbinfo.ForeColor = System.Drawing.Color.Red;
            this.lbinfo.Location = new System.Drawing.Point(17, 16);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(228, 12);
            this.lbinfo.TabIndex = 23;
            this.lbinfo.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(318, 19);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 25;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.IsSendEnter = true;
            this.numKeyBoard1.IsSendEsc = true;
            this.numKeyBoard1.Location = new System.Drawing.Point(444, 100);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 26;
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(362, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 25;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // FrmPointValueToAmt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 401);
            this.KeyPreview = true;
            this.Name = "FrmPointValueToAmt";
            this.Text = "积分转储值";
            this.Load += new System.EventHandler(this.FrmPointValueToAmt_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPointValueToAmt_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.plInfo.ResumeLayout(false);
            this.plInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConvert;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtUseAccnum;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private EVMETOR.Renbenor.ExControls.PanelEx plInfo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardStatus;
        private EVMETOR.Win.Controls.LabelEx labelEx17;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txttel;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSocialId;
        private EVMETOR.Win.Controls.LabelEx lblCredential;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardName;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardNo;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCard;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexNum;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtResidualAmt;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtResAmt;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOperName;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtConDate;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBranchNo;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtFlowNo;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Win.Controls.LabelEx lblMsg;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSavingFlag;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtAccingFlag;
        private System.Windows.Forms.Label lbinfo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
    }
}
