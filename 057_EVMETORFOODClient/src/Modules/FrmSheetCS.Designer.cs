namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetCS
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbDealType;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx2;//方式
        private EVMETOR.Win.Controls.LabelEx labelEx1;//单号
        private UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private UControls.UCTextView uctvWorkDate;//审核时间
        private UControls.UCTextView uctvOperDate;//制单日期
        private UControls.UCTextView uctvConfirmMan;//审核人
        private UControls.UCTextView uctvOperId;//制单人
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtQty;
        private EVMETOR.Win.Controls.LabelEx labelEx4;//数量
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPrice;//单价
        private EVMETOR.Win.Controls.LabelEx labelEx5;//单价
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearchItem;
        private EVMETOR.Win.Controls.LabelEx labelEx6;//商品
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;//商品号码
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemName;//商品名称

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetCS));
            this.cbbDealType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtQty = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPrice = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnSearchItem = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtItemName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.txtItemName);
            this.pnlMasterInfo.Controls.Add(this.txtItemNo);
            this.pnlMasterInfo.Controls.Add(this.labelEx6);
            this.pnlMasterInfo.Controls.Add(this.btnSearchItem);
            this.pnlMasterInfo.Controls.Add(this.txtPrice);
            this.pnlMasterInfo.Controls.Add(this.txtQty);
            this.pnlMasterInfo.Controls.Add(this.labelEx5);
            this.pnlMasterInfo.Controls.Add(this.labelEx4);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.labelEx3);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.cbbDealType);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbbDealType, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx5, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtQty, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.btnSearchItem, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx6, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtItemNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtItemName, 0);
            // 
            // cbbDealType
            // 
            this.cbbDealType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDealType.FormattingEnabled = true;
            this.cbbDealType.Items.AddRange(new object[] {
            "组合",
            "拆分"});
            this.cbbDealType.Location = new System.Drawing.Point(71, 53);
            this.cbbDealType.Name = "cbbDealType";
            this.cbbDealType.Size = new System.Drawing.Size(102, 20);
            this.cbbDealType.TabIndex = 3;
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.CtlWidth = 490;
            this.uctlSheetNo.Enabled = false;
            this.uctlSheetNo.isReadOnly = false;
            this.uctlSheetNo.Location = new System.Drawing.Point(65, 26);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(500, 22);
            this.uctlSheetNo.TabIndex = 2;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(10, 57);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 0;
            this.labelEx2.Text = "方    式:";
            this.labelEx2.UserProperty = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 50;
            this.ucBranchNO.Ctl2Width = 90;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(316, 53);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucBranchNO.Result")));
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BranchToSend;
            this.ucBranchNO.Size = new System.Drawing.Size(250, 23);
            this.ucBranchNO.TabIndex = 4;
            this.ucBranchNO.Title = "分店仓库:";
            this.ucBranchNO.Value = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(10, 112);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "备    注:";
            this.labelEx3.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.Enabled = false;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(587, 26);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(191, 22);
            this.uctvOperId.TabIndex = 10;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.Enabled = false;
            this.uctvConfirmMan.isReadOnly = false;
            this.uctvConfirmMan.Location = new System.Drawing.Point(587, 80);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(188, 22);
            this.uctvConfirmMan.TabIndex = 13;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.Enabled = false;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(587, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(187, 22);
            this.uctvOperDate.TabIndex = 11;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.Enabled = false;
            this.uctvWorkDate.isReadOnly = false;
            this.uctvWorkDate.Location = new System.Drawing.Point(587, 107);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(188, 22);
            this.uctvWorkDate.TabIndex = 14;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(70, 106);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(490, 21);
            this.txtMemo.TabIndex = 9;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(319, 84);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 115;
            this.labelEx4.Text = "数    量:";
            this.labelEx4.UserProperty = "";
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(379, 79);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(50, 21);
            this.txtQty.TabIndex = 8;
            this.txtQty.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            this.txtQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQty_Leave);
            this.txtQty.Leave += new System.EventHandler(this.txtQty_Leave);
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(449, 84);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 115;
            this.labelEx5.Text = "单    价:";
            this.labelEx5.UserProperty = "";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(509, 79);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.ReadOnly = true;
            this.txtPrice.Size = new System.Drawing.Size(50, 21);
            this.txtPrice.TabIndex = 10;
            this.txtPrice.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // btnSearchItem
            // 
            this.btnSearchItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearchItem.Location = new System.Drawing.Point(174, 78);
            this.btnSearchItem.Name = "btnSearchItem";
            this.btnSearchItem.Size = new System.Drawing.Size(30, 22);
            this.btnSearchItem.TabIndex = 6;
            this.btnSearchItem.Text = "…";
            this.btnSearchItem.UseVisualStyleBackColor = true;
            this.btnSearchItem.Click += new System.EventHandler(this.btnSearchItem_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(10, 83);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 0;
            this.labelEx6.Text = "货    号:";
            this.labelEx6.UserProperty = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtItemNo.Location = new System.Drawing.Point(71, 79);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(100, 21);
            this.txtItemNo.TabIndex = 0;
            this.txtItemNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.txtItemNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemNo_Leave);
            this.txtItemNo.Leave += new System.EventHandler(this.txtItemNo_Leave);
            // 
            // txtItemName
            // 
            this.txtItemName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtItemName.Location = new System.Drawing.Point(208, 79);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.ReadOnly = true;
            this.txtItemName.Size = new System.Drawing.Size(100, 21);
            this.txtItemName.TabIndex = 7;
            this.txtItemName.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // FrmSheetCS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetCS";
            this.Text = "组合拆分单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



    }
}
