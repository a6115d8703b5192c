using System;
using Global = EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// Receivables of customers not yet settled, by flow row, for the current branch.
    /// </summary>
    public class FrmFimCusPayableDetail : Client.FormBase.FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UControls.UCSearchCode ucscCustomerArea;
        private UControls.UCSearchCode ucscSupcustNo;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;

        public FrmFimCusPayableDetail()
        {
            InitializeComponent();
            // Replaces the designer title, so this is the caption users see.
            this.Text = "应收帐款(明细)";
        }

        #region 调用基础方法
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("ralvibex_date", "结算日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("voucher_no", "单号", 100);
            dgvSearch.Add("oper_date", "操作日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("should_amt", "应收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("already_amt", "已收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("remain_amt", "未收金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("pay_date", "最近收款日期", 120, EVMETOR.ExControls.AlignmentMethod.Center, false, EVMETOR.ExControls.GlobalFormatType.Date, EVMETOR.ExControls.PriceGrantType.None);
            dgvSearch.Add("sale_id", "业务员编号", 100);
            dgvSearch.Add("sale_name", "业务员姓名", 100);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Default look-back in days comes from a system parameter, falling back to 30; with 30
            // and today the 31st, the start date is the 1st.
            int searchDay = Util.SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-searchDay);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// The end time is pinned to 23:59:59.997 so payments made at any time on the end day are
        /// included, whatever time the picker holds.
        /// </summary>
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            return new Model.SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                CustomerNo = ucscSupcustNo.Value.Trim(),
                CustomerArea = ucscCustomerArea.Value.Trim(),
                BranchNo = Global.GVar.BranchNo,
            };
        }
        #endregion

        #region 窗体设计部分
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucscCustomerArea = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscCustomerArea);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 84);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustomerArea, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // pnlContent
            // 
            // 
            // dgvSearch
            // 
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(729, 41);
            this.btnSearch.Size = new System.Drawing.Size(64, 23);
            // 
            // ucscCustomerArea
            // 
            this.ucscCustomerArea.CtlWidth = 80;
            this.ucscCustomerArea.isButtonEnable = true;
            this.ucscCustomerArea.isEnable = true;
            this.ucscCustomerArea.Location = new System.Drawing.Point(544, 41);
            this.ucscCustomerArea.Name = "ucscCustomerArea";
            this.ucscCustomerArea.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Cust_CustomerArea;
            this.ucscCustomerArea.Size = new System.Drawing.Size(177, 23);
            this.ucscCustomerArea.TabIndex = 90;
            this.ucscCustomerArea.Title = "客户区域:";
            this.ucscCustomerArea.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(359, 40);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CompanyOrCustomer;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 89;
            this.ucscSupcustNo.Title = "客    户:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 42);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 11, 28, 23, 59, 42, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(190, 41);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(173, 22);
            this.ucdtEnd.TabIndex = 94;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // FrmFimCusPayableDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmFimCusPayableDetail";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
