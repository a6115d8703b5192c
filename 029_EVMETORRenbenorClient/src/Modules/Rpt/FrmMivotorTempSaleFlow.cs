/*
 * Report query form that lists sale flow records per branch with customer details, built on the
 * base report form's overridable hooks. Column setup defines the grid, control setup fills the
 * default date range and branch code, and the condition builder turns those three inputs into the
 * parameter object for the query.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorTempSaleFlow : FrmRptQuery
    {
        public FrmMivotorTempSaleFlow()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Existing columns are cleared first so that running this setup again does not add
            // duplicate columns.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "单号", 150);
            this.dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.Amt);
            this.dgvSearch.Add("cust_name", "客户名称", 100);
            this.dgvSearch.Add("cust_man", "联系人", 100);
            this.dgvSearch.Add("oper_id", "操作员", 100);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            this.dgvSearch.Add("cust_tel", "客户电话", 100);
            this.dgvSearch.Add("cust_addr", "客户地址", 100);
            this.dgvSearch.Add("cust_other1", "客户备注", 100);

            this.SetDataGridViewColumns(this.dgvSearch, Name, 1);
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        protected override void InitControls()
        {
            btnExtQuery.Visible = true;
            // The look-back length in days comes from a system parameter, with "30" as the
            // fallback; with 30 on D, start is D minus 30 at midnight.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = System.DateTime.Today;

            ucBranchNo.Value = Global.GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are turned into text with DateTime.ToString(), so the text format follows
            // the current culture.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                BranchNo = this.ucBranchNo.Value.Trim(),
            };
        }
    }
}
