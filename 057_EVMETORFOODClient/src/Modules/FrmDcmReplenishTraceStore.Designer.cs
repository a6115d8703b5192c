namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmDcmReplenishTraceStore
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucBrandNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucItemNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 125);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 407);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(568, 95);
            this.btnSearch.Size = new System.Drawing.Size(70, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucBrandNO
            // 
            this.ucBrandNO.BackValue = null;
            this.ucBrandNO.CtlWidth = 100;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.Location = new System.Drawing.Point(438, 66);
            this.ucBrandNO.MuteChoose = false;
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Brand;
            this.ucBrandNO.Size = new System.Drawing.Size(200, 23);
            this.ucBrandNO.TabIndex = 132;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.TitleIsVisble = true;
            this.ucBrandNO.Value = "";
            // 
            // ucClsNO
            // 
            this.ucClsNO.BackValue = null;
            this.ucClsNO.CtlWidth = 100;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.Location = new System.Drawing.Point(212, 66);
            this.ucClsNO.MuteChoose = false;
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucClsNO.Size = new System.Drawing.Size(200, 23);
            this.ucClsNO.TabIndex = 131;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.TitleIsVisble = true;
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(438, 36);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Item;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 130;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(212, 39);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ReplenishBranch;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 129;
            this.ucDBranchNO.Title = "要货分店:";
            this.ucDBranchNO.TitleIsVisble = true;
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(22, 95);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Replenish;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 128;
            this.ucBranchNO.Title = "发货分店:";
            this.ucBranchNO.TitleIsVisble = true;
            this.ucBranchNO.Value = "";
            this.ucBranchNO.Visible = false;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 29, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(21, 66);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 127;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(22, 39);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 126;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmReplenishTraceStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmReplenishTraceStore";
            this.Text = "要货及库存";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCSearchCode ucBrandNO;
        private UControls.UCSearchCode ucClsNO;
        private UControls.UCSearchCode ucItemNO;
        private UControls.UCSearchCode ucDBranchNO;
        private UControls.UCSearchCode ucBranchNO;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
    }
}
