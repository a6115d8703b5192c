using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmVipTendCardRechargeRecord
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

        #region 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            this.ucCardId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucSaleMan = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucSaleMan);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 81);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSaleMan, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 451);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(389, 51);
            // 
            // ucCardId
            // 
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 134;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(183, 26);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(208, 22);
            this.ucCardId.TabIndex = 101;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡    ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(10, 52);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 100;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(10, 26);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 99;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucSaleMan
            // 
            this.ucSaleMan.BackValue = null;
            this.ucSaleMan.CtlWidth = 100;
            this.ucSaleMan.isButtonEnable = true;
            this.ucSaleMan.isEnable = true;
            this.ucSaleMan.Location = new System.Drawing.Point(183, 51);
            this.ucSaleMan.MuteChoose = false;
            this.ucSaleMan.Name = "ucSaleMan";
            this.ucSaleMan.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.STAFF;
            this.ucSaleMan.Size = new System.Drawing.Size(200, 23);
            this.ucSaleMan.TabIndex = 102;
            this.ucSaleMan.Title = "营 业 员:";
            this.ucSaleMan.TitleIsVisble = true;
            this.ucSaleMan.Value = "";
            // 
            // FrmVipTendCardRechargeRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipTendCardRechargeRecord";
            this.Text = "充值卡项目充值记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCTextView ucCardId;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UControls.UCSearchCode ucSaleMan;

    }
}
