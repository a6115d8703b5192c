/*
 * Builds a purchase summary report by item, as an override of the report-query form base.
 * InitGridViewColumns lays out the result grid dgvSearch, adding the colour and size columns only
 * when a system parameter enables them. InitControls fills the default filters: the current day
 * and the operator's branch. GetSqlWhereCondtions reads those same designer controls back into a
 * SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmPurItemSummary : Client.FormBase.FrmRptQuery
    {
        public FrmPurItemSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeat call rebuilds the column list instead of adding a
            // second copy after the first.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            // Each quantity or amount column is right-aligned and given a display format and a
            // PriceGrantType, which is passed to the grid along with the column.
            dgvSearch.Add("real_qty", "进货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyNoDigit, PriceGrantType.OwnerLimit);
            dgvSearch.Add("sub_amt", "进货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoneyFormat, PriceGrantType.DiffBuy);
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyNoDigit, PriceGrantType.OwnerLimit);
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoneyFormat, PriceGrantType.DiffBuy);
            dgvSearch.Add("give_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyNoDigit, PriceGrantType.OwnerLimit);
            dgvSearch.Add("Actual_qty", "实采数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QtyNoDigit, PriceGrantType.PurIn);
            dgvSearch.Add("Actual_amt", "实采金额", 100, AlignmentMethod.Right, true, GlobalFormatType.PurMoneyFormat, PriceGrantType.OwnerLimit);
            dgvSearch.Add("sale_amt", "销价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.PurMoneyFormat, PriceGrantType.PurIn);
            dgvSearch.Add("plus_amt", "进销差价", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoneyFormat, PriceGrantType.DiffBuy);
            dgvSearch.Add("tax", "税率", 100);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoneyFormat, PriceGrantType.DiffBuy);
            dgvSearch.Add("main_supcust", "供应商编码", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);

            string sys_manage_color = GCommonBll.GetSysParm("000", "sys_manage_color", "0");
            // Only the exact string "1" adds the two extra columns; any other value leaves them
            // out.
            if (sys_manage_color == "1")
            {
                dgvSearch.Add("pro_code1", "花色", 60);
                dgvSearch.Add("pro_code2", "尺码", 60);
            }
            // Called after every column, including the optional ones, has been added, so it
            // receives the final column list for this form's name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            btnExtQuery.Visible = false;
            ucdtStart.DateValue = System.DateTime.Today.Date;
            // Formats today's date as text, appends " 23:59:59" and parses it back. With the start
            // at midnight, the default range covers the whole current day.
            ucdtEnd.DateValue = Convert.ToDateTime(
                DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
            // The branch control is disabled in the designer, so this operator branch stays as the
            // filter value.
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent with seconds even though the pickers show only minutes, so the
            // 23:59:59 end is kept. Code filters are trimmed, and an empty filter is sent as an
            // empty string.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                ItemNo = this.ucscitemNo.Value.Trim(),
                OperID = GOper.OperId,
                ItemClsNo = this.ucscClsNo.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                SupcustNo = this.ucscSupcustNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim()
            };
        }
    }
}
