/*
 * Salesperson commission detail report form built on the base report query form. InitControls sets
 * the default date range and selects the first transaction type. InitGridViewColumns defines the
 * result grid's columns. GetSqlWhereCondtions turns the filter controls into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 业务员销售提成明细
    /// </summary>
    public partial class FrmWsmOperCommDetail : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        public FrmWsmOperCommDetail()
        {
            InitializeComponent();
            this.Text = "业务员销售提成明细";
        }

        protected override void InitControls()
        {

            // The lookback comes from system parameter "Report_Query_day" in group "000",
            // defaulting to "30"; with 30, the start date is today minus 30 days.
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));  //查询天数
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is the "全部" (all) item, so by default every transaction type is queried.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            // Existing columns are cleared first so that repeated calls do not duplicate them.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man", "业务员编码", 80);
            dgvSearch.Add("oper_name", "业务员姓名", 100);

            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("voucher_no", "原单号", 100);
            dgvSearch.Add("trans_no", "交易代码", 100);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "品名", 100);
            dgvSearch.Add("item_size", "规格", 100);

            // Numeric columns are right-aligned with a format type; the money and price columns
            // carry PriceGrantType.Purchase, while quantity carries None.
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleAmount, PriceGrantType.None);
            dgvSearch.Add("sum_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Purchase);
            dgvSearch.Add("price", "售价", 100, AlignmentMethod.Right, true, GlobalFormatType.BasicPrice, PriceGrantType.Purchase);
            dgvSearch.Add("sale_price", "原售价", 100, AlignmentMethod.Right, true, GlobalFormatType.BasicPrice, PriceGrantType.Purchase);

            dgvSearch.Add("oper_date", "日期", 120, AlignmentMethod.Left, false, GlobalFormatType.Date, PriceGrantType.None);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // These two commission columns use a different Add overload, with an empty format
            // string and both flags false.
            dgvSearch.Add("dpfm_je", "单品提成额", false, 100, AlignmentMethod.Right, false, "");
            dgvSearch.Add("dpfm_bl", "单品提成率", false, 100, AlignmentMethod.Right, false, "");
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Purchase);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqpe = new SheetQueryParamsEntity();

            // DateTime.ToString() uses the current culture's date format.
            sqpe.BeginDate = ucdtStart.DateValue.ToString();
            sqpe.EndDate = ucdtEnd.DateValue.ToString();
            sqpe.OperID = ucscOperId.Value.ToString();
            // The branch comes from the global GVar.BranchNo, not from a control on this form.
            sqpe.BranchNo = GVar.BranchNo;

            // Matching is on the exact item text. "全部" maps to the "%" wildcard and "销售" to "SO".
            // Any other text, including "退货", falls through to "RI", so renaming an item in the
            // designer changes which branch it takes.
            if (cbbTransNo.Text.Trim() == "全部")
            {
                sqpe.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                sqpe.TransNo = "SO";
            }
            else
            {//退货
                sqpe.TransNo = "RI";
            }

            return sqpe;
        }
    }
}
