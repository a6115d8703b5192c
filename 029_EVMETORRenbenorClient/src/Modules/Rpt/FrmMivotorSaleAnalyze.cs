/*
 * A report of transactions per salesperson. For each branch, salesperson and date it lists total
 * sales, customer count and average amount per sale. The form presets the start date from a system
 * parameter, with the end date set to today. It builds the query from the date range, the selected
 * salesperson and a branch picker that InitializeComponent disables and presets. Unlike the forms
 * that leave components null, InitializeComponent creates the components container here, so
 * Dispose releases it.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmMivotorSaleAnalyze : FrmRptQuery
    {
        private IContainer components = null;

        private UControls.UCDateTime ucdtStart;
        private UControls.UCSearchCode ucBranchNo;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCSearchCode ucsSaleMan;

        public FrmMivotorSaleAnalyze()
        {
            InitializeComponent();
        }

        #region 重写方法
        protected override void InitGridViewColumns()
        {
            // The list is cleared first so that rebuilding the columns does not duplicate them.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sale_man", "营业员编号", 120);
            dgvSearch.Add("sale_name", "营业员名称", 120);
            dgvSearch.Add("oper_date", "销售日期", 100);
            dgvSearch.Add("tol_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.批发价);
            dgvSearch.Add("count", "客单量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.原价);
            dgvSearch.Add("avg_amt", "平均每单金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.金额, PriceGrantType.批发价);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // With a parameter value of 30, the start picker is set to 30 days before today and
            // the end picker to today.
            int ranDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));//查询天数系统参数
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ranDays);
            this.ucdtEnd.DateValue = DateTime.Today;

        }
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The times are appended as literal text, so the range runs from 00:00:00 on the start
            // date to 23:59:59 on the end date. This covers both whole days, even though the
            // pickers show only dates.
            SheetQueryParamsEntity SqParams = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd") + " 00:00:00",
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd") + " 23:59:59",
                SaleMan = ucsSaleMan.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
            return SqParams;
        }
        #endregion
   
        #region 组件生成代码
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucsSaleMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucsSaleMan);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucsSaleMan, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 423);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(654, 66);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(194, 64);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchNo;
            this.ucBranchNo.Size = new System.Drawing.Size(187, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucsSaleMan
            // 
            this.ucsSaleMan.BackValue = null;
            this.ucsSaleMan.CtlWidth = 90;
            this.ucsSaleMan.isButtonEnable = true;
            this.ucsSaleMan.isEnable = true;
            this.ucsSaleMan.Location = new System.Drawing.Point(194, 36);
            this.ucsSaleMan.MuteChoose = false;
            this.ucsSaleMan.Name = "ucsSaleMan";
            this.ucsSaleMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SaleMan;
            this.ucsSaleMan.Size = new System.Drawing.Size(187, 23);
            this.ucsSaleMan.TabIndex = 109;
            this.ucsSaleMan.Title = "营 业 员:";
            this.ucsSaleMan.TitleIsVisble = true;
            this.ucsSaleMan.Value = "";
            // 
            // FrmMivotorSaleAnalyze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSaleAnalyze";
            this.Text = "营业员客单分析";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
