using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Server (SQL Server) counterparts of the local SqliteDal queries the till's BLLs call while
    /// connected; same tables and columns as the local copies.
    /// </summary>
    public partial class SqlDal
    {
        public IDbTransaction BeginSQLTrans()
        {
            return DBHelper.BeginSQLTrans();
        }

        public DateTime GetServerTime()
        {
            return Convert.ToDateTime(DBHelper.GetSingle("select getdate()"));
        }

        public DataTable GetBranchInfo(string branchNo)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no = @branch_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetBranchQureyData()
        {
            return DBHelper.GetData("select * from t_bd_branch_info where trade_type <> '6' and trade_type <> '4'");
        }

        public DataTable GetPosDisplay(string custDisplayer)
        {
            return DBHelper.GetData("select * from t_sys_pos_display where dev_name = @devName",
                new SqlParameter("@devName", custDisplayer ?? string.Empty));
        }

        public DataTable GetPosPrinter(string prinerName)
        {
            return DBHelper.GetData("select * from t_sys_pos_printer where dev_name = @devName",
                new SqlParameter("@devName", prinerName ?? string.Empty));
        }

        public int WritePosOperLog(t_rm_operator_log model)
        {
            string strSql = @"insert into t_rm_operator_log(card_no,cash_no,price,process,com_flag,memo,award_grant,oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id)
                              values (@card_no,@cash_no,@price,@process,@com_flag,@memo,@award_grant,@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id)";
            return DBHelper.ExecuteSql(strSql,
                new SqlParameter("@card_no", SIString.TryStr(model.card_no)),
                new SqlParameter("@cash_no", SIString.TryStr(model.cash_no)),
                new SqlParameter("@price", (object)model.price ?? DBNull.Value),
                new SqlParameter("@process", (object)model.process ?? DBNull.Value),
                new SqlParameter("@com_flag", (object)model.com_flag ?? DBNull.Value),
                new SqlParameter("@memo", (object)model.memo ?? DBNull.Value),
                new SqlParameter("@award_grant", (object)model.award_grant ?? DBNull.Value),
                new SqlParameter("@oper_date", (object)model.oper_date ?? DBNull.Value),
                new SqlParameter("@sheet_no", (object)model.sheet_no ?? DBNull.Value),
                new SqlParameter("@item_no", (object)model.item_no ?? DBNull.Value),
                new SqlParameter("@cashier_no", (object)model.cashier_no ?? DBNull.Value),
                new SqlParameter("@oper_type", (object)model.oper_type ?? DBNull.Value),
                new SqlParameter("@money", (object)model.money ?? DBNull.Value),
                new SqlParameter("@shift", (object)model.shift ?? DBNull.Value),
                new SqlParameter("@vip_id", (object)model.vip_id ?? DBNull.Value));
        }

        public int SetOperPwd(string operId, string operPw)
        {
            return DBHelper.ExecuteSql("update t_sys_operator set oper_pw = @oper_pw where oper_id = @oper_id",
                new SqlParameter("@oper_id", operId ?? string.Empty), new SqlParameter("@oper_pw", operPw ?? string.Empty));
        }

        public DataTable GetOperInfo(string operId)
        {
            return DBHelper.GetData("select * from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", operId ?? string.Empty));
        }

        /// <summary>
        /// 分店可用的操作员（分店为本店或“全部”）；branchType 为 5（加盟店）时只取本店的
        /// </summary>
        public DataTable GetListOpertor(string branchNo, string branchType)
        {
            return DBHelper.GetData(@"select * from t_sys_operator
                                      where branch_no = @branch_no or (@branch_type <> '5' and branch_no in ('全部', 'ALL'))
                                      order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@branch_type", branchType ?? string.Empty));
        }

        public DataTable GetSaleManInfo(string saleMan, string branchNo)
        {
            return DBHelper.GetData(@"select * from t_rm_saleman where rtrim(ltrim(sale_id)) = @sale_id
                                      and (rtrim(ltrim(branch_no)) = @branch_no or rtrim(ltrim(branch_no)) = 'ALL') and sale_status = '正常'",
                new SqlParameter("@sale_id", saleMan ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetSaleManInfo(string saleMan)
        {
            return DBHelper.GetData("select top 1 * from t_rm_saleman where rtrim(ltrim(sale_id)) = @sale_id and sale_status = '正常'",
                new SqlParameter("@sale_id", saleMan ?? string.Empty));
        }

        /// <summary>
        /// 收银机今天最大的小票号（flow_no 以收银机号开头）
        /// </summary>
        public string GetMaxTodayFlowNo(string posId)
        {
            return SIString.TryStr(DBHelper.GetSingle(@"select max(flow_no) from t_rm_payflow
                                                         where pos_id = @pos_id and oper_date >= @today and oper_date < @tomorrow",
                new SqlParameter("@pos_id", posId ?? string.Empty),
                new SqlParameter("@today", DateTime.Today), new SqlParameter("@tomorrow", DateTime.Today.AddDays(1))));
        }

        /// <summary>
        /// 商品某单位的多单位资料
        /// </summary>
        public DataTable GetItemMuchUnit(string itemNo, string unitNo)
        {
            return DBHelper.GetData("select * from t_bd_item_much_unit where item_no = @item_no and unit_no = @unit_no",
                new SqlParameter("@item_no", itemNo ?? string.Empty), new SqlParameter("@unit_no", unitNo ?? string.Empty));
        }

        public DataTable GetItemMuchUnitByUnitCode(string itemUnitcode)
        {
            return DBHelper.GetData(@"select item_no, unit_no, item_unitcode, unit_spec, sale_price, base_price, base_price1, base_price2, base_price3,
                                             base_price4, base_price5, base_price6, base_price7, base_price8
                                      from t_bd_item_much_unit where upper(ltrim(rtrim(item_unitcode))) = @item_unitcode",
                new SqlParameter("@item_unitcode", itemUnitcode ?? string.Empty));
        }

        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            DataTable dt = DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '0' and rtrim(ltrim(pay_way)) = @pay_way",
                new SqlParameter("@pay_way", payWay ?? string.Empty));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            t_bd_payment_info payWayInfo = new t_bd_payment_info();
            payWayInfo.pay_way = SIString.TryStr(row["pay_way"]);
            payWayInfo.pay_flag = SIString.TryStr(row["pay_flag"]);
            payWayInfo.pay_name = SIString.TryStr(row["pay_name"]);
            payWayInfo.rate = SIString.TryDec(row["rate"]);
            payWayInfo.default_amt = SIString.TryDec(row["default_amt"]);
            payWayInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            payWayInfo.jf_flag = SIString.TryStr(row["jf_flag"]);
            payWayInfo.pay_memo = SIString.TryStr(row["pay_memo"]);
            payWayInfo.available = SIString.TryStr(row["status"]) != "2"; // 1启用 2停用
            return payWayInfo;
        }

        public DataTable GetPayWayInfo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '0'");
        }

        public DataTable GetAllPayWayInfo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '1' or pay_flag = '0'");
        }

        public DataTable GetOtherPayWay()
        {
            return DBHelper.GetData(@"select * from t_bd_payment_info where pay_flag = '0'
                                      and pay_way not in ('RMB','CRD','SAV','SHP','SHC','ZFB','DJF','WXZ','WXP','VIP','CHG','ORD','LEV','LEP','SAX')");
        }

        public DataTable GetPayWayInfoPrilevo()
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = '1'");
        }

        /// <summary>
        /// 某天按付款方式汇总的收款
        /// </summary>
        public DataTable GetPayMentByDate(DateTime payDate)
        {
            return DBHelper.GetData(@"select pay_way, sum(pay_amount) as pay_amount from t_rm_payflow
                                      where oper_date >= @day and oper_date < @next_day group by pay_way",
                new SqlParameter("@day", payDate.Date), new SqlParameter("@next_day", payDate.Date.AddDays(1)));
        }

        /// <summary>
        /// 分店里该小票号的销售记录数
        /// </summary>
        public int CheckSaleBill(string storeNo, string flowNo)
        {
            return SIString.TryInt(DBHelper.GetSingle("select count(1) from t_rm_payflow where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", storeNo ?? string.Empty), new SqlParameter("@flow_no", flowNo ?? string.Empty)));
        }

        /// <summary>
        /// 分店里该小票号的订单销售记录数
        /// </summary>
        public int CheckSaleOrderBill(string storeNo, string flowNo)
        {
            return SIString.TryInt(DBHelper.GetSingle("select count(1) from t_rm_order_saleflow where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", storeNo ?? string.Empty), new SqlParameter("@flow_no", flowNo ?? string.Empty)));
        }

        public DataTable GetSystemData(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = @branch_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 分店的若干参数（sys_var_id 在 varIds 中）
        /// </summary>
        public DataTable GetSystemData(string branchNo, string[] varIds)
        {
            SqlParameter[] parms = new SqlParameter[varIds.Length + 1];
            string[] names = new string[varIds.Length];
            parms[0] = new SqlParameter("@branch_no", branchNo ?? string.Empty);
            for (int i = 0; i < varIds.Length; i++)
            {
                names[i] = "@var" + i;
                parms[i + 1] = new SqlParameter(names[i], varIds[i] ?? string.Empty);
            }
            return DBHelper.GetData("select * from t_sys_system where branch_no = @branch_no and sys_var_id in (" + string.Join(",", names) + ")", parms);
        }

        /// <summary>
        /// 保存参数表（每行 sys_var_id、sys_var_value、branch_no），有则改、无则增
        /// </summary>
        public bool SaveSystemData(DataTable dt)
        {
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            IDbConnection connection = trans.Connection;
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DBHelper.ExecuteSql(@"if exists(select 1 from t_sys_system where sys_var_id = @sys_var_id and branch_no = @branch_no)
                                            update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no
                                          else
                                            insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values (@sys_var_id, @sys_var_id, @sys_var_value, @branch_no)",
                        new[]
                        {
                            new SqlParameter("@sys_var_id", SIString.TryStr(row["sys_var_id"])),
                            new SqlParameter("@sys_var_value", SIString.TryStr(row["sys_var_value"])),
                            new SqlParameter("@branch_no", SIString.TryStr(row["branch_no"]))
                        }, trans);
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 分店的该参数是否开着（sys_var_value 为 1）
        /// </summary>
        public bool IsAlive(string branchNo, string sys_var_id)
        {
            return SIString.TryStr(DBHelper.GetSingle("select sys_var_value from t_sys_system where branch_no = @branch_no and sys_var_id = @sys_var_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@sys_var_id", sys_var_id ?? string.Empty))).Trim() == "1";
        }
    }
}
