/*
 * Defines the non-trading income report form. It shows a grid of flow records with two money
 * columns. The date range defaults to the configured look-back span, and the branch filter is
 * preset to GVar.BranchNo. InitControls also makes the extra query button visible, and the query
 * entity carries only the dates and the branch.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorNonExchange : FrmRptQuery
    {
        public FrmMivotorNonExchange()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("sale_type", "名称", 100);
            // Only the two amount columns are right-aligned, use MONEY format and set the flag.
            // Unlike the item summary, they pass no PriceGrantType.
            dgvSearch.Add("sale_amount", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY);
            dgvSearch.Add("sell_way", "销售方式", 100);
            dgvSearch.Add("pay_amount", "付款金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY);
            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("memo", "备注", 100);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }

        protected override void InitControls()
        {
            // Of these report forms, only this one makes btnExtQuery visible.
            btnExtQuery.Visible=true;
            Int32 defaultCount = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-defaultCount);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch box is disabled in the designer, so the value set here from the global
            // branch number is what the query uses, not one the user types.
            ucBranchNo.Value =EVMETOR.Renbenor.Common.Global.GVar.BranchNo;
            
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Unlike the item summary, only the date range and the branch go into the entity.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                BranchNo = ucBranchNo.Value.Trim()
            };
            return entity;
        }

    }
}
