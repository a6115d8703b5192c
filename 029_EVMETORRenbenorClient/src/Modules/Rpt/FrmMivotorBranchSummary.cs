/*
 * A report query form for the branch sales summary, built on FrmRptQuery by overriding three
 * hooks. InitGridViewColumns defines the result grid: branch, date, then quantity and amount pairs
 * for sales, returns, gifts and subtotals, plus an amount without tax. InitControls sets the
 * default date range. GetSqlWhereCondtions packs the date range and the code filters from the
 * condition panel into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public class FrmMivotorBranchSummary : FrmRptQuery
    {
        public FrmMivotorBranchSummary()
        {
            InitializeComponent();
        }

        #region 重写

        /// <summary>
        /// 作成查询结果列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear(); // 一定要首先执行
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("oper_date", "销售日期", 100);
            // Each quantity column pairs GlobalFormatType.FormatTypeQuantity with
            // PriceGrantType.Quantity, and each money column pairs FormatTypeAmt with RetailAmt.
            // Keep that pairing when adding columns.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeQuantity, PriceGrantType.Quantity);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeAmt, PriceGrantType.RetailAmt);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeQuantity, PriceGrantType.Quantity);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeAmt, PriceGrantType.RetailAmt);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeQuantity, PriceGrantType.Quantity);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeAmt, PriceGrantType.RetailAmt);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeQuantity, PriceGrantType.Quantity);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeAmt, PriceGrantType.RetailAmt);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.Center, true, GlobalFormatType.FormatTypeAmt, PriceGrantType.RetailAmt);

            // This runs after every column has been added, so it receives the complete list built
            // above.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询条件控件
        /// </summary>
        protected override void InitControls()
        {
            // The default look-back comes from the "Report_Query_day" system parameter, with "30"
            // as the fallback text. For example, a value of 30 sets the start date to today minus
            // 30 days and the end date to today.
            int rpt_qry_day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")); // 报表查询默认天数
            // These assignments replace the fixed dates that InitializeComponent gives both
            // pickers.
            ucdtStart.DateValue = DateTime.Today.AddDays(-rpt_qry_day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获取过滤条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are passed through DateTime.ToString(), so their text follows the current
            // culture. Each code filter is trimmed, which relies on Value never being null; the
            // designer starts each one as "".
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                
            };
        }

        #endregion

        #region 设计器生成代码

        /// <summary>
        /// This container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not during
            // finalization.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorBranchSummary));
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscitemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 109);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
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
            // ucscClsNo
            // 
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(391, 37);
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ClassSearch;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 91;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.Value = "";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(194, 38);
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.GoodsSearch;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(391, 64);
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BrandSearch;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.CtlWidth = 80;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(578, 37);
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SupplySearch;
            this.ucscSupcustNo.Size = new System.Drawing.Size(178, 23);
            this.ucscSupcustNo.TabIndex = 99;
            this.ucscSupcustNo.Title = "主供应商:";
            this.ucscSupcustNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.CtlWidth = 90;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(194, 64);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ShopSearch;
            this.ucBranchNo.Size = new System.Drawing.Size(187, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "000";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 12, 14, 51, 9, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 63);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorBranchSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorBranchSummary";
            this.Text = "分店销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscitemNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscPPNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscSupcustNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;

        #endregion
    }
}
