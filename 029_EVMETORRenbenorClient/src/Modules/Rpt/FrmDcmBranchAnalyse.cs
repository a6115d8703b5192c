/*
 * Builds a report query form that compares requested and delivered quantities and amounts for each
 * requesting warehouse and delivering branch pair. It uses a date range and a branch code as
 * filters. It overrides three base-form hooks: one lays out the grid columns, one seeds the date
 * range from a system parameter, and one packs the chosen filters into a query parameter object.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmBranchAnalyse : Client.FormBase.FrmRptQuery
    {
        #region InitForm

        public FrmDcmBranchAnalyse()
        {
            InitializeComponent();
        }


        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "要货仓库编码", 120);
            dgvSearch.Add("branch_name", "要货仓库名称", 140);
            dgvSearch.Add("d_branch_no", "发货分店编码", 120);
            dgvSearch.Add("d_branch_name", "发货分店名称", 140);
            // Quantity and amount columns are right-aligned with four-decimal formatting, and each
            // amount column also carries a price-grant type: purchase price for requested amounts,
            // delivery price for delivered ones.
            dgvSearch.Add("dy_qty", "要货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Number4Digit);
            dgvSearch.Add("dy_amt", "要货金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Number4Digit, PriceGrantType.PurchasePrice);
            dgvSearch.Add("do_qty", "发货数量", 80, AlignmentMethod.Right, true, GlobalFormatType.Number4Digit);
            dgvSearch.Add("do_amt", "发货金额", 80, AlignmentMethod.Right, true, GlobalFormatType.Number4Digit, PriceGrantType.DeliveryPrice);
            
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }


        protected override void InitControls()
        {
            // The look-back span is read from system parameter Report_Query_day, with "30" passed
            // as the default; with 30, the start date is set to 30 days before today.
            int querryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-querryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity model = new SheetQueryParamsEntity();
            model.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            // Padding the end date to 23:59:59.997 keeps the whole final day inside the range.
            model.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            model.BranchNo = ucDBranchNO.Value.Trim();

            return model;
        }  

        #endregion
    }
}
