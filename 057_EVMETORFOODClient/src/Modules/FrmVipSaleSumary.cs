/*
 * Builds the member sales summary, showing spending and gross profit per card alongside member
 * contact fields, on the FrmRptQuery base form. Its overrides define the grid columns, seed the
 * dates and branch, and turn the pickers into a SheetQueryParamsEntity. Unlike the salesperson
 * report, the branch comes from a picker that the flow_qry_oth_branch parameter can unlock.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.UControls;
namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmVipSaleSumary : FrmRptQuery
    {
        public FrmVipSaleSumary()
        {
            InitializeComponent();
            // This replaces the title the designer set inside InitializeComponent.
            this.Text = "会员销售汇总";
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the same column set instead of
            // appending duplicates.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", false, true, 80, AlignmentMethod.Left);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("type_id", "卡类别编码", false, true, 120, AlignmentMethod.Left);
            dgvSearch.Add("type_name", "卡类别名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员名称", 100); 
            dgvSearch.Add("sale_money", "消费金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Sale);
            dgvSearch.Add("profit_amt", "毛利金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);
            dgvSearch.Add("birthday", "会员生日", false,true,100, AlignmentMethod.Left);
            dgvSearch.Add("vip_add", "会员地址", false, true, 100, AlignmentMethod.Left);
            dgvSearch.Add("vip_tel", "会员电话", false, true, 100, AlignmentMethod.Left);
            dgvSearch.Add("mobile", "手机", false, true, 100, AlignmentMethod.Left);
            base.SetDataGridViewColumns(dgvSearch, this.Name,1);
        }
       
        protected override void InitControls()
        {
            // The start is today minus the Report_Query_day parameter in days, which defaults to
            // "30"; with 30 the range covers the last 30 days up to today.
            ucdtStart.DateValue =DateTime.Today.AddDays(-
                SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30")));
            ucdtEnd.DateValue = DateTime.Today;
            // The picker defaults to the logged-in branch. The designer leaves both the picker and
            // its button disabled, so without the check below the user cannot change the branch.
            ucBranchNo.Value = GVar.BranchNo;
            string isReadOthBranch = "0"; // 是否允许查看非当前分店数据,默认不允许
            isReadOthBranch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            // Only the exact string "1" unlocks the branch picker; any other value keeps the
            // current-branch default.
            if (isReadOthBranch == "1")
            {
                ucBranchNo.isButtonEnable = true;
                ucBranchNo.isEnable = true;
            }
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
           
           // Both dates are sent as "yyyy-MM-dd HH:mm:ss" text, so a midnight start reads
           // 00:00:00. SaleMan is read from a field that is hidden in the designer and whose
           // designer value is empty.
           return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID = ucCardId.Value.Trim(),
                SaleMan = ucSaleMan.Value.Trim(),
                BranchNo = ucBranchNo.Value.Trim()
            };
        }
    }
}
