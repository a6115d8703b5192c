/*
 * Backs an order-goods report query form: it defines the result grid's columns, fills the search
 * panel with default values, and packs the panel's current values into a query-parameter object.
 * Each part is an override of a hook on the FrmRptQuery base form, and the base form decides when
 * each one is called.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorOrderGoodsQuery : FrmRptQuery
    {
        #region UI 方法
        public FrmMivotorOrderGoodsQuery()
        {
            InitializeComponent();
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first leaves the grid with only the columns added below, even if this
            // method runs more than once.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 70);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "订金单号", 120);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            this.dgvSearch.Add("item_no", "货号", 130);
            this.dgvSearch.Add("item_name", "品名", 120);
            // Numeric columns pass extra arguments: right alignment, a flag, a display format
            // (quantity, price or money) and a grant type, so they are shown differently from the
            // plain text columns.
            this.dgvSearch.Add("sale_qnty", "数量", 80,
                  EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Qnty, EVMETOR.ExControls.PriceGrantType.Q);
            this.dgvSearch.Add("sale_price", "销售价", 100,
             EVMETOR.ExControls.AlignmentMethod.MiddleRight, false, EVMETOR.ExControls.GlobalFormatType.Price, EVMETOR.ExControls.PriceGrantType.SP);
            this.dgvSearch.Add("sale_money", "销售金额", 100,
            EVMETOR.ExControls.AlignmentMethod.MiddleRight, true, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.SP);
            this.dgvSearch.Add("cust_no", "客户编号", 100);
            this.dgvSearch.Add("cust_name", "客户名称", 100);
            this.dgvSearch.Add("cust_tel", "客户电话", 100);
            this.dgvSearch.Add("order_amt", "单据订金", 100,
           EVMETOR.ExControls.AlignmentMethod.MiddleRight, false, EVMETOR.ExControls.GlobalFormatType.Money, EVMETOR.ExControls.PriceGrantType.Q);
            this.dgvSearch.Add("cust_addr", "客户地址", 100);
            this.dgvSearch.Add("oper_id", "收银员", 100);
            this.dgvSearch.Add("other1", "结算标志", 100);
            this.dgvSearch.Add("out_date", "结算日期", 100);
            this.dgvSearch.Add("other2", "小票单号", 100);
            this.dgvSearch.Add("memo", "备注", 100);
            // Passes the grid and this form's Name to the base helper together with the constant
            // 1.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            this.btnExtQuery.Visible = true;
            // The query window length comes from the "Report_Query_day" system parameter under
            // "000", with "30" as the default. SIString.TryInt turns that text into an int.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // DateTime.Today is midnight, so a value of 30 makes the range start at midnight 30
            // days before today.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = System.DateTime.Today;
            // The branch defaults to the current GVar.BranchNo, and the designer disables this
            // control.
            ucBranchNo.Value = GVar.BranchNo;
        }
        #endregion
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates use DateTime.ToString() with the current culture's default format, and the
            // code fields are trimmed before they are sent.
            SheetQueryParamsEntity sqlWhereObj = new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                OperID = this.ucscOperId.Value.Trim(),
                BrandNo = this.ucscPPNo.Value.Trim(),
                BranchNo = this.ucBranchNo.Value.Trim(),
            };
            return sqlWhereObj;

        }
    }
}
