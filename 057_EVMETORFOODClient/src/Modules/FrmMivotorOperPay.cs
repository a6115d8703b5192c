/*
 * Defines the result grid for a per-operator payment report, fills in default start and end dates,
 * and packs the filter controls into a SheetQueryParamsEntity. The overrides are hooks for the
 * FrmRptQuery base class, which owns the grid and runs the query.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 收银员对帐
    /// </summary>
    public partial class FrmMivotorOperPay : FrmRptQuery
    {

        public FrmMivotorOperPay()
        {
            InitializeComponent();
        }

        #region Private override

        ///初始化表格列
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps columns from being added twice if this runs again.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("pay_flag", "收款类型", 100);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            // Only the two amount columns are right-aligned and use money formatting.
            dgvSearch.Add("real_amt", "金额", 100,AlignmentMethod.Right,true, GlobalFormatType.Money, PriceGrantType.None);
            dgvSearch.Add("amt_exchange", "折合人民币", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.None);

             //设置列表中列的显示情况
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        ///初始化方法-再次覆盖
        protected override void InitControls()
        {
            // DateTime.Today already has a zero time, so both pickers start at today 00:00. This
            // replaces the designer's 23:59:59 end time.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;

        }

        /// <summary>
        /// 获取sql语句where部分
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
                // Each date is the formatted day plus TimeOfDay, so 2012-12-04 14:30 becomes
                // "2012-12-04 14:30:00". Operator and branch codes are trimmed of padding.
                SheetQueryParamsEntity obj = new SheetQueryParamsEntity
                {
                    BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd ") + this.ucdtStart.DateValue.TimeOfDay.ToString()
                    ,
                    EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + this.ucdtEnd.DateValue.TimeOfDay.ToString(),
                    OperID = this.ucscOperId.Value.Trim(),
                    IsCHG = this.chkCHG.Checked, 
                    BranchNo = ucBranchNo.Value.Trim(),
                };

                return obj;
        }
        #endregion 
    }
}
