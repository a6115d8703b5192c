/*
 * A report query form for replenishment details that plugs into FrmRptQuery by overriding three
 * hooks. InitGridViewColumns defines the result grid's columns, InitControls sets the default date
 * range from a system parameter, and GetSqlWhereCondtions turns the date pickers and the four code
 * search boxes into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 要货明细
    /// </summary>
    public partial class FrmDcmReplenishDetails : FrmRptQuery
    {
       
        public FrmDcmReplenishDetails()
        {
            // Creates the date pickers and code search boxes and places them on the inherited
            // condition panel.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list rather than appending
            // duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "要货仓库编码", 120);
            dgvSearch.Add("branch_name", "要货仓库名称", 120);
            dgvSearch.Add("d_branch_no", "发货分店编码", 120);
            dgvSearch.Add("d_branch_name", "发货分店名称", 140);
            dgvSearch.Add("sheet_no", "单号", 120);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 120);
            dgvSearch.Add("item_brand", "品牌编码", 80);
            dgvSearch.Add("brand_name", "品牌名称", 120);
            // Price and amount columns are right-aligned with Money formatting and carry
            // PriceGrantType.RetailDetail.
            dgvSearch.Add("orgi_price", "原价", 80, AlignmentMethod.Right, true,
                    GlobalFormatType.Money, PriceGrantType.RetailDetail);
            dgvSearch.Add("valid_price", "实价", 80, AlignmentMethod.Right, true,
                    GlobalFormatType.Money, PriceGrantType.RetailDetail);
            dgvSearch.Add("sale_price", "零售价", 80, AlignmentMethod.Right, true,
                    GlobalFormatType.Money, PriceGrantType.RetailDetail);
            // Quantity columns also use Money formatting but carry PriceGrantType.Amount instead
            // of RetailDetail.
            dgvSearch.Add("dy_qty", "要货数量", 80, AlignmentMethod.Right, true,
                    GlobalFormatType.Money,PriceGrantType.Amount);
            dgvSearch.Add("dy_amt", "要货金额", 80, AlignmentMethod.Right, true,
                    GlobalFormatType.Money, PriceGrantType.RetailDetail);
            dgvSearch.Add("do_qty", "发货数量", 80, AlignmentMethod.Right, true,
                   GlobalFormatType.Money, PriceGrantType.Amount);
            dgvSearch.Add("do_amt", "发货金额", 80, AlignmentMethod.Right,true,
                  GlobalFormatType.Money,PriceGrantType.RetailDetail);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("work_date", "审核日期", 80);
            dgvSearch.Add("oper_id", "操作员", 80);
            dgvSearch.Add("oper_name", "操作员名称", 80);
            dgvSearch.Add("oper_date", "操作时间", 120);
            
            // Applies the column list to the grid, keyed by this form's Name.
            SetDataGridViewColumns(this.dgvSearch, Name, 1); 
        }
        protected override void InitControls()
        {
            // The look-back window comes from system parameter Report_Query_day under "000", with
            // "30" as the default text; with 30, the start date is today minus 30 days.
            int reportQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-reportQueryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are widened to full days, 00:00:00 on the start day through 23:59:59.997
            // on the end day, so both chosen days are included. The code values are trimmed so
            // stray spaces do not reach the query.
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

    }
}
