/*
 * Builds a per-branch sales summary report on the FrmRptQuery base. It defines the grid columns,
 * sets the date range to the current month, and packs the filter controls plus a rate multiplier
 * into a SheetQueryParamsEntity for the query. The rate is loaded from a system parameter in the
 * constructor. The FrmSet1 dialog can change it while the form is open, and a change re-runs
 * QueryData.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data.SQLite;
using log4net;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorBranchSummary1 : FrmRptQuery
    {
        /// <summary>
        /// Keeps 1.00 only until the constructor replaces it with the stored parameter; after that,
        /// only the two rate-dialog handlers change it.
        /// </summary>
        private decimal _rate = 1.00m;

        public decimal Rate
        {
            get { return _rate; }
        }

        public FrmMivotorBranchSummary1()
        {
            InitializeComponent();
            // Reads the branch_sale_rate parameter for the current stock number, passing "1.00" as
            // the default text, and converts the result to decimal.
            this._rate = SIString.TryDec(GCommonBll.GetSysParm(GVar.StockNo, "branch_sale_rate", "1.00"));

        }
        protected override void InitGridViewColumns()
        {
            // Clears the existing columns first so that running this again does not add them
            // twice.
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 120);
            dgvSearch.Add("branch_name", "分店名称", 120);
            dgvSearch.Add("oper_date", "销售日期", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.right, true, GlobalFormatType.bigint_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.CostCtrl);
            dgvSearch.Add("ret_qnty", "退货数量", 100, AlignmentMethod.right, true, GlobalFormatType.bigint_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("ret_money", "退货金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.CostCtrl);
            dgvSearch.Add("giv_qnty", "赠送数量", 100, AlignmentMethod.right, true, GlobalFormatType.bigint_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("giv_money", "赠送金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.CostCtrl);
            dgvSearch.Add("sum_qnty", "数量小计", 100, AlignmentMethod.right, true, GlobalFormatType.bigint_show, PriceGrantType.BaseSaleCtrl);
            dgvSearch.Add("sum_money", "金额小计", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.CostCtrl);
            dgvSearch.Add("sale_amt_notax", "不含税金额", 100, AlignmentMethod.right, true, GlobalFormatType.numeric_amount_show, PriceGrantType.CostCtrl);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            ucdtStart.DateValue = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01 00:00:00");
            // Takes the first day of next month at 23:59:59 and steps back one day, which gives
            // the last day of the current month at 23:59:59 whatever its length; in December,
            // AddMonths(1) moves into the next year, so the end still falls on the 31st.
            ucdtEnd.DateValue = Convert.ToDateTime(DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01 23:59:59").AddDays(-1);
        }
        #region Sql条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Both dates pass through DateTime.ToString(), so their text follows the current
            // culture's format. The branch value comes from a control that the designer disables
            // and presets, so the user cannot change it.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                ItemNo = ucscitemNo.Value.Trim(),
                ItemClsNo = ucscClsNo.Value.Trim(),
                BrandNo = ucscPPNo.Value.Trim(),
                SupcustNo=ucscSupcustNo.Value.Trim(),
                BranchNo=ucBranchNo.Value.Trim(),
                Rate=this.Rate
            };  
        }
        #endregion
      
        private void btnSet_Click(object sender, EventArgs e)
        {
            FrmSet1 frm = new FrmSet1();
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Only a changed rate triggers a new query, so returning the same value does not
                // reload the grid.
                if (!frm.RetValue.Equals(this.Rate))
                {
                    this._rate = frm.RetValue;
                    this.QueryData();
                }
            }
            // Forms shown with ShowDialog are not disposed when they close, so this one is
            // disposed explicitly.
            frm.Dispose();
        }

        private void FrmMivotorBranchSummary1_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer hides btnSet, so F3 is the visible way to open the rate dialog.
            // KeyPreview on the form lets this handler receive F3 even when a child control has
            // focus.
            if (e.KeyCode == Keys.F3)
            {
                FrmSet1 frm = new FrmSet1();
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    if (!frm.RetValue.Equals(this.Rate))
                    {
                        this._rate = frm.RetValue;
                        this.QueryData();
                    }
                }
                frm.Dispose();
            }
        }


    }
}
