/*
 * Builds a query report form that lists, for each outgoing branch, incoming branch and item
 * category, the outgoing and incoming quantities and amounts. The overrides define the grid
 * columns, set the default date range, and turn the two date pickers and three code pickers into
 * one SheetQueryParamsEntity for the FrmRptQuery base class.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmDcmBigClsHZ : FrmRptQuery
    {

        public FrmDcmBigClsHZ()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding each column a second time.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "调出分店编码", 120);
            dgvSearch.Add("branch_name", "调出分店名称", 140);

            dgvSearch.Add("d_branch_no", "调入分店编码", 120);
            dgvSearch.Add("d_branch_name", "调入分店名称", 140);

            dgvSearch.Add("item_clsname", "类别名称", 120);
            // Both quantity columns use PU_NONE. The outgoing amount uses PU_PU and the incoming
            // amount uses PU_RTL, so each amount column is governed by a different price grant.
            dgvSearch.Add("mo_qty", "调出数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.FORMAT_DEC3, PriceGrantType.PU_NONE);
            dgvSearch.Add("mo_amt", "调出金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.FORMAT_DEC3, PriceGrantType.PU_PU);
            dgvSearch.Add("mi_qty", "调入数量", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.FORMAT_DEC3, PriceGrantType.PU_NONE);
            dgvSearch.Add("mi_amt", "调入金额", 80, AlignmentMethod.RIGHT, true, GlobalFormatType.FORMAT_DEC3, PriceGrantType.PU_RTL);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }


        //初始化控件
        protected override void InitControls()
        {
            //开始日期
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The look-back length comes from the system parameter, with "30" as the default. For
            // example, 30 puts the start date 30 days before today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            //结束日期
            ucdtEnd.DateValue = DateTime.Today;
        }

        //查询条件
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The start date is padded to midnight and the end date to 23:59:59.997, so the range
            // covers the whole end day. The code values are trimmed before they are sent.
            var par = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = ucBranchNO.Value.Trim(),//调出
                D_branchNo = ucDBranchNO.Value.Trim(),//调入
                ItemClsNo = ucItemNO.Value.Trim()
            };
            return par;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
