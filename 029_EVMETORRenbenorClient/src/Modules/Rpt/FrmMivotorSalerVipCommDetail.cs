/*
 * Report query form for salesperson and member sales detail. It overrides three hooks of
 * FrmRptQuery: one defines the grid columns, including a computed percentage column; one seeds the
 * date range from a system parameter; one packs the condition controls into a
 * SheetQueryParamsEntity.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// 类名：FrmMivotorSalerVipCommDetail
    /// 
    /// 作用：营业员会员销售明细查询表
    /// 
    /// 日期：2012-12-6
    public partial class FrmMivotorSalerVipCommDetail : FrmRptQuery
    {
        public FrmMivotorSalerVipCommDetail()
        {            
            InitializeComponent();
            // Runs after InitializeComponent, so this title replaces the one the designer sets.
            this.Text = "营业员会员销售明细";
        }

        #region 列设置
        /// <summary>
        /// 设置列表的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding the same columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("sale_id", "营业员编号", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("card_id", "会员id", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("item_no", "商品编码", 100);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("sale_price", "售价", 100, AlignmentMethod.right, false, GlobalFormatType.SALE_PRICE);
            dgvSearch.Add("ret_amt", "提成额", 100, AlignmentMethod.right,true, GlobalFormatType.PRICE);
            dgvSearch.Add("rate", "提成率", 100, AlignmentMethod.right, true, GlobalFormatType.PERCENTAGE, PriceGrantType.NONE);
            dgvSearch.Add("pos_qty", "销售数量", 100, AlignmentMethod.right, true, GlobalFormatType.AMOUNT, PriceGrantType.NONE);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.right, true, GlobalFormatType.PRICE);
            dgvSearch.Add("porfit_amt", "毛利", false,true, 100, AlignmentMethod.right, true, GlobalFormatType.PRICE, PriceGrantType.PURCHASE);
            dgvSearch.Add("porfit_rate", "毛利率", false, true, 100, AlignmentMethod.right, false, GlobalFormatType.INTERCEPT_PERCENTAGE, PriceGrantType.PURCHASE);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.right, true, GlobalFormatType.PRICE);
          
            // The computed column's CalculateType guards division by zero: when sale_money is 0
            // the value is 0, otherwise dpfm_amt/sale_money, e.g. 15 / 300 = 0.05.
            DataColumnParm column = new DataColumnParm()
            {
                ColumnName = "dpfm_rate",
                HeadText = "提成额占销售额的百分比",
                Width = 150,
                ColumnType = ColumnType.Normal,
                IsVisiable = true,
                IsReadonly = true,
                Direction = AlignmentMethod.right,
                GlobalFormat = GlobalFormatType.INTERCEPT_PERCENTAGE,
                GlobalFormatString = Global.GVar.AmountFormat,
                CalculateType = "iif(sale_money = 0,0,dpfm_amt/sale_money)",
                IsNewColumn = true
            };
            dgvSearch.ListColumn.Add(column);

            // Runs only after every column, the computed one included, is in ListColumn, so the
            // whole list is applied to the grid.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }        
        #endregion

        #region 控件初始化

        protected override void InitControls()
        {
            // Reads Report_Query_day for code "000" with "30" as the default, then converts it
            // with TryInt. The start date becomes today minus that many days, e.g. 30 gives today
            // minus 30, and the end date becomes today, replacing the designer's fixed dates.
            int i = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-i);
            ucdtEnd.DateValue = DateTime.Today;         
        }
        #endregion

        #region 查询条件

        /// <summary>
        /// 取得Where条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates are passed as DateTime.ToString() text. The salesperson code is passed as
            // typed, but the card ID and item code get "%" appended, so they act as prefix
            // patterns and a blank box becomes just "%". The branch comes from Global.GVar, not
            // from a control.
            return new SheetQueryParamsEntity()
            {
                 BeginDate = ucdtStart.DateValue.ToString(),
                 EndDate = ucdtEnd.DateValue.ToString(),
                 SaleMan = ucscOperId.Value.Trim(),
                 BranchNo = Global.GVar.BranchNo,
                 CardID = ucscVipNo.Value.Trim() + "%",
                 ItemNo = txtItemNo.Text.Trim() + "%"
            };
        }
        #endregion   
    }
}
