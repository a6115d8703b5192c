using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using System.Windows.Forms;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorAoBranch : Client.FormBase.FrmRptQuery
    {
        #region InitForm

        public FrmMivotorAoBranch()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Columns are rebuilt from scratch, so Clear must run first or a repeated call would
        /// duplicate them.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("ralvibex_date", "结算日期", 100, AlignmentMethod.Center, false, GlobalFormatType.Date);
            dgvSearch.Add("supcust_no", "编码", 60);
            dgvSearch.Add("sup_name", "名称", 60);
            dgvSearch.Add("voucher_no", "单号", 150);
            dgvSearch.Add("oper_date", "操作日期", 150, AlignmentMethod.Center, false, GlobalFormatType.Date);
            dgvSearch.Add("charge_no", "费用代码", 80);
            dgvSearch.Add("charge_name", "费用名称", 60);
            dgvSearch.Add("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money);
            dgvSearch.Add("remark", "备注", 150);

            SetDataGridViewColumns(dgvSearch, Name, 1);
        }


        protected override void InitControls()
        {
            // The look-back window comes from the Report_Query_day system parameter, 30 days
            // unless set, e.g. 30 on the 31st gives a start on the 1st.
            int querryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-querryDay);
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity model = new SheetQueryParamsEntity();
            // These dates use the default ToString, so their text follows the current culture, not
            // a fixed format.
            model.BeginDate = ucdtStart.DateValue.ToString();
            model.EndDate = ucdtEnd.DateValue.ToString();
            // This report always filters on the logged-in branch, not on a picked one.
            model.BranchNo = Global.GVar.BranchNo;

            return model;
        }  

        #endregion
    }
}
