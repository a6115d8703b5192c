/*
 * Defines the item-by-branch sales summary report form. It sets up the result grid columns,
 * presets the date range and copies the filter controls into a SheetQueryParamsEntity. The three
 * methods override members of FrmRptQuery, and each works only on this form's own fields. The
 * filter controls are created in the designer part.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorItemBranchSummary : FrmRptQuery
    {
        public FrmMivotorItemBranchSummary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing the column list first stops a repeated call from adding every column twice.
            // Each Add passes the field name, header and width. The flag after the alignment is
            // true for the quantity and money columns and false for the two price columns, while
            // the plain text columns omit it.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subname", "简称", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("oper_date", "销售日期", 100);
            dgvSearch.Add("old_price", "原价", 100, AlignmentMethod.Right, false, GlobalFormatType.PRICE, PriceGrantType.BaseBySales);
            dgvSearch.Add("sale_price", "平均售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PRICE, PriceGrantType.BaseBySales);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QNTY_D3);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.BaseBySales);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QNTY_D3);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.BaseBySales);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QNTY_D3);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.BaseBySales);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.Right, true, GlobalFormatType.QNTY_D3);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.BaseBySales);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            // This runs after every Add, so the base form receives the complete column list along
            // with this form's Name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from the Report_Query_day system parameter, with the text
            // "30" as the fallback, converted through SIString.TryInt.
            Int32 defaultCount = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The start is today minus that many days. With 30, a run on the 31st of a month
            // starts on the 1st of that month.
            ucdtStart.DateValue = DateTime.Today.AddDays(-defaultCount);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are sent as DateTime.ToString() text in the current culture's default format,
            // not in the controls' yyyy-MM-dd display format. Codes are trimmed, and Trim throws
            // if a Value is null, so the designer starts each Value at an empty string. The branch
            // box is disabled in the designer and preset to 000.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo = ucscSupcustNo.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
            return entity;
        }

    }
}
