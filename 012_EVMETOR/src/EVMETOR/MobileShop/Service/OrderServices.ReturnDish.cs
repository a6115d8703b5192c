/*
 * Handles a request to return ordered dishes at a table, either against the table's own bill or
 * against a named bill on a shared table. Both public entry points pass into one private method
 * that runs SQL queries to check the operator's permission, whether a reason is required, the
 * table's open and lock state, and the chosen order line's remaining quantity and half-price
 * balance. Once every check passes, the request is packed into a JSON object and handed to
 * NORVANIXHelper.ReturnDish. Each failure, including any exception, comes back as an APIResult
 * with State false and a message.
 */
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.MobileShop.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
namespace EVMETOR.MobileShop.Service
{
	public partial class OrderServices : IOrderServices, IBaseBusiness
	{
		public APIResult ReturnDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
		{
			// Passing null for the bill and way numbers makes ReturnBillDish use the bill found on
			// the table row, and sends an empty way number.
			return ReturnBillDish(uuid, operId, tableNo, null, null, dishIntId, dishNo, orderQty, returnQty, reason);
		}

		/// <summary>
		/// 共享台单单退菜：退台上该方的账单
		/// </summary>
		public APIResult ShareReturnOrderDish(string uuid, string operId, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
		{
			// The caller's bill number replaces the table's bill, but the lock flag is still read
			// from the table row.
			return ReturnBillDish(uuid, operId, tableNo, billNo, wayNo, dishIntId, dishNo, orderQty, returnQty, reason);
		}

		/// <summary>
		/// Returns at the first failed check, so no later query runs once one rule fails; only
		/// success reaches the external return call.
		/// </summary>
		private APIResult ReturnBillDish(string uuid, string operId, string tableNo, string shareBillNo, string shareWayNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
		{
			new APIResult();
			try
			{
				// Operator "0000" skips the lookup; any other operator needs permission "0717"
				// with flag "Y".
				if (!(operId == "0000") && !this._dbHelper.CheckHasPermission(operId, "0717", "Y"))
				{
					return new APIResult
					{
						State = false,
						Msg = "操作员没有退菜权限，退菜失败！"
					};
				}
				string cmdText = "select vch_value from selrofen_sys_parameter where vch_parameter = 'sys_ReturnDishOperatorReason'";
				string item = this._dbHelper.ExecuteQueryAsSingle(cmdText, CommandType.Text, null).TryStr();
				// Convert.ToBoolean accepts only "True" or "False" text (any case) and gives false
				// for null, so any other stored value throws and the outer catch reports it as a
				// failure.
				bool reasonRequired = Convert.ToBoolean(item);
				if (reasonRequired && string.IsNullOrEmpty(reason))
				{
					return new APIResult
					{
						State = false,
						Msg = "请输入退菜原因！"
					};
				}
				string billNo = string.Empty;
				string lockFlag = string.Empty;
				// Doubling single quotes keeps a value that contains one inside its SQL string
				// literal; null inputs become empty strings.
				string sqlTableNo = (tableNo ?? string.Empty).Replace("'", "''");
				string sqlDishNo = (dishNo ?? string.Empty).Replace("'", "''");
				string sqlDishIntId = (dishIntId ?? string.Empty).Replace("'", "''");
				// Takes the lowest bill number among this table's rows with ch_temp 'N'; no row
				// means the table is not open.
				cmdText = string.Format("\tselect ch_billno,ch_lockflag from selrofen_bt_table where ch_tableno ='{0}' and ch_temp='N' order by ch_billno limit 1", sqlTableNo);
				DataTable dataTable = this._dbHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text, null);
				if (dataTable.Rows.Count == 0)
				{
					return new APIResult
					{
						State = false,
						Msg = "台未开台,退菜失败"
					};
				}
				billNo = string.IsNullOrEmpty(shareBillNo) ? dataTable.Rows[0]["ch_billno"].ToString() : shareBillNo.Trim();
				lockFlag = dataTable.Rows[0]["ch_lockflag"].ToString();
				if (string.IsNullOrEmpty(billNo))
				{
					return new APIResult
					{
						State = false,
						Msg = "台未开台,退菜失败"
					};
				}
				if (lockFlag == "Y")
				{
					return new APIResult
					{
						State = false,
						Msg = "退菜失败，此台已锁！"
					};
				}
				string sqlBillNo = billNo.Replace("'", "''");
				// The bill must also have at least one row in selrofen_u_tmp_table with state '1'
				// and no payment number, or it is treated as not open.
				cmdText = string.Format("\tselect COUNT(1)\tfrom selrofen_u_tmp_table where trim(ch_tableno) ='{0}' and trim(ch_billno)='{1}' and ch_state = '1' " + " and coalesce( ch_payno,'') = '' ", sqlTableNo, sqlBillNo);
				if (Convert.ToInt32(this._dbHelper.ExecuteQueryAsSingle(cmdText, CommandType.Text, null)) == 0)
				{
					return new APIResult
					{
						State = false,
						Msg = "台未开台,退菜失败"
					};
				}
				// Picks the unpaid order line for this dish with the lowest flow id that still has
				// quantity left to return (num_num greater than num_back).
				cmdText = string.Format("select int_flowId as li_numxx ,ch_suitflag as suitFlag ,ch_hungflag as hungflag,coalesce( vch_spec,'') as spec \r\n                                    ,ch_specialflag as ch_specialflag,num_num as ldec_num,num_back as ldec_back1, num_price as ldec_backprice\r\n                                    , parent_flowid AS ParentFlowid\r\n                                    from selrofen_u_tmp_orderdish\r\n                                    where\tch_billno ='{0}' and ch_tableno ='{1}' and int_id ='{2}'\r\n                                    and ch_dishno ='{3}' and num_num > num_back and coalesce(ch_payno,'') = ''order by int_flowId limit 1;", new object[]
		{
			sqlBillNo,
			sqlTableNo,
			sqlDishIntId,
			sqlDishNo
		});
				dataTable = this._dbHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text, null);
				int flowId = 0;
				string suitFlag = string.Empty;
				string spec = string.Empty;
				string specialFlag = string.Empty;
				decimal dishQty = default(decimal);
				decimal backQty = default(decimal);
				int parentFlowId;
				if (dataTable.Rows.Count > 0)
				{
					flowId = Convert.ToInt32(dataTable.Rows[0]["li_numxx"]);
					suitFlag = dataTable.Rows[0]["suitFlag"].ToString();
					dataTable.Rows[0]["hungflag"].ToString();
					spec = dataTable.Rows[0]["spec"].ToString();
					specialFlag = dataTable.Rows[0]["ch_specialflag"].ToString();
					dishQty = Convert.ToDecimal(dataTable.Rows[0]["ldec_num"]);
					backQty = Convert.ToDecimal(dataTable.Rows[0]["ldec_back1"]);
					Convert.ToDecimal(dataTable.Rows[0]["ldec_backprice"]);
					parentFlowId = dataTable.Rows[0]["ParentFlowid"].TryInt();
				}
				else
				{
					parentFlowId = 0;
				}
				// flowId keeps its default of 0 when no line matched, so this one check covers
				// both "never ordered" and "already fully returned".
				if (flowId == 0)
				{
					return new APIResult
					{
						State = false,
						Msg = "台没点过此菜品或已退菜"
					};
				}
				if (suitFlag == "Y")
				{
					return new APIResult
					{
						State = false,
						Msg = "套菜明细不允许退菜"
					};
				}
				// The ordered quantity must cover what was already returned plus this return; for
				// example, 3 ordered with 1 returned allows a return of 2 (3 < 3 is false) but
				// rejects 3 (3 < 4).
				if (dishQty < backQty + (decimal)Convert.ToInt32(returnQty))
				{
					return new APIResult
					{
						State = false,
						Msg = "菜品超出可退菜数量"
					};
				}
				string halfFlag = string.Empty;
				// A missing dish row leaves halfFlag empty, which skips the half-price balance
				// check.
				cmdText = string.Format("Select ch_halfflag from selrofen_bt_dish where trim(ch_dishno) ='{0}'", sqlDishNo);
				object obj = this._dbHelper.ExecuteQueryAsSingle(cmdText, CommandType.Text, null);
				if (obj != null)
				{
					halfFlag = obj.ToString();
				}
				decimal halfPriceQty = default(decimal);
				decimal fullPriceQty = default(decimal);
				if (halfFlag == "Y")
				{
					string sqlSpec = spec.Replace("'", "''");
					// Sums the remaining unpaid quantity of this dish and spec at regular price,
					// excluding special, presented and suit lines; SUM over no rows yields DBNull,
					// which is why the result is checked before converting.
					cmdText = string.Format("SELECT SUM(num_num - num_back)\r\n\t\t\t                               from selrofen_u_tmp_orderdish\r\n\t\t\t                               where ch_billno='{0}' and ch_tableno ='{1}' and coalesce(ch_payno,'') = ''\t\t \r\n\t\t\t                               and ch_specialflag = 'N' and ch_presentflag = 'N' and ch_suitflag <> 'Y' and trim(ch_dishno) ='{2}' and vch_spec ='{3}' ", new object[]
			{
				sqlBillNo,
				sqlTableNo,
				sqlDishNo.Trim(),
				sqlSpec
			});
					obj = this._dbHelper.ExecuteQueryAsSingle(cmdText, CommandType.Text, null);
					if (obj != null && !(obj is DBNull))
					{
						fullPriceQty = Convert.ToDecimal(obj);
					}
					// The same sum for lines flagged 'H' (half price); coalesce turns the no-row
					// case into 0.
					cmdText = string.Format("SELECT  coalesce(SUM(num_num - num_back),0)\r\n\t\t\t                              from selrofen_u_tmp_orderdish\r\n\t\t\t                              where ch_billno ='{0}' and ch_tableno ='{1}' and coalesce(ch_payno,'') = ''\t\t \r\n\t\t\t                              and ch_specialflag = 'H' and trim(ch_dishno) ='{2}' and vch_spec ='{3}' ", new object[]
			{
				sqlBillNo,
				sqlTableNo,
				sqlDishNo,
				sqlSpec
			});
					obj = this._dbHelper.ExecuteQueryAsSingle(cmdText, CommandType.Text, null);
					if (obj != null)
					{
						halfPriceQty = Convert.ToDecimal(obj);
					}
					// The chosen line's remaining quantity less the return is added to the bucket
					// that matches its special flag, and the two totals are then compared.
					if (specialFlag == "H")
					{
						halfPriceQty = halfPriceQty + dishQty - backQty - (decimal)returnQty;
					}
					else
					{
						fullPriceQty = fullPriceQty + dishQty - backQty - (decimal)returnQty;
					}
					// With both totals at or below zero, the half-price shortfall may not be
					// larger; for example, full -1 and half -2 is rejected.
					if (fullPriceQty <= 0m && halfPriceQty < 0m && Math.Abs(halfPriceQty) > Math.Abs(fullPriceQty))
					{
						return new APIResult
						{
							State = false,
							Msg = "存在偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！"
						};
					}
					// With full-price quantity not negative, half-price quantity may not exceed
					// it; for example, full 1 and half 2 is rejected.
					if (fullPriceQty >= 0m && halfPriceQty > fullPriceQty)
					{
						return new APIResult
						{
							State = false,
							Msg = "存在偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！"
						};
					}
				}
				try
				{
					if (parentFlowId <= 0)
					{
						cmdText = string.Format("Select * from selrofen_u_tmp_orderdish\r\n                                          where ch_billno = '{0}' and ch_tableno = '{1}'", sqlBillNo, sqlTableNo.Trim());
						this._dbHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(cmdText, CommandType.Text, null);
					}
				}
				catch
				{
				}
				// The anonymous object's property names become the JSON field names under the
				// "OrderActionReturnDish" key; billNo is the resolved bill, not the raw
				// shareBillNo.
				var request = new { billNo = billNo, tableNo, wayNo = shareWayNo ?? "", dishIntId, dishNo, orderQty, returnQty, reason, operId };
				JObject jObject = new JObject();
				jObject.Add("OrderActionReturnDish", JToken.FromObject(request));
				string returnResult = NORVANIXHelper.ReturnDish(jObject);
				// Only the exact string "Y" counts as success; any other returned text is passed
				// back to the caller unchanged as the failure message.
				if (returnResult != "Y")
				{
					return new APIResult
					{
						State = false,
						Msg = returnResult
					};
				}
				return new APIResult
				{
					State = true,
					Msg = "退菜成功"
				};
			}
			catch (Exception ex)
			{
				// Errors from queries or conversions anywhere above end here and are reported with
				// the exception message appended.
				return new APIResult
				{
					State = false,
					Msg = "退菜失败:" + ex.Message
				};
			}
		}
	}
}
