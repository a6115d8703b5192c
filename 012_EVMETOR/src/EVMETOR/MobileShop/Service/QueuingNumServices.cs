/*
 * Manages a restaurant waiting queue kept in the t_bt_wct_queuing_num table: a guest takes a
 * numbered ticket, staff call it, mark it passed or seat it at a table, and a ticket slip can be
 * printed. Each ticket row moves through a ch_state code: '0' waiting, '1' called, '-1' passed,
 * '3' table opened, and '8' is rejected by the call and seat paths as a held ticket. TakeQueuing
 * picks the table type from the party size, builds the next ticket number with GetFoodNo and
 * inserts the row. CallQueuing then starts WebCell on a background task, which pushes alerts to
 * the next few waiting guests and flags them through UpdateFoodNoAlertStatus. Every query is built
 * as SQL text, and each string value goes through SqlText before it is placed in the SQL.
 */
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.MobileShop.Common;
using EVMETOR.WCTQueuingNumServices;
using EVMETOR.WCTQueuingNumServices.Model;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using ImageHelper = Evmetor.Client.WinApps.POS.Common.Invoice.ImageHelper;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;

namespace EVMETOR.MobileShop.Service
{
    [ProductFlag(ProductCodes.NORVANIX)]
    public class QueuingNumServices : IQueuingNumServices, IBaseBusiness
    {
        /// <summary>
        /// Data provider created once per instance; every query and update in this class goes
        /// through it.
        /// </summary>
        protected IDatabaseHelper _dbHelper;

        /// <summary>
        /// Each new service instance gets its own provider from DataProviderFactory, so instances
        /// do not share a connection object through this field.
        /// </summary>
        public QueuingNumServices()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// 表类型排队数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        public APIResult QuerQueuingList(string uuid, string tableType)
        {
            APIResult ret = new APIResult();
            try
            {
                // An empty or null table type becomes the LIKE pattern "%", so the query returns
                // waiting and called tickets of every table type.
                if (string.IsNullOrEmpty(tableType))
                {
                    tableType = "%";
                }

                // Only today's tickets (dt_operdate from midnight) in state '0' or '1' whose
                // expirationtime is still later than now are listed, oldest first. Both dates are
                // formatted with the invariant culture, so the SQL text does not depend on the
                // machine's locale.
                var sql = string.Format(@"select 
                                                    int_flowid,
                                                    ch_getfoodno,
                                                    ch_mobile,
                                                    cast(num_preson as int) as num_preson,
                                                    dt_operdate,
                                                    dt_getfoodnoTime,                                          
                                                    case when ch_state='0' then '待叫号' when ch_state='1' then '已叫号' when ch_state='-1' then '已过号' when ch_state='3' then '已开台' else '未知'   end as  ch_state,
                                                    ch_tabletype,
                                                    cast(num_getfoodnonum as int) as num_getfoodnonum
                                            From  t_bt_wct_queuing_num
                                            where dt_operdate>='{0} 00:00:00' and ch_tabletype like '{1}' and ch_state in ('0','1') and expirationtime> '{2}'
                                            order by dt_operdate asc        ", DateTime.Now.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo), SqlText(tableType), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo));

                var dt = _dbHelper.ExecuteQueryAsDataTable(sql);
                // If the provider returns no table, Data stays unset while State is still true, so
                // callers must allow a null list.
                if (dt != null)
                {
                    var dicList = new List<object>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every column is turned into a string, so numeric fields such as
                        // personNum and queueCallNum reach the caller as text.
                        dicList.Add(new
                        {
                            flowId=dr["int_flowid"].ToString(),
                            goodsNo= dr["ch_getfoodno"].ToString(),
                            mobile = dr["ch_mobile"].ToString(),
                            personNum = dr["num_preson"].ToString(),
                            operDate = dr["dt_operdate"].ToString(),
                            tableType = dr["ch_tabletype"].ToString(),
                            queueCallNum=dr["num_getfoodnonum"].ToString()
                        });
                    }

                    ret.Data = dicList;
                }
                ret.State = true;
                ret.Msg = "";
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result carrying only the exception message;
                // nothing is logged here.
                ret.State = false;
                ret.Msg = ex.Message;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// 取号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="phone">取号的手机号</param>
        /// <param name="memberNo">会员卡号</param>
        /// <param name="presonNum">取号人数</param>
        public APIResult TakeQueuing(string uuid, string phone, string memberNo, string presonNum)
        {
            // Starts from whether a member number was given. The member lookup below then replaces
            // this value whenever it returns a usable answer.
            var isVip = "N";
            if (!string.IsNullOrEmpty(memberNo))
            {
                isVip = "Y";
            }

            try
            {
                // An empty answer or the literal text "null" from the member lookup by phone
                // forces "N", even when a member number was passed in.
                var vipJson = NORVANIXHelper.MemberQuery(phone);
                if (string.IsNullOrWhiteSpace(vipJson) || vipJson.Equals("null"))
                {
                    isVip = "N";
                }
                else
                {
                    // A non-null object parsed from the answer marks the guest as VIP. If the JSON
                    // parses to null, the value taken from memberNo stays as it was.
                    var vipObj = JsonConvert.DeserializeObject<dynamic>(vipJson);
                    if (vipObj != null)
                    {
                        isVip = "Y";
                    }
                }

                // Table type is found from the party size: the first settings row whose
                // int_minpreson to int_maxpreson range contains presonNum. For example, a party of
                // 4 matches a row set to 3..6.
                string ch_tableTypeNo = string.Empty;
                //根据就餐人数确定餐桌类型
                var typeObj = _dbHelper.ExecuteQueryAsSingle(string.Format("	select ch_tabletypeno from t_bt_wct_queuing_num_tabletype_set where int_minpreson<='{0}' and '{0}'<=int_maxpreson limit 1", SqlText(presonNum)), CommandType.Text);
                if (typeObj != null)
                {
                    ch_tableTypeNo = typeObj.ToString();
                }

                // Without a matching table type no ticket is written, and the message tells staff
                // to set up table capacities in the queue settings screen.
                if (string.IsNullOrEmpty(ch_tableTypeNo))
                {
                    return new APIResult() {State=false,Msg= "根据用餐人数找不到合适的餐桌类型,请到【门店--管理--排队叫号系统】中按F1键进行餐桌人数的设置！" };
                }


                // The ticket prefix defaults to "A". A non-empty ch_goodsTitle for the table type
                // replaces it and is upper-cased, so "b" becomes "B".
                var expricePre = "A"; //排号首字符
                //确定排号的前缀
                var goodsNoTitle = _dbHelper.ExecuteQueryAsSingle(string.Format("select ch_goodsTitle From t_bt_wct_queuing_num_tabletype_set where ch_tableTypeNo='{0}' limit 1",SqlText(ch_tableTypeNo)),CommandType.Text);
                if (goodsNoTitle!=null && !string.IsNullOrEmpty(goodsNoTitle.ToString()))
                {
                    expricePre = goodsNoTitle.ToString().ToUpper();
                }   

                //设置过期时间
                int expricTime = 120;
                // The ticket lifetime in minutes defaults to 120 and can be overridden by the
                // goodsExcepetTime system parameter.
                var goodsExcepetTime = _dbHelper.ExecuteQueryAsSingle("select vch_value From selrofen_sys_parameter where vch_parameter='goodsExcepetTime' limit 1",CommandType.Text);
                if (goodsExcepetTime!=null && !string.IsNullOrEmpty(goodsExcepetTime.ToString()))
                {
                    expricTime = Extensions.TryInt(goodsExcepetTime.ToString());
                }

                //手机号是否已经排队取号
                var queCountObj = _dbHelper.ExecuteQueryAsSingle(string.Format(@"select count(1)  From t_bt_wct_queuing_num   where ch_tabletype='{0}' and ch_mobile='{1}' and  ch_state='0' and dt_operdate>='{2}' and dt_operdate<='{3}'", SqlText(ch_tableTypeNo), SqlText(phone), DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"), CommandType.Text);
                // A phone may hold only one waiting (state '0') ticket per table type per day. A
                // second request returns a failure and nothing is inserted.
                if (Extensions.TryInt(queCountObj.ToString()) > 0)
                {
                    return new APIResult() {State=false,Msg="该手机号已排队取号！" };
                }

                // The number is derived from today's ticket count for this table type, with a
                // three-digit numeric part, for example "A007".
                var foodNo = GetFoodNo(expricePre, ch_tableTypeNo, createFoodNoLength: "3"); //排号
                var operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Expiry is the current time plus the configured minutes. A ticket taken at
                // 18:30:00 with the default 120 minutes expires at 20:30:00, and CallQueuing and
                // OpenTableToQueuingNew refuse it after that.
                var exipTime = DateTime.Now.AddMinutes(Convert.ToDouble(expricTime)).ToString("yyyy-MM-dd HH:mm:ss");
               
                //排号写入数据库中
                var sql = string.Format("insert into t_bt_wct_queuing_num(ch_mobile,num_preson,ch_tableType,ch_getfoodno,ch_state,dt_operdate,is_vip,ExpirationTime)values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')RETURNING int_flowid", SqlText(phone), SqlText(presonNum), SqlText(ch_tableTypeNo), SqlText(foodNo), "0", operDate, isVip, exipTime);
                // The row is inserted in state '0', and RETURNING gives back the new int_flowid,
                // which is the key every later operation uses to find the ticket.
                var flowNo = _dbHelper.ExecuteQueryAsSingle(sql);
                
                // On success Data holds the flow id, not the ticket number; PrintNo and the other
                // operations expect that id.
                return new APIResult() {State =true,Data= flowNo };
            }
            catch (Exception ex)
            {
                // Failures here are logged as well as returned, unlike the other public
                // operations, which only return the message.
                WCTQueuingNumServices.LoggerHelper.ErrorLog("TakeQueuing发生异常", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Calls a ticket identified by its flow id (cellNo), raises its call count, and then
        /// notifies the guests waiting behind it. The tableType argument is replaced by the
        /// ticket's own table type before it is used.
        /// </summary>
        public APIResult CallQueuing(string uuid, string tableType, string cellNo)
        {
            APIResult ret = new APIResult();
            try
            {
                // cellNo is matched against int_flowid. coalesce turns a never-called ticket's
                // empty count into 0, so the first call stores 1.
                var sql = string.Format(@"select expirationtime,ch_state,coalesce(num_getfoodnonum,0) as num_getfoodnonum,ch_tabletype,ch_getfoodno from t_bt_wct_queuing_num where int_flowid='{0}'", SqlText(cellNo));
                var dt = _dbHelper.ExecuteQueryAsDataTable(sql);

                // An unknown flow id stops here with "does not exist" before any other check.
                if (dt.Rows.Count == 0)
                {
                    ret.State = false;
                    ret.Msg = "此排号不存在";
                    return ret;
                }

                var exTime = dt.Rows[0]["expirationtime"].ToString();
                var curState = dt.Rows[0]["ch_state"].ToString();
                var queueCallNum = Extensions.TryInt(dt.Rows[0]["num_getfoodnonum"].ToString());
                tableType = dt.Rows[0]["ch_tabletype"].ToString();

                var tabelGoodsNo = dt.Rows[0]["ch_getfoodno"].ToString();//叫到的那一桌号

                // Expiry is checked first, so an expired ticket is rejected whatever its state is.
                if (DateTime.Compare(DateTime.Now, Convert.ToDateTime(exTime)) > 0) //当前时间大于排号的时间
                {
                    ret.State = false;
                    ret.Msg = "此排号因超时已失效";
                    return ret;
                }

                // State '8' (held) must be reactivated before it can be called.
                if (curState == "8") //在保留排号
                {
                    ret.State = false;
                    ret.Msg = "此排号在留号状态，不能叫号,请先启用留号";
                    return ret;
                
                }

                // A ticket marked passed ('-1') cannot be called again.
                if (curState == "-1") //已过号
                {
                    ret.State = false;
                    ret.Msg = "此排号已过号，不能再叫号";
                    return ret;
                }

                // The call limit defaults to 3 and can be overridden by the goodsCallNumCount
                // system parameter.
                var setCount = 3;//出队列的叫号次数
                var dbCount = _dbHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter where vch_parameter='goodsCallNumCount'",CommandType.Text);
                if (dbCount!=null && !string.IsNullOrEmpty(dbCount.ToString()))
                {
                    setCount = Extensions.TryInt(dbCount.ToString());
                }

                queueCallNum++;

                // With the default limit of 3, stored counts 0, 1 and 2 become 1, 2 and 3 and are
                // allowed. A stored count of 3 becomes 4 and is refused, so each ticket can be
                // called at most three times.
                if (queueCallNum>setCount)
                {
                    ret.State = false;
                    ret.Msg = "叫号次数已经超过了设置的叫号次数，不能再次叫号！";
                    return ret;
                }

                // Sets the state to called ('1') and stores the new count in a single update,
                // keyed by flow id.
                sql = string.Format("update t_bt_wct_queuing_num set ch_state='{0}',dt_update='{1}',num_getfoodnonum={3} where int_flowid='{2}' "
                    , "1", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(cellNo), queueCallNum);
                int result = _dbHelper.ExecuteNonQuery(sql);
                if (result > 0)
                {
                    // Starts the background notification for the ticket number just called. It is
                    // only reached after the update changed a row, and the method returns without
                    // waiting for the push.
                    WebCell(tableType, tabelGoodsNo);//排号通知

                    ret.State = true;
                    ret.Msg = "";
                }
                else
                {
                    ret.State = false;
                    ret.Msg = "数据库操作失败";
                }

            }
            catch (Exception ex)
            {
                ret.State = false;
                ret.Msg = ex.Message;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Seats a called ticket without a bill number by passing an empty billno to
        /// OpenTableToQueuingNew.
        /// </summary>
        public APIResult OpernTableToQueuing(string uuid, string cellNo,string tableNo,int presonNum,string operId)
        {
            return OpenTableToQueuingNew(uuid, "", cellNo, tableNo, presonNum, operId);
        }

        /// <summary>
        /// 叫号后开台 新版：开台用给定的账单号
        /// </summary>
        public APIResult OpenTableToQueuingNew(string uuid, string billno, string cellNo, string tableNo, int presonNum, string operId)
        {
            // Seats the guest of a ticket: it checks that the ticket exists, has not expired and
            // is not held or passed, opens the table through DinnerTableService, and only then
            // marks the ticket as seated ('3').
            APIResult ret = new APIResult();
            try
            {
                var sql = string.Format(@"select expirationtime,ch_state from t_bt_wct_queuing_num where int_flowid='{0}'", SqlText(cellNo));
                var dt = _dbHelper.ExecuteQueryAsDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    ret.State = false;
                    ret.Msg = "此排号不存在";
                    return ret;
                }
                var exTime = dt.Rows[0]["expirationtime"].ToString();
                var curState = dt.Rows[0]["ch_state"].ToString();

                // Same expiry rule as CallQueuing: a ticket past its expirationtime cannot be
                // seated.
                if (DateTime.Compare(DateTime.Now, Convert.ToDateTime(exTime)) > 0) //当前时间大于排号的时间
                {
                    ret.State = false;
                    ret.Msg = "此排号因超时已失效";
                    return ret;
                }

                if (curState == "8") //在保留排号
                {
                    ret.State = false;
                    ret.Msg = "此排号在留号状态，不能就餐,请先启用留号";
                    return ret;

                }


                if (curState == "-1") //已过号
                {
                    ret.State = false;
                    ret.Msg = "此排号已过号，不能就餐";
                    return ret;

                }

                var dinnerService = new DinnerTableService();
                // The table is opened with the given bill number, party size and operator. A
                // failed open is returned unchanged, and the queue row is left as it was.
                var openTableResult = dinnerService.OpenTable(uuid, billno, tableNo, presonNum, "", operId,false);
                if (!openTableResult.State)
                {
                    return openTableResult;
                }

                // Marked seated only after the table opened, so a ticket never shows state '3' for
                // a table that failed to open.
                sql = string.Format("update t_bt_wct_queuing_num set ch_state='{0}',dt_update='{1}' where int_flowid='{2}' "
                    , "3", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(cellNo));
                int result = _dbHelper.ExecuteNonQuery(sql);
                // If no row changes here, the table has already been opened, but the result still
                // reports a database failure.
                if (result>0)
                {
                    ret.State = true;
                    ret.Msg = "";
                }
                else
                {
                    ret.State = false;
                    ret.Msg = "数据库操作失败";

                }

            }
            catch (Exception ex)
            {
                ret.State = false;
                ret.Msg = ex.Message;
                return ret;
            }

            return ret;

        }

        /// <summary>
        /// 过号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        public APIResult PassQueuing(string uuid, string cellNo)
        {
            APIResult ret = new APIResult();
            try
            {
                // Sets the ticket to passed ('-1') whatever its current state, including called or
                // seated tickets.
                var sql = string.Format("update t_bt_wct_queuing_num set ch_state='{0}',dt_update='{1}' where int_flowid='{2}' "
                    , "-1", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(cellNo));
              
                // An unknown flow id changes zero rows and is reported as a database failure.
                bool result = _dbHelper.ExecuteNonQuery(sql)>0;
                if (result)
                {
                    ret.State = true;
                    ret.Msg = "";
                }
                else
                {
                    ret.State = false;
                    ret.Msg = "数据库处理失败";

                }

            }
            catch(Exception ex)
            {
                ret.State = false;
                ret.Msg = ex.Message;
                return ret;
            }

            return ret;
        }

        #region 方法提取
        /// <summary>
        /// 根据排号的前缀和编号长度获取排号
        /// </summary>
        /// <param name="foodNoStar">前缀</param>
        /// <param name="tableType">餐桌类型</param>
        /// <param name="createFoodNoLength">编号的长度</param>
        /// <returns></returns>
        public string GetFoodNo(string foodNoStar,string tableType, string createFoodNoLength = "3")
        {
            // Builds the next ticket number from the count of today's tickets for the table type,
            // so the count sets the sequence. Ticket numbers are not read back from the table.
            var foodNo = string.Empty;
            var sql = "select count(1) From t_bt_wct_queuing_num where dt_operdate>='{0} 00:00:00' and ch_tabletype='{1}'";
            sql = string.Format(sql, DateTime.Now.ToString("yyyy-MM-dd"), SqlText(tableType));
            
            var result = _dbHelper.ExecuteQueryAsSingle(sql);
            // The count is handled as a decimal, so the s / 100 and s / 10 tests below check
            // magnitude: 150 / 100 is 1.5, which is at least 1.
            var s = Convert.ToDecimal(result.ToString());

            switch (createFoodNoLength)
            {
                case "3":
                    {
                        #region 三位编号尾数
                        // Zero tickets today gives prefix + "001". The general branch below would
                        // produce the same text.
                        if (s == 0)
                        {
                            foodNo = foodNoStar + "001";
                        }
                        else if (s / 100 >= 1)
                        {
                            // From 100 tickets onward the number has no padding: a count of 150
                            // gives prefix + "151", and 999 gives "1000", which is longer than
                            // three digits.
                            foodNo = foodNoStar + ++s;
                        }
                        else if (s / 10 >= 1)
                        {
                            // For counts 10 to 98 one zero is added (42 becomes "043"). The count
                            // 99 becomes "100", which needs no padding.
                            if (s == 99)
                            {
                                foodNo = foodNoStar + ++s;
                            }
                            else
                            {
                                foodNo = foodNoStar + "0" + ++s;
                            }
                        }
                        else if (s == 9)
                        {
                            // A count of 9 becomes 10, so only one zero is needed: "010".
                            foodNo = foodNoStar + "0" + ++s;
                        }
                        else
                        {
                            // Counts 1 to 8 get two zeros: 5 becomes "006".
                            foodNo = foodNoStar + "00" + ++s;
                        }
                        #endregion
                    }
                    break;
                case "4":
                    {
                        #region 四位编号尾数
                        // Four-digit form: 0 gives "0001", and the same pattern follows with one
                        // more zero at each level.
                        if (s == 0)
                        {
                            foodNo = foodNoStar + "0001";
                        }
                        else if (s / 1000 >= 1)
                        {
                            foodNo = foodNoStar + ++s;
                        }
                        else if (s / 100 >= 1)
                        {
                            // Counts 100 to 998 get one zero (250 becomes "0251"), and 999 becomes
                            // "1000".
                            if (s == 999)
                            {
                                foodNo = foodNoStar + ++s;
                            }
                            else
                            {
                                foodNo = foodNoStar + "0" + ++s;
                            }
                        }
                        else if (s / 10 >= 1)
                        {
                            if (s == 99)
                            {
                                // A count of 99 becomes 100, padded to "0100"; counts 10 to 98 get
                                // two zeros (42 becomes "0043").
                                foodNo = foodNoStar + "0" + ++s;
                            }
                            else
                            {
                                foodNo = foodNoStar + "00" + ++s;
                            }
                        }
                        else if (s == 9)
                        {
                            // A count of 9 becomes "0010", and counts 1 to 8 get three zeros (5
                            // becomes "0006").
                            foodNo = foodNoStar + "00" + ++s;
                        }
                        else
                        {
                            foodNo = foodNoStar + "000" + ++s;
                        }
                        #endregion
                    }
                    break;
                // Any length other than "3" or "4" returns an empty string.
                default:
                    {
                        
                        break;
                    }
            }
            return foodNo;
        }

        /// <summary>
        /// Returns today's waiting tickets of one table type that have not been alerted yet
        /// (HasAlert '0'), oldest first. WebCell depends on that order when it stops at the first
        /// ticket beyond its range.
        /// </summary>
        private DataTable GetWaitNumTable(string typeTable)
        {
            var sql = $@"select * From t_bt_wct_queuing_num where dt_operdate>='{DateTime.Now.ToString("yyyy-MM-dd")} 00:00:00' and ch_state='0' and HasAlert = '0' and ch_tableType='{SqlText(typeTable)}' order by dt_operdate asc";
            var dt =_dbHelper.ExecuteQueryAsDataTable(sql);
            return dt;
        }

        /// <summary>
        /// Lists every table type together with its queue settings and today's active ticket count.
        /// </summary>
        public List<TableTypeModel> GetTableType()
        {
            List<TableTypeModel> listModel = new List<TableTypeModel>();
            // The left join keeps table types that have no queue settings; they come back with an
            // empty prefix and a 0..0 person range. queuNum counts today's tickets that are
            // neither passed nor seated, so waiting, called and held tickets are all included.
            var sql = $@"select a.ch_typeno,a.vch_typename,
                                             (select count(1) from t_bt_wct_queuing_num where ch_tabletype=a.ch_typeno  and dt_operdate>='{DateTime.Now.ToString("yyyy-MM-dd")} 00:00:00' and ch_state not in('-1','3')) as queuNum,
                                             coalesce(ts.ch_goodsTitle,'') as ch_goodsTitle,coalesce(ts.int_minPreson,0) as minpreson,coalesce(ts.int_maxPreson,0) as maxpreson
                                             from selrofen_bt_table_type as a
                                             left join t_bt_wct_queuing_num_tabletype_set ts on a.ch_typeno=ts.ch_tableTypeNo";
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql);//获取用餐类型
            // Convert.ToInt32 on the count and range columns throws if a value is not a whole
            // number, and that exception is not caught here.
            foreach (DataRow row in dt.Rows)
            {
                listModel.Add(new TableTypeModel
                {
                    TableTypeName = row["vch_typename"].ToString(),
                    TableTypeNo = row["ch_typeno"].ToString(),
                    TableTypeQueuingCount = Convert.ToInt32(row["queuNum"].ToString()),
                    GoodsNoTitle=row["ch_goodsTitle"].ToString(),
                    MinPreson= Convert.ToInt32(row["minpreson"].ToString()),
                    MaxPreson = Convert.ToInt32(row["maxpreson"].ToString())
                });
            }
            return listModel;
        }

        /// <summary>
        /// Marks pushed tickets as alerted (HasAlert '1') so GetWaitNumTable skips them on later
        /// calls. It returns true for an empty list.
        /// </summary>
        public bool UpdateFoodNoAlertStatus(List<Dictionary<string, string>> dicList)
        {
            try
            {
                // Each update statement is used as a dictionary key with no parameters, and the
                // whole set goes to the provider in one ExecuteNonQuery call.
                Dictionary<string, DbParameter[]> _sql_params = new Dictionary<string, DbParameter[]>();
                var sql = "";
                string mobile = "";
                string danQianGoodsNo = "";
                string tableType = "";
                foreach (var item in dicList)
                {
                    // Missing keys leave the variable null, and SqlText passes null on.
                    // string.Format then renders it as empty text, so the update looks for an
                    // empty value.
                    item.TryGetValue("danQianGoodsNo", out danQianGoodsNo);
                    item.TryGetValue("Mobile", out mobile);
                    item.TryGetValue("tableType", out tableType);
                    sql = $@" update t_bt_wct_queuing_num 
                                                  set HasAlert='1'
                                                where ch_tableType='{SqlText(tableType)}' and ch_getfoodno='{SqlText(danQianGoodsNo)}' and ch_mobile='{SqlText(mobile)}'  ";
                    // Two entries that produce the same SQL text make Add throw, and the catch
                    // below turns that into false.
                    _sql_params.Add(sql, null);
                }
                if (_sql_params != null && _sql_params.Count > 0)
                {
                    var result = _dbHelper.ExecuteNonQuery(_sql_params);
                    return result;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any failure returns false without logging; WebCell ignores the result in any
                // case.
                return false;
            }

        }

        /// <summary>
        /// Pushes queue alerts to guests waiting behind a ticket that has just been called. The
        /// work runs on a started Task, so CallQueuing returns without waiting and errors are only
        /// logged.
        /// </summary>
        private void WebCell(string tableType,string cellNo) //通知
        {
            //取号通知前几桌
            var QueAlertNum = 3;
            // QueAlertNum is the number of tickets after the called one that get notified.
            Task task = new Task(() =>
            {
                try
                {
                    DataTable dt = GetWaitNumTable(tableType);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
                        foreach (DataRow item in dt.Rows)
                        {
                            var danQianGoodsNo = Extensions.TryStr(item["ch_getfoodno"]);
                            if (!string.IsNullOrWhiteSpace(danQianGoodsNo))
                            {
                                // The numeric part is read by dropping the first character of the
                                // ticket, which assumes a one-character prefix such as the one
                                // GetFoodNo writes.
                                int danqianCodeNum = Extensions.TryInt(danQianGoodsNo.Substring(1), 1);
                                // If ticket A012 was called, every waiting ticket up to A015 (12 +
                                // 3) gets an alert. The loop stops at the first one past that,
                                // such as A016, because rows come oldest first.
                                int notifayGoodsNo = Extensions.TryInt(cellNo.Substring(1), 1);

                                //当前排号超出叫到的排号加通知桌数时跳出，不再发送通知
                                if (danqianCodeNum> notifayGoodsNo + QueAlertNum)
                                {
                                    break;
                                }

                                // Table types are re-read for every notified row only to look up
                                // the display name of this type.
                                var tableTypeList = GetTableType();
                                Dictionary<string, string> _param = new Dictionary<string, string>();
                                _param.Add("danQianGoodsNo", danQianGoodsNo);//当前排号
                                _param.Add("oldGoodsNo", cellNo);//已经叫号的排号
                                _param.Add("dtOperDate", item["dt_operdate"].ToString());
                                _param.Add("Mobile", item["ch_mobile"].ToString());
                                // If no table type matches, FirstOrDefault yields null, and the
                                // resulting exception ends the whole notification in the catch
                                // below.
                                _param.Add("tableName", tableTypeList.Where(o => o.TableTypeNo == tableType).FirstOrDefault().TableTypeName);
                                _param.Add("tableType", tableType);
                                // Carries each waiting guest's ch_wxoperid so the push can target
                                // that guest, or an empty string when the value is null.
                                _param.Add("wxOperid", item["ch_wxoperid"] == null ? "" : item["ch_wxoperid"].ToString());
                                dicList.Add(_param);
                            }
                        }
                        if (dicList != null && dicList.Count > 0)
                        {
                            // All alerts go in one JSON push. Only a reply of exactly "Y" marks
                            // the tickets as alerted, so after a failed push they stay eligible
                            // for the next call.
                            var result = NORVANIXHelper.WctPushPaiHaoInfo(JsonConvert.SerializeObject(dicList));
                            if (result.Equals("Y"))
                            {
                                UpdateFoodNoAlertStatus(dicList);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions cannot reach the caller from the task, so logging is the only
                    // trace of a failed notification.
                    WCTQueuingNumServices.LoggerHelper.ErrorLog("WebCell发生异常", ex);
                }
            });

            // The task is started and not awaited; nothing observes its completion.
            task.Start();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        /// <summary>
        /// 打印排号
        /// </summary>
        /// <param name="quequeno">排号flowid</param>
        /// <returns></returns>
        public APIResult PrintNo(string quequeno)
        {

            APIResult ret = new APIResult();
            try
            {
                // Loads the ticket by flow id with its table type name. int_before counts today's
                // other waiting tickets of the same type; it excludes this ticket but does not
                // check whether those tickets were taken before it.
                string sql = $@"select
	                                        qn.ch_getfoodNo,
	                                        cast(qn.num_preson as int) as num_preson,
	                                        tt.vch_typename as vch_queuename,
	                                        tt.ch_typeno as ch_queue,
	                                        qn.ch_mobile,
	                                        (select count(1) from t_bt_wct_queuing_num where ch_tabletype=tt.ch_typeno and ch_state='0' and dt_operdate>='{DateTime.Now.ToString("yyyy-MM-dd")} 00:00:00'  and  dt_operdate<='{DateTime.Now.ToString("yyyy-MM-dd")} 23:59:59' and int_flowid not in ('{SqlText(quequeno)}')) as  int_before,
	                                        tt.ch_typeno,
	                                        qn.int_flowid,
                                            dt_operdate
	                                        from  t_bt_wct_queuing_num qn
	                                        left join  selrofen_bt_table_type tt on qn.ch_tabletype=tt.ch_typeno  where qn.int_flowid='{SqlText(quequeno)}'";
                
                var dt = _dbHelper.ExecuteQueryAsDataTable(sql);
                if (dt.Rows.Count > 0)
                {
                    string dw = string.Empty;
                    // Refreshes the shared queue settings from the local file so the print unit
                    // (PrintDanWei) below is current. A false result is ignored and the earlier
                    // settings remain.
                    InitConfig();
                    if (!string.IsNullOrEmpty(WCTQueuingNumServices.WctQueApplictionContext.Current.BaseSetting.PrintDanWei))
                    {
                        dw = WCTQueuingNumServices.WctQueApplictionContext.Current.BaseSetting.PrintDanWei;
                    }
                    int[] intArr = null;
                    // Points the queue context's database connection at the main POS host from
                    // ClientConfig before the shop id is looked up.
                    WCTQueuingNumServices.WctQueApplictionContext.Current.Config.PgSqlConnStr = string.Format("server={0};uid=db_user;pwd=<DB_PASSWORD>;database=isscyms3_branch", ClientConfig.Current.MainPosIp);
                    WCTQueuingNumServices.WctQueApplictionContext.Current.Config.Wct3ShopId = WctQueServices.Current.GetWct3ShopId();
                    // The QR code is only fetched when a shop id is known. Otherwise picApr stays
                    // null and the slip prints without a code.
                    if (!string.IsNullOrEmpty(WCTQueuingNumServices.WctQueApplictionContext.Current.Config.Wct3ShopId))
                    {
                        var url = string.Format(MobileShopContext.Current.IsTest ? "https://test.queue-api.example/wct3/api/Wx/GetPaiHaoQrCode?evmetor_mno={0}&evmetor_sno={1}&number={2}&typeno={3}&flowid={4}"
                            : "https://queue-api.example/api/Wx/GetPaiHaoQrCode?evmetor_mno={0}&evmetor_sno={1}&number={2}&typeno={3}&flowid={4}",
                            WCTQueuingNumServices.WctQueApplictionContext.Current.Config.Wct3ShopId, ClientConfig.Current.BranchNo, dt.Rows[0]["ch_getfoodNo"].ToString(), dt.Rows[0]["ch_queue"].ToString(), quequeno);
                        WCTQueuingNumServices.LoggerHelper.LogInfo("二维码地址：" + url);
                        // The web call returns an image address built from the shop, branch,
                        // ticket number, table type and flow id. The image is downloaded, turned
                        // into a bitmap and converted to the pixel array the printer data uses.
                        var strPrintCodeCyclm = WebHelper.InovkeQuery("", url, "get");
                        using (var imgcode = ImageHelper.UrlToImage(strPrintCodeCyclm))
                        using (Bitmap bmpcode = new Bitmap(imgcode))
                        {
                            intArr = ImageHelper.draw2PxPoint(bmpcode);
                        }
                    }

                    // The slip data is returned to the caller rather than printed here: store
                    // name, ticket and party details, the count ahead, the QR pixels and the print
                    // unit.
                    var data = new
                    {
                        storeName = ClientConfig.Current.OwnerBranch.VchCompany,
                        ch_getfoodNo = dt.Rows[0]["ch_getfoodNo"].ToString(),
                        num_preson = dt.Rows[0]["num_preson"].ToString(),
                        vch_queuename = dt.Rows[0]["vch_queuename"].ToString(),
                        ch_queue = dt.Rows[0]["ch_queue"].ToString(),
                        ch_mobile = dt.Rows[0]["ch_mobile"].ToString(),
                        dt_operdate = dt.Rows[0]["dt_operdate"].ToString(),
                        int_before = dt.Rows[0]["int_before"].ToString(),
                        picApr = intArr,
                        dw = dw
                    };

                    ret.Data = data;
                    ret.State = true;
                }
                else
                {
                    ret.State = false;
                    // A flow id with no row gives a failure message that starts with the id.
                    ret.Msg = quequeno + "排号不存在";
                }
            }
            catch (Exception ex)
            {
                ret.State = false;
                ret.Msg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Loads queue settings from SettingConfig.bin in the application folder and copies
        /// BaseSetting and DoubleAppSetting into the shared WctQueApplictionContext.Current. It
        /// returns false when the file is missing, empty or unreadable.
        /// </summary>
        private bool InitConfig()
        {
            try
            {
                //获取排队叫号设置，读本地文件来赋值，初始化
                string filePath = Application.StartupPath + "\\SettingConfig.bin";
                if (File.Exists(filePath))
                {
                    string strJosn = string.Empty;
                    // The file is read as text in the system's default ANSI encoding
                    // (Encoding.Default) and parsed as JSON.
                    using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
                    {
                        strJosn = sr.ReadToEnd().ToString();
                        sr.Close();
                    }
                    if (string.IsNullOrEmpty(strJosn))
                    {
                        return false;
                    }
                    WCTQueuingNumServices.WctQueApplictionContext appmodel = JsonConvert.DeserializeObject<WCTQueuingNumServices.WctQueApplictionContext>(strJosn);
                    // Only these two sections are copied; the shared Config, with its connection
                    // string and shop id, is left as it was.
                    WCTQueuingNumServices.WctQueApplictionContext.Current.BaseSetting = appmodel.BaseSetting;
                    WCTQueuingNumServices.WctQueApplictionContext.Current.DoubleAppSetting = appmodel.DoubleAppSetting;
                }
                else
                {

                    return false;

                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are written to the scan-order log, and the method returns false instead
                // of throwing.
                Logger.WriteScanOrderLog("初始化参数设置：" + ex.ToString());
                return false;
            }

        }
    }
}
