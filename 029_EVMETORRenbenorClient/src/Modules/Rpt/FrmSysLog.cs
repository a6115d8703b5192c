/*
 * Operation-log query form built on FrmRptQuery, which the designer wires to the "GetSysLog"
 * method. It defines the result grid columns, defaults the date range from a system parameter, and
 * packs the filter controls into a SheetQueryParamsEntity for the query.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmSysLog : FrmRptQuery
    {
        public FrmSysLog()
        {
            // InitializeComponent creates ucdtStart, ucdtEnd, ucOper and ucTransNo, which
            // InitControls and GetSqlWhereCondtions read, so it has to run before either of them.
            this.InitializeComponent();
            this.Text = "操作日志";
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a second call from adding every column twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "oper_id", HeadText = "操作员", Direction = AlignmentMethod.Center });
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "oper_name", HeadText = "操作员名称", Direction = AlignmentMethod.Center });
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "oper_date", HeadText = "操作日期", Width = 120, Direction = AlignmentMethod.Center });
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "computer_name", HeadText = "计算机名称", Direction = AlignmentMethod.Center });
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "model_name", HeadText = "功能名称", Width = 150, Direction = AlignmentMethod.Center });
            dgvSearch.ListColumn.Add(new DataColumnParm { ColumnName = "description", HeadText = "操作描述", Width = 500, Direction = AlignmentMethod.Center });

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            //查询天数
            int day = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // DateTime.Today is midnight, so with the default of 30 the range runs from midnight
            // 30 days ago to midnight today.
            ucdtStart.DateValue = DateTime.Today.AddDays(0 - day);
            ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 制单查询条件
        /// </summary>
        /// <returns></returns>
        protected override Model.SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            Model.SheetQueryParamsEntity oEntity = new Model.SheetQueryParamsEntity();

            // The pattern uses 24-hour HH and fixed-width fields, so both dates keep their time
            // part.
            oEntity.BeginDate = ucdtStart.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            oEntity.EndDate = ucdtEnd.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
            oEntity.OperID = ucOper.Value.Trim();
            oEntity.ItemNo = ucTransNo.Value.Trim();
            // The branch comes from GVar.BranchNo, not from ucBranch, which the designer hides.
            oEntity.BranchNo = GVar.BranchNo;


            return oEntity;
        }
    }
}
