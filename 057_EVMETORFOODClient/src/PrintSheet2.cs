/*
 * Opens a report preview for a business sheet. PrintSheet picks a report file under the Rdlc
 * folder by sheet type. It fills the "QueryParameter" and "BodyDataSet" label dictionaries with
 * report expressions and their Chinese captions, and collects the detail columns the current
 * operator may not see. It then passes all of this to ReportHelper. GetPrintSql gives a fixed
 * detail query for most sheet types and otherwise uses the caller's own SQL; PrintSheet stores
 * that SQL through GlobalShard just before the report is shown. The labels are rebuilt on each
 * call, and if the report file is missing nothing is shown.
 */
using System;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using ReportDesigner.RdlEngine;
using ReportDesigner.Utils;
using ReportDesigner;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Client.Template;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.FOOD.Client
{
	/// <summary>
	/// A static-only helper with no fields. Everything it uses comes from the PrintInitData
	/// argument and from static members such as GOper, AppInfo, LockInfo, NameDictItem and
	/// GlobalShard.
	/// </summary>
	internal class PrintSheet2
	{
		/// <summary>
		/// Builds the report's caption lists, hidden-column list, connection string and detail SQL,
		/// in that order, and then opens ReportHelper. The only early exit is a missing report
		/// file.
		/// </summary>
		public static void PrintSheet(PrintInitData _printInitData)
		{
			// This ini path is not read here. It is only passed on to the report as
			// ApplicationInitinalizationFile.
			var startupPath = Path.Combine(Application.StartupPath, "sisswst6.ini");
			var reportFile = Path.Combine(Application.StartupPath, @"Rdlc");
			// The file name comes from the enum member's name, so FrmSheetAP gives
			// "FrmSheetAP.rdlc". Renaming an enum member therefore also requires renaming its
			// report file. PosPrint is the one exception and uses "PosPrint.rdl".
			var fileName = _printInitData.PrintSheetType + ".rdlc";
			if (_printInitData.PrintSheetType == PrintSheetTypeEnum.PosPrint)
				fileName = "PosPrint.rdl";
			reportFile = Path.Combine(reportFile, fileName);
			// The check runs before the dictionaries are cleared. A missing file therefore leaves
			// the labels from the last print untouched, and the message shows the full path that
			// was tried.
			if (!File.Exists(reportFile))
			{
				MsgBox.Show("报表文件不存在！请检查报表文件是否丢失！" + Environment.NewLine + reportFile);
				return;
			}
			// Both dictionaries are cleared on every call, so labels from a different sheet type
			// cannot carry over into this report.
			NameDictItem.ClearDict("BodyDataSet");
			NameDictItem.ClearDict("QueryParameter");
			// Adds the header captions that only some sheet types have. PosPrint and any sheet
			// type not listed add nothing here. The common header block or the POS block is added
			// after this switch.
			switch (_printInitData.PrintSheetType)
			{
				case PrintSheetTypeEnum.FrmSheetAP:
				case PrintSheetTypeEnum.FrmSheetDY:
				case PrintSheetTypeEnum.FrmSheetDO:
				case PrintSheetTypeEnum.FrmSheetDI:
				case PrintSheetTypeEnum.FrmSheetMD:
					// All five types use the same two expressions, branch_name and d_branch_name.
					// AP and DY get one pair of captions, and DO, DI and MD get the other pair.
					if (_printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetAP || _printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetDY)
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "申请分店" });
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "发货分店" });
					}
					else
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "调入分店" });
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "调出分店" });
					}
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!operator.Value", ChineseName = "业务员" });
					// Only AP, DO, DI and MD add a voucherNo caption, and AP's caption differs
					// from the other three. DY adds no voucherNo caption at all.
					if (_printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetAP)
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!voucherNo.Value", ChineseName = "采购收货" });
					}
					else if (_printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetDO || _printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetDI || _printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetMD)
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!voucherNo.Value", ChineseName = "原始单号" });
					}
					break;
				// BO labels the operator under order_name, whereas the group above uses the
				// operator expression.
				case PrintSheetTypeEnum.FrmSheetBO:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "本机构" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_name.Value", ChineseName = "业务员" });
					break;
				case PrintSheetTypeEnum.FrmSheetRP:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!custom_name.Value", ChineseName = "客户" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_name.Value", ChineseName = "收款方式" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "金额" });
					break;
				case PrintSheetTypeEnum.FrmSheetJK:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!payin_date.Value", ChineseName = "缴款日期" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sell_date.Value", ChineseName = "销售日期" });
					break;
				// PI and RO share six expressions. They differ only in the captions of order_no
				// and pay_date, which are set by the if below.
				case PrintSheetTypeEnum.FrmSheetPI:
				case PrintSheetTypeEnum.FrmSheetRO:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "收货分店" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sup_name.Value", ChineseName = "供应商" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_man.Value", ChineseName = "采购员" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_amt.Value", ChineseName = "订货金额" });
					if (_printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetRO)
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "原始单号" });
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
					}
					else
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "订单号" });
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "有效日期" });
					}
					break;
				// RI and SO share five captions, and SO also gets pay_way.
				case PrintSheetTypeEnum.FrmSheetRI:
				case PrintSheetTypeEnum.FrmSheetSO:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店仓库" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sup_name.Value", ChineseName = "客户" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_man.Value", ChineseName = "业务员" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "订单号" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
					if (_printInitData.PrintSheetType == PrintSheetTypeEnum.FrmSheetSO)
					{
						NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_way.Value", ChineseName = "付款方式" });
					}
					break;
				case PrintSheetTypeEnum.FrmSheetPX:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!valid_date.Value", ChineseName = "生效日期" });
					break;
				// CR labels range_no, pd_sheet and cls_no. PD below labels different expressions,
				// oper_range and check_cls, with two of the same captions.
				case PrintSheetTypeEnum.FrmSheetCR:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店仓库" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!range_no.Value", ChineseName = "盘点范围" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pd_sheet.Value", ChineseName = "盘点批号" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!cls_no.Value", ChineseName = "类别品牌" });
					break;
				case PrintSheetTypeEnum.FrmSheetOO:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店仓库" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!supcust_no.Value", ChineseName = "原因" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!db_no.Value", ChineseName = "方式" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!operator.Value", ChineseName = "经手人" });
					break;
				case PrintSheetTypeEnum.FrmSheetCS:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店仓库" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!db_no.Value", ChineseName = "方式" });
					break;
				case PrintSheetTypeEnum.FrmSheetPD:
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店仓库" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!oper_range.Value", ChineseName = "盘点范围" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!check_cls.Value", ChineseName = "类别品牌" });
					break;
			}
			// POS receipts get their own header parameters and a fixed set of item fields. Every
			// other sheet type gets the common header block in the else branch.
			if (_printInitData.PrintSheetType == PrintSheetTypeEnum.PosPrint)
			{
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!flow_no.Value", ChineseName = "单号" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!rdm_no.Value", ChineseName = "随机小票号" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_no.Value", ChineseName = "分店编码" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店名称" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sale_id.Value", ChineseName = "营业员编码" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sale_name.Value", ChineseName = "营业员姓名" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!cashier_no.Value", ChineseName = "收银员编码" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!cashier_name.Value", ChineseName = "收银员姓名" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "打印日期" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!card_no.Value", ChineseName = "会员卡号" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_name.Value", ChineseName = "会员姓名" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_mobile.Value", ChineseName = "会员手机号" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_tel.Value", ChineseName = "会员电话" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_add.Value", ChineseName = "会员地址" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!dis_amt.Value", ChineseName = "优惠金额" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!source_amt.Value", ChineseName = "原价金额" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!chg_amt.Value", ChineseName = "找零" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_amt.Value", ChineseName = "付款" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!value_card_balance.Value", ChineseName = "第一张储值卡余额" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_cur_point.Value", ChineseName = "会员本次积分" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!vip_remain_point.Value", ChineseName = "会员剩余积分" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_remark.Value", ChineseName = "结算备注" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!pay_way.Value", ChineseName = "付款方式" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!type_total.Value", ChineseName = "商品种类" });
				// These fixed item fields come before any columns from DgvCols, which the loop
				// below may append to the same "BodyDataSet" list.
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品货号" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品品名" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!item_subname.Value", ChineseName = "商品简称" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "售价" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!source_price.Value", ChineseName = "原价" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!sale_qnty.Value", ChineseName = "数量" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!sale_money.Value", ChineseName = "金额" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!discount_rate.Value", ChineseName = "折扣率" });
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
			}
			else
			{
				// Every sheet type except PosPrint gets these header captions, on top of any added
				// by the switch.
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "报表名称" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单据号" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!oper_id.Value", ChineseName = "操作员" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
				// CR is the only type that gets no reviewer name or review date captions.
				if (_printInitData.PrintSheetType != PrintSheetTypeEnum.FrmSheetCR)
				{
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
					NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
				}
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
				NameDictItem.AddNameDictItem("QueryParameter", new NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "单据状态" });
			}
			// Collects the ColumnName values whose data the preview should mask. The list is
			// passed on as ExceptedDisplayColumns.
			var hideCols = new List<string>();
			// When DgvCols is null, no grid columns are labelled and nothing is hidden. POS still
			// keeps its fixed fields.
			if (_printInitData.DgvCols!=null)
			foreach (DataColumnParm dataColumnParm in _printInitData.DgvCols)
			{
				// A caption is added for every grid column before the rights check. A hidden
				// column is therefore still labelled, and only its data is masked.
				NameDictItem.AddNameDictItem("BodyDataSet", new NameDictItem() { EnglishName = "Fields!" + dataColumnParm.ColumnName + ".Value", ChineseName = dataColumnParm.HeadText });
				// For the operator id "1001", after trimming, the rights check is skipped, so no
				// column is ever hidden for that id.
				if (GOper.OperId.Trim().Equals("1001")) continue;
				// PriceRight is read as a string of flags, where "1" at a position grants that
				// kind of price. With PriceRight "10100", purchase and cost columns (position 0)
				// and difference columns (position 2) stay visible. Price columns (position 1),
				// tax columns (position 3) and retail columns (position 4) are hidden. Columns
				// with any other PriceGrant value are never hidden. Substring throws
				// ArgumentOutOfRangeException if PriceRight is shorter than the position it
				// checks.
				switch (dataColumnParm.PriceGrant)
				{
					// Purchase-price and cost-price columns both depend on the same first flag, so
					// one right covers both.
					case PriceGrantType.采购价权限:
						if (GOper.PriceRight.Substring(0, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;

					case PriceGrantType.成本价权限:
						if (GOper.PriceRight.Substring(0, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;
					case PriceGrantType.价格权限:
						if (GOper.PriceRight.Substring(1, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;

					case PriceGrantType.差价权限:
						if (GOper.PriceRight.Substring(2, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;
					case PriceGrantType.税类权限:
						if (GOper.PriceRight.Substring(3, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;
					case PriceGrantType.零售价权限:
						if (GOper.PriceRight.Substring(4, 1).Equals("1")) continue;
						hideCols.Add(dataColumnParm.ColumnName);
						break;
				}
			}
			// The connection string is built from AppInfo's server, port, database, login and app
			// code. It is handed to the report as DatabaseConnectionString.
			var connString = DBHelper.GetConnectString(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode);
			// The detail SQL goes through GlobalShard under this key, not through ReportArgument,
			// which has no SQL field. It is set immediately before the report opens, so each print
			// replaces the previous query.
			GlobalShard.SetData("MelremexWstQuerySql", GetPrintSql(_printInitData));
			var showAsDialog = true;
			// QueryParameters come straight from the caller, who must provide the values the
			// report's parameters and queries expect. The masking settings use "***" for hidden
			// columns.
			ReportArgument ra = new ReportArgument()
			{
				Name = _printInitData.PrintReportName,
				CurrentOperator = GOper.OperId,
				DatabaseConnectionString = connString,
				ReportFile = reportFile,
				QueryParameters = _printInitData.ParamterValues,
				ApplicationInitinalizationFile = startupPath,
				ShowAsDialog = showAsDialog,
				IsDemoVersion = LockInfo.IsDemo,
				PreviewSetting = new PreviewSetting {ExceptedDisplayColumns = hideCols, ExceptedReplaceString = "***"}
			};
			// The second argument is always false here.
			ReportHelper.ShowReportDesigner(ra, false);
		}

		private static string GetPrintSql(PrintInitData data)
		{
			var ret = string.Empty;
			switch (data.PrintSheetType)
			{
				case PrintSheetTypeEnum.FrmSheetAP:
				case PrintSheetTypeEnum.FrmSheetDY:
				case PrintSheetTypeEnum.FrmSheetDO:
				case PrintSheetTypeEnum.FrmSheetDI:
				case PrintSheetTypeEnum.FrmSheetMD:
					// large_qty divides by the multi-unit row's unit_spec, or by purchase_spec
					// when no such row matches. For example, real_qty 24 with unit_spec 12 gives
					// 2. The unit row is matched on unit_no2, which defaults to '箱', and unit_no2
					// falls back to '箱' in the same way.
					ret = @"SELECT A.item_no, B.item_subno, B.item_name, B.unit_no, ISNULL(C.unit_spec, B.purchase_spec) AS purchase_spec
	                            , B.item_stock, B.item_size, A.real_qty / ISNULL(C.unit_spec, B.purchase_spec) AS large_qty, A.real_qty AS real_qty, A.valid_price
	                            , A.real_qty * A.valid_price AS sub_amt, A.orgi_price, A.product_date, A.memo, ISNULL(C.unit_no, '箱') AS unit_no2
	                            , C.item_unitcode
                            FROM t_im_sheet_detail A INNER JOIN t_bd_item_info B ON A.item_no = B.item_no LEFT JOIN t_bd_item_much_unit C ON A.item_no = C.item_no
                            AND ISNULL(A.unit_no2, '箱') = C.unit_no
                            WHERE A.sheet_no = @sheet_no
                            ORDER BY A.flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetBO:
					// pay_flag = 5 is in the join condition, not the WHERE clause. A cash detail
					// row with no matching payment still prints, with a null pay_name.
					ret = @"SELECT pay_way, pay_name, fee_amount, memo
                            FROM t_fm_cash_detail LEFT JOIN t_bd_payment_info ON t_fm_cash_detail.fee_code = t_bd_payment_info.pay_way
                            AND t_bd_payment_info.pay_flag = 5
                            WHERE 1 = 1
	                            AND t_fm_cash_detail.sheet_no = @sheet_no";
					break;
				case PrintSheetTypeEnum.FrmSheetRP:
					// not_amt is the amount still open. With should_amt 100, already_amt 60 and
					// other_amt 10, not_amt is 30. chk turns chr_selected '1' into '是' and any
					// other value into '否'.
					ret = @"SELECT chk = CASE chr_selected WHEN '1' THEN '是' ELSE '否' END, t_fm_recpay_detail.voucher_no, t_fm_recpay_flow.should_amt, t_fm_recpay_flow.already_amt, t_fm_recpay_flow.should_amt - t_fm_recpay_flow.already_amt - t_fm_recpay_flow.other_amt AS not_amt
	                            , t_fm_recpay_detail.sheet_amt, t_fm_recpay_flow.ralvibex_date, t_fm_recpay_detail.other_amt, t_fm_recpay_flow.other_amt AS already_other_amt
                            FROM t_fm_recpay_detail LEFT JOIN t_fm_recpay_flow ON t_fm_recpay_detail.voucher_no = t_fm_recpay_flow.voucher_no
                            WHERE 1 = 1
	                            AND t_fm_recpay_detail.sheet_no = @sheet_no";
					break;
				case PrintSheetTypeEnum.FrmSheetJK:
					// The names come from TOP 1 subqueries, so duplicate rows in t_bd_payment_info
					// or t_sys_operator cannot multiply the lines. A missing match gives a null
					// name. rmb_value is par_value times rate, so 50 at 0.9 gives 45.
					ret = @"SELECT pay_way , (SELECT TOP 1 pay_name FROM t_bd_payment_info t WHERE t.pay_way = t_rm_payin_detail.pay_way AND t.pay_flag = '0') AS pay_name
	                            , par_value , rate , (par_value * rate) AS rmb_value , memo , casher_id
	                            , (SELECT TOP 1 oper_name FROM t_sys_operator t WHERE t.oper_id = t_rm_payin_detail.casher_id) AS casher_name
                            FROM t_rm_payin_detail
                            WHERE sheet_no = @sheet_no";
					break;
				case PrintSheetTypeEnum.FrmSheetPI:
				case PrintSheetTypeEnum.FrmSheetRO:
					// tax_money takes the tax out of a tax-inclusive sub_amt: 113 at tax 0.13
					// gives 13, leaving notax_amt 100. dif_money is real_qty times the gap between
					// the item's sale price and valid_price.
					ret = @"SELECT t_pm_sheet_detail.item_no, item_subno, item_rem, item_name, item_size
	                            , item_clsname = dbo.fn_get_cls_name(t_bd_item_info.item_clsno), t_pm_sheet_detail.real_qty / ISNULL(t_bd_item_much_unit.unit_spec, t_bd_item_info.purchase_spec) AS large_qty, real_qty, t_bd_item_info.unit_no, valid_price
	                            , sub_amt, send_qty, real_qty + send_qty AS real_qty_sum, t_pm_sheet_detail.sale_price, real_qty * t_bd_item_info.sale_price AS sale_money
	                            , real_qty * (t_bd_item_info.sale_price - valid_price) AS dif_money, tax, sub_amt * tax / (1 + tax) AS tax_money, sub_amt - sub_amt * tax / (1 + tax) AS notax_amt, product_date
	                            , ph, t_pm_sheet_detail.memo, ISNULL(t_bd_item_much_unit.unit_no, '箱') AS unit_no2, t_bd_item_much_unit.item_unitcode
                            FROM t_pm_sheet_detail INNER JOIN t_bd_item_info ON t_pm_sheet_detail.item_no = t_bd_item_info.item_no LEFT JOIN t_bd_item_much_unit ON t_pm_sheet_detail.item_no = t_bd_item_much_unit.item_no
                            AND ISNULL(t_pm_sheet_detail.unit_no2, '箱') = t_bd_item_much_unit.unit_no
                            WHERE t_pm_sheet_detail.sheet_no = @sheet_no
                            ORDER BY t_pm_sheet_detail.flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetRI:
				case PrintSheetTypeEnum.FrmSheetSO:
					// real_qty_sum adds the sent quantity to the real quantity. num1_amt is (1 -
					// num1) * orgi_price * (real_qty + send_qty), so num1 0.9, orgi_price 10 and 5
					// units give 5. large_price scales valid_price up to the larger unit. Items
					// with no row in t_bd_item_cls are dropped by the inner join.
					ret = @"SELECT t_wm_sheet_detail.item_no, item_subno, item_name, ISNULL(item_size, NULL) AS item_size, ISNULL(t_bd_item_info.unit_no, NULL) AS unit_no
	                            , t_wm_sheet_detail.real_qty / ISNULL(t_bd_item_much_unit.unit_spec, t_bd_item_info.purchase_spec) AS large_qty, real_qty, send_qty, real_qty + send_qty AS real_qty_sum, valid_price
	                            , num1, sub_amt, (1.0 - num1) * orgi_price * (real_qty + send_qty) AS num1_amt, send_qty * valid_price AS send_amt, orgi_price
	                            , orgi_price * (real_qty + send_qty) AS orgi_money, t_wm_sheet_detail.sale_price, (real_qty + send_qty) * t_wm_sheet_detail.sale_price AS sale_money, cost_price, (real_qty + send_qty) * cost_price AS cost_money
	                            , ISNULL(product_date, NULL) AS product_date, t_wm_sheet_detail.memo, main_supcust, (
		                            SELECT sup_name
		                            FROM t_bd_supcust_info
		                            WHERE supcust_no = t_bd_item_info.main_supcust
		                            ) AS sup_name, tax
	                            , sub_amt * tax / (1 + tax) AS tax_money, sub_amt - sub_amt * tax / (1 + tax) AS notax_money, CASE item_stock WHEN '0' THEN '是' ELSE '否' END AS item_stock, ISNULL(t_bd_item_much_unit.unit_no, '箱') AS unit_no2, t_bd_item_much_unit.item_unitcode
                                , large_price = valid_price * ISNULL(t_bd_item_much_unit.unit_spec, t_bd_item_info.purchase_spec)
                            FROM t_wm_sheet_detail INNER JOIN t_bd_item_info ON t_wm_sheet_detail.item_no = t_bd_item_info.item_no INNER JOIN t_bd_item_cls ON t_bd_item_info.item_clsno = t_bd_item_cls.item_clsno LEFT JOIN t_bd_item_much_unit ON t_wm_sheet_detail.item_no = t_bd_item_much_unit.item_no
                            AND ISNULL(t_wm_sheet_detail.unit_no2, '箱') = t_bd_item_much_unit.unit_no
                            WHERE t_wm_sheet_detail.sheet_no = @sheet_no
                            ORDER BY t_wm_sheet_detail.flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetPX:
					// Lists the old and new value of each price field. inprice_difamt is new_price
					// minus old_price, and saleprice_difamt is the same for the third price pair,
					// so 12 minus 10 gives 2.
					ret = @"SELECT dbo.t_pc_price_flow_detail.item_no, item_subno, item_name, unit_no, item_size
	                            , old_price, new_price, old_price2, new_price2, old_price3
	                            , new_price3, old_price4, new_price4, stock_qty, new_price - old_price AS inprice_difamt
	                            , new_price3 - old_price3 AS saleprice_difamt, old_vip1, new_vip1, old_vip2, new_vip2
	                            , old_vip3, new_vip3, old_vip4, new_vip4, old_vip5
	                            , new_vip5, old_base1, new_base1, old_base2, new_base2
	                            , old_base3, new_base3, old_base4, new_base4, old_base5
	                            , new_base5, old_base6, new_base6, old_base7, new_base7
	                            , old_base8, new_base8
                            FROM t_pc_price_flow_detail, t_bd_item_info
                            WHERE t_pc_price_flow_detail.item_no = t_bd_item_info.item_no
	                            AND sheet_no = @sheet_no
                            ORDER BY flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetCR:
					// Stock comes from t_im_check_renbenor, joined through the master's check_no
					// and the item. stock_qty becomes 0 when no such row exists. in_amt and
					// sale_money multiply real_qty by each price.
					ret = @"SELECT t_im_check_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_rem, t_bd_item_info.item_name, t_bd_item_info.unit_no
	                            , ISNULL(t_im_check_renbenor.stock_qty, 0) AS stock_qty, t_im_check_detail.real_qty, t_im_check_detail.in_price, in_amt = real_qty * in_price, t_im_check_detail.sale_price
	                            , sale_money = real_qty * dbo.t_im_check_detail.sale_price, t_im_check_detail.memo
                            FROM t_im_check_detail LEFT JOIN t_im_check_master ON t_im_check_detail.sheet_no = t_im_check_master.sheet_no LEFT JOIN t_im_check_renbenor ON t_im_check_master.check_no = t_im_check_renbenor.sheet_no
                            AND t_im_check_detail.item_no = t_im_check_renbenor.item_no LEFT JOIN t_bd_item_info ON t_im_check_detail.item_no = t_bd_item_info.item_no
                            WHERE t_im_check_detail.sheet_no = @sheet_no
                            ORDER BY t_im_check_detail.flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetOO:
					// Uses the same detail table as the first group of types, but with a plain
					// join and no unit conversion. sub_amt is real_qty times valid_price.
					ret = @"SELECT A.item_no, B.item_subno, B.item_name, B.unit_no, A.real_qty AS real_qty
	                            , A.valid_price, A.real_qty * A.valid_price AS sub_amt, A.sale_price, sale_money = A.real_qty * A.sale_price, A.memo
                            FROM t_im_sheet_detail A, t_bd_item_info B
                            WHERE A.item_no = B.item_no
	                            AND A.sheet_no = @sheet_no
                            ORDER BY A.flow_id ASC";
					break;
				case PrintSheetTypeEnum.FrmSheetCS:
					// Only this query has no ORDER BY, so the row order is whatever the database
					// returns.
					ret = @"SELECT A.item_no, B.item_subno, B.item_name, B.unit_no, A.qty, A.price
	                            , A.qty * A.price AS sub_amt
                            FROM t_im_comb_split_detail A, t_bd_item_info B
                            WHERE A.item_no = B.item_no
	                            AND A.sheet_no = @sheet_no";
					break;
				case PrintSheetTypeEnum.FrmSheetPD:
					// Each *_amt column multiplies check, balance or stock quantity by the in
					// price or the sale price. The WHERE test on t_pc_branch_price.sale_flag also
					// drops items with no branch price row, because the comparison with NULL is
					// not true. code_id looks up the memo as a 'PD' base code.
					ret = @"SELECT process_status = CASE process_status WHEN '1' THEN '是' ELSE '否' END, t_im_check_sum.branch_no, branch_name, t_bd_item_info.item_clsno, item_clsname
	                            , item_brand, t_bd_item_brand.item_brandname, t_im_check_sum.item_no, item_subno, item_name
	                            , unit_no, stock_qty, check_qty, balance_qty, in_price
	                            , in_check_amt = check_qty * in_price, in_balance_amt = balance_qty * in_price, in_stock_amt = stock_qty * in_price, t_im_check_sum.sale_price, sale_check_amt = check_qty * t_im_check_sum.sale_price
	                            , sale_balance_amt = balance_qty * t_im_check_sum.sale_price, sale_stock_amt = stock_qty * t_im_check_sum.sale_price, code_id = ISNULL((
		                            SELECT code_name
		                            FROM t_bd_base_code
		                            WHERE type_no = 'PD'
			                            AND code_id = t_im_check_sum.memo
		                            ), NULL)
                            FROM t_im_check_sum LEFT JOIN t_bd_item_info ON t_im_check_sum.item_no = t_bd_item_info.item_no LEFT JOIN t_bd_item_cls ON t_bd_item_info.item_clsno = t_bd_item_cls.item_clsno LEFT JOIN t_bd_item_brand ON t_bd_item_info.item_brand = t_bd_item_brand.item_brandno LEFT JOIN t_bd_branch_info ON t_bd_branch_info.branch_no = t_im_check_sum.branch_no LEFT JOIN t_pc_branch_price ON t_pc_branch_price.item_no = t_bd_item_info.item_no
                            AND t_pc_branch_price.branch_no = t_im_check_sum.branch_no
                            WHERE t_im_check_sum.sheet_no = @sheet_no
	                            AND t_pc_branch_price.sale_flag <> '2'
                            ORDER BY t_im_check_sum.item_no ASC";
					break;
				default:
					// The caller's QuerySql is passed through unchanged for every type without a
					// fixed query.
					ret = data.QuerySql;
					break;
			}
			return ret;
		}
	}
}
