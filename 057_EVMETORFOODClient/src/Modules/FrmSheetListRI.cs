/*
 * Lists the wholesale group-buy return sheets of the RI transaction type by filling in the hooks
 * of the FrmSheetList base form. InitControl presets the date range and branch filter, the two
 * column methods describe the master and detail grids, and GetSqlWhereCondtions turns the filter
 * controls into a SheetQueryParamsEntity. Each approval radio button calls QueryData again when
 * its checked state changes.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules {
	public partial class FrmSheetListRI : FrmSheetList {
		/// <summary>
		/// The transaction type, business object and domain model are assigned before
		/// InitializeComponent builds the designer controls, and _transNo is later sent as TransNo
		/// in the query entity.
		/// </summary>
		public FrmSheetListRI() {
			_transNo = SheetTransNo.RI;
			_BaseSheetBll = new WMSheetMasterBll();
			_domainModel = new t_wm_sheet_master();
			InitializeComponent();
		}
		//初始化控件
		protected override void InitControl() {
			// Query_Day is read from system parameters under "000" with "30" as the default text;
			// with 30 the start date becomes 30 days before today and the end date is today.
			int queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
			ucdtStart.DateValue = DateTime.Today.AddDays(0 - queryDay);
			ucdtEnd.DateValue = DateTime.Today;
			// The branch filter is preset to the current branch, and the designer disables both
			// this control and its search button, so the user cannot change it.
			ucscBranch.Value = GVar.BranchNo;
		}

		//---  设置网格
		//主单网格
		protected override List<object> SetMasterSheetColumns() {
			// Each DataColumnParm gives the field name and header, then optionally the width,
			// alignment, number format and the price permission type tied to that column.
			return new List<object> {
				new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center),
				new DataColumnParm("branch_no", "仓库编码"),
				new DataColumnParm("branch_name", "仓库名称",150),
				new DataColumnParm("supcust_no","客户"),
				new DataColumnParm("sup_name","客户名称", 150),
				new DataColumnParm("oper_id","操作员"),
				new DataColumnParm("oper_name","操作员名称"),
				new DataColumnParm("oper_date", "操作日期",120,AlignmentMethod.Center),
				new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.Right,GlobalFormatType.AmountType,PriceGrantType.SaleAmount),
				new DataColumnParm("memo", "备注",200)
			};
		}
		//明细单网格
		protected override List<object> SetDetailSheetColumns() {
			return new List<object> {
				new DataColumnParm("item_no","款号",150),
				new DataColumnParm("item_rem","助记码"),
				new DataColumnParm("item_name", "品名",150,AlignmentMethod.Center),
				new DataColumnParm("item_clsname", "类别"),
				new DataColumnParm("real_qty", "数量",100,AlignmentMethod.Right),
				new DataColumnParm("unit_no","单位"),
				new DataColumnParm("valid_price","进价",100,AlignmentMethod.Right,GlobalFormatType.PriceType,PriceGrantType.BaseAmount),
				new DataColumnParm("num3","售价",100,AlignmentMethod.Right,GlobalFormatType.PriceType,PriceGrantType.RetailAmount),
				new DataColumnParm("sub_amt","进价金额",100,AlignmentMethod.Right,PriceGrantType.BaseAmount),
				new DataColumnParm("other1", "备注")
			};
		}
		///--- 查询条件实现
		protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
			// Approved maps to "1" and unapproved to "0"; the All button, or no button checked,
			// maps to an empty string.
			string _ApproveFlag;// 审核状态
			if (rdoEn.Checked) {
				_ApproveFlag = "1";
			} else if (rdoUn.Checked) {
				_ApproveFlag = "0";
			} else {
				_ApproveFlag = String.Empty;
			}
			// 组织查询条件
			SheetQueryParamsEntity entity = new SheetQueryParamsEntity() {
				BeginDate = ucdtStart.DateValue.ToString(),
				EndDate = ucdtEnd.DateValue.ToString(),
				ApproveFlag = _ApproveFlag,
				BranchNo = ucscBranch.Value.Trim(),
				SupcustNo = ucscSupcustNo.Value.Trim(),
				SheetNo = txtSheetNo.Text.Trim(),
				OperID = ucscOperNo.Value.Trim(),
				SheetAmt = txtSheetAmt.DecValue,
				TransNo = _transNo.ToString()
			};
			// Text filters are trimmed, both dates are sent as DateTime.ToString text, and
			// SheetAmt is the decimal value of the amount box, which the designer presets to 0.00.
			return entity;
		}

		//查询结果
		private void rdoAll_CheckedChanged(object sender, EventArgs e) {
			// Switching buttons raises CheckedChanged on the button that clears and on the one
			// that becomes checked, so one switch calls QueryData from two handlers.
			QueryData();
		}

		private void rdoUn_CheckedChanged(object sender, EventArgs e) {
			QueryData();
		}

		private void rdoEn_CheckedChanged(object sender, EventArgs e) {
			QueryData();
		}
	}
}
