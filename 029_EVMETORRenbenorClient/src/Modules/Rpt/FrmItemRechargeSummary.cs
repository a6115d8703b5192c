/*
 * Builds the item recharge summary report on top of FrmRptQuery by defining the result grid's
 * columns and turning the card ID and mobile inputs into a SheetQueryParamsEntity. The branch
 * filter never comes from an input on this form; it is always read from GVar.BranchNo. Because no
 * date range or other defaults are needed, the InitControls hook is left empty.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmItemRechargeSummary : FrmRptQuery
    {
        public FrmItemRechargeSummary()
        {
            InitializeComponent();
            this.Text = "项目商品充值汇总";
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first, so a repeated call rebuilds the grid rather than
            // appending a second copy of every column.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("card_id", "会员ID", 100); 
            dgvSearch.Add("card_no", "卡号", 100); 
            dgvSearch.Add("mobile", "手机号", 100);
            dgvSearch.Add("branch_no", "发卡门店", 100);
            dgvSearch.Add("branch_name", "发卡门店名称", 120); 
            dgvSearch.Add("item_no", "消费项目编码", 100);
            dgvSearch.Add("item_name", "消费项目名称", 150);
            dgvSearch.Add("unit_no", "单位", 100);
            dgvSearch.Add("item_size", "规格", 100);
            // Money columns use Amount format with AddBack, while the count columns below use
            // Number with NoHandle; every numeric column is right-aligned.
            dgvSearch.Add("sale_price", "消费价", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            dgvSearch.Add("limit_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.AddBack);
            dgvSearch.Add("limit_qty", "限定次数", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.NoHandle);
            dgvSearch.Add("real_qty", "已消费次数", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.NoHandle);
            dgvSearch.Add("leave_qty", "剩余次数", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.NoHandle);
            dgvSearch.Add("stock_qty", "中心系统库存", 100, AlignmentMethod.Right, true, GlobalFormatType.Number, PriceGrantType.NoHandle); 
            dgvSearch.Add("comments", "备注", 150);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// Empty because the card ID and mobile boxes need no preset values, unlike the date-range
        /// reports.
        /// </summary>
        protected override void InitControls()
        {

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity param = new SheetQueryParamsEntity();
            // The card ID is passed exactly as entered, while the mobile number below is trimmed,
            // so stray spaces only survive in the card ID.
            param.CardID = ucCardId.Value;
            // The branch is not a user choice here and is taken from the global GVar.BranchNo.
            param.BranchNo = GVar.BranchNo;
            param.Mobile = txtMobile.Text.Trim();
            return param;
        }

    }
}
