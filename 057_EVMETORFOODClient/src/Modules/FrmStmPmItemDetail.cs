/*
 * Defines the purchase detail report screen on top of FrmRptQuery, with three overrides that the
 * base report form calls. InitGridViewColumns lays out the result grid, and InitControls presets
 * the date range. GetSqlWhereCondtions converts the filter controls into a SheetQueryParamsEntity,
 * mapping the purchase-type dropdown to a transaction code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 采购明细
    /// </summary>
    public partial class FrmStmPmItemDetail : FrmRptQuery
    {
        #region 初始化
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public FrmStmPmItemDetail()
        {
            InitializeComponent();
            this.Text = "采购明细";
        }
        #endregion
        #region 自定义方法 

        protected override void InitGridViewColumns()
        {

            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 80);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("sheet_no", "单号", 150);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("unit_no", "单位", 60);
            dgvSearch.Add("item_size", "规格", 100);
            dgvSearch.Add("valid_price", "单价", 100, AlignmentMethod.Right, false, GlobalFormatType.Decimal4, PriceGrantType.UnitPrice);
            dgvSearch.Add("real_qty", "采购/退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.DecimalQty, PriceGrantType.Default);
            dgvSearch.Add("sub_amt", "采购/退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Decimal4, PriceGrantType.Default);
            dgvSearch.Add("give_qty", "采购/退货赠送数量", 130, AlignmentMethod.Right, true, GlobalFormatType.DecimalQty, PriceGrantType.Default);
            dgvSearch.Add("supcust_no", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌名称", 100);
            dgvSearch.Add("oper_date", "操作日期", 100, GlobalFormatType.DateTime);
            dgvSearch.Add("memo", "商品明细备注", 150);
            dgvSearch.Add("memo1", "单据备注", 150);
            dgvSearch.Add("product_date", "生产日期", 140, GlobalFormatType.Date);
            dgvSearch.Add("ph", "生产批号", 120);
            dgvSearch.Add("trans_no", "交易类型", 80);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day, read with "000" as
            // its first argument and "30" as the fallback text; a value of 30 gives a start date
            // 30 days before today and an end date of today.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = DateTime.Today;
        }


        /// <summary>
        /// 获取查询参数
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity item = new SheetQueryParamsEntity();
            // The start date is pinned to midnight and the end date to 23:59:59.997, so every
            // record on the last selected day falls inside the range.
            item.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            item.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // Each code gets a trailing % to form a LIKE-style prefix pattern; an empty control
            // yields "%", which matches every code, while "01" becomes "01%". The branch control
            // is disabled in the designer and preset to "000", so it contributes "000%" unless it
            // is changed elsewhere.
            item.ItemNo = this.ucscitemNo.Value.Trim() + "%";
            item.ItemClsNo = this.ucscClsNo.Value.Trim() + "%";
            item.BrandNo = this.ucscPPNo.Value.Trim() + "%";
            item.BranchNo = this.ucBranchNo.Value.Trim() + "%";
            item.SupcustNo = this.ucscSupcustNo.Value.Trim() + "%";

            // The dropdown holds 全部, 进货 and 退货. An empty selection or 全部 leaves TransNo unset, 进货
            // maps to "PI", and any other text, in practice 退货, maps to "RO".
            if (!string.IsNullOrEmpty(ucscTransNo.Text) && ucscTransNo.Text != "全部")
            {
                item.TransNo = ucscTransNo.Text == "进货" ? "PI" : "RO";
            }
            return item;
        }
        #endregion

    }
}
