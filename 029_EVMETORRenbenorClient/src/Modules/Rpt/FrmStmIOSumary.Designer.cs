using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmStmIOSumary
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
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscItemSubno = new UCSearchCode();
            this.ucscTransNo = new UCSearchCode();
            this.ucdtStart = new UCDateTime();
            this.ucdtEnd = new UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscTransNo);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscItemSubno);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 111);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscItemSubno, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 421);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(552, 80);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CodeName = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(368, 27);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemType;
            this.ucscClsNo.ShowName = false;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CodeName = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(178, 27);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
            this.ucscitemNo.ShowName = false;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CodeName = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(368, 54);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucscPPNo.ShowName = false;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CodeName = null;
            this.ucscSupcustNo.CtlWidth = 67;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(11, 80);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SupCust;
            this.ucscSupcustNo.ShowName = false;
            this.ucscSupcustNo.Size = new System.Drawing.Size(165, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = true;
            this.ucBranchNo.Location = new System.Drawing.Point(368, 80);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(177, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // ucscItemSubno
            // 
            this.ucscItemSubno.BackValue = null;
            this.ucscItemSubno.CodeName = null;
            this.ucscItemSubno.CtlWidth = 90;
            this.ucscItemSubno.isButtonEnable = true;
            this.ucscItemSubno.isEnable = true;
            this.ucscItemSubno.Location = new System.Drawing.Point(178, 54);
            this.ucscItemSubno.MuteChoose = false;
            this.ucscItemSubno.Name = "ucscItemSubno";
            this.ucscItemSubno.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ExItemSubNo;
            this.ucscItemSubno.ShowName = false;
            this.ucscItemSubno.Size = new System.Drawing.Size(187, 23);
            this.ucscItemSubno.TabIndex = 109;
            this.ucscItemSubno.Title = "自 编 码:";
            this.ucscItemSubno.TitleIsVisble = true;
            this.ucscItemSubno.Value = "";
            // 
            // ucscTransNo
            // 
            this.ucscTransNo.BackValue = null;
            this.ucscTransNo.CodeName = null;
            this.ucscTransNo.CtlWidth = 90;
            this.ucscTransNo.isButtonEnable = true;
            this.ucscTransNo.isEnable = true;
            this.ucscTransNo.Location = new System.Drawing.Point(178, 80);
            this.ucscTransNo.MuteChoose = false;
            this.ucscTransNo.Name = "ucscTransNo";
            this.ucscTransNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ExTransCode;
            this.ucscTransNo.ShowName = false;
            this.ucscTransNo.Size = new System.Drawing.Size(187, 23);
            this.ucscTransNo.TabIndex = 110;
            this.ucscTransNo.Title = "单据类型:";
            this.ucscTransNo.TitleIsVisble = true;
            this.ucscTransNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 10, 10, 32, 20, 33);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 22);
            this.ucdtStart.TabIndex = 111;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 14, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(11, 53);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(169, 22);
            this.ucdtEnd.TabIndex = 112;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmStmIOSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmStmIOSumary";
            this.Text = "商品销售流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCSearchCode ucscClsNo;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscSupcustNo;
        private UCSearchCode ucBranchNo;
        private UCSearchCode ucscItemSubno;
        private UCSearchCode ucscTransNo;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
    }
}
