using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorBrandSaleSummary : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorBrandSaleSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("branch_no", "分店编码", 120);
            this.dgvSearch.Add("branch_name", "分店名称", 120);
            this.dgvSearch.Add("item_brand", "品牌编码", 120);
            this.dgvSearch.Add("BrandCodeName", "品牌名称", 120);
            // Quantity columns are tied to the Qnty grant and amount columns to the Cost grant, so
            // their display follows that price-permission type.
            this.dgvSearch.Add("SaleQty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Qnty);
            this.dgvSearch.Add("SaleAmt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Cost);
            this.dgvSearch.Add("ret_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Qnty);
            this.dgvSearch.Add("ret_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Cost);
            this.dgvSearch.Add("giv_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Qnty);
            this.dgvSearch.Add("giv_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Cost);
            this.dgvSearch.Add("sum_qty", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Qnty);
            this.dgvSearch.Add("sum_amt", "金额小计", 100, AlignmentMethod.Right, true, GlobalFormatType.Normal, PriceGrantType.Cost);
            // Applies the column list just built, so it must stay after every Add; Clear above
            // keeps repeated calls from duplicating columns.
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back length comes from system parameter Report_Query_day under "000",
            // falling back to "30"; e.g. 30 on today 2024-05-31 gives a start of 2024-05-01.
            int QUERY_LIMIT_DAY = SIString.TryInt( BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-QUERY_LIMIT_DAY);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates go out as yyyy-MM-dd text, dropping the time part, so the end date counts as a
            // whole day only if the query side treats it that way.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
                BrandNo = ucsBrand.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim(),
                OperID = EVMETOR.Renbenor.Common.Global.GOper.OperId
            };
        }
    }
}
