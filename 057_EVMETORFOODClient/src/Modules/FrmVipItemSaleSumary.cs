/*
 * Provides the member item sales report by overriding the FrmRptQuery hooks. InitGridViewColumns
 * declares the grid columns. InitControls reads two system parameters: one sets how many days back
 * the default date range starts, and the other decides whether the branch picker is unlocked.
 * GetSqlWhereCondtions then collects the date range and the trimmed card, branch, item and class
 * values into a SheetQueryParamsEntity, with SaleMan fixed to "%".
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 会员-商品销售汇总
    /// </summary>
    public partial class FrmVipItemSaleSumary : FrmRptQuery {

        public FrmVipItemSaleSumary()
        {
            InitializeComponent();
            // This title differs from the one the designer assigns, and it wins because it is set
            // after InitializeComponent.
            this.Text = "会员-商品销售汇总";
        }
        
        /// <summary>
        /// 初始化查询返回结果的Grid列
        /// </summary>
        protected override void InitGridViewColumns() {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_no", "仓库编码", false, true, 80, AlignmentMethod.Center);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员名称", 100);
            dgvSearch.Add("item_no", "货号", 100);
            dgvSearch.Add("item_name", "货名", 150);
            // sale_money is the only column given a number format and a grant type. Every other
            // column is added with text-style options.
            dgvSearch.Add("sale_money", "消费金额", 100, AlignmentMethod.Right, true, GlobalFormatType.INTEGER, PriceGrantType.PRICEGRANT0);
            dgvSearch.Add("code_name", "品牌", false, true, 60, AlignmentMethod.Center);
            dgvSearch.Add("item_clsno", "类别", false, true, 60, AlignmentMethod.Center);
            dgvSearch.Add("type_id", "卡类别编码", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("type_name", "卡类别名称", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("birthday", "会员生日", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_add", "会员地址", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("vip_tel", "会员电话", false, true, 100, AlignmentMethod.Center);
            dgvSearch.Add("mobile", "手机", false, true, 100, AlignmentMethod.Center);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back comes from Report_Query_day, defaulting to "30". With 30, the start
            // date is 30 days before today and the end date is today, both at midnight, since
            // DateTime.Today has no time part.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
            // The branch defaults to the logged-in branch. The designer disables the picker, so
            // this stays the query's branch unless the next check unlocks it.
            ucBranchNo.Value = GVar.BranchNo;
            string sysQueryBranch = "0";
            //设置中配置权限
            sysQueryBranch = GCommonBll.GetSysParm("000", "flow_qry_oth_branch", "0");
            // Only the exact string "1" enables the picker. Any other value, including the default
            // "0", keeps the branch fixed.
            if (sysQueryBranch == "1")
            {
                this.ucBranchNo.isButtonEnable = true;
                this.ucBranchNo.isEnable = true;
            }
        }
        
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Both dates are formatted with HH:mm:ss, so the time part of each control's value
            // reaches the query. SaleMan is always "%", because the salesperson box is hidden and
            // never read.
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss"),
                CardID=ucCardId.Value.Trim(),
                SaleMan="%",
                BranchNo = this.ucBranchNo.Value.Trim(),
                ItemNo = ucItemNO.Value.Trim(),
                ItemClsNo = ucClsNO.Value.Trim()
            };
        }
        
    }
}
