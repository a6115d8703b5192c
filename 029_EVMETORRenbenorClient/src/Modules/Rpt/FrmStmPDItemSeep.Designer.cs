namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmStmPDItemSeep
    {
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscCheckNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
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
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscCheckNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlCondition
            //
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscCheckNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 91);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCheckNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            //
            // pnlQuerry
            //
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 441);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            //
            // lblListTitle
            //
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            //
            // btnSearch
            //
            this.btnSearch.Location = new System.Drawing.Point(734, 41);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            //
            // btnExtQuery
            //
            this.btnExtQuery.Location = new System.Drawing.Point(734, 65);
            //
            // ucscClsNo
            //
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 70;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(199, 41);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.品类;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(168, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            //
            // ucscitemNo
            //
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 85;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(14, 41);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.商品;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(182, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            //
            // ucscCheckNo
            //
            this.ucscCheckNo.BackValue = null;
            this.ucscCheckNo.CodeName = null;
            this.ucscCheckNo.CtlWidth = 85;
            this.ucscCheckNo.isButtonEnable = true;
            this.ucscCheckNo.isEnable = true;
            this.ucscCheckNo.Location = new System.Drawing.Point(372, 41);
            this.ucscCheckNo.MuteChoose = false;
            this.ucscCheckNo.Name = "ucscCheckNo";
            this.ucscCheckNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.盘点批号;
            this.ucscCheckNo.ShowName = false;
            this.ucscCheckNo.Size = new System.Drawing.Size(183, 23);
            this.ucscCheckNo.TabIndex = 99;
            this.ucscCheckNo.Title = "盘点批号:";
            this.ucscCheckNo.TitleIsVisble = true;
            this.ucscCheckNo.Value = "";
            //
            // ucBranchNo
            //
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 75;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(560, 41);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.合作分店加本店;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(172, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            //
            // FrmStmPDItemSeep
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmPDItemSeep";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

        #endregion
}
