/*
 * Backs the customer sales detail report by overriding three hooks of the report-query base form.
 * InitGridViewColumns defines the result grid, InitControls sets the default date range and
 * document type, and GetSqlWhereCondtions reads every filter control into a
 * SheetQueryParamsEntity. The document-type combo's item order and texts from the designer must
 * match the index and text checks made here.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 客户销售明细
    /// </summary>
    public partial class FrmWsmCusItemDetail : FrmRptQuery
    {
        public FrmWsmCusItemDetail()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column a second time.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("sheet_no", "单据号", 150);
            dgvSearch.Add("approve_flag", "审核状态", 80);
            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("pay_name", "付款名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_subno", "自定义码", 80);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("item_name", "商品名称", 100);
            // Quantity columns use PriceGrantType.None, while the price and amount columns below
            // carry other PriceGrantType values.
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Thousand, PriceGrantType.None);
            dgvSearch.Add("large_qty", "箱数", 100, AlignmentMethod.Right, true, GlobalFormatType.Thousand, PriceGrantType.None);
            dgvSearch.Add("valid_price", "价格", 100, AlignmentMethod.Right, true, GlobalFormatType.PriceFormat, PriceGrantType.预防);
            dgvSearch.Add("sum_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.预防);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Thousand, PriceGrantType.None);
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.None);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.Right, true, GlobalFormatType.PriceFormat, PriceGrantType.不允许);
            dgvSearch.Add("sale_amt", "零售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MoneyFormat, PriceGrantType.不允许);
            dgvSearch.Add("work_date", "销售日期", 100);
            dgvSearch.Add("item_brand", "品牌编号", 100);
            dgvSearch.Add("brandname", "品牌名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("memo", "备注", 200);
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Reads the per-branch system parameter "Report_Query_day", falling back to "30" when
            // it is unset; for example, 30 makes the default range run from 30 days before today
            // to today.
            int iWday = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(-iWday);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部" in the designer's item list, so the query starts unfiltered by
            // document type.
            this.cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // ToString formats the dates with the current culture, so whatever reads BeginDate and
            // EndDate must accept that format.
            entity.BeginDate = this.ucdtStart.DateValue.ToString();
            entity.EndDate = this.ucdtEnd.DateValue.ToString();
            // Trim needs each control's Value to be non-null; the designer initialises them to an
            // empty string.
            entity.BranchNo = ucscbranch.Value.Trim();
            entity.CustomerNo = ucscSupcustNo.Value.Trim();
            // Any text other than "全部" or "销售" falls to the else branch and becomes "RI", so a new
            // combo item would silently query as RI.
            if (cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                entity.TransNo = "SO";
            }
            else
            {
                entity.TransNo = "RI";
            }
            entity.CustomerArea = ucscCustomerArea.Value.Trim();
            entity.ItemNo = ucscitemNo.Value.Trim();
            entity.ItemClsNo = ucscclsNo.Value.Trim();
            return entity;
        }
    }
}
