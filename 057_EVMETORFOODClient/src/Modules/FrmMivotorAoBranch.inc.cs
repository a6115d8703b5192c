/*
 * A report query form on the FrmRptQuery base that lists dated fee lines with codes, names and
 * amounts. Its overrides fill in the base class's steps: the grid columns, the default date range,
 * and the query parameters built from the chosen range and the current branch.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
	public partial class FrmMivotorAoBranch : FrmRptQuery
	{
		private IContainer components;

		private UCDateTime ucdtStart;

		private UCDateTime ucdtEnd;

		public FrmMivotorAoBranch()
		{
			InitializeComponent();
		}

		protected override void InitGridViewColumns()
		{
			// Clearing first means a second call rebuilds the list instead of adding the same
			// columns again.
			dgvSearch.ListColumn.Clear();
			dgvSearch.Add("ralvibex_date", "结算日期", 100, AlignmentMethod.Center, false, GlobalFormatType.Data);
			dgvSearch.Add("supcust_no", "编码", 60);
			dgvSearch.Add("sup_name", "名称", 60);
			dgvSearch.Add("voucher_no", "单号", 150);
			dgvSearch.Add("oper_date", "操作日期", 150, AlignmentMethod.Center, false, GlobalFormatType.Data);
			dgvSearch.Add("charge_no", "费用代码", 80);
			dgvSearch.Add("charge_name", "费用名称", 60);
			dgvSearch.Add("sub_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money);
			dgvSearch.Add("remark", "备注", 150);
			base.SetDataGridViewColumns(dgvSearch, Name, 1);
		}

		protected override void InitControls()
		{
			// The number of days back comes from the system parameter Report_Query_day, with "30"
			// as the default, so with 30 the range starts thirty days before today.
			int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
			ucdtStart.DateValue = DateTime.Today.AddDays(-day);
			ucdtEnd.DateValue = DateTime.Today;
		}

		protected override SheetQueryParamsEntity GetSqlWhereCondtions()
		{
			// Both dates become strings through DateTime.ToString(), so their text follows the
			// current culture's format.
			return new SheetQueryParamsEntity
			{
				BeginDate = ucdtStart.DateValue.ToString(),
				EndDate = ucdtEnd.DateValue.ToString(),
				BranchNo = GVar.BranchNo
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
