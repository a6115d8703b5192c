/*
 * Gross-profit report form that lists sales, cost, profit and profit rate per branch and item
 * class, split into total, POS and wholesale figures. It builds on FrmRptQuery and overrides three
 * of its members: InitGridViewColumns defines the result grid, InitControls sets the default date
 * range, and GetSqlWhereCondtions packs the filter controls into a SheetQueryParamsEntity. The
 * designer code adds the filter controls to the inherited condition panel.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using System.Drawing;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmMivotorGrossProfitBigCls : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucsCls;
        private CheckBoxEx chkNonZero;



        public FrmMivotorGrossProfitBigCls()
        {
            InitializeComponent();
        }

        #region 重写相应的方法

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // The boolean is true for every amount column and false only for the four rate
            // columns, which are also the only ones formatted as Int.
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.So);
            dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            // Unlike the other amount columns, gross profit uses MoneyNoUnit.
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyNoUnit, PriceGrantType.Cost);
            dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Int, PriceGrantType.Cost);
            dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.So);
            dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Int, PriceGrantType.Cost);
            dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.So);
            dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Right, false, GlobalFormatType.Int, PriceGrantType.Cost);
            // The column setup is keyed by this form's Name, which the designer sets to
            // "FrmMivotorGrossProfitBigCls".
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day under "000", with
            // "30" as the fallback; with 30, the start date is 30 days before today.
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as yyyy-MM-dd, so the 23:59:59 time in the end picker's designer
            // default is dropped. The branch control starts at "000" with input disabled. TransNo
            // carries the checkbox flag, "1" when checked, meaning item records with zero sales
            // quantity are left out.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                ItemClsNo = ucsCls.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = Global.GOper.OperId,
                TransNo = chkNonZero.Checked ? "1" : "0"
            };
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container exists only when InitializeComponent has run, hence the
            // null check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.ucsCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.chkNonZero = new CheckBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.chkNonZero);
            this.pnlCondition.Controls.Add(this.ucsCls);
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
            this.pnlCondition.Controls.SetChildIndex(this.ucsCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkNonZero, 0);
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
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(194, 64);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)((EVMETOR.Renbenor.Model.SearchCodeFlag.Branch)));
            this.ucBranchNo.ShowName = false;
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
            // ucsCls
            // 
            this.ucsCls.BackValue = null;
            this.ucsCls.CodeName = null;
            this.ucsCls.CtlWidth = 89;
            this.ucsCls.isButtonEnable = true;
            this.ucsCls.isEnable = true;
            this.ucsCls.Location = new System.Drawing.Point(195, 37);
            this.ucsCls.MuteChoose = false;
            this.ucsCls.Name = "ucsCls";
            this.ucsCls.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)((EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls)));
            this.ucsCls.ShowName = false;
            this.ucsCls.Size = new System.Drawing.Size(185, 23);
            this.ucsCls.TabIndex = 109;
            this.ucsCls.Title = "类    别:";
            this.ucsCls.TitleIsVisble = true;
            this.ucsCls.Value = "";
            // 
            // chkNonZero
            // 
            this.chkNonZero.AutoSize = true;
            this.chkNonZero.BackColor = System.Drawing.Color.Transparent;
            this.chkNonZero.Location = new System.Drawing.Point(408, 68);
            this.chkNonZero.Name = "chkNonZero";
            this.chkNonZero.Size = new System.Drawing.Size(192, 16);
            this.chkNonZero.TabIndex = 110;
            this.chkNonZero.Text = "不统计销售数量为零的商品记录";
            this.chkNonZero.UseVisualStyleBackColor = false;
            // 
            // FrmMivotorGrossProfitBigCls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorGrossProfitBigCls";
            this.Text = "大类毛利";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
