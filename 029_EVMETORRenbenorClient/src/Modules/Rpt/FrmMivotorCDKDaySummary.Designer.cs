using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorCDKDaySummary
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucPayWay = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucPayWay);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 126);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucPayWay, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 406);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(484, 78);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 45);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(169, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(411, 45);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Company;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 16, 14, 51, 5, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(16, 79);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(204, 45);
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CasherClerk;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.Value = "";
            // 
            // ucPayWay
            // 
            this.ucPayWay.CtlWidth = 80;
            this.ucPayWay.isButtonEnable = true;
            this.ucPayWay.isEnable = true;
            this.ucPayWay.Location = new System.Drawing.Point(204, 78);
            this.ucPayWay.Name = "ucPayWay";
            this.ucPayWay.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.PayWay;
            this.ucPayWay.Size = new System.Drawing.Size(178, 23);
            this.ucPayWay.TabIndex = 110;
            this.ucPayWay.Title = "付款方式:";
            this.ucPayWay.Value = "";
            // 
            // FrmMivotorCDKDaySummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorCDKDaySummary";
            this.Text = "长短款日汇总报表";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucPayWay;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscOperId;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
    }
}
