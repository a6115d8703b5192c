namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmStmClsSumary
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 58);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 474);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(388, 28);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(745, 28);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(20, 28);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(204, 28);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // FrmStmClsSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmClsSumary";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucBranchNo;
    }
}
