/*
 * Report query form built on FrmRptQuery that overrides three of its members: it defines the
 * result grid's columns, sets default filter values, and turns the filter controls into a
 * SheetQueryParamsEntity. Each filter that is left blank becomes the wildcard "%", and the
 * document-type choice is mapped to a short code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmSaleDetail : FrmRptQuery
    {
        public FrmWsmSaleDetail()
        {
            // InitializeComponent creates the filter controls that InitControls and
            // GetSqlWhereCondtions read, so they cannot work until it has run.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of adding
            // duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("trans_no", "单据类型", 60);
            dgvSearch.Add("sheet_no", "单据号", 100);
            dgvSearch.Add("pay_way", "付款方式", 100);
            dgvSearch.Add("pay_name", "付款名称", 100);
            dgvSearch.Add("supcust_no", "客户编码", 100);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("item_clsno", "类别编码", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("item_subno", "自定义码", 100);
            dgvSearch.Add("oper_date", "操作日期", 100);
            dgvSearch.Add("branch_no", "仓库", 100);
            dgvSearch.Add("approve_flag", "审核标志", 100);


            // Amount columns take PriceGrantType.Price and cost columns take PriceGrantType.Cost,
            // while quantity columns take None. The boolean argument is false only for the two
            // unit-price columns,售价 and 成本价.
            dgvSearch.Add("valid_price", "售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceType, PriceGrantType.Price);
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.None);
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Price);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.None);
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Price);
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.None);
            dgvSearch.Add("sub_amt", "小计金额", 100,AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Price);
            dgvSearch.Add("price", "成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.PriceType, PriceGrantType.Cost);
            dgvSearch.Add("cost_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.Cost);


            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        /// <summary>
        /// 初始化页面控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back window comes from system parameter Report_Query_day, with "30" as the
            // default. For example, 30 puts the start date 30 days before today.
            int ReportQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ReportQueryDay);
            // Both dates are based on DateTime.Today, so the default window is counted in whole
            // days.
            this.ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is "全部", so by default the query includes both sales and returns.
            this.cbbTransNo.SelectedIndex = 0;
        }

        /// <summary>
        /// 重写获取查询参数设置
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity eqs = new SheetQueryParamsEntity();
            // The dates are sent as DateTime.ToString() text, so their format follows the current
            // culture.
            eqs.BeginDate = this.ucdtStart.DateValue.ToString();
            eqs.EndDate = this.ucdtEnd.DateValue.ToString();
            // Each filter follows the same rule: a trimmed value is used as entered, and a blank
            // value becomes "%" so the filter matches everything.
            if (this.ucscbranch.Value.Trim() == "")
            {
                eqs.BranchNo = "%";
            }
            else
            {
                eqs.BranchNo = this.ucscbranch.Value.Trim();
            }

            if (this.ucscSupcustNo.Value.Trim() == string.Empty)
            {
                eqs.CustomerNo = "%";
            }
            else
            {
                eqs.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }

            // "销售" maps to "SO". Because the DropDownList style limits the combo box to its three
            // items, the final else branch handles "退货" and maps it to "RI".
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                eqs.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                eqs.TransNo = "SO";
            }
            else
            {
                eqs.TransNo = "RI";
            }
            if (this.ucscCustomerArea.Value.Trim() == string.Empty)
            {
                eqs.CustomerArea = "%";
            }
            else
            {
                eqs.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            if (this.ucscitemNo.Value.Trim() == string.Empty)
            {
                eqs.ItemNo = "%";
            }
            else
            {
                eqs.ItemNo = this.ucscitemNo.Value.Trim();
            }
            //类别
            if (this.ucscclsNo.Value.Trim() == string.Empty)
            {
                eqs.ItemClsNo = "%";
            }
            else
            {
                eqs.ItemClsNo = this.ucscclsNo.Value.Trim();
            }
            return eqs;
        }
    }
}
