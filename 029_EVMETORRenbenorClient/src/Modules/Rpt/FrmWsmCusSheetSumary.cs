/*
 * Sales bill summary report form that lists one row per bill rather than per item. It fills three
 * report-query hooks: grid columns, default filters, and conversion of the filter controls into a
 * SheetQueryParamsEntity. Each blank branch, customer or area filter becomes the % wildcard. The
 * bill type and approval status combos map to fixed codes, and % means no restriction.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 销售汇总表
    /// </summary>
    public partial class FrmWsmCusSheetSumary : FrmRptQuery
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmWsmCusSheetSumary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化单据列表视图
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the grid to exactly the bill-level columns below.
            this.dgvSearch.ListColumn.Clear();
            // Only sheet_amt and send_amt are numeric columns, with right alignment, Price format
            // and Price grant. All other columns are plain text or date fields.
            this.dgvSearch.Add("approve_flag", "审核标志", 80);
            this.dgvSearch.Add("sheet_no", "单据号", 150);
            this.dgvSearch.Add("branch_no", "分店编码", 80);
            this.dgvSearch.Add("branch_name", "分店名称", 80);

            this.dgvSearch.Add("voucher_no", "原单号", 100);
            this.dgvSearch.Add("sheet_amt", "单据金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Price);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Price);
            this.dgvSearch.Add("oper_date", "操作日期", 80);

            this.dgvSearch.Add("pay_way", "付款方式", 80);
            this.dgvSearch.Add("pay_name", "付款名称", 80);
            this.dgvSearch.Add("oper_id", "操作人", 80);
            this.dgvSearch.Add("oper_name", "操作人姓名", 80);

            this.dgvSearch.Add("work_date", "审核日期", 80);
            this.dgvSearch.Add("confirm_man", "审核人", 80);
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 80);

           

            // This call comes after every column is added and passes this form's Name to the base
            // class.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void InitControls()
        {
            // Unlike a per-branch lookup, this reads Report_Query_day under the fixed branch code
            // "000", with "30" as the default.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // For example, day = 30 sets the start to 30 days before today and the end to today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-(double)day);
            ucdtEnd.DateValue = DateTime.Today;

            // Only the bill type combo gets a starting index. cbsheetStatus is left unselected, so
            // its text starts empty and the status filter defaults to %.
            this.cbbTransNo.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取Sql条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            //销售和退货的销售+销售退货汇总
            SheetQueryParamsEntity paramEntity = new SheetQueryParamsEntity();

            // Both dates go out as culture-formatted DateTime.ToString() text.
            paramEntity.BeginDate = ucdtStart.DateValue.ToString();
            paramEntity.EndDate = ucdtEnd.DateValue.ToString();
            // A blank branch becomes %, so every branch matches. Customer and area below follow
            // the same blank-to-% rule.
            if (this.ucscbranch.Value.Trim() == "")
            {
                paramEntity.BranchNo = "%";
            }
            else
            {
                paramEntity.BranchNo = this.ucscbranch.Value.Trim();
            }
            if (this.ucscCustomerNo.Value.Trim() == string.Empty)
            {
                paramEntity.CustomerNo = "%";//默认为所有的
            }
            else
            {
                paramEntity.CustomerNo = this.ucscCustomerNo.Value.Trim();
            }
            // 全部 maps to %, 销售 maps to SO, and any other text, including 退货, maps to RI.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                paramEntity.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                paramEntity.TransNo = "SO";
            }
            else
            {
                paramEntity.TransNo = "RI";
            }

            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                paramEntity.CustomerArea = "%";//默认为所有的
            }
            else
            {
                paramEntity.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            //单据状态
            if (this.cbsheetStatus.Text.Trim() == "ALL所有单据" || this.cbsheetStatus.Text.Trim() == "")
            {
                paramEntity.ApproveFlag ="%";

            }
            else if (this.cbsheetStatus.Text.Trim() == "已审核")
            {
                paramEntity.ApproveFlag = "1";
            }
            else
            {
                paramEntity.ApproveFlag = "0";
            }
            

            return paramEntity;
        }
    }
}
