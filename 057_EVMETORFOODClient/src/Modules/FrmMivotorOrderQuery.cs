/*
 * Sets up a report query form listing order and credit-account rows: it defines nineteen grid
 * columns, seeds the date range and branch filter, and packs the filter values into a
 * SheetQueryParamsEntity. All three members override hooks of FrmRptQuery.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Dynamic;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 订金和挂账查询。
    /// </summary>
    public partial class FrmMivotorOrderQuery : FrmRptQuery
    {
        public FrmMivotorOrderQuery()
        {
            InitializeComponent();
        }

        #region 窗体事件
        /// <summary>
        /// 初始化列
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second copy of every column.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "单号", 150);
            this.dgvSearch.Add("pay_name", "付款名称", 100);
            this.dgvSearch.Add("temp_cust_no", "挂账客户编号", 100);
            this.dgvSearch.Add("cust_name", "客户名称", 100);
            this.dgvSearch.Add("cust_man", "联系人", 100);
            this.dgvSearch.Add("oper_id", "操作员", 100);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            // The two amount columns, sale_amt and pay_amt, are the only ones given right
            // alignment and the MONEY2 format; every other column uses the three-argument
            // overload.
            this.dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY2, PriceGrantType.NONEGRANT);
            this.dgvSearch.Add("pay_flag", "结算否", 100);
            this.dgvSearch.Add("pay_no", "结算单号", 100);
            this.dgvSearch.Add("pay_amt", "结算金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.MONEY2, PriceGrantType.NONEGRANT);
            this.dgvSearch.Add("pay_oper", "结算员", 100);
            this.dgvSearch.Add("pay_date", "结算日期", 100);
            this.dgvSearch.Add("cust_tel", "客户电话", 100);
            this.dgvSearch.Add("cust_addr", "客户地址", 100);
            this.dgvSearch.Add("cust_other1", "客户备注1", 100);
            this.dgvSearch.Add("cust_other2", "客户备注2", 100);
            // Called only after every column has been added, so it receives the complete list,
            // together with this form's Name.
            SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Both pickers start at today's midnight, replacing the fixed sample dates set in the
            // designer.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;
            // The branch filter defaults to the global branch number, replacing the designer's
            // "000".
            ucBranchNo.Value = GVar.BranchNo;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The dates are sent as DateTime.ToString() in the current culture's default format,
            // not in the pickers' yyyy-MM-dd HH:mm display format; ucBranchNo.Value must be
            // non-null or Trim throws.
            return new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                BranchNo = this.ucBranchNo.Value.Trim(),
            };
        }

        #endregion

    }
}
