/*
 * Cashier daily report form: it lays out a grid with one row per branch and cashier, showing
 * amounts per payment method, and turns the date, cashier and branch controls into query
 * parameters. The overrides supply the column layout, the default control values and the parameter
 * object to the inherited FrmRptQuery form. The controls themselves are created and placed in the
 * designer part of this partial class.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;

using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 收银日报
    /// </summary>
    public partial class FrmMivotorPay : FrmRptQuery
    {
        public FrmMivotorPay()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 绑定DataGridView 的列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first makes a repeated call rebuild the column list instead of appending a
            // second copy of every column.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("cashier_name", "收银员姓名", 100);
            // From here through sale_sumNotChG every amount column is right-aligned and uses the
            // SaleMoney format. The identity columns above and the signature column use the short
            // Add overload.
            dgvSearch.Add("sale_cash_rmb", "人民币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_cash_hkd", "港币现金", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_cash_usd", "美元现金", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_bill_rmb", "支票", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_card_bank", "信用卡", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_card_sav", "储值卡", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_card_shp", "购物卡", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("trade_cash_gz", "挂账", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_gzh", "挂账回款", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_card_VIP", "积分付款", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("trade_cash_djf", "订金付款", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("trade_cash_ord", "订金付款(订货)", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_zfb", "支付宝", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_wxz", "微信支付", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("other_payway", "其它方式", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("give_cash_rmb", "赠送", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_chg", "抹零金额", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_sum", "合计", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("sale_sumNotChG", "不含抹零合计", 100, AlignmentMethod.Right, true, GlobalFormatType.SaleMoney, PriceGrantType.Null);
            dgvSearch.Add("oper_signe", "收款员签名", 100);

            // The form's Name, which the designer sets to "FrmMivotorPay", is passed along with
            // the grid.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
 
        }

        protected override void InitControls()
        {
            // DateTime.Today has no time part, so both defaults are today at 00:00; the .Date call
            // leaves the value unchanged.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // Each date becomes "yyyy-MM-dd " plus the TimeSpan text of its time of day. For
            // example, 2012-12-12 23:59:59 gives "2012-12-12 23:59:59", and midnight gives "...
            // 00:00:00". Cashier and branch codes are trimmed of surrounding spaces, and an empty
            // cashier value is passed as an empty string.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd ") + ucdtStart.DateValue.TimeOfDay.ToString(),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd ") + ucdtEnd.DateValue.TimeOfDay.ToString(),
              
                OperID = this.ucscOperId.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
            };
        }
    }

}
