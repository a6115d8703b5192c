using EVMETOR.Renbenor.Client.UControls;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmVipPointReduceQuery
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

        #region Windows
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ucdtEnd = new UCDateTime();
            ucdtStart = new UCDateTime();
            ucCardId = new UCTextView();
            this.ucBranchNo = new UCSearchCode();
            this.btnShow = new ButtonEx(this.components);
            this.txtValue = new TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucBranchNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(ucdtEnd);
            this.pnlCondition.Controls.Add(ucdtStart);
            this.pnlCondition.Controls.Add(ucCardId);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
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
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtEnd
            // 
            ucdtEnd.CtlWidth = 100;
            ucdtEnd.CustomFormat = "yyyy-MM-dd";
            ucdtEnd.DateValue = new System.DateTime(2011, 12, 4, 23, 59, 59, 0);
            ucdtEnd.EndDate = true;
            ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ucdtEnd.IsEnable = true;
            ucdtEnd.Location = new System.Drawing.Point(24, 56);
            ucdtEnd.Name = "ucdtEnd";
            ucdtEnd.Size = new System.Drawing.Size(200, 22);
            ucdtEnd.TabIndex = 96;
            ucdtEnd.Title = "结束日期:";
            // 
            // ucdtStart
            // 
            ucdtStart.CtlWidth = 100;
            ucdtStart.CustomFormat = "yyyy-MM-dd";
            ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            ucdtStart.EndDate = false;
            ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ucdtStart.IsEnable = true;
            ucdtStart.Location = new System.Drawing.Point(24, 30);
            ucdtStart.Name = "ucdtStart";
            ucdtStart.Size = new System.Drawing.Size(180, 21);
            ucdtStart.TabIndex = 95;
            ucdtStart.Title = "开始日期:";
            // 
            // ucCardId 
            // 
            ucCardId.ByteCount = 20000;
            ucCardId.CtlWidth = 133;
            ucCardId.isReadOnly = false;
            ucCardId.Location = new System.Drawing.Point(210, 30);
            ucCardId.Name = "ucCardId";
            ucCardId.PasswordChar = '\0';
            ucCardId.Size = new System.Drawing.Size(206, 22);
            ucCardId.TabIndex = 97;
            ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            ucCardId.Title = @"卡   ID:";
            ucCardId.txtEnabled = true;
            ucCardId.Value = "";

            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.Controls.Add(this.btnShow);
            this.ucBranchNo.Controls.Add(this.txtValue);
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(210, 55);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 101;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            
            // 
            // FrmVipPointReduceQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipPointReduceQuery";
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucBranchNo.ResumeLayout(false);
            this.ucBranchNo.PerformLayout();
            this.ResumeLayout(false);
        }
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UCTextView ucCardId;
        private UCSearchCode ucBranchNo;
        private ButtonEx btnShow;
        private TextBoxEx txtValue;
        #endregion
    }
}
