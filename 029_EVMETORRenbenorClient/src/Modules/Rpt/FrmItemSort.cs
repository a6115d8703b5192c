/*
 * Collects the filters for an item sales ranking report on top of FrmRptQuery. InitControls
 * presets the date range. InitGridViewColumns defines the result columns, their formats and their
 * price grant types. GetSqlWhereCondtions packs the dates, branch, brand, class and operator into
 * a SheetQueryParamsEntity, and puts the new-item cutoff date in VipNo and the ranking count in
 * VipType.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 商品排行
    /// </summary>
    public partial class FrmItemSort : FrmRptQuery
    {
        public FrmItemSort()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length comes from system parameter "Report_Query_day" under "000",
            // with "30" passed as the default, so a value of 30 makes the range run from 30 days
            // before today to today.
            int days = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first makes each call rebuild the column list from scratch.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_subno", "自编码", 100);
            dgvSearch.Add("item_name", "商品名称", 120);
            dgvSearch.Add("main_supcust", "供应商", 80);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("stock_qty", "库存量", 80, AlignmentMethod.MiddleCenter, true, GlobalFormatType.QUANTITY, PriceGrantType.None);
            // Money columns are tagged STALL_PRICE or IN_PRICE, and other columns None; these
            // grant types are passed on to the grid with the formats.
            dgvSearch.Add("avg_sale_amt", "平均售价", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.AMOUNT, PriceGrantType.STALL_PRICE);
            dgvSearch.Add("sale_qty", "销售数量", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.QUANTITY, PriceGrantType.None);
            dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Money2, PriceGrantType.STALL_PRICE);
            dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.MiddleRight, true, GlobalFormatType.Money2, PriceGrantType.IN_PRICE);
            dgvSearch.Add("profitamtRate", "毛利率(%)", 100, AlignmentMethod.MiddleRight, false, GlobalFormatType.Money3, PriceGrantType.IN_PRICE);
            dgvSearch.Add("dept_no", "大类", 80);
            dgvSearch.Add("dept_name", "大类名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            base.SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            // Only the date part is sent, as yyyy-MM-dd text, so the time of day set on the
            // pickers is dropped.
            entity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd");
            entity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd");
            entity.BranchNo = GVar.BranchNo;
            entity.BrandNo = ucSearchBrand.Value.Trim();
            entity.ItemClsNo = ucSearchCls.Value.Trim();
            entity.OperID = GOper.OperId;
            int sdays=SIString.TryInt(txtNewItemDay.Text.Trim(), 0);
            // Zero, which is also the fallback for unparsable text, means no new-item limit and
            // sends the fixed date "1900-01-01".
            if (sdays==0)
            {
                entity.VipNo = "1900-01-01";
            }
            else{
                // The text is parsed again here and yields the same number as sdays; for example,
                // 7 gives the date seven days before today.
                entity.VipNo = DateTime.Now.Date.AddDays(-SIString.TryInt(txtNewItemDay.Text.Trim(), 0)).ToString("yyyy-MM-dd");
            }
            // The ranking count is sent as text, falling back to 100 if the field does not parse.
            entity.VipType = SIString.TryInt(txtTop.Text.Trim(), 100).ToString();
            return entity;
        }
    }
}
