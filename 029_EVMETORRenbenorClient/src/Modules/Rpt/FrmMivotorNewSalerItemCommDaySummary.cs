/*
 * Builds the salesperson item commission daily summary report on top of FrmRptQuery.
 * InitGridViewColumns defines the result grid, adding a reference profit column only under a
 * system setting, InitControls sets the default date range, and GetSqlWhereCondtions packs the
 * filters into a SheetQueryParamsEntity. Salesperson, brand, category and item filters come from
 * the search controls, while branch and operator come from global session values.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorNewSalerItemCommDaySummary : FrmRptQuery
    {
        public FrmMivotorNewSalerItemCommDaySummary()
        {
            this.InitializeComponent();
            this.Text = "营业员商品提成日汇总";
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that running this again does not duplicate
            // columns.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("oper_date", "日期", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.日期, PriceGrantType.None);
            this.dgvSearch.Add("item_no", "货号", 100);
            this.dgvSearch.Add("item_name", "品名", 100);
            this.dgvSearch.Add("sale_id", "营业员编号", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 100);
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.DownRight, true, GlobalFormatType.数量格式_0, PriceGrantType.ItemQTY);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.DownRight, true, GlobalFormatType.金额格式, PriceGrantType.ItemQTY);
            this.dgvSearch.Add("deduct_amt", "提成金额", 100, AlignmentMethod.DownRight, true, GlobalFormatType.金额格式, PriceGrantType.ItemQTY);
            this.dgvSearch.Add("deduct_rate", "提成比率", 100, AlignmentMethod.DownRight, false, GlobalFormatType.比率格式__, PriceGrantType.ItemQTY);
            // The profit column is added only when system parameter saleman_deduct_profit is
            // exactly "1"; the default "0" or any other value leaves it out.
            if (GCommonBll.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
            {
                this.dgvSearch.Add("profit_amt", "参考毛利", 100, AlignmentMethod.DownRight, true, GlobalFormatType.金额格式, PriceGrantType.ItemQTY);
            }
            // Called after every column is added, so the optional profit column is part of what
            // the base receives along with the form name.
            base.SetDataGridViewColumns(this.dgvSearch, base.Name, 1);
        }

        protected override void InitControls()
        {
            // Uses Report_Query_day, a different key from the sheet list's Query_Day, also
            // defaulting to 30; with 30 the range runs from today minus 30 days through today.
            int num = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays((double)-num);
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetQueryParamsEntity = new SheetQueryParamsEntity();
            // Both dates are cut to yyyy-MM-dd, so any time part of the picker values is dropped.
            sheetQueryParamsEntity.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd");
            sheetQueryParamsEntity.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd");
            sheetQueryParamsEntity.SaleMan = this.ucscSaleMan.Value.Trim();
            // Branch and operator come from GVar and GOper, not from any control, so the user
            // cannot change them on this form; empty search boxes give empty strings after Trim.
            sheetQueryParamsEntity.BranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
            sheetQueryParamsEntity.OperIDEqual = EVMETOR.Renbenor.Common.Global.GOper.OperId;
            sheetQueryParamsEntity.BrandNo = this.ucscBrand.Value.Trim();
            sheetQueryParamsEntity.ItemClsNo = this.ucscCls.Value.Trim();
            sheetQueryParamsEntity.ItemNo = this.ucscItem.Value.Trim();
            return sheetQueryParamsEntity;
        }
    }
}
