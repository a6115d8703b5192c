/*
 * Handles discount work for the dining mobile shop: it lists the discount plans valid at this
 * moment, applies a plan or a whole-bill percentage to an open table's bill, checks an operator's
 * allowance quota, validates voucher tickets and clears a bill's discount. Plan and whole-bill
 * discounts write nothing to the database; after checking the table state and operator limits they
 * clear the bill's entry in the shared MobileShopApplictionContext discount cache and add a new
 * entry. Queries run either through the instance _dbHelper or through a per-call PGSqlHelper built
 * from the global PostgreSQL connection string, with parameters always made by _dbHelper.
 * ClearDisCounts reuses Whole with a rate of 100 to drop a bill's discount, and CheckVoucher hands
 * per-ticket checks to the number and count helpers and to CompareTime.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Pos;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// Tagged with the dinner product code and exposed through IDisCountsService and IBaseBusiness.
    /// </summary>
    [ProductFlag(ProductCodes.EvmetorDinner)]
    public class DisCountsService : IDisCountsService, IBaseBusiness
    {
        /// <summary>
        /// Created once per instance. It builds every DbParameter, including those passed to
        /// PGSqlHelper through TextParameter, and runs the queries of GetPlanDiscountList and
        /// CheckLimit directly.
        /// </summary>
        protected EVMETOR.Core.Data.IDatabaseHelper _dbHelper;

        public DisCountsService()
        {
            _dbHelper = Common.DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// 获取全部的方案折扣列表
        /// </summary>
        /// <param name="uuid">设置的UUID</param>
        /// <returns></returns>
        public APIResult GetPlanDiscountList(string uuid)
        {
            // Gets one PlanDiscount per matching plan, each holding its header row and its
            // per-dish-type detail rows.
            List<PlanDiscount> values = new List<PlanDiscount>();
            try
            {
                // Both patterns are "%", so the LIKE tests match every code and name; plans are
                // really narrowed by the date, weekday and time clauses.
                List<DbParameter> paramList = new List<DbParameter>()
                {
                     _dbHelper.CreateParameter("@ch_projectno", "%", ParameterDirection.Input)
                     , _dbHelper.CreateParameter("@vch_projectname", "%", ParameterDirection.Input)
                };
                string strSql = string.Empty;
                // The weekday flags are joined Sunday-first into seven characters, with a missing
                // flag counted as 'N'. EXTRACT(DOW) gives 0 for Sunday to 6 for Saturday, so
                // adding 1 yields a 1-based substring position; on a Wednesday DOW is 3, position
                // 4 picks ch_wed. Dates are compared as yyyy-mm-dd text, so both end days are
                // included. When the begin time text is later than the end time the window wraps
                // past midnight: for 22:00:00 to 02:00:00, 23:30 matches the first between and
                // 01:00 the second.
                strSql = string.Format(@"SELECT selrofen_bt_project.ch_projectno,    -- 代码
                        selrofen_bt_project.vch_projectname,   -- 折扣方案名称
                        selrofen_bt_project.ch_dishflag,		-- 参照菜品折扣属性
                        100 int_service_discount  -- 服务费折扣率
                        FROM selrofen_bt_project   
                        WHERE trim(ch_projectno) LIKE @ch_projectno AND vch_projectname LIKE @vch_projectname and 
                        to_char(now(),'yyyy-mm-dd')
                        BETWEEN to_char(dt_begin,'yyyy-mm-dd') AND to_char(dt_end,'yyyy-mm-dd')
                        and (substring(COALESCE(ch_sun, 'N')  || COALESCE(ch_mon, 'N') || COALESCE(ch_tues, 'N') || COALESCE(ch_wed, 'N') || COALESCE(ch_thurs, 'N') || COALESCE(ch_friday, 'N') || COALESCE(ch_sat, 'N') from cast(EXTRACT(DOW FROM now())+1 as int) for 1) = 'Y')
                        AND (
                        (to_char((SELECT dt_begintime),'hh24:mi:ss') > to_char((SELECT dt_endtime),'hh24:mi:ss')
                        and (to_char(now(),'hh24:mi:ss') between to_char((SELECT dt_begintime),'hh24:mi:ss') and '23:59:59' 
                        or to_char(now(),'hh24:mi:ss') between '00:00:00' and to_char((SELECT dt_endtime),'hh24:mi:ss') )
                        )
                        OR ( 
                        to_char(now(),'hh24:mi:ss') between to_char((SELECT dt_begintime),'hh24:mi:ss') and to_char((SELECT dt_endtime),'hh24:mi:ss') ))
                       ");
                // Maps each row of the DataTable onto a Selrofen_bt_project header.
                IList<Selrofen_bt_project> result = _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, paramList.ToArray()).ToList<Selrofen_bt_project>();
                foreach (var item in result)
                {
                    PlanDiscount discount = new PlanDiscount();
                    discount.master = item;
                    // 查询方案下面详细
                    strSql = @" Select  @projectno as ch_projectno,	-- 方案代码
 	                                         	t.ch_typeno,		-- 菜品小类编码
 	                                         	t.vch_typename,		-- 小类名称
 	                                         	t.ch_seriesno,		-- 大类编码
 	                                         	(SELECT s.vch_seriesname from selrofen_bt_dish_series s WHERE t.ch_seriesno=s.ch_seriesno) as  vch_seriesname,	-- 大类名称
 	                                         	d.int_discount as int_discount	-- 折扣值
 	                                            from selrofen_bt_dish_type t LEFT JOIN selrofen_bt_project_detail d 
 	                                         	ON d.ch_typeno = t.ch_typeno AND trim(d.ch_projectno) =@projectno	
 	                                            order by t.ch_seriesno,t.ch_typeno";

                    // The detail query starts from every dish type and left joins this plan's
                    // detail rows. Each plan therefore gets one row per dish type, ordered by
                    // series then type, and types with no detail row for the plan get a null
                    // int_discount. The plan code is echoed back as ch_projectno.
                    List<Selrofen_bt_project_detail> details = _dbHelper.ExecuteQueryAsList<Selrofen_bt_project_detail>(strSql, CommandType.Text, new DbParameter[] { _dbHelper.CreateParameter("@projectno", item.ch_projectno, ParameterDirection.Input) }).ToList<Selrofen_bt_project_detail>();
                    discount.details = details;
                    values.Add(discount);
                }

                // Data holds the List<PlanDiscount>, which Project stores in the shared context.
                return new APIResult { State = true, Data = values };

            }
            catch (Exception ex)
            {
                // Any failure discards the partly built list and returns State false with the
                // exception message appended.
                return new APIResult { State = false, Msg = "获取方案折扣列表失败" + ex.Message };
            }
        }
        /// <summary>
        /// 方案折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="projectno"></param>
        /// <param name="as_reason"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult Project(string uuid, string billno, string tableno, string projectno, string as_reason, string operId, string memberno)
        {
            string strSql = string.Empty;
            // Opens its own connection and transaction. Every early return aborts it and the
            // success path completes it; only reads happen inside it.
            using (Middleware.Data.PGSqlHelper helper = new Middleware.Data.PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings))
            {
                helper.BeginTransaction();
                try
                {
                    // 判断台位是否开台状态
                    strSql = @"select a.ch_billno,COALESCE(ch_payno,'') as ch_payno  from selrofen_u_tmp_table a,selrofen_bt_table b
	                                                   where trim(a.ch_billno) = trim(b.ch_billno)
	                                                   AND trim(a.ch_tableno) = trim(b.ch_tableno)
	                                                   AND b.ch_temp = 'N'
	                                                   AND a.ch_tableno = @tableno and a.ch_state = '1' and  a.ch_billno = @billno";

                    // The table must be open (ch_state '1') under this exact bill, and a bt_table
                    // row with ch_temp 'N' must link the same bill and table after trimming.
                    DataTable tmpTb = helper.ExecuteQueryAsDataTable(strSql, CommandType.Text, TextParameter("@tableno", tableno), TextParameter("@billno", billno));
                    if (tmpTb.Rows.Count == 0)
                    {
                        helper.AbortTransaction();
                        return new APIResult { State = false, Msg = string.Format("餐桌：{0} 未开台或者不存在!", tableno) };
                    }
                    // COALESCE turns a missing pay number into an empty string, so any non-blank
                    // value means the bill is already settled.
                    string ch_payno = tmpTb.Rows[0]["ch_payno"].ToString();//是否已经结账了
                    if (!string.IsNullOrWhiteSpace(ch_payno))
                    {
                        helper.AbortTransaction();
                        return new APIResult { State = false, Msg = "该单已结账" };
                    }
                    // 判断方案是否存在
                    strSql = @"	SELECT vch_projectname  FROM selrofen_bt_project WHERE ch_projectno = @projectno";
                    // QueryScalar returns null when the plan code has no row.
                    object projectTmp = QueryScalar(helper, strSql, TextParameter("@projectno", projectno));
                    if (projectTmp == null)
                    {
                        helper.AbortTransaction();
                        return new APIResult { State = false, Msg = "折扣方案不存在" };
                    }
                    //查询出 该方案的最大折扣率
                    if (operId != "0000")
                    {
                        // Operator "0000" skips this check. Since a rate of 100 means no discount,
                        // the lowest detail rate is the deepest cut the plan gives. min() returns
                        // NULL when the plan has no detail rows or only null rates, and such a
                        // plan is rejected.
                        strSql = "Select min(int_discount) from selrofen_bt_project_detail where ch_projectno = @projectno";
                        object adec_amt = QueryScalar(helper, strSql, TextParameter("@projectno", projectno));
                        if (adec_amt == null || adec_amt == DBNull.Value)
                        {
                            helper.AbortTransaction();
                            return new APIResult { State = false, Msg = "折扣方案不存在" };
                        }

                        strSql = "Select int_discount from selrofen_sys_operator where vch_operID = @operId";
                        // Reads the operator's lowest permitted rate. An unknown operator or a
                        // null column is treated as 100.
                        object dec_limit = QueryScalar(helper, strSql, TextParameter("@operId", operId));
                        if (dec_limit == null || dec_limit == DBNull.Value)
                            dec_limit = 100;

                        // Rejects the plan when its deepest rate is below the operator's floor.
                        // For example, a plan minimum of 80 against a limit of 85 is refused,
                        // while a limit of exactly 80 passes.
                        if (Convert.ToDecimal(adec_amt) < Convert.ToDecimal(dec_limit))
                        {
                            helper.AbortTransaction();
                            return new APIResult { State = false, Msg = "操作员折扣权限不够" };
                        }
                    }

                    // Reloads the shared list of plans valid now. If that query fails, the
                    // previous cached list is kept. This refresh does not check whether the plan
                    // being applied is among them.
                    APIResult obj = this.GetPlanDiscountList("");

                    if (obj.State && null != obj.Data)
                    {
                        MobileShopApplictionContext.Current.AllDisProjects = obj.Data as List<PlanDiscount>;
                    }

                    //折扣成功去更新缓存
                    MobileShopApplictionContext.Current.ClearDiscountCacheInfo(billno);

                    // Type "2" marks a plan discount. DiscountVaule is fixed at 100, and the plan
                    // number tells which per-type rates apply.
                    var disCount = new EVMETOR.MobileShop.Model.DiscountCacheModel
                    {
                        BillNo = billno,
                        DiscountProjectNo = projectno,
                        Reason = as_reason,
                        DiscountType = "2",
                        DiscountVaule = 100,
                        MemberNo = memberno,
                        OperDate = DateTime.Now
                    };

                    // Added after ClearDiscountCacheInfo has run for the same bill number.
                    MobileShopApplictionContext.Current.DisCacheList.Add(disCount);

                    helper.CompleteTransaction();
                    return new APIResult { State = true, Msg = "折扣成功" };
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    // The message carries the full exception text, stack included.
                    return new APIResult { State = false, Msg = "方案折扣失败" + ex.ToString() };
                }
            }
        }

        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="billno">单号</param>
        /// <param name="tableno">台号</param>
        /// <param name="int_discount">整单折扣折扣</param>
        /// <param name="as_reason">折扣原因</param>
        /// <param name="operId">操作员</param>
        /// <returns>成功失败</returns>
        public APIResult Whole(string uuid, string billno, string tableno, Decimal int_discount, string as_reason, string operId, string memberno)
        {
            // 判断台位是否开台状态
            string strSql = string.Empty;
            List<DbParameter> paramList = new List<DbParameter>();
            paramList.Add(_dbHelper.CreateParameter("@billno", billno, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@tableno", tableno, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@int_discount", int_discount, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@as_reason", as_reason, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@vch_operID", operId, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@device", uuid, ParameterDirection.Input));
            strSql = string.Empty;

            // Whole uses its own connection for the lookups and disposes it on exit.
            using (var helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.Middleware.GlobalConfig.Current.PGSQLConnectionStrings))

            {
                try
                {
                    string operationMode = "";
                    // Decides between a lookup by table only ("1") and a lookup by table plus bill
                    // ("0"). The device's own setting wins: Multi, MultiBilling or User give "1".
                    // With no device entry or no setting, the downloaded shop setting is used,
                    // where only Multi and MultiBilling give "1", so User falls back to "0" there.
                    var driveInfo = MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => o.DeviceId == uuid);
                    if (driveInfo != null && driveInfo.SettingModel != null)
                    {
                        if (driveInfo.SettingModel.BunessMode == BunessMode.Multi
                        || driveInfo.SettingModel.BunessMode == BunessMode.MultiBilling
                        || driveInfo.SettingModel.BunessMode == BunessMode.User)
                        {
                            operationMode = "1";
                        }
                        else
                        {
                            operationMode = "0";
                        }
                    }

                    if (string.IsNullOrEmpty(operationMode))
                    {
                        if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Multi
                        || MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.MultiBilling)
                        {
                            operationMode = "1";
                        }
                        else
                        {
                            operationMode = "0";
                        }
                    }

                    DataTable tmpTb;
                    // Mode "1" ignores the caller's bill and takes any open bill on the table that
                    // has a bt_table row with ch_temp 'N'. Mode "0" needs the table and the bill
                    // to match directly in the temp table.
                    if (operationMode == "1")//合桌添加bt_table.ch_temp=N
                    {
                        strSql = @"select a.ch_billno,COALESCE(ch_payno,'') as ch_payno  from selrofen_u_tmp_table a,selrofen_bt_table b
	                                                   where trim(a.ch_billno) = trim(b.ch_billno)
	                                                   AND trim(a.ch_tableno) = trim(b.ch_tableno)
	                                                   AND b.ch_temp = 'N'
	                                                   AND a.ch_tableno = @tableno and a.ch_state = '1' ";
                        tmpTb = helper.ExecuteQueryAsDataTable(strSql, CommandType.Text, TextParameter("@tableno", tableno));
                    }
                    else
                    {
                        strSql = @"select a.ch_billno,COALESCE(ch_payno,'') as ch_payno  from selrofen_u_tmp_table a where a.ch_tableno = @tableno and ch_billno = @billno and a.ch_state = '1'  ";
                        tmpTb = helper.ExecuteQueryAsDataTable(strSql, CommandType.Text, TextParameter("@tableno", tableno), TextParameter("@billno", billno));
                    }

                    if (tmpTb.Rows.Count == 0)
                    {
                        helper.AbortTransaction();
                        return new APIResult { State = false, Msg = string.Format("餐桌：{0} 未开台或者不存在!", tableno) };

                    }
                    // Unless the shop-level mode is User, billno is replaced by the trimmed bill
                    // of the first row found. The cache is then keyed by the table's current bill,
                    // not necessarily the caller's.
                    if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode != BunessMode.User)
                    {
                        billno = tmpTb.Rows[0]["ch_billno"] == null ? "" : tmpTb.Rows[0]["ch_billno"].ToString().Trim();////查询按桌查询
                    }
                    if (tmpTb.Rows[0]["ch_payno"] != null)
                    {
                        string ch_payno = tmpTb.Rows[0]["ch_payno"].ToString().Trim();//是否已经结账了
                    }

                    // A rate of 100 means no discount, so that case only clears the cache.
                    // Otherwise an operator other than "0000" must have a floor no higher than the
                    // requested rate: 90 against a floor of 95 is refused, and 90 against 90
                    // passes. When the operator row is missing, QueryScalar yields null and the
                    // limit check is skipped.
                    if (int_discount != 100)
                    {
                        if (operId != "0000")
                        {
                            strSql = @"Select COALESCE(int_discount,100)  from selrofen_sys_operator where vch_operID = @operId";
                            object dec_limit = QueryScalar(helper, strSql, TextParameter("@operId", operId));
                            if (dec_limit != null)
                            {
                                if (Convert.ToDecimal(int_discount) < Convert.ToDecimal(dec_limit))
                                {
                                    helper.AbortTransaction();
                                    return new APIResult { State = false, Msg = "折扣权限不够" };
                                }
                            }
                            else//若取到的值为空时 设置该值为100
                            {
                                dec_limit = 100;
                            }

                        }
                        MobileShopApplictionContext.Current.ClearDiscountCacheInfo(billno);
                        // Type "1" marks a whole-bill discount. It has no plan number and stores
                        // the requested rate.
                        var disCount = new EVMETOR.MobileShop.Model.DiscountCacheModel
                        {
                            BillNo = billno,
                            DiscountProjectNo = "",
                            DiscountType = "1",
                            DiscountVaule = int_discount,
                            Reason = as_reason,
                            MemberNo = memberno,
                            OperDate = DateTime.Now
                        };

                        MobileShopApplictionContext.Current.DisCacheList.Add(disCount);
                    }
                    else
                    {
                        // ClearDisCounts relies on this path to remove a bill's discount.
                        MobileShopApplictionContext.Current.ClearDiscountCacheInfo(billno);
                    }

                    return new APIResult { State = true, Msg = "折扣成功" };
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    return new APIResult { State = false, Msg = "整单折扣失败： " + ex.ToString() };
                }
            }

        }
        /// <summary>
        /// 检查折扣额度
        /// </summary>
        /// <param name="uuid">uuid</param>
        /// <param name="num_discount">折扣额</param>
        /// <param name="operId">操作员</param>
        /// <returns>成功失败</returns>
        public APIResult CheckLimit(string uuid, decimal num_discount, string operId)
        {
            // Discount amounts here are money values checked against the operator's free-allowance
            // quota, not percentage rates.
            List<DbParameter> paramList = new List<DbParameter>();

            paramList.Add(_dbHelper.CreateParameter("@operId", operId, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@adec_amt", num_discount, ParameterDirection.Input));
            paramList.Add(_dbHelper.CreateParameter("@device", uuid, ParameterDirection.Input));

            // Opens a transaction on _dbHelper and runs raw commands on its connection. Every
            // return commits or rolls back, and finally disposes the transaction.
            IDbTransaction trans = _dbHelper.BeginTransaction();
            try
            {
                // One command object is reused for every statement, so its single @operId
                // parameter stays available to each later query.
                var cmd = trans.Connection.CreateCommand();
                var operParameter = cmd.CreateParameter();
                operParameter.ParameterName = "@operId";
                operParameter.Value = operId ?? string.Empty;
                cmd.Parameters.Add(operParameter);

                // Defaults are a quota of 0 and mode "1". An unknown operator therefore has no
                // history and zero quota, so any positive amount is refused unless the operator is
                // "0000".
                decimal num_doscount = 0;
                string num_date = "1";

                cmd.CommandText =
                      @"Select num_free,ch_free_mode,int_discount_free from selrofen_sys_operator where vch_operID = @operId";
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // A blank num_free counts as a quota of 0.
                        num_doscount = decimal.Parse(string.IsNullOrWhiteSpace(reader["num_free"].ToString()) ? "0" : reader["num_free"].ToString());
                        num_date = reader["ch_free_mode"].ToString();
                        int.Parse(string.IsNullOrWhiteSpace(reader["int_discount_free"].ToString()) ? "0" : reader["int_discount_free"].ToString());
                    }
                }
                decimal used_doscount = 0;
                // ch_free_mode "2" counts what the operator has already granted since the end of
                // the last day sum-up, and "3" counts from a month prefix. Any other value, "1"
                // included, counts only the current amount.
                switch (num_date)
                {
                    case "2":
                        {
                            //时间
                            cmd.CommandText = "Select dt_end from selrofen_u_day_sumup";
                            // Convert.ToString turns a null or DBNull result into an empty string,
                            // and the query below then falls back to a fixed early date.
                            // ExecuteScalar takes only the first column of the first row.
                            string timeEnd = Convert.ToString(cmd.ExecuteScalar());
                            // Sums the real amounts of settled checkouts (ch_state 'Y') paid with
                            // controlled payment modes (ch_ctrl 'Y', ch_type '5') after the
                            // cut-off. The amount is charged to the voucher number, or to the
                            // operator ID when the voucher number is null. The cut-off is spliced
                            // into the SQL as a text literal.
                            cmd.CommandText =
                            @"Select sum(b.num_realamount) as ldec_free  from selrofen_u_checkout_master a,selrofen_u_checkout_detail b
			                                        where b.ch_paymodeno in ( select ch_paymodeno from selrofen_bt_paymode where ch_ctrl = 'Y' and ch_type = '5' )
					                                and a.ch_payno = b.ch_payno and a.ch_state = 'Y'
					                                and a.dt_operdate > '" + ((string.IsNullOrWhiteSpace(timeEnd)) ? "2007-01-01" : timeEnd) + "' and coalesce(b.vch_voucherno,b.vch_operid) = @operId;";
                            // A sum over no rows is NULL, which becomes an empty string, so
                            // used_doscount stays 0.
                            string strUsedDoscount = cmd.ExecuteScalar().ToString().ToString();
                            if (!string.IsNullOrWhiteSpace(strUsedDoscount)) used_doscount = decimal.Parse(strUsedDoscount);
                            break;
                        }
                    case "3":
                        {
                            cmd.CommandText = "Select dt_end from selrofen_u_day_sumup";
                            string timeEnd = Convert.ToString(cmd.ExecuteScalar());
                            if (!string.IsNullOrWhiteSpace(timeEnd))
                            {
                                // Keeps the first seven characters of dt_end's text form. With no
                                // sum-up row, the current yyyy-MM is used.
                                timeEnd = timeEnd.Substring(0, 7);
                            }
                            else
                            {
                                timeEnd = DateTime.Now.ToString("yyyy-MM");
                            }


                            cmd.CommandText =
                                    @"Select sum(b.num_realamount) from selrofen_u_checkout_master a,selrofen_u_checkout_detail b
			                                           where b.ch_paymodeno in ( select ch_paymodeno from selrofen_bt_paymode where ch_ctrl = 'Y' and ch_type = '5' )
					                                   and a.ch_payno = b.ch_payno and a.ch_state = 'Y'
					                                   and a.dt_operdate >'" + timeEnd + "' and coalesce(b.vch_voucherno,b.vch_operid) = @operId";
                            string strUsedDoscount = cmd.ExecuteScalar().ToString();
                            if (!string.IsNullOrWhiteSpace(strUsedDoscount)) used_doscount = decimal.Parse(strUsedDoscount);
                            break;
                        }
                    default:
                        break;
                }
                // Adds the current request to the history. With a quota of 500, a prior use of 420
                // and a request of 100, the total 520 exceeds the quota and is refused.
                used_doscount = used_doscount + num_discount;

                if (num_doscount < used_doscount)
                {
                    // Operator "0000" has no quota limit, so the request still succeeds and
                    // commits.
                    if (operId == "0000")//0000admin操作员折让不限额度
                    {
                        trans.Commit();
                        return new APIResult { State = true, Msg = "折让成功" };
                    }
                    trans.Rollback();
                    return new APIResult { State = false, Msg = "超出操作员折让额度" };
                }
                trans.Commit();
                return new APIResult { State = true, Msg = "折让成功" };
            }
            catch (Exception ex)
            {
                trans.Rollback();
                return new APIResult { State = false, Msg = "折扣额度检查： " + ex.ToString() };
            }
            finally
            {
                if (trans != null) trans.Dispose();
            }
        }

        /// <summary>
        /// 代金券验证
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="costAmount"></param>
        /// <param name="ticketNo">传入的使用卷号</param>
        /// <returns></returns>
        public APIResult CheckVoucher(string uuid, decimal costAmount, string ticketNo)
        {
            try
            {
                // Fetches every ticket definition usable at the owner branch from the remote
                // ticket service.
                var ticketService = ServiceProxy.Create<IGenTicketService>(ClientConfig.Current.ServerAddress);
                var list = ticketService.GetAllCanUse(ClientConfig.Current.OwnerBranch.ChBranchno);
                if (list != null)
                {
                    if (list.Count == 0)
                        return new APIResult { State = false, Msg = "线下未找到代金券，使用失败！" };
                    string genticketNo = "";
                    string checkType = "1";
                    int cnt = 0;
                    // ticketNo is expected as definition^type^value. For type "1" the value is a
                    // ticket number, for any other type it is a count read with TryInt. For
                    // example, "G01^2^3" means definition G01 used three times. Without "^", or
                    // with other than three parts, genticketNo stays empty and the ticket is
                    // refused.
                    if (ticketNo.Contains("^"))
                    {
                        var arr = ticketNo.Split('^');
                        if (arr != null && arr.Length == 3)
                        {
                            genticketNo = arr[0];
                            checkType = arr[1];
                            if (checkType == "1")
                            {
                                ticketNo = arr[2];
                            }
                            else
                            {
                                cnt = arr[2].TryInt();
                            }
                        }
                    }

                    if (string.IsNullOrWhiteSpace(genticketNo))
                        return new APIResult { State = false, Msg = "线下未找到代金券，使用失败！" };

                    if (checkType != "1" && checkType != "2")
                        return new APIResult { State = false, Msg = "线下不存在此代金券类型，使用失败！" };

                    if (checkType == "1" && string.IsNullOrWhiteSpace(ticketNo))
                        return new APIResult { State = false, Msg = "线下未找到代金券，使用失败！" };

                    // A count-checked ticket needs a positive count; a value that TryInt cannot
                    // read would also land here if it comes back as 0.
                    if (checkType == "2" && cnt <= 0)
                        return new APIResult { State = false, Msg = "当前选择券为数量校验的代金券，使用数量必须大于0！" };

                    // Finds the definition by its code among the usable ones.
                    var result = list.Where(t => t.Genticketno == genticketNo).FirstOrDefault();
                    string msg = "";

                    if (result == null)
                        return new APIResult { State = false, Msg = string.IsNullOrEmpty(msg) ? "未找到有效的代金券" : msg };

                    // The discount is the face amount for a numbered ticket, or count times face
                    // amount otherwise; for example 3 tickets at 50 give 150.
                    decimal discountPrice = 0.00M;
                    bool okResult = false;
                    if (checkType == "1")
                    {
                        okResult = CheckVoucherTicketNo(ticketNo, result, out msg);
                        discountPrice = result.Faceamt;
                    }
                    else if (checkType == "2")
                    {
                        okResult = CheckVoucherTicketCnt(cnt, result, out msg);
                        discountPrice = cnt * result.Faceamt;
                    }
                    if (!okResult)
                        return new APIResult { State = false, Msg = string.IsNullOrEmpty(msg) ? "未找到有效的代金券" : msg };

                    //判断时间段是否可用
                    if (!string.IsNullOrWhiteSpace(result.UseBeginTime) && !string.IsNullOrWhiteSpace(result.UseEndTime))
                    {
                        //可使用时段！！！！
                        if (!CompareTime(result.UseBeginTime, result.UseEndTime))
                        {
                            // The time window is checked only when both bounds are set.
                            // CompareTime handles windows that wrap past midnight.
                            return new APIResult { State = false, Msg = "该券不能在当前时段使用" }; //判断代金券使用的时间段
                        }
                    }
                    // On success, Data holds the discount amount as a decimal.
                    return new APIResult { State = true, Data = discountPrice };
                }
                // Reached when the ticket service returns a null list.
                return new APIResult { State = false, Msg = "线下未找到代金券，使用失败！" };
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = "代金券验证错误:" + ex.Message };
            }
        }

        /// <summary>
        /// 清除整单的折扣信息
        /// </summary>
        /// <param name="uuid">设备</param>
        /// <param name="tableno">餐台号</param>
        /// <param name="kind">门店的运行模式</param>
        /// <returns>清除的结果</returns>
        public APIResult ClearDisCounts(string uuid, string tableno, string kind, string operId)
        {
            try
            {
                // Resolves the table's bill number through OrderServices for the given run mode,
                // using an empty string when no bill comes back.
                OrderServices orderServices = new OrderServices();
                APIResult aPIResult = orderServices.GetBillNo(tableno, kind);
                var billno = aPIResult.Data == null ? "" : aPIResult.Data.ToString();
                // Loads the pending order for the table and bill; its first table's OrderDishes is
                // inspected below.
                IOrderTempService bllService = ServiceProxy.Create<IOrderTempService>();
                //查询出订单信息
                var orderRetModel = bllService.GetOrderTempMasterByBillNo(new DiningTableModel
                {
                    Tableno = tableno,
                    Billno = billno,
                    Opertime = DateTime.Now
                });
                if (orderRetModel == null)
                {
                    return new APIResult { State = false, Msg = "未找到相应的订单点菜信息！" };
                }
                var dishDetail = orderRetModel.Tables[0].OrderDishes;
                // A dish counts as undiscounted only when its rate is 100 or its ChConsult is
                // found within "12", it has no member price, its allowance number lacks the
                // shared-reduction marker, and it has no member number. An empty ChConsult also
                // passes IndexOf. If any dish fails these tests, the bill's cached discount is
                // cleared through Whole.
                if (dishDetail.Any(d => !((d.IntDiscount == 100 || "12".IndexOf(d.ChConsult) >= 0) && d.IfMemberPrice == false && (d.ChAllowanceno == null || !d.ChAllowanceno.Contains("满减分摊")) && string.IsNullOrWhiteSpace(d.VchMemberno))))
                {
                    // Whole may swap billno for the table's own bill, depending on the run mode.
                    APIResult wholeResult = Whole(uuid, billno, tableno, 100, "清除折扣还原", operId, "");
                    if (!wholeResult.State)
                        return wholeResult;
                }
                // When nothing is discounted, the order is left as it is and success is returned.
                return new APIResult { State = true, Msg = "" };
            }
            catch (Exception ex)
            {
                // Logs the exception before returning its message.
                EVMETOR.Middleware.Logger.Error(ex, true);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>时间判断</summary>
        protected bool CompareTime(string beginTime, string endTime)
        {
            // Both bounds keep only their time of day. TimeSpan.ToString gives hh:mm:ss, so the
            // text comparisons below follow clock order. The current time goes through
            // ToShortTimeString, which drops the seconds, so 09:30:45 is compared as 09:30:00. Any
            // value that cannot be parsed returns false.
            string md;
            try
            {
                DateTime beginDateTime = DateTime.Parse(beginTime);
                TimeSpan beginTimeOfDay = beginDateTime.TimeOfDay;
                beginTime = beginTimeOfDay.ToString();
                DateTime endDateTime = DateTime.Parse(endTime);
                TimeSpan endTimeOfDay = endDateTime.TimeOfDay;
                endTime = endTimeOfDay.ToString();
                DateTime now = System.DateTime.Now;
                md = System.DateTime.Parse(now.ToShortTimeString()).TimeOfDay.ToString();
            }
            catch
            {
                return false;
            }

            // When begin is later than end the window wraps midnight. For 22:00:00 to 02:00:00,
            // 23:10 and 01:00 pass but 12:00 fails. Both bounds are inclusive.
            if (beginTime.CompareTo(endTime) > 0)
            {
                return beginTime.CompareTo(md) <= 0 || endTime.CompareTo(md) >= 0;
            }
            if (beginTime.CompareTo(md) <= 0 && endTime.CompareTo(md) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a null value into an empty string, so a missing argument matches only empty
        /// columns rather than NULL.
        /// </summary>
        private DbParameter TextParameter(string name, string value)
        {
            return _dbHelper.CreateParameter(name, value ?? string.Empty, ParameterDirection.Input);
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there are no rows. A DBNull cell
        /// is passed through, which is why callers test for both.
        /// </summary>
        private static object QueryScalar(EVMETOR.Middleware.Data.PGSqlHelper helper, string sql, params DbParameter[] parameters)
        {
            DataTable table = helper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameters);
            return table.Rows.Count > 0 ? table.Rows[0][0] : null;
        }

        #region 代金券验证
        /// <summary>
        /// Checks one numbered ticket against its definition: strip the prefix, check the length,
        /// the main number range, the validity dates, the excluded (jump) numbers and the extra
        /// detail ranges. It then rebuilds the full number and asks the server whether that number
        /// is already used.
        /// </summary>
        protected bool CheckVoucherTicketNo(string txtTicketNo, GenTicketModel genTicketModel, out string errorMsg)
        {
            if (string.IsNullOrWhiteSpace(txtTicketNo.Trim()))
            {
                errorMsg = "券号不能为空";
                return false;
            }


            // A definition whose Validflag is not "Y" is accepted without any number checks.
            if (genTicketModel.Validflag != "Y")
            {
                errorMsg = "";
                return true;
            }


            if (genTicketModel != null)
            {
                bool inJumpList;//指定券
                string[] jumparr;
                bool findTemp, chgPrefixCode;
                IGenTicketService service;
                string tempPrefixCode, genTicketNo;

                //前缀问题，例如代金券118426007，先判断是否存在，不存在再看是否含有前缀，如果含有前缀先去掉比较
                {
                    string tempTicketNo = string.Empty;
                    // Removes the prefix only when the number starts with it; with prefix "AB",
                    // the input "AB0042" becomes "0042".
                    if (!string.IsNullOrEmpty(genTicketModel.PrefixCode) && txtTicketNo.Trim().IndexOf(genTicketModel.PrefixCode) == 0)
                    {
                        tempTicketNo = txtTicketNo.Trim().Substring((genTicketModel.PrefixCode ?? "").Length);
                    }
                    else
                    {
                        tempTicketNo = txtTicketNo.Trim();
                    }

                    #region 号码类或者号码类+插断类
                    if (string.IsNullOrEmpty(genTicketModel.NumLength) && string.IsNullOrEmpty(tempTicketNo))
                    {
                        errorMsg = "券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！";
                        return false;
                    }

                    // A positive NumLength must equal the stripped length; with NumLength 6,
                    // "0042" (four characters) is refused.
                    if (!string.IsNullOrEmpty(genTicketModel.NumLength) && EVMETOR.Core.Extensions.TryConvert<int>(genTicketModel.NumLength) > 0
                        && tempTicketNo.Length != EVMETOR.Core.Extensions.TryConvert<int>(genTicketModel.NumLength))
                    {
                        errorMsg = "券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！";
                        return false;
                    }

                    // Validity dates are checked only inside the main range. long.Parse throws on
                    // non-digit input, and CheckVoucher catches that as a failure.
                    if (long.Parse(tempTicketNo) <= long.Parse(genTicketModel.Enum) && long.Parse(tempTicketNo) >= long.Parse(genTicketModel.Snum))
                    {
                        if (genTicketModel.BeginValid > DateTime.Now)
                        {
                            errorMsg = "券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！";
                            return false;
                        }

                        if (genTicketModel.EndValid < DateTime.Now)
                        {
                            errorMsg = "券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！";
                            return false;
                        }
                    }

                    inJumpList = false;

                    if (genTicketModel.Jumplist != null)
                    {

                        // Full-width commas are normalized before splitting. Entries are compared
                        // with the number stripped of leading zeros, so "0042" is looked up as
                        // "42".
                        jumparr = genTicketModel.Jumplist.Replace('，', ',').Split(',');
                        if (jumparr.Length > 0)
                        {
                            if (jumparr.Contains(long.Parse(tempTicketNo).ToString().Trim()))
                                inJumpList = true;
                        }
                    }

                    // Detail jump lists are matched on the number as entered, leading zeros kept,
                    // by wrapping both in commas. A detail list "40,42" becomes ",40,42,", which
                    // contains ",42,".
                    string currNo = "," + tempTicketNo + ",";
                    findTemp = false;
                    if (genTicketModel.Details != null && genTicketModel.Details.Count > 0 && !inJumpList)
                    {
                        //如果当前券号不在插断之内，则循环查找附加券表中是否存在该券
                        if (genTicketModel.Details.Any(p => !string.IsNullOrEmpty(p.Jumplist) && ("," + p.Jumplist + ",").Contains(currNo)))
                        {
                            inJumpList = true;
                        }

                        if (!inJumpList)
                        {

                            // Detail ranges are searched only when the number is not excluded, so
                            // an excluded number is always refused below.
                            if (genTicketModel.Details.Any(p => long.Parse(tempTicketNo) >= long.Parse(p.Snum) && long.Parse(tempTicketNo) <= long.Parse(p.Enum)))
                            {
                                findTemp = true;
                            }

                        }
                    }
                    // A number outside the main range, or an excluded one, passes only when it was
                    // found in a detail range.
                    if (long.Parse(tempTicketNo) > long.Parse(genTicketModel.Enum) || long.Parse(tempTicketNo) < long.Parse(genTicketModel.Snum) || inJumpList)
                    {
                        if (!findTemp)
                        {
                            errorMsg = "券名为[" + txtTicketNo + "]，券号为[" + txtTicketNo.Trim() + "]的代金券不存在！";
                            return false;
                        }
                    }
                    #endregion
                    //取券号
                    service = ServiceProxy.Create<IGenTicketService>(ClientConfig.Current.ServerAddress);


                    //如果是在附加券里，则需要取相应的前缀码
                    if (findTemp)
                    {
                        // Puts the matching detail's prefix on the shared definition object, so
                        // the rebuild and the Exist call below use it.
                        tempPrefixCode = genTicketModel.Details.FirstOrDefault(p => long.Parse(tempTicketNo) >= long.Parse(p.Snum) && long.Parse(tempTicketNo) <= long.Parse(p.Enum)).Prefixcode;
                        genTicketModel.PrefixCode = tempPrefixCode;
                    }
                    genTicketNo = string.Empty;
                    if (string.IsNullOrEmpty(genTicketModel.NumLength))
                    {
                        // Without NumLength the full number is prefix plus the value without
                        // leading zeros; otherwise the value is zero-padded to NumLength. For
                        // example prefix "AB", NumLength 6 and "42" give "AB000042".
                        genTicketNo = (genTicketModel.PrefixCode ?? "").Trim() + long.Parse(tempTicketNo).ToString().Trim();
                    }
                    else
                    {
                        genTicketNo = (genTicketModel.PrefixCode ?? "").Trim() + tempTicketNo.ToString().Trim().PadLeft(Convert.ToInt32(genTicketModel.NumLength), '0');
                    }

                }
                // The server is asked whether this full number is already used at this branch
                // under this definition; if so the ticket is refused as taken.
                if (service.Exist((genTicketModel.PrefixCode ?? "").Trim(), genTicketNo, ClientConfig.Current.BranchNo, genTicketModel.Genticketno))
                {
                    errorMsg = "券名为[" + genTicketModel.TicketName + "]，券号为[" + genTicketNo + "]的代金券已被占用！";
                    return false;
                }
            }
            errorMsg = "";
            return true;
        }
        /// <summary>
        /// A count equal to the remaining Quantity is allowed, and a null definition passes.
        /// </summary>
        private bool CheckVoucherTicketCnt(int useCnt, GenTicketModel genTicketModel, out string errorMsg)
        {
            errorMsg = "";
            if (genTicketModel != null)
            {
                if (useCnt > genTicketModel.Quantity)
                {
                    errorMsg = "券名为[" + genTicketModel.TicketName + "]的代金券剩余数量为" + genTicketModel.Quantity + "张！";
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
