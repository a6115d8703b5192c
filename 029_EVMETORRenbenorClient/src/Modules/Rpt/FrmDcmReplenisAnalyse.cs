/*
 * Defines the query form for a distribution stock-shortage report, built on the shared
 * report-query base form. The overrides fill three of the base form's hooks: the result grid's
 * columns, the default date range, and the query parameters. The default date range comes from a
 * system parameter and replaces the dates set in the designer. The query parameters are read from
 * the date pickers and the branch, class, item and brand pickers.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using System.Data.SQLite;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.UControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 配送缺货分析 
    /// </summary>
    public partial class FrmDcmReplenisAnalyse : FrmRptQuery
    {
        #region ==构造函数==
        /// <summary> 
        /// 构造函数
        /// </summary>
        public FrmDcmReplenisAnalyse()
        {
            InitializeComponent();
        }
        #endregion

        #region ==重载函数==
        /// <summary>
        /// 初始化控件样式
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing the grid's column list first means a repeated call rebuilds the grid
            // instead of adding the columns twice.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "要货仓库编码", 120);
            this.dgvSearch.Add("branch_name", "要货仓库名称", 140);
            this.dgvSearch.Add("d_branch_no", "发货分店编码", 120);
            this.dgvSearch.Add("d_branch_name", "发货分店名称", 140);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_clsname", "类别名称", 80);
            this.dgvSearch.Add("brand_name", "品牌名称", 120);
            // The quantity columns are centred, take the non-negative quantity format and are
            // marked PriceNotGrant.
            this.dgvSearch.Add("real_qty", "要货数量", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceNotGrant);
            this.dgvSearch.Add("order_qty", "发货数量", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceNotGrant);
            this.dgvSearch.Add("come_num", "到货数量", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceNotGrant);
            this.dgvSearch.Add("cy_qty", "差异数量", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceNotGrant);
            // The retail price column is the only one marked PriceGrant; every other column is
            // PriceNotGrant.
            this.dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceGrant);
            this.dgvSearch.Add("stock_qty", "配送库存", 80, AlignmentMethod.HCenter, true, GlobalFormatType.Qty_NoNegative_Empty, PriceGrantType.PriceNotGrant);
            // The column list is handed to the base form together with this form's Name.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化查询控件
        /// </summary>
        protected override void InitControls()
        {
            // The lookback length in days is read from system parameter "Report_Query_day" under
            // "000", with "30" passed as the default. For example, a value of 30 puts the start
            // date 30 days before today.
            int intDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-intDay);
            // The end date is today, so the default range runs from the lookback day up to and
            // including today.
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start date is formatted as midnight and the end date as 23:59:59.997, so records
            // from the whole end day fall inside the range. The picker values are trimmed, and an
            // empty code is passed through as an empty string.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucDBranchNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                BrandNo = ucBrandNO.Value.Trim()
            };
        }
        #endregion

    }
}
