/*
 * Report query form listing sales amount and commission amount per salesperson and item category.
 * InitControls presets the date range and document type, InitGridViewColumns defines the paged
 * result grid, and GetSqlWhereCondtions turns the filter controls plus the current branch into a
 * SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmOperCommClsSummary : FormBase.FrmRptQuery
    {
        public FrmWsmOperCommClsSummary()
        {
            InitializeComponent();
            this.Text = "业务员类别销售提成";
        }

        protected override void InitControls()
        {
            // The look-back window comes from system parameter Report_Query_day with "30" as the
            // default, so a value of 30 puts the start date 30 days before today.
            int ii = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-ii);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", so by default every document type is queried.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("order_man", "业务员", 80);
            this.dgvSearch.Add("oper_name", "业务员姓名", 100);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("sum_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Money);
            this.dgvSearch.PageSize = 50;
            this.dgvSearch.AllowPaging = true;
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqpEnt = new SheetQueryParamsEntity();
            // Dates use the default DateTime.ToString, so the string format follows the current
            // culture.
            sqpEnt.BeginDate = this.ucdtStart.DateValue.ToString();
            sqpEnt.EndDate = ucdtEnd.DateValue.ToString();
            sqpEnt.OperID =ucscOperId.Value.ToString();
            sqpEnt.BranchNo = GVar.BranchNo;
            // The combo text maps to TransNo: "全部" gives "%", "销售" gives "SO", and any other text,
            // including "退货", gives "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                sqpEnt.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim()  == "销售")
            {
                sqpEnt.TransNo = "SO";
            }
            else
            {
                sqpEnt.TransNo = "RI";
            }
            return sqpEnt;
        }
    }

}
