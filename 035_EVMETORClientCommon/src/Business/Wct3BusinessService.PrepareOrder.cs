/*
 * Clears the temporary order tables for each table of an order inside one transaction, first
 * copying each dish's kitchen print flag back to the permanent dish rows, and records the link
 * between a bill and an external order number. PrepareTempOrder drives the cleanup table by table.
 * It uses the PayNoLog creation time as a cutoff so that only dishes entered up to that time are
 * removed. SaveKZOrder runs on a helper and transaction owned by its caller. Both build SQL text
 * by string formatting, with values passed through EscapeLiteral.
 */
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.PGSQLServer;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
namespace EVMETOR.Client.Common.Business
{
	public partial class Wct3BusinessService
	{
		/// <summary>
		/// Any failure rolls back the cleanup for the whole order and is only logged, and the
		/// method then returns normally, so callers get no signal that nothing was removed.
		/// </summary>
		public static void PrepareTempOrder(OrderMasterModel order)
		{
			using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings)) {
				try {
					helper.BeginTransaction();
					//Refresh Bill kitchen print status
					string sql = string.Empty;
					// Counts the statements issued so far and prefixes each SQL text with that
					// many spaces. It rises once per dish and once per table, so after a first
					// table with two dishes, the next table's statements start with three spaces.
					int nTableSplitDelCountDelay = 0;
					string payno_strwhere = "";
					string int_ids_payno= "";
					foreach (var table in order.Tables) {
						// Reset for each table so that a cutoff found for one table never narrows
						// the deletes of the next.
						payno_strwhere = "";
						int_ids_payno = "";
						#region 盘口删除时设置了时间元素
						bool do_delete_order_flag = true;

						// An error in this lookup is swallowed and leaves do_delete_order_flag
						// true, along with whatever filter strings were built before the error.
						try {
							// When a PayNoLog row exists, its creation time becomes a cutoff: only
							// dish rows with dt_operdate up to it are deleted, and memos are
							// deleted only for those dishes' int_id values.
							var paynolog = helper.ExecuteQueryAsSingle($"select createdate from PayNoLog where payno = '{EscapeLiteral(table.PayNo)}'", CommandType.Text);
							Logger.WriteWCT3Log("点菜记录删除的PayNoLog截止时间1 :"+table.PayNo+","+(paynolog != null ? paynolog.ToString() : null));
							if (paynolog != null) {
								payno_strwhere = $" and dt_operdate <= '{EscapeLiteral(paynolog)}'";
								int_ids_payno = $" and int_id in (select int_id from selrofen_u_tmp_orderdish WHERE ch_billno = '{ EscapeLiteral(table.Billno) }' AND ch_tableno = '{EscapeLiteral(table.TableNo.Trim())}' {payno_strwhere})";
								//点菜记录删除的PayNoLog影响行数
								int paynolog_count = helper.ExecuteQueryAsDataTable($" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{EscapeLiteral(table.Billno)}' AND ch_tableno = '{EscapeLiteral(table.TableNo.Trim())}' and dt_operdate<='{EscapeLiteral(paynolog)}' ") == null ? 0 : helper.ExecuteQueryAsDataTable($" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{ EscapeLiteral(table.Billno) }' AND ch_tableno = '{EscapeLiteral(table.TableNo.Trim())}' and dt_operdate<='{EscapeLiteral(paynolog)}' ").Rows.Count;

								Logger.WriteWCT3Log("点菜记录删除的PayNoLog影响cybr_u_tmp_orderdish行数1:"+table.Billno+","+paynolog_count.ToString());
								//剩余的cybr_u_tmp_orderdish行数
								int otherFood_count = helper.ExecuteQueryAsDataTable($" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{ EscapeLiteral(table.Billno) }' AND ch_tableno = '{EscapeLiteral(table.TableNo.Trim())}' and dt_operdate>'{EscapeLiteral(paynolog)}' ") == null ? 0 : helper.ExecuteQueryAsDataTable($" select *  FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{ EscapeLiteral(table.Billno) }' AND ch_tableno = '{EscapeLiteral(table.TableNo.Trim())}' and dt_operdate>'{EscapeLiteral(paynolog)}' ").Rows.Count;
								// Dishes entered after the cutoff still belong to an open bill, so
								// the table and bill master rows are kept.
								if (otherFood_count>0) {
									Logger.WriteWCT3Log("存在未结账的点菜记录不清台:"+table.Billno+","+otherFood_count.ToString());
									do_delete_order_flag = false;
								}
							}

						} catch (Exception) {

						}
						#endregion
						if (do_delete_order_flag) {
							sql = string.Format("".PadLeft(nTableSplitDelCountDelay, ' ') + "DELETE FROM selrofen_u_tmp_table WHERE ch_tableno = '{0}' AND ch_billno = '{1}'",
							    EscapeLiteral(table.TableNo.Trim()),
							    EscapeLiteral(table.Billno));
							helper.Execute(sql);
							sql = string.Format("".PadLeft(nTableSplitDelCountDelay, ' ') + "DELETE FROM selrofen_u_tmp_master WHERE ch_billno = '{0}'",
							    EscapeLiteral(table.Billno));
							helper.Execute(sql);
						}
						// This update reads from selrofen_u_tmp_orderdish, so it must run before
						// that table is cleared below.
						foreach (var dish in table.OrderDishes) {
							sql = string.Format("".PadLeft(nTableSplitDelCountDelay, ' ')+ @"update selrofen_u_orderdish  set ch_kitchenPrintFlag = (select ch_kitchenPrintFlag from selrofen_u_tmp_orderdish as b 
where selrofen_u_orderdish.ch_billno = b.ch_billno and selrofen_u_orderdish.ch_dishno = b.ch_dishno 
and selrofen_u_orderdish.int_id = b.int_id and selrofen_u_orderdish.ch_tableno = b.ch_tableno)
where selrofen_u_orderdish.ch_tableno = '{1}' and selrofen_u_orderdish.ch_billno = '{0}' and selrofen_u_orderdish.int_id = '{2}' and  selrofen_u_orderdish.ch_dishno = '{3}' " + payno_strwhere,
							    EscapeLiteral(table.Billno),
							    EscapeLiteral(table.TableNo.Trim()),
							    EscapeLiteral(dish.IntId),
							    EscapeLiteral(dish.ChDishno));

							helper.Execute(sql);
							nTableSplitDelCountDelay++;
						}

						// The memo delete's int_id subquery also reads selrofen_u_tmp_orderdish,
						// so it has to come before that table's delete.
						sql = string.Format("".PadLeft(nTableSplitDelCountDelay, ' ') + "DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno = '{0}' AND ch_tableno = '{1}' " + int_ids_payno,
						    EscapeLiteral(table.Billno),
						    EscapeLiteral(table.TableNo.Trim()));
						helper.Execute(sql);
						sql = string.Format("".PadLeft(nTableSplitDelCountDelay, ' ') + "DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' " + payno_strwhere,
						    EscapeLiteral(table.Billno),
						    EscapeLiteral(table.TableNo.Trim()));

						// The logged row count comes from this first run only.
						int paynoLog_266 = helper.Execute(sql);
						Logger.WriteWCT3Log("PayNoLog影响行数:"+table.Billno+","+paynoLog_266.ToString());
						helper.Execute(sql);


						// The PayNoLog row is removed even when the table is kept, so a later call
						// for this pay number finds no cutoff.
						sql = string.Format($" delete from PayNoLog where payno='{EscapeLiteral(table.PayNo)}'");
						helper.Execute(sql);
						Logger.WriteWCT3Log("删除paynolog对应的记录："+table.Billno);

						nTableSplitDelCountDelay++;

					}
					// The changes for all tables are committed together, only after the loop
					// finishes.
					helper.CompleteTransaction();
				} catch (Exception x) {
					Logger.WriteWCT3Log("清理临时表数据失败："+x.ToString());
					helper.AbortTransaction();
					return;
				}
			}
		}

		/// <summary>
		/// 客至接口订单保存使用
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="Order"></param>
		/// <param name="kzorderno"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public static bool SaveKZOrder(PGSqlHelper helper,OrderTempMasterModel Order,string kzorderno,ref string errMsg) {
			// Commit or rollback is left to the caller. Any exception gives false, with its
			// message in errMsg.
			errMsg = string.Empty;
			bool isSucess = false;
			try {
				// 插入相关的记录到客至接口的相关表中
				string sql = string.Format(@"select coalesce(max(int_flowid),0) from selrofen_kz_order_bill where ch_billno =  '{0}' ",EscapeLiteral(Order.Billno));

				// coalesce turns "no rows" into 0, so 0 means no link exists yet for this bill.
				int maxflowId = helper.ExecuteScalar<int>(sql);

				if(maxflowId == 0) {
					sql = string.Format(@"insert into selrofen_kz_order_bill(kzorderno,ch_billno,dt_operdate,iskz)
			values('{0}','{1}','{2}','1')",EscapeLiteral(kzorderno),EscapeLiteral(Order.Billno),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					helper.Execute(sql);
				} else {
					// Only the row with the highest int_flowid is rewritten: its pay number is
					// cleared, iskz is set to '0' and the new external order number is stored.
					sql = string.Format(@"update selrofen_kz_order_bill set ch_payno = '',iskz = '0',dt_operdate = '{3}',kzorderno = '{0}'
	 where ch_billno = '{1}' and int_flowid= {2} ",EscapeLiteral(kzorderno),EscapeLiteral(Order.Billno),maxflowId,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					helper.Execute(sql);
				}
				isSucess = true;
			} catch (Exception ex) {
				errMsg = ex.Message;
				Logger.KZLog("记录客至关联数据失败："+ex.ToString());
				// 发生异常视为保存失败
				isSucess = false;
			}
			return isSucess;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'Hara
		/// becomes O''Hara. A null value yields an empty string.
		/// </summary>
		private static string EscapeLiteral(object value)
		{
			// Dates and other non-string values are formatted by Convert.ToString using the
			// current culture, so the cutoff compared in SQL is text in that format.
			string text = Convert.ToString(value);
			return text == null ? string.Empty : text.Replace("'", "''");
		}
	}
}
