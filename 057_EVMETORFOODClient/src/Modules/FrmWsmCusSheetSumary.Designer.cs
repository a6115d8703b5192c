namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmWsmCusSheetSumary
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscCustomerArea = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscCustomerNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbsheetStatus = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.cbsheetStatus);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscCustomerNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 117);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbsheetStatus, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 415);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(250, 81);
            this.btnSearch.Size = new System.Drawing.Size(84, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.BackValue = null;
            this.ucscCustomerArea.CtlWidth = 100;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(184, 55);
            this.ucscCustomerArea.MuteChoose = false;
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Region;
            this.ucscCustomerArea.Size = new System.Drawing.Size(200, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "区    域:";
            this.ucscCustomerArea.TitleIsVisble = true;
            this.ucscCustomerArea.Value = "";
            // 
            // ucscCustomerNo
            // 
            this.ucscCustomerNo.BackValue = null;
            this.ucscCustomerNo.CtlWidth = 100;
            this.ucscCustomerNo.isButtonEnable = true;
            this.ucscCustomerNo.isEnable = true;
            this.ucscCustomerNo.Location = new System.Drawing.Point(184, 28);
            this.ucscCustomerNo.MuteChoose = false;
            this.ucscCustomerNo.Name = "ucscCustomerNo";
            this.ucscCustomerNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CUST;
            this.ucscCustomerNo.Size = new System.Drawing.Size(200, 23);
            this.ucscCustomerNo.TabIndex = 89;
            this.ucscCustomerNo.Title = "客    户:";
            this.ucscCustomerNo.TitleIsVisble = true;
            this.ucscCustomerNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.BackValue = null;
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(385, 30);
            this.ucscbranch.MuteChoose = false;
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.WareHouse;
            this.ucscbranch.Size = new System.Drawing.Size(200, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.TitleIsVisble = true;
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(20, 86);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 92;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(80, 83);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(100, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 1, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(390, 61);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 99;
            this.labelEx1.Text = "单据状态:";
            this.labelEx1.UserProperty = "";
            // 
            // cbsheetStatus
            // 
            this.cbsheetStatus.FormattingEnabled = true;
            this.cbsheetStatus.Items.AddRange(new object[] {
            "ALL所有单据",
            "已审核",
            "未审核"});
            this.cbsheetStatus.Location = new System.Drawing.Point(450, 56);
            this.cbsheetStatus.Name = "cbsheetStatus";
            this.cbsheetStatus.Size = new System.Drawing.Size(134, 20);
            this.cbsheetStatus.TabIndex = 100;
            // 
            // FrmWsmCusSheetSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmCusSheetSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscCustomerArea;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscCustomerNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscbranch;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbTransNo;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbsheetStatus;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
    }
}
