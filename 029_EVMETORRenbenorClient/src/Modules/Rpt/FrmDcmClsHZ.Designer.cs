using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmDcmClsHZ
    {
        private System.ComponentModel.IContainer components;
        private UCSearchCode ucDBranchNO;
        private UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCSearchCode ucClsNO;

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
            this.ucDBranchNO = new UCSearchCode();
            this.ucBranchNO = new UCSearchCode();
            this.ucdtEnd = new UCDateTime();
            this.ucdtStart = new UCDateTime();
            this.ucClsNO = new UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(535, 65);
            this.btnSearch.Size = new System.Drawing.Size(71, 23);
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(236, 65);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = SearchCodeFlag.Branch;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 132;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(236, 35);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 131;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(2012, 12, 31, 14, 50, 50, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(23, 65);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 130;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(24, 38);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 129;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucClsNO
            // 
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(469, 35);
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(197, 23);
            this.ucClsNO.TabIndex = 133;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.Value = "";
            // 
            // FrmDcmClsHZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmClsHZ";
            this.Text = "直调类别汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
