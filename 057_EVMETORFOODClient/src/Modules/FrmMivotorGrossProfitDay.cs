	/*
	 * Builds a daily gross-profit report form with columns for branch, date, and total, POS and
	 * wholesale sales, cost, profit and rate. InitControls sets the default date range from a
	 * system parameter. GetSqlWhereCondtions packs the pickers, branch code, area and operator
	 * into the query parameters. After the grid is styled, CustomDataGridViewStyle replaces each
	 * visible rate column's footer value with a rate computed from the footer sums of its profit
	 * and amount columns.
	 */
	using System;
	using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
	using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
	using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
	using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
	using System.Linq;
	using System.Windows.Forms;
	using EVMETOR.FOOD.BLL;
	using EVMETOR.FOOD.Client.FormBase;
	using EVMETOR.FOOD.Common;
	using EVMETOR.Renbenor.ExControls;
	using EVMETOR.FOOD.Model;
	using EVMETOR.Renbenor.Util;

	namespace EVMETOR.FOOD.Client.Modules {
		public partial class FrmMivotorGrossProfitDay : FormBase.FrmRptQuery {

			public FrmMivotorGrossProfitDay() {
				InitializeComponent();
			}

			#region 设置数据列表


			protected override void InitGridViewColumns() {
				//--01组织一个List类型的column list 数据
				dgvSearch.ListColumn.Clear();
				dgvSearch.Add("branch_no", "分店编码", 120);
				dgvSearch.Add("branch_name", "分店名称", 120);
				// Rate columns are added with the flag set to false, which the amount columns have
				// as true; ReCalcPer later sets IsSum on the visible rate columns so they still
				// get a footer value.
				dgvSearch.Add("oper_date", "日期", 100, AlignmentMethod.Center, false, GlobalFormatType.Date);
				dgvSearch.Add("sale_amt", "销售金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.All);
				dgvSearch.Add("avg_costamt", "销售成本", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.CostPrice);
				dgvSearch.Add("avg_profitamt", "毛利", 100, AlignmentMethod.Center, true, GlobalFormatType.Double1, PriceGrantType.CostPrice);
				dgvSearch.Add("profit_rate", "毛利率", 100, AlignmentMethod.Center, false, GlobalFormatType.Per, PriceGrantType.CostPrice);

				dgvSearch.Add("pos_amt", "POS金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.All);
				dgvSearch.Add("pos_cost_amt", "POS成本", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.CostPrice);
				dgvSearch.Add("pos_profit", "POS毛利", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.CostPrice);
				dgvSearch.Add("pos_profit_rate", "POS毛利率", 100, AlignmentMethod.Center, false, GlobalFormatType.Per, PriceGrantType.CostPrice);

				dgvSearch.Add("so_amt", "批发金额", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.Retail);
				dgvSearch.Add("so_cost_amt", "批发成本 ", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.CostPrice);
				dgvSearch.Add("so_profit", "批发毛利", 100, AlignmentMethod.Center, true, GlobalFormatType.Double, PriceGrantType.CostPrice);
				dgvSearch.Add("so_profit_rate", "批发毛利率", 100, AlignmentMethod.Center, false, GlobalFormatType.Per, PriceGrantType.CostPrice);

				//--02初始化dgvSearch列表  
				base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
			}
			#endregion
			#region 查询条件
			protected override void InitControls() {
				// The day span comes from parameter Report_Query_day for branch "000", with "30"
				// as the default; with 30 and today as the 20th, the start date becomes the 20th
				// minus 30 days.
				int range = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
				this.ucdtStart.DateValue = DateTime.Today.AddDays(0 - range);
				this.ucdtEnd.DateValue = DateTime.Today;
			}

			/// <summary>
			/// Both dates are sent as yyyy-MM-dd strings, so the time of day on the pickers is
			/// dropped. The branch code is trimmed of spaces.
			/// </summary>
			protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
				return new SheetQueryParamsEntity {
					BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd"),
					EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd"),
					BranchArea = GVar.CBranchAearNo,//branch_area code.
					BranchNo = ucBranchNo.Value.Trim(),
					OperID = GOper.OperId,
				};
			}

			#endregion

			#region CustomDataGridViewStyle
			public override void CustomDataGridViewStyle() {
				try {
					// Each call touches only its own rate column, so the order of the three does
					// not matter. The footer refresh comes last so that it shows all three new
					// values.
					ReCalcPer("profit_rate", "avg_profitamt", "sale_amt");///重新计算毛利率
					ReCalcPer("pos_profit_rate", "pos_profit", "pos_amt");///重新计算毛利率
					ReCalcPer("so_profit_rate", "so_profit", "so_amt");///重新计算毛利率
					dgvSearch.FooterPanelRefresh(false);
				} catch (Exception) {

				}
			}

			/// <summary>
			/// For each visible column named perColName, this takes SumDec from the first column
			/// named profitColName and from the first named amtColName. It then stores profit /
			/// amount × 100 as that column's SumDec; with sums of 250 and 1000, the rate is 25. If
			/// the amount column is missing, or its sum is zero or negative, the rate is 0.
			/// </summary>
			public void ReCalcPer(string perColName, string profitColName, string amtColName) {
				try {
					decimal profit_amt = 0, amt = 0, per = 0;
					foreach (DataColumnParm colParm in dgvSearch.ListColumn) {
						profit_amt = 0; amt = 0; per = 0;
						// A hidden rate column is skipped, and its SumDec is left unchanged.
						if (colParm.IsVisiable && colParm.ColumnName == perColName) {
							foreach (DataColumnParm profitcolParm in dgvSearch.ListColumn) {
								if (profitcolParm.ColumnName == profitColName) {
									profit_amt = profitcolParm.SumDec;
									break;
								}
							}
							foreach (DataColumnParm AmtmcolParm in dgvSearch.ListColumn) {
								if (AmtmcolParm.ColumnName == amtColName) {
									amt = AmtmcolParm.SumDec;
									break;
								}
							}
							if (amt > 0) {//当销售金额>0的时候 成立
								per = (profit_amt / amt) * 100;
							}
							colParm.SumDec = per;
							colParm.IsSum = true;
						}
					}
				} catch (Exception ee) {
					throw ee;
				}
			}
			#endregion
		}
	}
