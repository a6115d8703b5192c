using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmVipItemSaleSumary
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardId;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucClsNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucItemNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBrandNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSupcustNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucOperId;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucClsNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucItemNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucBrandNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucBranchNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucOperId);
            this.pnlCondition.Controls.Add(this.ucSupcustNo);
            this.pnlCondition.Controls.Add(this.ucBrandNo);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(547, 84);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(942, 30);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 4, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(24, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 96;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(24, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 95;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucCardId
            // 
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 133;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(651, 28);
            this.ucCardId.MaxLength = 32767;
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(206, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = 5;
            this.ucCardId.Title = "卡   ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.Ctl1Width = 120;
            this.ucClsNO.Ctl2Width = 0;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.IsCancelTxtValueLeave = false;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.IsValidate = false;
            this.ucClsNO.Location = new System.Drawing.Point(196, 27);
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.ObjName = "";
            this.ucClsNO.SearchFlag = SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(225, 23);
            this.ucClsNO.TabIndex = 99;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CodeName = null;
            this.ucItemNO.CtlWidth = 120;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(194, 55);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = SearchCodeFlag.Item;
            this.ucItemNO.ShowName = false;
            this.ucItemNO.Size = new System.Drawing.Size(220, 23);
            this.ucItemNO.TabIndex = 100;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.Controls.Add(this.btnShow);
            this.ucBranchNo.Controls.Add(this.txtValue);
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(651, 56);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = SearchCodeFlag.BranchStore;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 101;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // btnShow
            // 
            this.btnShow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnShow.Enabled = false;
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.Enabled = false;
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextType = 5;
            // 
            // ucBrandNo
            // 
            this.ucBrandNo.BackValue = null;
            this.ucBrandNo.CodeName = null;
            this.ucBrandNo.CtlWidth = 120;
            this.ucBrandNo.isButtonEnable = true;
            this.ucBrandNo.isEnable = true;
            this.ucBrandNo.Location = new System.Drawing.Point(425, 27);
            this.ucBrandNo.MuteChoose = false;
            this.ucBrandNo.Name = "ucBrandNo";
            this.ucBrandNo.SearchFlag = SearchCodeFlag.Brand;
            this.ucBrandNo.ShowName = false;
            this.ucBrandNo.Size = new System.Drawing.Size(220, 23);
            this.ucBrandNo.TabIndex = 106;
            this.ucBrandNo.Title = "品    牌:";
            this.ucBrandNo.TitleIsVisble = true;
            this.ucBrandNo.Value = "";
            // 
            // ucSupcustNo
            // 
            this.ucSupcustNo.BackValue = null;
            this.ucSupcustNo.CodeName = null;
            this.ucSupcustNo.CtlWidth = 120;
            this.ucSupcustNo.isButtonEnable = true;
            this.ucSupcustNo.isEnable = true;
            this.ucSupcustNo.Location = new System.Drawing.Point(425, 55);
            this.ucSupcustNo.MuteChoose = false;
            this.ucSupcustNo.Name = "ucSupcustNo";
            this.ucSupcustNo.SearchFlag = SearchCodeFlag.Supcust;
            this.ucSupcustNo.ShowName = false;
            this.ucSupcustNo.Size = new System.Drawing.Size(220, 23);
            this.ucSupcustNo.TabIndex = 107;
            this.ucSupcustNo.Title = "供 应 商:";
            this.ucSupcustNo.TitleIsVisble = true;
            this.ucSupcustNo.Value = "";
            // 
            // ucOperId
            // 
            this.ucOperId.BackValue = null;
            this.ucOperId.CodeName = null;
            this.ucOperId.CtlWidth = 120;
            this.ucOperId.isButtonEnable = true;
            this.ucOperId.isEnable = true;
            this.ucOperId.Location = new System.Drawing.Point(789, 82);
            this.ucOperId.MuteChoose = false;
            this.ucOperId.Name = "ucOperId";
            this.ucOperId.SearchFlag = SearchCodeFlag.Operator;
            this.ucOperId.ShowName = false;
            this.ucOperId.Size = new System.Drawing.Size(220, 23);
            this.ucOperId.TabIndex = 108;
            this.ucOperId.Title = "操 作 员:";
            this.ucOperId.TitleIsVisble = true;
            this.ucOperId.Value = "";
            this.ucOperId.Visible = false;
            // 
            // FrmVipItemSaleSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipItemSaleSumary";
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucBranchNo.ResumeLayout(false);
            this.ucBranchNo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
