/*
 * Runs operator sign-in, permission and limit checks for the client against the local data file,
 * and forwards password changes and protocol records to the server service. Login compares a
 * decrypted stored password with the typed one. Operator "0000" is read from the system_pass
 * parameter instead of the operator table, and it passes every permission and limit check. The
 * free-bill and gift checks add the new amount to what the operator has already granted in a time
 * window and compare that total with the operator's limit. SQL written for SQLite has ifnull
 * swapped for coalesce when the client is not on SQLite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Core;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.BaseData;


namespace EVMETOR.Client.Common.Business.Sys
{
    public class OperatorService : IOperatorService
    {
        /// <summary>
        /// Both repositories open the same local data file with the same password, so this
        /// repository's DatabaseHelper also runs the queries built from the purview repository's
        /// parameters.
        /// </summary>
        private IRepository<SysOperator> _operatorRepository = null;
        private IRepository<OperPurview> _purviewRepository = null;

        public OperatorService()
        {
            _operatorRepository = new LocalRepository<SysOperator>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _purviewRepository = new LocalRepository<OperPurview>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b. Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 验证登录合法性
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="operPwd"></param>
        /// <returns></returns>
        public OperatorModel ValidOperatorLogin(string operId, string operPwd, ref string errMsg)
        {
            SysOperator oper = new SysOperator();

            //如果是超级管理员
            if (operId.Equals("0000"))
            {
                // The "0000" account has no operator row. Its encrypted password is the
                // system_pass value in the parameter table, and a missing row is reported as an
                // account error.
                object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle("SELECT vch_value FROM selrofen_sys_parameter WHERE vch_parameter = 'system_pass'", CommandType.Text);

                if (obj == null)
                {
                    errMsg = "管理员账号异常！";
                    return null;
                }

                // The decrypted administrator password is trimmed before an exact, case-sensitive
                // comparison. The ordinary operator branch below does not trim.
                if (!SIEncrypt.PriradexDecrypt(obj.ToString()).Trim().Equals(operPwd))
                {
                    errMsg = "密码不正确，请重新输入！";
                    return null;
                }
                // Builds the administrator record by hand with every price display and price
                // change flag set to "Y". The password field keeps the still-encrypted parameter
                // value.
                oper.VchOperID = "0000";
                oper.VchOperator = "system";
                oper.ChModifyTransprice = "Y";
                oper.ChModifyStockprice = "Y";
                oper.DispMaterialPriceFlag = "Y";
                oper.DispInpriceFlag = "Y";
                oper.DisplayTransPrice = "Y";
                oper.VchPassword = obj.ToString();
            }
            //否则，操作员登陆
            else
            {
                // Looks up the operator by primary key. A null result means the ID is unknown, so
                // a missing operator and a wrong password give different messages.
                oper = _operatorRepository.GetById(new SysOperator { VchOperID = operId });

                if (oper == null)
                {
                    errMsg = "操作员不存在，请重新输入！";
                    return null;
                }
                if (!SIEncrypt.PriradexDecrypt(oper.VchPassword).Equals(operPwd))
                {
                    errMsg = "密码不正确，请重新输入！";
                    return null;
                }
            }
            // Both branches map through AutoMapper to the returned model. ServerTime is the local
            // machine clock at the moment of login.
            var operMode = AutoMapper.Mapper.Map<SysOperator, OperatorModel>(oper);
            operMode.ServerTime = DateTime.Now;
            return operMode;
        }
    

        /// <summary>
        /// 验证操作员权限
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public bool CheckOperatorPurview(string operId, string menuId, string posFunc)
        {
            //如果是超级管理员
            if (operId.Equals("0000")) return true;

            // The entity supplies the values for the @vch_operID and @ch_purviewno placeholders
            // through GetParametersFromEntity, so these two inputs are not spliced into the SQL
            // text.
            OperPurview purview = new OperPurview { VchOperID = operId, ChPurviewno = menuId };
            // rtrim strips trailing padding from the stored purview number so it can match menuId.
            // count(0) returns a number even with no rows, and any count above zero grants access.
            string sql = "select ifnull(count(0),0) from selrofen_sys_oper_purview " +
                         "where vch_operID = @vch_operID and rtrim(ch_purviewno) = @ch_purviewno";
            // ifnull is SQLite's spelling. coalesce is the standard SQL form used for the other
            // backend, and the same swap appears before every such query in this class.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var param = _purviewRepository.GetParametersFromEntity(purview, sql);
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, param);
            int result = Convert.ToInt32(obj);

            return result > 0;
        }

         /// <summary>
         /// Runs the same count query as the three-argument overload: "0000" always passes, and any
         /// other operator needs at least one matching purview row.
         /// </summary>
         public bool CheckOperatorPurview(string operId, string menuId)
        {
            //如果是超级管理员
            if (operId.Equals("0000")) return true;

            OperPurview purview = new OperPurview { VchOperID = operId, ChPurviewno = menuId };
            string sql = "select ifnull(count(0),0) from selrofen_sys_oper_purview " +
                         "where vch_operID = @vch_operID and rtrim(ch_purviewno) = @ch_purviewno ";
            
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var param = _purviewRepository.GetParametersFromEntity(purview, sql);
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, param);
            int result = Convert.ToInt32(obj);

            return result > 0;
        }
        /// <summary>
        /// 查询操作员列表
        /// </summary>
        /// <returns></returns>
        public List<OperatorModel> QueryOperator()
        {
            // UNION ALL appends a synthetic row for "0000", so the administrator appears in the
            // list without existing in the operator table.
            var sql = "SELECT vch_operID AS VchOperID,vch_operator AS VchOperator FROM selrofen_sys_operator\r\n"+
                "UNION ALL\r\nSELECT '0000','超级管理员'";
            var result = _operatorRepository.DatabaseHelper
                .ExecuteQueryAsListWithMapper<OperatorModel>(sql,CommandType.Text);
            return result.ToList(); 
        }

        /// <summary>
        /// 查询操作员及其解密后的口令（含超级管理员）
        /// </summary>
        /// <returns></returns>
        public List<CommonKeyValueModel> QueryDishOutOperator()
        {
            // Passwords come back encrypted and are decrypted below. The aliases map columns onto
            // CommonKeyValueModel's Key, Name and Value.
            var sql = "SELECT vch_operID AS Key,vch_operator AS Name,vch_password as value FROM selrofen_sys_operator ";
            var result = _operatorRepository.DatabaseHelper
                .ExecuteQueryAsListWithMapper<CommonKeyValueModel>(sql, CommandType.Text);


            // The administrator entry is added only when the system_pass parameter exists, and it
            // is added before decryption so its value is decrypted like the others.
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle("SELECT vch_value FROM selrofen_sys_parameter WHERE vch_parameter = 'system_pass'", CommandType.Text);

            if ( obj !=null)
            {
                result.Add(new CommonKeyValueModel() { Name = "超级管理员", Key = "0000", Value = obj.ToString() });
            }
            foreach (var item in result)
            {
                item.Value = SIEncrypt.PriradexDecrypt(item.Value);
            }
            return result.ToList();
        }

        #region 验证免单额度

        /// <summary>
        /// 检查免单额度
        /// </summary>
        /// <param name="oper">操作员</param>
        /// <returns></returns>
        public bool CheckOperFreeMoney(OperatorModel oper,decimal totalMoney,ref string errMsg)
        {
            //管理员账号，免授权
            if(oper.VchOperID == "0000")
            {
                return true;
            }
            //按整体比例控制
            else if(oper.ChFreeMode =="1")
            {
                // Mode "1" compares only this request against the limit: with NumFree 300, a
                // request of 350 fails and a request of 300 passes.
                if (oper.NumFree.TryDec() < totalMoney)
                {
                    errMsg = "授权人的免单剩余金额小于本次免单金额，请重新录入授权信息！";
                    return false;
                }
                else
                {
                    return true; 
                }
                
            }
            else
            {
                // Modes other than "1" sum earlier free-bill payments in a time window. Both
                // bounds start at the current time and are widened only by modes "2" and "3", so
                // any other mode sums roughly the current second.
                DateTime sumMonBeginTime = DateTime.Now;
                DateTime sumMonEndTime = DateTime.Now;
                string sql = string.Empty;
                //按日汇总控制
                if (oper.ChFreeMode == "2")
                {
                    // Mode "2" starts the window where the latest day summary ended, so only
                    // business since the last day close counts. With no summary yet, the start
                    // falls back to 1900-01-01 and the end stays at the current moment.
                    sql = "SELECT  * FROM  selrofen_u_day_sumup order by dt_end desc limit 1";
                    DataTable dtSum = _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtSum == null || dtSum.Rows.Count == 0)
                    {
                        sumMonBeginTime = Convert.ToDateTime("1900-01-01");
                    }
                    else
                    {
                        sumMonBeginTime =Convert.ToDateTime(dtSum.Rows[0]["dt_end"].ToString());
                        // When a summary exists, the end is set to 23:59:59 today so that payments
                        // stamped later today still fall inside the window.
                        sumMonEndTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                    }
                }
                else if (oper.ChFreeMode == "3")
                {
                    // Mode "3" takes the earliest day summary dated in the current month, built
                    // from the string for the first day at 00:00:00, and starts the window at that
                    // summary's dt_begin.
                    sql = "SELECT  * FROM  selrofen_u_day_sumup  WHERE dt_date >= '{0}' order by dt_end asc limit 1";
                    sql = string.Format(sql, DateTime.Now.ToString("yyyy-MM-01 00:00:00"));
                   DataTable dtSum = _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dtSum == null || dtSum.Rows.Count == 0)
                    {
                        // With no summary this month, the window runs from the first of the month
                        // at midnight to the current moment.
                        sumMonBeginTime =Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    }
                    else
                    {
                        sumMonBeginTime = Convert.ToDateTime(dtSum.Rows[0]["dt_begin"].ToString());
                        sumMonEndTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                    }
                }
                // Sums the payment rows with mode 'YY' whose voucher number equals the operator ID
                // within the window. Null voucher numbers become '' and never match.
                sql = string.Format("SELECT ifnull(SUM(num_payamount),0) FROM selrofen_u_checkout_detail WHERE ch_paymodeno = 'YY' AND ifnull(vch_voucherno,'') = '{0}' AND dt_operdate >= '{1}' and dt_operdate <= '{2}'",
                    oper.VchOperID, sumMonBeginTime.ToString("yyyy-MM-dd HH:mm:ss"),sumMonEndTime.ToString("yyyy-MM-dd HH:mm:ss"));

                if (!ClientConfig.Current.IsSqlite)
                    sql = sql.Replace("ifnull", "coalesce");

                object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);

                // The earlier total plus this request must not exceed NumFree. Example: limit 500,
                // 420 already used and a request of 100 gives 500 < 520, so the check fails.
                if (oper.NumFree < Convert.ToDecimal(obj)+ totalMoney)
                {
                    errMsg = "授权人的免单剩余金额小于本次免单金额，请重新录入授权信息！";
                    return false;
                }

                return true;

            }
            
        }
        #endregion

        #region 验证赠送菜品额度
        /// <summary>
        /// 检查赠送菜品限额
        /// </summary>
        /// <param name="oper">操作员信息</param>
        /// <param name="totalMoney">赠送菜品的总价</param>
        /// <param name="listDishes">订单菜品列表</param>
        /// <param name="errMsg">错误消息提示文本</param>
        /// <returns></returns>
        public bool CheckOperPresentMoney(OperatorModel oper, decimal totalMoney, List<OrderDishModel> listDishes,OrderDishModel CurrentDish, ref string errMsg)
        {
             //管理员账号，免授权
            if(oper.VchOperID == "0000")
            {
                return true;
            }
            //按单控制
            else if(oper.ChPresentMode =="1")
            {
                // Mode "1" adds up the gift lines already on this order that have the same trimmed
                // dish number as CurrentDish and were authorised by this operator. Each line
                // counts as price × quantity + price add-on.
                var orderSum = listDishes.FindAll(x => x.ChPresentflag == "Y" && x.ChDishno.Trim() == CurrentDish.ChDishno.Trim() && x.vch_impower==oper.VchOperID).Sum(d => d.NumPrice * d.NumNum + d.NumPriceAdd);

                // Example: limit 100 with two gifted units of this dish at 30 each already on the
                // order gives an orderSum of 60. A new gift of 50 makes 110, which exceeds 100, so
                // the check fails with the message that names the 60 already given.
                if (oper.NumPresent.TryDec() < totalMoney + orderSum)
                {
                    if (orderSum>0)
                    {
                        errMsg = string.Format("该操作员赠送额度为：{0}，本单已经赠送{1},本次赠送已经超过了剩余额度，请另指定赠送人！", oper.NumPresent, orderSum);
                    }
                    else
                    {
                        errMsg = string.Format("该操作员赠送额度为：{0}，本次赠送已经超过了赠送额度，请另指定赠送人！", oper.NumPresent);
                    }
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            //其它三种限定额度方式
            else
            {
                //按单控制 new
                if (oper.ChPresentMode == "2")
                {
                    // Mode "2" works like mode "1" but counts every gift this operator authorised
                    // on the order, whatever the dish.
                    var orderSum = listDishes.FindAll(x => x.ChPresentflag == "Y" && x.vch_impower == oper.VchOperID).Sum(d => d.NumPrice * d.NumNum + d.NumPriceAdd);
                    if ((totalMoney + orderSum) > oper.NumPresent)
                    {
                        if (orderSum > 0)
                        {
                            errMsg = string.Format("该操作员赠送额度为：{0}，本单已经赠送{1},本次赠送已经超过了剩余额度，请另指定赠送人！", oper.NumPresent, orderSum);
                        }
                        else
                        {
                            errMsg = string.Format("该操作员赠送额度为：{0}，本次赠送已经超过了赠送额度，请另指定赠送人！", oper.NumPresent);
                        }
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else if (oper.ChPresentMode == "5") {

                    // Mode "5" ignores totalMoney and earlier gifts. It only refuses when the
                    // current dish's NumPriceOrg1 is above the limit, and an equal price passes.
                    if (oper.NumPresent.TryDec() < CurrentDish.NumPriceOrg1)
                    {
                        errMsg = string.Format("该操作员赠送额度为：{0}，本次菜品价格超过了赠送额度，不能赠送，请另指定赠送人！", oper.NumPresent);
                        return false;
                    }
                    return true;                
                }
                else
                {
                    // Modes "3" and "4" use the same window rules as free-bill modes "2" and "3":
                    // since the last day close, or since the month's first summary. Any other mode
                    // collapses the window to the current time.
                    DateTime sumMonBeginTime = DateTime.Now;
                    DateTime sumMonEndTime = DateTime.Now;
                    string sql = string.Empty;
                    //按日汇总控制
                    if (oper.ChPresentMode == "3")
                    {
                        sql = "SELECT  * FROM  selrofen_u_day_sumup order by dt_end desc limit 1";
                        DataTable dtSum = _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                        if (dtSum == null || dtSum.Rows.Count == 0)
                        {
                            sumMonBeginTime = Convert.ToDateTime("1900-01-01");
                        }
                        else
                        {
                            sumMonBeginTime =Convert.ToDateTime(dtSum.Rows[0]["dt_end"].ToString());
                            sumMonEndTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                    }
                    else if (oper.ChPresentMode == "4")
                    {
                        sql = "SELECT  * FROM  selrofen_u_day_sumup  WHERE dt_date >= '{0}' order by dt_end asc limit 1";
                        sql = string.Format(sql, DateTime.Now.ToString("yyyy-MM-01 00:00:00"));
                        DataTable dtSum = _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                        if (dtSum == null || dtSum.Rows.Count == 0)
                        {
                            sumMonBeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                        }
                        else
                        {
                            sumMonBeginTime = Convert.ToDateTime(dtSum.Rows[0]["dt_begin"].ToString());
                            sumMonEndTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                    }


                    // Historical gifts come from order lines with the present flag, joined to log
                    // rows of type '3' that name this operator and fall inside the window. Each
                    // line is counted net of returns as (num_num − num_back) × price + price
                    // add-on.
                    sql = string.Format(@"SELECT  ifnull(SUM(( a.num_num - a.num_back ) * a.num_price + a.num_price_add),0) FROM    selrofen_u_orderdish a , selrofen_u_orderdish_log b
WHERE   a.int_flowID = b.int_orderflow AND a.ch_presentflag = 'Y' AND ifnull(b.vch_impower,'') = '{0}' AND b.dt_operdate >= '{1}' and b.dt_operdate <= '{2}'  AND b.ch_type = '3' ",
         oper.VchOperID, sumMonBeginTime.ToString("yyyy-MM-dd HH:mm:ss"),sumMonEndTime.ToString("yyyy-MM-dd HH:mm:ss"));

                    if (!ClientConfig.Current.IsSqlite)
                        sql = sql.Replace("ifnull", "coalesce");

                    object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                    // Gift lines on the current order are added on top of the stored history, so
                    // the total is history + this order + the new gift.
                    var orderSum = listDishes.FindAll(x => x.ChPresentflag == "Y" && x.vch_impower == oper.VchOperID).Sum(d => d.NumPrice * d.NumNum + d.NumPriceAdd);
                    // Example: limit 200, history 120, 30 already on this order and a new gift of
                    // 60 gives 200 < 210, so the check fails and the message reports 150 already
                    // given.
                    if (oper.NumPresent < Convert.ToDecimal(obj) + totalMoney + orderSum)
                    {

                        if (Convert.ToDecimal(obj) + orderSum > 0)
                        {
                            errMsg = string.Format("该操作员赠送额度为：{0}，已经赠送了{1},本次赠送金额已经超过了剩余额度，请另指定赠送人！", oper.NumPresent, Convert.ToDecimal(obj) + orderSum);
                        }
                        else
                        {
                            errMsg = string.Format("该操作员赠送额度为：{0}，本次赠送金额已经超过了剩余额度，请另指定赠送人！", oper.NumPresent, Convert.ToDecimal(obj) + orderSum);
                        }
                        return false;
                    }

                    return true;
                }
            }
        }
        #endregion

        /// <summary>
        /// 修改操作员口令
        /// </summary>
        /// <param name="operId">操作员ID</param>
        /// <param name="oldPass">旧的操作口令</param>
        /// <param name="newPass">新的操作员口令</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdatePass(string operId, string oldPass, string newPass, ref string errMsg)
        {
            bool result = false;

            //同步修改远端口令
            IOperatorService operService = ServiceProxy.Create<IOperatorService>(ClientConfig.Current.ServerAddress);
            // The server is changed first. The local row is rewritten only if the server reports
            // success, so a failed server call leaves the local password as it was.
            result = operService.UpdatePass(operId, oldPass, newPass, ref errMsg);
           
            string sql = string.Empty;
            //更新本机
            if (result)
            {
                // The administrator's password lives in the system_pass parameter, and every other
                // operator's lives in their own operator row. Both store the encrypted new
                // password.
                if ("0000".Equals(operId))
                    sql = string.Format("UPDATE selrofen_sys_parameter SET vch_value ='{0}' WHERE vch_parameter = 'system_pass'",
                        EscapeSql(SIEncrypt.PriradexEncrypt(newPass)));
                else
                    sql = string.Format("UPDATE selrofen_sys_operator SET vch_password ='{0}'  WHERE vch_operID = '{1}'",
                        EscapeSql(SIEncrypt.PriradexEncrypt(newPass)), EscapeSql(operId));

                int count = _operatorRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                // The final result reflects the local update, so it is false when the server
                // succeeded but no local row matched.
                result = count > 0;
            }

            return result;
        }

        public OperatorModel GetOperatorByOperId(string operId)
        {
            // Maps every column of the first matching row onto OperatorModel. Returns null when
            // the ID is unknown, and the password stays in its stored encrypted form.
            return
                _operatorRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperatorModel>(
                    string.Format(
                        "SELECT * FROM selrofen_sys_operator WHERE vch_operID='{0}'",
                        EscapeSql(operId))).FirstOrDefault() ;
        }

        /// <summary>
        /// 根据卡号或员工编号获取操作员
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public OperatorModel GetOperatorByCardNo(string cardNo)
        {
            // The input is accepted either as a card number or as an employee number. The employee
            // number found is then used as the operator ID.
            var operId = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format(
                    "select vch_empno from selrofen_sys_emp where vch_card='{0}' or vch_empno='{0}'",
                    EscapeSql(cardNo)));
            // When no employee matches, the lookup uses an empty operator ID instead of null.
            var oper =
                 _operatorRepository.GetById(new SysOperator { VchOperID = (operId ?? string.Empty).ToString() });
            // Unlike the login path, the password is decrypted in place before mapping, so the
            // returned model carries the plain password.
            if (oper != null) oper.VchPassword = SIEncrypt.PriradexDecrypt(oper.VchPassword);
            var operModel = AutoMapper.Mapper.Map<SysOperator, OperatorModel>(oper);
            return operModel;
        }

        public string GetOperatorNameByOperId(string operId)
        {
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(
            	string.Format("SELECT vch_operator FROM selrofen_sys_operator  WHERE vch_operID='{0}'",EscapeSql(operId)),CommandType.Text);
            
            // Falls back to the ID itself when the operator has no row, so callers always get a
            // displayable string.
            return obj == null ? operId : obj.ToString();
        }
        public string GetUnitNameByDishNo(string dishNo)
        {
            // Both sides of the join and the filter are null-coalesced and trimmed, so padded or
            // null unit and dish numbers still compare equal.
            string sql = @"SELECT u.vch_unitname FROM selrofen_bt_dish d
                        left join selrofen_bt_dish_unit u on trim(ifnull(d.ch_unitno,''))=trim(ifnull(u.ch_unitno,'')) 
                        WHERE  trim(ifnull(d.ch_dishno,'')) = '" + EscapeSql(dishNo) + "'";

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(sql,CommandType.Text);

            // Returns an empty string when the query yields no value.
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "";
            }
            
        }

        #region 子权限使用 离线不要了

        /// <summary>
        /// 检查操作员操作机构权限
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public bool CheckOperBranchGrant(OperatorModel oper, string branchno)
        {
            // Always returns false.
            return false;

        }

        #endregion


        #region 售货员
        /// <summary>
        /// 当前门店授权员工
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public DataTable GetCurrentBranchEmps(string keyword)
        {
            // The branch number comes from the client configuration, so only employees linked to
            // this store's branch through the operator-branch table are listed. The department
            // name is looked up per row by a subquery.
            StringBuilder sb = new StringBuilder(string.Format(@" SELECT  t1.vch_empno AS Empno ,
                                                                t1.vch_empname AS Empname ,
                                                                t1.vch_card AS Card ,
                                                                t1.ch_sex AS Sex ,
                                                                ( SELECT    vch_deptname
                                                                  FROM      selrofen_sys_dept
                                                                  WHERE     ch_deptno = t1.ch_deptno
                                                                ) AS DeptName ,
                                                                t1.dt_birthday AS Birthday ,
                                                                t1.vch_handtel AS Handtel
                                                        FROM    selrofen_sys_emp AS t1
                                                                INNER JOIN selrofen_sys_oper_branch AS t2 ON t2.vch_operID = t1.vch_empno
                                                        WHERE   t2.ch_branchno = '{0}'  ", ClientConfig.Current.BranchNo));

            if (!string.IsNullOrWhiteSpace(keyword))
            {
                // A non-blank keyword narrows the result to rows whose employee number, name or
                // card starts with it.
                sb.AppendFormat(" AND (t1.vch_empno LIKE '{0}%' OR t1.vch_empname LIKE '{0}%' OR t1.vch_card LIKE '{0}%')", EscapeSql(keyword));
            }
            sb.Append("   ORDER BY t1.vch_empno  ");
            return _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sb.ToString(), CommandType.Text);
        }

        /// <summary>
        /// 更新卡号
        /// </summary>
        /// <param name="emp"></param>
        /// <returns></returns>
        public bool UpdateEmpCard(SysEmpModel emp)
        {
            // True only when at least one employee row with that number was updated.
            string sql = string.Format("UPDATE selrofen_sys_emp SET vch_card='{0}' WHERE vch_empno='{1}'", EscapeSql(emp.Card), EscapeSql(emp.Empno));
            int row = this._operatorRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
            return row > 0;
        }
        #endregion

        #region 授权管理员与协议

        /// <summary>
        /// Creates a parameter for the active backend, SQLite or Npgsql. A null value becomes an
        /// empty string, so a null ID matches rows whose key is an empty string.
        /// </summary>
        private static System.Data.Common.DbParameter CreateParameter(string name, string value)
        {
            if (ClientConfig.Current.IsSqlite)
                return new System.Data.SQLite.SQLiteParameter(name, value ?? string.Empty);
            return new Npgsql.NpgsqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// 根据工号获取工号的权限
        /// </summary>
        public List<OperPurviewModel> GetOperPurviewsByOperId(string operId)
        {
            // Returns the raw purview rows without trimming, unlike the permission check, which
            // applies rtrim before comparing.
            return _operatorRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperPurviewModel>(
                "SELECT vch_operID AS VchOperID, ch_purviewno AS ChPurviewno, ch_detailflag AS ChDetailflag FROM selrofen_sys_oper_purview WHERE vch_operID = @operid",
                CommandType.Text, CreateParameter("@operid", operId)).ToList();
        }

        /// <summary>
        /// 根据授权ID获取授权管理员
        /// </summary>
        public OperatorModel GetOperModelBySxid(string sxid)
        {
            // Returns the first operator bound to this authorisation ID, or null if there is none.
            return _operatorRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperatorModel>(
                "SELECT * FROM selrofen_sys_operator WHERE sxid = @sxid", CommandType.Text, CreateParameter("@sxid", sxid)).FirstOrDefault();
        }

        /// <summary>
        /// 更新授权管理员
        /// </summary>
        public bool UpdateAuthrizeWeb(string vch_operID, string sxid)
        {
            // Binds the authorisation ID to the operator row. Returns false when the operator ID
            // matches no row.
            return _operatorRepository.DatabaseHelper.ExecuteNonQuery("UPDATE selrofen_sys_operator SET sxid = @sxid WHERE vch_operID = @operid",
                CommandType.Text, CreateParameter("@sxid", sxid), CreateParameter("@operid", vch_operID)) > 0;
        }

        /// <summary>
        /// 协议记录在总部,经总部服务读取
        /// </summary>
        public protocolrecord GetProtocal(string operid)
        {
            // A new server proxy is created on each call, and nothing is cached or stored locally.
            return ServiceProxy.Create<IOperatorService>(ClientConfig.Current.ServerAddress).GetProtocal(operid);
        }

        /// <summary>
        /// 协议记录在总部,经总部服务保存
        /// </summary>
        public void SaveProtocal(protocolrecord record)
        {
            ServiceProxy.Create<IOperatorService>(ClientConfig.Current.ServerAddress).SaveProtocal(record);
        }
        #endregion

        #region 针对DDVP版本相关函数

        public IList<SysEmpModel> GetEmpsForComboBox(string branchNo, int type = 1)
        {
            // These combo-box and sub-warehouse queries are not handled by this client service,
            // and each of them throws NotSupportedException.
            throw new NotSupportedException();
        }

        public IList<SubWarehouseModel> GetSWForComboBox(string branchNo)
        {
            throw new NotSupportedException();
        }

        public IList<MaterialModel> GetSubWarehouseNum(string branchNO, string deptNO)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
