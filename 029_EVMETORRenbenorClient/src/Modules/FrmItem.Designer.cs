namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmItem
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.gbBase = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.txtProductArea = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.textBoxEx1 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx23 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucSupcust = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.txtItemSize = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtUnitNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtItemRem = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtItemSubName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.txtItemName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSubNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.gbOther = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.txtRalvibexNum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.chkVipFlag = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.labelEx13 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSupRate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx20 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkItemStock = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cmbCombSta = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.gbDefine = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.ucText6 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucComb6 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucComb5 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucText5 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucText4 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucComb4 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucComb3 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucText3 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucText2 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucComb2 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucComb1 = new EVMETOR.Renbenor.Client.UControls.UCCombList();
            this.ucText1 = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.chkEngift = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chkEndis = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chkChangePrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.txtRetRate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx30 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cmbSaleFlag = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.txtABC = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx26 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx21 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx19 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.gbPrice = new EVMETOR.Renbenor.ExControls.GroupBoxEx(this.components);
            this.txtVipPrice5 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx25 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtVipPrice4 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx22 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtVipPrice3 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx18 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtVipPrice2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSaleTax = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPurchaseTax = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSaleMinPrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.textBoxEx2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx24 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx17 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx16 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx15 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtVipPrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBasePrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtSalePrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx12 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx10 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx14 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSaveAndNew = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.gbBase.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.gbDefine.SuspendLayout();
            this.gbPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSaveAndNew);
            this.pnlFooter.Controls.Add(this.btnNew);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(0, 431);
            this.pnlFooter.Size = new System.Drawing.Size(726, 47);
            this.pnlFooter.TabIndex = 5;
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSaveAndNew, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gbPrice);
            this.pnlMain.Controls.Add(this.gbOther);
            this.pnlMain.Controls.Add(this.gbBase);
            this.pnlMain.Location = new System.Drawing.Point(0, 10);
            this.pnlMain.Size = new System.Drawing.Size(726, 421);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(574, 12);
            this.btnClose.TabIndex = 32;
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(726, 10);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnNew.Location = new System.Drawing.Point(412, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 31;
            this.btnNew.Text = "新增(&N)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(493, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.txtProductArea);
            this.gbBase.Controls.Add(this.textBoxEx1);
            this.gbBase.Controls.Add(this.labelEx23);
            this.gbBase.Controls.Add(this.labelEx3);
            this.gbBase.Controls.Add(this.ucSupcust);
            this.gbBase.Controls.Add(this.txtItemSize);
            this.gbBase.Controls.Add(this.txtUnitNo);
            this.gbBase.Controls.Add(this.txtItemRem);
            this.gbBase.Controls.Add(this.txtItemSubName);
            this.gbBase.Controls.Add(this.ucBrand);
            this.gbBase.Controls.Add(this.txtItemName);
            this.gbBase.Controls.Add(this.txtSubNo);
            this.gbBase.Controls.Add(this.ucCls);
            this.gbBase.Controls.Add(this.txtItemNo);
            this.gbBase.Controls.Add(this.labelEx8);
            this.gbBase.Controls.Add(this.labelEx7);
            this.gbBase.Controls.Add(this.labelEx6);
            this.gbBase.Controls.Add(this.labelEx5);
            this.gbBase.Controls.Add(this.labelEx4);
            this.gbBase.Controls.Add(this.labelEx2);
            this.gbBase.Controls.Add(this.labelEx1);
            this.gbBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBase.Location = new System.Drawing.Point(0, 0);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(726, 128);
            this.gbBase.TabIndex = 0;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本信息";
            // 
            // txtProductArea
            // 
            this.txtProductArea.ByteCount = 18;
            this.txtProductArea.Location = new System.Drawing.Point(451, 100);
            this.txtProductArea.MaxLength = 18;
            this.txtProductArea.Name = "txtProductArea";
            this.txtProductArea.Size = new System.Drawing.Size(100, 21);
            this.txtProductArea.TabIndex = 11;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Enabled = false;
            this.textBoxEx1.Location = new System.Drawing.Point(617, 100);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx1.TabIndex = 22;
            this.textBoxEx1.Text = "购销";
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.Location = new System.Drawing.Point(556, 103);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(65, 12);
            this.labelEx23.TabIndex = 21;
            this.labelEx23.Text = "经营方式：";
            this.labelEx23.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(392, 103);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(65, 12);
            this.labelEx3.TabIndex = 20;
            this.labelEx3.Text = "产    地：";
            this.labelEx3.UserProperty = "";
            // 
            // ucSupcust
            // 
            this.ucSupcust.Ctl1Width = 125;
            this.ucSupcust.Ctl2Width = 145;
            this.ucSupcust.isButtonEnable = true;
            this.ucSupcust.IsCancelTxtValueLeave = false;
            this.ucSupcust.isEnable = true;
            this.ucSupcust.IsValidate = false;
            this.ucSupcust.Location = new System.Drawing.Point(7, 98);
            this.ucSupcust.Name = "ucSupcust";
            this.ucSupcust.ObjName = "";
            this.ucSupcust.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Supcust;
            this.ucSupcust.Size = new System.Drawing.Size(376, 23);
            this.ucSupcust.TabIndex = 10;
            this.ucSupcust.Title = "供 应 商：";
            this.ucSupcust.Value = "";
            // 
            // txtItemSize
            // 
            this.txtItemSize.ByteCount = 20;
            this.txtItemSize.Location = new System.Drawing.Point(617, 71);
            this.txtItemSize.MaxLength = 20;
            this.txtItemSize.Name = "txtItemSize";
            this.txtItemSize.Size = new System.Drawing.Size(102, 21);
            this.txtItemSize.TabIndex = 9;
            // 
            // txtUnitNo
            // 
            this.txtUnitNo.Location = new System.Drawing.Point(451, 71);
            this.txtUnitNo.MaxLength = 4;
            this.txtUnitNo.Name = "txtUnitNo";
            this.txtUnitNo.Size = new System.Drawing.Size(100, 21);
            this.txtUnitNo.TabIndex = 8;
            // 
            // txtItemRem
            // 
            this.txtItemRem.ByteCount = 10;
            this.txtItemRem.Location = new System.Drawing.Point(283, 71);
            this.txtItemRem.MaxLength = 10;
            this.txtItemRem.Name = "txtItemRem";
            this.txtItemRem.Size = new System.Drawing.Size(100, 21);
            this.txtItemRem.TabIndex = 7;
            // 
            // txtItemSubName
            // 
            this.txtItemSubName.ByteCount = 20;
            this.txtItemSubName.Location = new System.Drawing.Point(71, 71);
            this.txtItemSubName.MaxLength = 20;
            this.txtItemSubName.Name = "txtItemSubName";
            this.txtItemSubName.Size = new System.Drawing.Size(147, 21);
            this.txtItemSubName.TabIndex = 6;
            // 
            // ucBrand
            // 
            this.ucBrand.BackColor = System.Drawing.SystemColors.Window;
            this.ucBrand.Ctl1Width = 100;
            this.ucBrand.Ctl2Width = 128;
            this.ucBrand.isButtonEnable = true;
            this.ucBrand.IsCancelTxtValueLeave = false;
            this.ucBrand.isEnable = true;
            this.ucBrand.IsValidate = false;
            this.ucBrand.Location = new System.Drawing.Point(389, 44);
            this.ucBrand.Name = "ucBrand";
            this.ucBrand.ObjName = "";
            this.ucBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucBrand.Size = new System.Drawing.Size(331, 23);
            this.ucBrand.TabIndex = 5;
            this.ucBrand.Title = "品    牌：";
            this.ucBrand.Value = "";
            // 
            // txtItemName
            // 
            this.txtItemName.ByteCount = 40;
            this.txtItemName.Location = new System.Drawing.Point(71, 44);
            this.txtItemName.MaxLength = 40;
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(312, 21);
            this.txtItemName.TabIndex = 4;
            this.txtItemName.Leave += new System.EventHandler(this.txtItemName_Leave);
            // 
            // txtSubNo
            // 
            this.txtSubNo.ByteCount = 15;
            this.txtSubNo.Location = new System.Drawing.Point(283, 17);
            this.txtSubNo.MaxLength = 15;
            this.txtSubNo.Name = "txtSubNo";
            this.txtSubNo.Size = new System.Drawing.Size(100, 21);
            this.txtSubNo.TabIndex = 2;
            // 
            // ucCls
            // 
            this.ucCls.Ctl1Width = 100;
            this.ucCls.Ctl2Width = 128;
            this.ucCls.isButtonEnable = true;
            this.ucCls.IsCancelTxtValueLeave = false;
            this.ucCls.isEnable = true;
            this.ucCls.IsValidate = false;
            this.ucCls.Location = new System.Drawing.Point(389, 17);
            this.ucCls.Name = "ucCls";
            this.ucCls.ObjName = "";
            this.ucCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Cls;
            this.ucCls.Size = new System.Drawing.Size(331, 23);
            this.ucCls.TabIndex = 3;
            this.ucCls.Title = "类    别：";
            this.ucCls.Value = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.ByteCount = 20;
            this.txtItemNo.Location = new System.Drawing.Point(71, 17);
            this.txtItemNo.MaxLength = 20;
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(147, 21);
            this.txtItemNo.TabIndex = 1;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(224, 74);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(65, 12);
            this.labelEx8.TabIndex = 7;
            this.labelEx8.Text = "助 记 码：";
            this.labelEx8.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(392, 74);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(65, 12);
            this.labelEx7.TabIndex = 6;
            this.labelEx7.Text = "单    位：";
            this.labelEx7.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(556, 77);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(65, 12);
            this.labelEx6.TabIndex = 5;
            this.labelEx6.Text = "规    格：";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(10, 77);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(65, 12);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.Text = "简    称：";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(10, 47);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(65, 12);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "品    名：";
            this.labelEx4.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(224, 20);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 12);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "自 编 码：";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 20);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "货    号：";
            this.labelEx1.UserProperty = "";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.txtRalvibexNum);
            this.gbOther.Controls.Add(this.chkVipFlag);
            this.gbOther.Controls.Add(this.labelEx13);
            this.gbOther.Controls.Add(this.txtSupRate);
            this.gbOther.Controls.Add(this.labelEx20);
            this.gbOther.Controls.Add(this.chkItemStock);
            this.gbOther.Controls.Add(this.cmbCombSta);
            this.gbOther.Controls.Add(this.gbDefine);
            this.gbOther.Controls.Add(this.chkEngift);
            this.gbOther.Controls.Add(this.chkEndis);
            this.gbOther.Controls.Add(this.chkChangePrice);
            this.gbOther.Controls.Add(this.txtRetRate);
            this.gbOther.Controls.Add(this.labelEx30);
            this.gbOther.Controls.Add(this.cmbSaleFlag);
            this.gbOther.Controls.Add(this.txtABC);
            this.gbOther.Controls.Add(this.labelEx26);
            this.gbOther.Controls.Add(this.labelEx21);
            this.gbOther.Controls.Add(this.labelEx19);
            this.gbOther.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbOther.Location = new System.Drawing.Point(0, 234);
            this.gbOther.Name = "gbOther";
            this.gbOther.Size = new System.Drawing.Size(726, 187);
            this.gbOther.TabIndex = 2;
            this.gbOther.TabStop = false;
            this.gbOther.Text = "其他属性";
            // 
            // txtRalvibexNum
            // 
            this.txtRalvibexNum.Location = new System.Drawing.Point(295, 48);
            this.txtRalvibexNum.Name = "txtRalvibexNum";
            this.txtRalvibexNum.Size = new System.Drawing.Size(98, 21);
            this.txtRalvibexNum.TabIndex = 25;
            this.txtRalvibexNum.TextType = 4;
            // 
            // chkVipFlag
            // 
            this.chkVipFlag.AutoSize = true;
            this.chkVipFlag.BackColor = System.Drawing.Color.Transparent;
            this.chkVipFlag.Location = new System.Drawing.Point(197, 51);
            this.chkVipFlag.Name = "chkVipFlag";
            this.chkVipFlag.Size = new System.Drawing.Size(48, 16);
            this.chkVipFlag.TabIndex = 24;
            this.chkVipFlag.Text = "积分";
            this.chkVipFlag.UseVisualStyleBackColor = true;
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(246, 52);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(53, 12);
            this.labelEx13.TabIndex = 47;
            this.labelEx13.Text = "积分值：";
            this.labelEx13.UserProperty = "";
            // 
            // txtSupRate
            // 
            this.txtSupRate.AcceptsTab = true;
            this.txtSupRate.Location = new System.Drawing.Point(426, 17);
            this.txtSupRate.Name = "txtSupRate";
            this.txtSupRate.Size = new System.Drawing.Size(109, 21);
            this.txtSupRate.TabIndex = 21;
            this.txtSupRate.TextType = 6;
            // 
            // labelEx20
            // 
            this.labelEx20.AutoSize = true;
            this.labelEx20.BackColor = System.Drawing.Color.Transparent;
            this.labelEx20.Location = new System.Drawing.Point(366, 21);
            this.labelEx20.Name = "labelEx20";
            this.labelEx20.Size = new System.Drawing.Size(65, 12);
            this.labelEx20.TabIndex = 45;
            this.labelEx20.Text = "联营扣率：";
            this.labelEx20.UserProperty = "";
            // 
            // chkItemStock
            // 
            this.chkItemStock.AutoSize = true;
            this.chkItemStock.BackColor = System.Drawing.Color.Transparent;
            this.chkItemStock.Location = new System.Drawing.Point(272, 85);
            this.chkItemStock.Name = "chkItemStock";
            this.chkItemStock.Size = new System.Drawing.Size(72, 16);
            this.chkItemStock.TabIndex = 29;
            this.chkItemStock.Text = "管理库存";
            this.chkItemStock.UseVisualStyleBackColor = true;
            // 
            // cmbCombSta
            // 
            this.cmbCombSta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCombSta.FormattingEnabled = true;
            this.cmbCombSta.Location = new System.Drawing.Point(71, 18);
            this.cmbCombSta.Name = "cmbCombSta";
            this.cmbCombSta.Size = new System.Drawing.Size(111, 20);
            this.cmbCombSta.TabIndex = 19;
            this.cmbCombSta.SelectedValueChanged += new System.EventHandler(this.cmbCombSta_SelectedValueChanged);
            // 
            // gbDefine
            // 
            this.gbDefine.Controls.Add(this.ucText6);
            this.gbDefine.Controls.Add(this.ucComb6);
            this.gbDefine.Controls.Add(this.ucComb5);
            this.gbDefine.Controls.Add(this.ucText5);
            this.gbDefine.Controls.Add(this.ucText4);
            this.gbDefine.Controls.Add(this.ucComb4);
            this.gbDefine.Controls.Add(this.ucComb3);
            this.gbDefine.Controls.Add(this.ucText3);
            this.gbDefine.Controls.Add(this.ucText2);
            this.gbDefine.Controls.Add(this.ucComb2);
            this.gbDefine.Controls.Add(this.ucComb1);
            this.gbDefine.Controls.Add(this.ucText1);
            this.gbDefine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbDefine.Location = new System.Drawing.Point(3, 110);
            this.gbDefine.Name = "gbDefine";
            this.gbDefine.Size = new System.Drawing.Size(720, 74);
            this.gbDefine.TabIndex = 30;
            this.gbDefine.TabStop = false;
            this.gbDefine.Text = "商品自定义属性";
            // 
            // ucText6
            // 
            this.ucText6.ByteCount = 6;
            this.ucText6.CtlWidth = 124;
            this.ucText6.isReadOnly = false;
            this.ucText6.Location = new System.Drawing.Point(427, 45);
            this.ucText6.MaxLength = 6;
            this.ucText6.Name = "ucText6";
            this.ucText6.PasswordChar = '\0';
            this.ucText6.Size = new System.Drawing.Size(194, 22);
            this.ucText6.TabIndex = 11;
            this.ucText6.Title = "label1";
            this.ucText6.txtEnabled = true;
            this.ucText6.Value = "";
            this.ucText6.Visible = false;
            // 
            // ucComb6
            // 
            this.ucComb6.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb6.CtlWidth = 123;
            this.ucComb6.HashTableData = null;
            this.ucComb6.Id = null;
            this.ucComb6.isEnable = true;
            this.ucComb6.Location = new System.Drawing.Point(427, 47);
            this.ucComb6.Name = "ucComb6";
            this.ucComb6.Size = new System.Drawing.Size(192, 22);
            this.ucComb6.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb6.TabIndex = 10;
            this.ucComb6.TextType = 0;
            this.ucComb6.Title = "label1";
            this.ucComb6.Value = "";
            this.ucComb6.Visible = false;
            // 
            // ucComb5
            // 
            this.ucComb5.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb5.CtlWidth = 123;
            this.ucComb5.HashTableData = null;
            this.ucComb5.Id = null;
            this.ucComb5.isEnable = true;
            this.ucComb5.Location = new System.Drawing.Point(212, 45);
            this.ucComb5.Name = "ucComb5";
            this.ucComb5.Size = new System.Drawing.Size(192, 22);
            this.ucComb5.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb5.TabIndex = 9;
            this.ucComb5.TextType = 0;
            this.ucComb5.Title = "label1";
            this.ucComb5.Value = "";
            this.ucComb5.Visible = false;
            // 
            // ucText5
            // 
            this.ucText5.ByteCount = 6;
            this.ucText5.CtlWidth = 124;
            this.ucText5.isReadOnly = false;
            this.ucText5.Location = new System.Drawing.Point(208, 46);
            this.ucText5.MaxLength = 6;
            this.ucText5.Name = "ucText5";
            this.ucText5.PasswordChar = '\0';
            this.ucText5.Size = new System.Drawing.Size(194, 22);
            this.ucText5.TabIndex = 8;
            this.ucText5.Title = "label1";
            this.ucText5.txtEnabled = true;
            this.ucText5.Value = "";
            this.ucText5.Visible = false;
            // 
            // ucText4
            // 
            this.ucText4.ByteCount = 6;
            this.ucText4.CtlWidth = 124;
            this.ucText4.isReadOnly = false;
            this.ucText4.Location = new System.Drawing.Point(11, 45);
            this.ucText4.MaxLength = 6;
            this.ucText4.Name = "ucText4";
            this.ucText4.PasswordChar = '\0';
            this.ucText4.Size = new System.Drawing.Size(194, 22);
            this.ucText4.TabIndex = 7;
            this.ucText4.Title = "label1";
            this.ucText4.txtEnabled = true;
            this.ucText4.Value = "";
            this.ucText4.Visible = false;
            // 
            // ucComb4
            // 
            this.ucComb4.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb4.CtlWidth = 123;
            this.ucComb4.HashTableData = null;
            this.ucComb4.Id = null;
            this.ucComb4.isEnable = true;
            this.ucComb4.Location = new System.Drawing.Point(11, 46);
            this.ucComb4.Name = "ucComb4";
            this.ucComb4.Size = new System.Drawing.Size(192, 22);
            this.ucComb4.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb4.TabIndex = 6;
            this.ucComb4.TextType = 0;
            this.ucComb4.Title = "label1";
            this.ucComb4.Value = "";
            this.ucComb4.Visible = false;
            // 
            // ucComb3
            // 
            this.ucComb3.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb3.CtlWidth = 123;
            this.ucComb3.HashTableData = null;
            this.ucComb3.Id = null;
            this.ucComb3.isEnable = true;
            this.ucComb3.Location = new System.Drawing.Point(427, 19);
            this.ucComb3.Name = "ucComb3";
            this.ucComb3.Size = new System.Drawing.Size(192, 22);
            this.ucComb3.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb3.TabIndex = 5;
            this.ucComb3.TextType = 0;
            this.ucComb3.Title = "label1";
            this.ucComb3.Value = "";
            this.ucComb3.Visible = false;
            // 
            // ucText3
            // 
            this.ucText3.ByteCount = 6;
            this.ucText3.CtlWidth = 124;
            this.ucText3.isReadOnly = false;
            this.ucText3.Location = new System.Drawing.Point(423, 20);
            this.ucText3.MaxLength = 6;
            this.ucText3.Name = "ucText3";
            this.ucText3.PasswordChar = '\0';
            this.ucText3.Size = new System.Drawing.Size(194, 22);
            this.ucText3.TabIndex = 4;
            this.ucText3.Title = "label1";
            this.ucText3.txtEnabled = true;
            this.ucText3.Value = "";
            this.ucText3.Visible = false;
            // 
            // ucText2
            // 
            this.ucText2.ByteCount = 6;
            this.ucText2.CtlWidth = 124;
            this.ucText2.isReadOnly = false;
            this.ucText2.Location = new System.Drawing.Point(211, 20);
            this.ucText2.MaxLength = 6;
            this.ucText2.Name = "ucText2";
            this.ucText2.PasswordChar = '\0';
            this.ucText2.Size = new System.Drawing.Size(194, 22);
            this.ucText2.TabIndex = 3;
            this.ucText2.Title = "label1";
            this.ucText2.txtEnabled = true;
            this.ucText2.Value = "";
            this.ucText2.Visible = false;
            // 
            // ucComb2
            // 
            this.ucComb2.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb2.CtlWidth = 123;
            this.ucComb2.HashTableData = null;
            this.ucComb2.Id = null;
            this.ucComb2.isEnable = true;
            this.ucComb2.Location = new System.Drawing.Point(212, 20);
            this.ucComb2.Name = "ucComb2";
            this.ucComb2.Size = new System.Drawing.Size(192, 22);
            this.ucComb2.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb2.TabIndex = 2;
            this.ucComb2.TextType = 0;
            this.ucComb2.Title = "label1";
            this.ucComb2.Value = "";
            this.ucComb2.Visible = false;
            // 
            // ucComb1
            // 
            this.ucComb1.CombFlag = EVMETOR.Renbenor.Model.CombListFlag.None;
            this.ucComb1.CtlWidth = 123;
            this.ucComb1.HashTableData = null;
            this.ucComb1.Id = null;
            this.ucComb1.isEnable = true;
            this.ucComb1.Location = new System.Drawing.Point(11, 20);
            this.ucComb1.Name = "ucComb1";
            this.ucComb1.Size = new System.Drawing.Size(192, 22);
            this.ucComb1.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ucComb1.TabIndex = 1;
            this.ucComb1.TextType = 0;
            this.ucComb1.Title = "label1";
            this.ucComb1.Value = "";
            this.ucComb1.Visible = false;
            // 
            // ucText1
            // 
            this.ucText1.ByteCount = 6;
            this.ucText1.CtlWidth = 124;
            this.ucText1.isReadOnly = false;
            this.ucText1.Location = new System.Drawing.Point(9, 20);
            this.ucText1.MaxLength = 6;
            this.ucText1.Name = "ucText1";
            this.ucText1.PasswordChar = '\0';
            this.ucText1.Size = new System.Drawing.Size(194, 22);
            this.ucText1.TabIndex = 0;
            this.ucText1.Title = "label1";
            this.ucText1.txtEnabled = true;
            this.ucText1.Value = "";
            this.ucText1.Visible = false;
            // 
            // chkEngift
            // 
            this.chkEngift.AutoSize = true;
            this.chkEngift.BackColor = System.Drawing.Color.Transparent;
            this.chkEngift.Location = new System.Drawing.Point(184, 85);
            this.chkEngift.Name = "chkEngift";
            this.chkEngift.Size = new System.Drawing.Size(72, 16);
            this.chkEngift.TabIndex = 28;
            this.chkEngift.Text = "前台赠送";
            this.chkEngift.UseVisualStyleBackColor = true;
            // 
            // chkEndis
            // 
            this.chkEndis.AutoSize = true;
            this.chkEndis.BackColor = System.Drawing.Color.Transparent;
            this.chkEndis.Location = new System.Drawing.Point(96, 85);
            this.chkEndis.Name = "chkEndis";
            this.chkEndis.Size = new System.Drawing.Size(72, 16);
            this.chkEndis.TabIndex = 27;
            this.chkEndis.Text = "前台打折";
            this.chkEndis.UseVisualStyleBackColor = true;
            // 
            // chkChangePrice
            // 
            this.chkChangePrice.AutoSize = true;
            this.chkChangePrice.BackColor = System.Drawing.Color.Transparent;
            this.chkChangePrice.Location = new System.Drawing.Point(8, 85);
            this.chkChangePrice.Name = "chkChangePrice";
            this.chkChangePrice.Size = new System.Drawing.Size(72, 16);
            this.chkChangePrice.TabIndex = 26;
            this.chkChangePrice.Text = "前台议价";
            this.chkChangePrice.UseVisualStyleBackColor = true;
            // 
            // txtRetRate
            // 
            this.txtRetRate.Location = new System.Drawing.Point(608, 18);
            this.txtRetRate.Name = "txtRetRate";
            this.txtRetRate.Size = new System.Drawing.Size(109, 21);
            this.txtRetRate.TabIndex = 22;
            this.txtRetRate.TextType = 4;
            // 
            // labelEx30
            // 
            this.labelEx30.AutoSize = true;
            this.labelEx30.BackColor = System.Drawing.Color.Transparent;
            this.labelEx30.Location = new System.Drawing.Point(548, 22);
            this.labelEx30.Name = "labelEx30";
            this.labelEx30.Size = new System.Drawing.Size(65, 12);
            this.labelEx30.TabIndex = 30;
            this.labelEx30.Text = "提 成 率：";
            this.labelEx30.UserProperty = "";
            // 
            // cmbSaleFlag
            // 
            this.cmbSaleFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleFlag.FormattingEnabled = true;
            this.cmbSaleFlag.Location = new System.Drawing.Point(256, 19);
            this.cmbSaleFlag.Name = "cmbSaleFlag";
            this.cmbSaleFlag.Size = new System.Drawing.Size(100, 20);
            this.cmbSaleFlag.TabIndex = 20;
            // 
            // txtABC
            // 
            this.txtABC.ByteCount = 20;
            this.txtABC.Location = new System.Drawing.Point(81, 48);
            this.txtABC.MaxLength = 20;
            this.txtABC.Name = "txtABC";
            this.txtABC.Size = new System.Drawing.Size(101, 21);
            this.txtABC.TabIndex = 23;
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.Location = new System.Drawing.Point(9, 51);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(77, 12);
            this.labelEx26.TabIndex = 16;
            this.labelEx26.Text = "第三方编码：";
            this.labelEx26.UserProperty = "";
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.Location = new System.Drawing.Point(197, 21);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(65, 12);
            this.labelEx21.TabIndex = 3;
            this.labelEx21.Text = "商品状态：";
            this.labelEx21.UserProperty = "";
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.Location = new System.Drawing.Point(10, 21);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(65, 12);
            this.labelEx19.TabIndex = 1;
            this.labelEx19.Text = "商品类型：";
            this.labelEx19.UserProperty = "";
            // 
            // gbPrice
            // 
            this.gbPrice.Controls.Add(this.txtVipPrice5);
            this.gbPrice.Controls.Add(this.labelEx25);
            this.gbPrice.Controls.Add(this.txtVipPrice4);
            this.gbPrice.Controls.Add(this.labelEx22);
            this.gbPrice.Controls.Add(this.txtVipPrice3);
            this.gbPrice.Controls.Add(this.labelEx18);
            this.gbPrice.Controls.Add(this.txtVipPrice2);
            this.gbPrice.Controls.Add(this.labelEx9);
            this.gbPrice.Controls.Add(this.txtSaleTax);
            this.gbPrice.Controls.Add(this.txtPurchaseTax);
            this.gbPrice.Controls.Add(this.txtSaleMinPrice);
            this.gbPrice.Controls.Add(this.textBoxEx2);
            this.gbPrice.Controls.Add(this.labelEx24);
            this.gbPrice.Controls.Add(this.labelEx17);
            this.gbPrice.Controls.Add(this.labelEx16);
            this.gbPrice.Controls.Add(this.labelEx15);
            this.gbPrice.Controls.Add(this.txtVipPrice);
            this.gbPrice.Controls.Add(this.txtBasePrice);
            this.gbPrice.Controls.Add(this.txtSalePrice);
            this.gbPrice.Controls.Add(this.txtPrice);
            this.gbPrice.Controls.Add(this.labelEx12);
            this.gbPrice.Controls.Add(this.labelEx11);
            this.gbPrice.Controls.Add(this.labelEx10);
            this.gbPrice.Controls.Add(this.labelEx14);
            this.gbPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPrice.Location = new System.Drawing.Point(0, 128);
            this.gbPrice.Name = "gbPrice";
            this.gbPrice.Size = new System.Drawing.Size(726, 106);
            this.gbPrice.TabIndex = 1;
            this.gbPrice.TabStop = false;
            this.gbPrice.Text = "价格属性";
            // 
            // txtVipPrice5
            // 
            this.txtVipPrice5.Location = new System.Drawing.Point(611, 45);
            this.txtVipPrice5.Name = "txtVipPrice5";
            this.txtVipPrice5.Size = new System.Drawing.Size(107, 21);
            this.txtVipPrice5.TabIndex = 26;
            this.txtVipPrice5.Tag = "must";
            this.txtVipPrice5.TextType = 4;
            // 
            // labelEx25
            // 
            this.labelEx25.AutoSize = true;
            this.labelEx25.BackColor = System.Drawing.Color.Transparent;
            this.labelEx25.Location = new System.Drawing.Point(550, 48);
            this.labelEx25.Name = "labelEx25";
            this.labelEx25.Size = new System.Drawing.Size(71, 12);
            this.labelEx25.TabIndex = 25;
            this.labelEx25.Text = "会 员 价5：";
            this.labelEx25.UserProperty = "";
            // 
            // txtVipPrice4
            // 
            this.txtVipPrice4.Location = new System.Drawing.Point(428, 45);
            this.txtVipPrice4.Name = "txtVipPrice4";
            this.txtVipPrice4.Size = new System.Drawing.Size(107, 21);
            this.txtVipPrice4.TabIndex = 24;
            this.txtVipPrice4.Tag = "must";
            this.txtVipPrice4.TextType = 4;
            // 
            // labelEx22
            // 
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.Location = new System.Drawing.Point(367, 48);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(71, 12);
            this.labelEx22.TabIndex = 23;
            this.labelEx22.Text = "会 员 价4：";
            this.labelEx22.UserProperty = "";
            // 
            // txtVipPrice3
            // 
            this.txtVipPrice3.Location = new System.Drawing.Point(256, 45);
            this.txtVipPrice3.Name = "txtVipPrice3";
            this.txtVipPrice3.Size = new System.Drawing.Size(100, 21);
            this.txtVipPrice3.TabIndex = 22;
            this.txtVipPrice3.Tag = "must";
            this.txtVipPrice3.TextType = 4;
            // 
            // labelEx18
            // 
            this.labelEx18.AutoSize = true;
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.Location = new System.Drawing.Point(195, 48);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(71, 12);
            this.labelEx18.TabIndex = 21;
            this.labelEx18.Text = "会 员 价3：";
            this.labelEx18.UserProperty = "";
            // 
            // txtVipPrice2
            // 
            this.txtVipPrice2.Location = new System.Drawing.Point(71, 45);
            this.txtVipPrice2.Name = "txtVipPrice2";
            this.txtVipPrice2.Size = new System.Drawing.Size(114, 21);
            this.txtVipPrice2.TabIndex = 20;
            this.txtVipPrice2.Tag = "must";
            this.txtVipPrice2.TextType = 4;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(9, 48);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(71, 12);
            this.labelEx9.TabIndex = 19;
            this.labelEx9.Text = "会 员 价2：";
            this.labelEx9.UserProperty = "";
            // 
            // txtSaleTax
            // 
            this.txtSaleTax.Location = new System.Drawing.Point(428, 73);
            this.txtSaleTax.Name = "txtSaleTax";
            this.txtSaleTax.Size = new System.Drawing.Size(107, 21);
            this.txtSaleTax.TabIndex = 18;
            this.txtSaleTax.TextType = 4;
            // 
            // txtPurchaseTax
            // 
            this.txtPurchaseTax.Location = new System.Drawing.Point(256, 73);
            this.txtPurchaseTax.Name = "txtPurchaseTax";
            this.txtPurchaseTax.Size = new System.Drawing.Size(100, 21);
            this.txtPurchaseTax.TabIndex = 17;
            this.txtPurchaseTax.TextType = 4;
            // 
            // txtSaleMinPrice
            // 
            this.txtSaleMinPrice.Location = new System.Drawing.Point(71, 73);
            this.txtSaleMinPrice.Name = "txtSaleMinPrice";
            this.txtSaleMinPrice.Size = new System.Drawing.Size(114, 21);
            this.txtSaleMinPrice.TabIndex = 16;
            this.txtSaleMinPrice.Tag = "must";
            this.txtSaleMinPrice.TextType = 4;
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.Enabled = false;
            this.textBoxEx2.Location = new System.Drawing.Point(610, 73);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.Size = new System.Drawing.Size(107, 21);
            this.textBoxEx2.TabIndex = 17;
            this.textBoxEx2.Text = "0.00";
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.Location = new System.Drawing.Point(548, 75);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(65, 12);
            this.labelEx24.TabIndex = 16;
            this.labelEx24.Text = "毛 利 率：";
            this.labelEx24.UserProperty = "";
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(367, 76);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(65, 12);
            this.labelEx17.TabIndex = 15;
            this.labelEx17.Text = "销 项 税：";
            this.labelEx17.UserProperty = "";
            // 
            // labelEx16
            // 
            this.labelEx16.AutoSize = true;
            this.labelEx16.BackColor = System.Drawing.Color.Transparent;
            this.labelEx16.Location = new System.Drawing.Point(197, 76);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(65, 12);
            this.labelEx16.TabIndex = 14;
            this.labelEx16.Text = "进 项 税：";
            this.labelEx16.UserProperty = "";
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Location = new System.Drawing.Point(9, 75);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(65, 12);
            this.labelEx15.TabIndex = 13;
            this.labelEx15.Text = "最低售价：";
            this.labelEx15.UserProperty = "";
            // 
            // txtVipPrice
            // 
            this.txtVipPrice.Location = new System.Drawing.Point(611, 18);
            this.txtVipPrice.Name = "txtVipPrice";
            this.txtVipPrice.Size = new System.Drawing.Size(107, 21);
            this.txtVipPrice.TabIndex = 15;
            this.txtVipPrice.Tag = "must";
            this.txtVipPrice.TextType = 4;
            // 
            // txtBasePrice
            // 
            this.txtBasePrice.Location = new System.Drawing.Point(428, 18);
            this.txtBasePrice.Name = "txtBasePrice";
            this.txtBasePrice.Size = new System.Drawing.Size(107, 21);
            this.txtBasePrice.TabIndex = 14;
            this.txtBasePrice.Tag = "must";
            this.txtBasePrice.TextType = 4;
            // 
            // txtSalePrice
            // 
            this.txtSalePrice.Location = new System.Drawing.Point(256, 18);
            this.txtSalePrice.Name = "txtSalePrice";
            this.txtSalePrice.Size = new System.Drawing.Size(100, 21);
            this.txtSalePrice.TabIndex = 13;
            this.txtSalePrice.Tag = "must";
            this.txtSalePrice.TextType = 4;
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(71, 18);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(114, 21);
            this.txtPrice.TabIndex = 12;
            this.txtPrice.Tag = "must";
            this.txtPrice.TextType = 4;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(367, 21);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(71, 12);
            this.labelEx12.TabIndex = 2;
            this.labelEx12.Text = "批 发 价1：";
            this.labelEx12.UserProperty = "";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(197, 21);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(65, 12);
            this.labelEx11.TabIndex = 1;
            this.labelEx11.Text = "零 售 价：";
            this.labelEx11.UserProperty = "";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(10, 21);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(65, 12);
            this.labelEx10.TabIndex = 0;
            this.labelEx10.Text = "进    价：";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(549, 21);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(71, 12);
            this.labelEx14.TabIndex = 8;
            this.labelEx14.Text = "会 员 价1：";
            this.labelEx14.UserProperty = "";
            // 
            // btnSaveAndNew
            // 
            this.btnSaveAndNew.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaveAndNew.Location = new System.Drawing.Point(316, 12);
            this.btnSaveAndNew.Name = "btnSaveAndNew";
            this.btnSaveAndNew.Size = new System.Drawing.Size(90, 23);
            this.btnSaveAndNew.TabIndex = 33;
            this.btnSaveAndNew.Text = "保存并新增(&Q)";
            this.btnSaveAndNew.UseVisualStyleBackColor = true;
            this.btnSaveAndNew.Click += new System.EventHandler(this.btnSaveAndNew_Click);
            // 
            // FrmItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 478);
            this.KeyPreview = true;
            this.Name = "FrmItem";
            this.Text = "商品信息";
            this.Load += new System.EventHandler(this.FrmVipInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItem_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            this.gbDefine.ResumeLayout(false);
            this.gbPrice.ResumeLayout(false);
            this.gbPrice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gbOther;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gbBase;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gbPrice;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBrand;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSubNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucCls;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucSupcust;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtProductArea;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemSize;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtUnitNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemRem;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemSubName;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBasePrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSalePrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPrice;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx17;
        private EVMETOR.Win.Controls.LabelEx labelEx16;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSaleTax;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPurchaseTax;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSaleMinPrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipPrice;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Win.Controls.LabelEx labelEx21;
        private EVMETOR.Win.Controls.LabelEx labelEx19;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbSaleFlag;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexNum;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtABC;
        private EVMETOR.Win.Controls.LabelEx labelEx26;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gbDefine;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkEngift;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkEndis;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkChangePrice;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRetRate;
        private EVMETOR.Win.Controls.LabelEx labelEx30;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkItemStock;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbCombSta;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSupRate;
        private EVMETOR.Win.Controls.LabelEx labelEx20;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx24;
        private EVMETOR.Renbenor.ExControls.TextBoxEx textBoxEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx23;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkVipFlag;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb1;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText1;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText6;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb6;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb5;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText5;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText4;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb4;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb3;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText3;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucText2;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucComb2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSaveAndNew;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipPrice2;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipPrice5;
        private EVMETOR.Win.Controls.LabelEx labelEx25;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipPrice4;
        private EVMETOR.Win.Controls.LabelEx labelEx22;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipPrice3;
        private EVMETOR.Win.Controls.LabelEx labelEx18;
    }
}
