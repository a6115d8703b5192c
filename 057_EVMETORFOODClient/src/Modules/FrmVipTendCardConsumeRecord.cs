/*
 * Defines the query screen for recharge-card item consumption records as a subclass of
 * FrmRptQuery, overriding three of its hooks. One hook lays out the result grid columns and
 * registers them with the base form. Another presets the date range from a system parameter. The
 * third reads the condition controls from the designer part into a SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules {
    public partial class FrmVipTendCardConsumeRecord : FrmRptQuery {
        public FrmVipTendCardConsumeRecord() {
            InitializeComponent();
        }


        protected override void InitGridViewColumns() {
            dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("flow_no", "流水号", 150);
            this.dgvSearch.Add("oper_date", "消费日期", 150);
            this.dgvSearch.Add("card_id", "会员ID", 100);
            this.dgvSearch.Add("card_no", "卡号", 100);
            this.dgvSearch.Add("vip_name", "会员姓名", 120);
            this.dgvSearch.Add("branch_no", "分店编号", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("item_name", "消费项目", 150);
            // Quantity columns are right-aligned with four decimals under the Amt grant type,
            // while sale_price below uses two decimals under SaleAmt.
            this.dgvSearch.Add("real_qty", "消费数量", 100, AlignmentMethod.Right, true, GlobalFormatType.FourDecimalPoint, PriceGrantType.Amt);
            this.dgvSearch.Add("remain_qty", "消费后数量", 100, AlignmentMethod.Right, true, GlobalFormatType.FourDecimalPoint, PriceGrantType.Amt);
            this.dgvSearch.Add("sale_price", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.TwoDecimalPoint, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("oper_name", "收银员", 100);
            this.dgvSearch.Add("sale_man", "营业员", 100);
            this.dgvSearch.Add("sale_name", "营业员名称", 120);

            // The column list is cleared first, so calling this again rebuilds it rather than
            // adding duplicates.
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls() {
            // 初始化查询日期控件
            int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            // With Report_Query_day missing, its default "30" makes the range start 30 days before
            // today, at midnight.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-queryDay);

            this.ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            // Dates go as culture-dependent DateTime.ToString() text, card ID and sales person are
            // trimmed, and the branch always comes from GVar.BranchNo, not from a control.
            SheetQueryParamsEntity p = new SheetQueryParamsEntity() {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                CardID = this.ucCardId.Value.Trim(),
                SaleMan = this.ucSaleMan.Value.Trim(),
                BranchNo = GVar.BranchNo
            };

            return p;
        }
    }
}
