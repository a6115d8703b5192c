using System;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetListIO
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.ucSCBranchOut = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucSCBranchIn = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucSCBranchIn);
            this.pnlCondition.Controls.Add(this.ucSCBranchOut);
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSCBranchOut, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSCBranchIn, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(774, 40);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 135;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2015, 5, 12, 15, 9, 57, 777);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(28, 37);
            this.ucdtStart.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 46;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 135;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2015, 5, 12, 15, 10, 4, 789);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(28, 68);
            this.ucdtEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 47;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(502, 43);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 60;
            this.labelEx2.Text = "审核状态:";
            this.labelEx2.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(632, 42);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 58;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(248, 45);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 56;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(308, 40);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(180, 21);
            this.txtSheetNo.TabIndex = 55;
            this.txtSheetNo.TextType = 5;
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(700, 42);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 59;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(567, 41);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 57;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // ucSCBranchOut
            // 
            this.ucSCBranchOut.Ctl1Width = 60;
            this.ucSCBranchOut.Ctl2Width = 80;
            this.ucSCBranchOut.isButtonEnable = true;
            this.ucSCBranchOut.IsCancelTxtValueLeave = false;
            this.ucSCBranchOut.isEnable = true;
            this.ucSCBranchOut.IsValidate = false;
            this.ucSCBranchOut.Location = new System.Drawing.Point(246, 66);
            this.ucSCBranchOut.Name = "ucSCBranchOut";
            this.ucSCBranchOut.ObjName = "";
            this.ucSCBranchOut.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.仓库查找;
            this.ucSCBranchOut.Size = new System.Drawing.Size(252, 23);
            this.ucSCBranchOut.TabIndex = 61;
            this.ucSCBranchOut.Title = "调出仓库:";
            this.ucSCBranchOut.Value = "";
            // 
            // ucSCBranchIn
            // 
            this.ucSCBranchIn.Ctl1Width = 60;
            this.ucSCBranchIn.Ctl2Width = 80;
            this.ucSCBranchIn.isButtonEnable = true;
            this.ucSCBranchIn.IsCancelTxtValueLeave = false;
            this.ucSCBranchIn.isEnable = true;
            this.ucSCBranchIn.IsValidate = false;
            this.ucSCBranchIn.Location = new System.Drawing.Point(504, 66);
            this.ucSCBranchIn.Name = "ucSCBranchIn";
            this.ucSCBranchIn.ObjName = "";
            this.ucSCBranchIn.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.仓库查找;
            this.ucSCBranchIn.Size = new System.Drawing.Size(252, 23);
            this.ucSCBranchIn.TabIndex = 63;
            this.ucSCBranchIn.Title = "调入仓库:";
            this.ucSCBranchIn.Value = "";
            // 
            // FrmSheetListIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListIO";
            this.Text = "FrmSheetListIO";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private UCSearchCodeName ucSCBranchOut;
        private LabelEx labelEx2;
        private RadioButtonEx rdoUn;
        private LabelEx labelEx1;
        private TextBoxEx txtSheetNo;
        private RadioButtonEx rdoEn;
        private RadioButtonEx rdoAll;
        private UCSearchCodeName ucSCBranchIn;
    }
}
