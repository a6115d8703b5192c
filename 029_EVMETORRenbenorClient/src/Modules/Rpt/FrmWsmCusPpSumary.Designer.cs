namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmWsmCusPpSumary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWsmCusPpSumary));
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscbranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscclsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscclsNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucscbranch);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 84);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscbranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscclsNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(653, 57);
            this.btnSearch.Size = new System.Drawing.Size(81, 23);
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 100;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(184, 28);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer;
            this.ucscSupcustNo.Size = new System.Drawing.Size(200, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscbranch
            // 
            this.ucscbranch.CtlWidth = 100;
            this.ucscbranch.isButtonEnable = true;
            this.ucscbranch.isEnable = true;
            this.ucscbranch.Location = new System.Drawing.Point(385, 30);
            this.ucscbranch.Name = "ucscbranch";
            this.ucscbranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucscbranch.Size = new System.Drawing.Size(200, 23);
            this.ucscbranch.TabIndex = 91;
            this.ucscbranch.Title = "仓    库:";
            this.ucscbranch.Value = "";
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(591, 36);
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
            this.cbbTransNo.Location = new System.Drawing.Point(653, 32);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(84, 20);
            this.cbbTransNo.TabIndex = 93;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 30, 23, 59, 40, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.CtlWidth = 100;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(385, 55);
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucscPPNo.Size = new System.Drawing.Size(200, 23);
            this.ucscPPNo.TabIndex = 97;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.Value = "";
            // 
            // ucscclsNo
            // 
            this.ucscclsNo.CtlWidth = 100;
            this.ucscclsNo.isButtonEnable = true;
            this.ucscclsNo.isEnable = true;
            this.ucscclsNo.Location = new System.Drawing.Point(184, 55);
            this.ucscclsNo.Name = "ucscclsNo";
            this.ucscclsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls;
            this.ucscclsNo.Size = new System.Drawing.Size(200, 23);
            this.ucscclsNo.TabIndex = 98;
            this.ucscclsNo.Title = "类    别:";
            this.ucscclsNo.Value = "";
            // 
            // FrmWsmCusPpSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmCusPpSumary";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscSupcustNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscbranch;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbTransNo;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscPPNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscclsNo;
    }
}
