namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmStmStockAlarm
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 85);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 447);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(567, 38);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(202, 39);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEMCLS;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 80;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(19, 39);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ITEM;
            this.ucscitemNo.Size = new System.Drawing.Size(178, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(382, 39);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // FrmStmStockAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmStockAlarm";
            this.Text = "库存告警";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UControls.UCSearchCode ucscClsNo;
        private UControls.UCSearchCode ucscitemNo;
        private UControls.UCSearchCode ucBranchNo;
    }
}
