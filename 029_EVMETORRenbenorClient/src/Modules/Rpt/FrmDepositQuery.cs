/*
 * Builds a deposit report query form on top of the shared report query base. Its overrides set the
 * result grid's columns, default the date range from a system parameter, and turn the visible
 * filter boxes into a query entity. The designer-built item class and transfer branch pickers stay
 * hidden and are never read here, so the branch filter always comes from the current global
 * branch.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 寄存商品查询
    /// </summary>
    public partial class FrmDepositQuery : Client.FormBase.FrmRptQuery
    {
        public FrmDepositQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表头列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // The list is cleared first so that calling this again rebuilds the columns instead of
            // appending a second copy of each.
            this.dgvSearch.ListColumn.Clear();
            //主表栏位  
            this.dgvSearch.Add("branch_no", "分店编码",80 , EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("branch_name", "分店名称",120, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("flow_no", "小票号", 140, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("card_id", "会员ID",140, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("card_name", "会员姓名",140, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("item_no", "货号", 130, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("item_name", "品名", 120, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("brand_name", "品牌名称",120, EVMETOR.ExControls.AlignmentMethod.left);
            // The three quantity columns and the sales amount pass true where the other columns
            // pass nothing or false, and they use integer or money formatting; columns without a
            // format type are shown as left-aligned text.
            this.dgvSearch.Add("jc_qnty", "寄存数量", 100, EVMETOR.ExControls.AlignmentMethod.right, true, EVMETOR.ExControls.GlobalFormatType.Integer);
            this.dgvSearch.Add("take_qnty", "取货数量", 100, EVMETOR.ExControls.AlignmentMethod.right, true, EVMETOR.ExControls.GlobalFormatType.Integer);
            this.dgvSearch.Add("left_qty", "剩余数量", 100, EVMETOR.ExControls.AlignmentMethod.right, true, EVMETOR.ExControls.GlobalFormatType.Integer);
            this.dgvSearch.Add("sale_price", "售价", 120, EVMETOR.ExControls.AlignmentMethod.right, false, EVMETOR.ExControls.GlobalFormatType.Money4, EVMETOR.ExControls.PriceGrantType.SalePrice);
            this.dgvSearch.Add("sale_money", "销售金额", 120, EVMETOR.ExControls.AlignmentMethod.right, true, EVMETOR.ExControls.GlobalFormatType.Money4, EVMETOR.ExControls.PriceGrantType.SalePrice);
            this.dgvSearch.Add("oper_date", "销售日期", 120, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("oper_id", "收银员编码", 80, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("oper_name", "收银员姓名",100 , EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("sale_man", "营业员编码", 80, EVMETOR.ExControls.AlignmentMethod.left);
            this.dgvSearch.Add("sale_name", "营业员姓名",100 , EVMETOR.ExControls.AlignmentMethod.left);
            
            // The finished column list is handed to the base class together with this form's name.
            base.SetDataGridViewColumns(dgvSearch, base.Name, 1);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length is a system parameter with "30" as its fallback; with 30, the
            // dates open on the range from 30 days before today up to today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获取查询实体
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Date values are formatted with fixed clock times, so the range starts at midnight of
            // the start day and ends at 23:59:59.997 of the end day, taking in the whole end day.
            // Trimming means a box holding only spaces sends an empty string.
            SheetQueryParamsEntity queryEntity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00"),
                EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997"),
                BranchNo = GVar.BranchNo,
                FlowNo = this.txtFlowNo.Text.Trim(),
                ItemNo = this.txtItemNo.Text.Trim(),
                CardID = this.txtCardId.Text.Trim()
                
            };
            return queryEntity;
        }

    }
}
