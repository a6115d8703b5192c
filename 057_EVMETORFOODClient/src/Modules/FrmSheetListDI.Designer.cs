using System;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 直调入库单明细表
    /// </summary>
    public partial class FrmSheetListDI : FormBase.FrmSheetList
    {
        #region 组件设计

        private System.ComponentModel.IContainer components;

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
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.ucscOperNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(662, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(662, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscBranch);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Size = new System.Drawing.Size(664, 115);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(579, 41);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(567, 1);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(458, 1);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(670, 441);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(379, 73);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 111;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(489, 71);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 113;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(440, 71);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 112;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(549, 71);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 114;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CtlWidth = 85;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(179, 65);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.OperID;
            this.ucscOperNo.Size = new System.Drawing.Size(190, 23);
            this.ucscOperNo.TabIndex = 110;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(240, 40);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(121, 21);
            this.txtSheetNo.TabIndex = 109;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(182, 44);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 108;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CtlWidth = 85;
            this.ucscBranch.isButtonEnable = true;
            this.ucscBranch.isEnable = true;
            this.ucscBranch.Location = new System.Drawing.Point(372, 40);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = (EVMETOR.FOOD.Common.SearchCodeFlag)((EVMETOR.FOOD.Common.SearchCodeFlag.Branch | EVMETOR.FOOD.Common.SearchCodeFlag.OwnDbranch));
            this.ucscBranch.Size = new System.Drawing.Size(190, 23);
            this.ucscBranch.TabIndex = 107;
            this.ucscBranch.Title = "调出分店:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 89;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(7, 40);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 105;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 89;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 7, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(7, 66);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 106;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmSheetListDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 441);
            this.Name = "FrmSheetListDI";
            this.Text = "直调入库单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVMETOR.Win.Controls.LabelEx lbApprove;
        private RadioButtonEx rdoUn;
        private RadioButtonEx rdoAll;
        private RadioButtonEx rdoEn;
        private UCSearchCode ucscOperNo;
        private TextBoxEx txtSheetNo;
        private LabelEx labelEx1;
        private UCSearchCode ucscBranch;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;

        #endregion

        #endregion
    }
    
}
