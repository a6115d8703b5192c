/*
 * Manages takeaway orders stored in the local selrofen_u_togo table, together with their order
 * master, table, dish, memo, checkout and log rows. Most write paths follow the same steps. Models
 * are mapped to entities with AutoMapper, and each entity's generated insert or update SQL is
 * taken from EntityMappingCollection by type name. Values are bound through
 * _uTogoRepository.GetParametersFromEntity, and the statement/parameter pairs are collected in one
 * dictionary that DatabaseHelper.ExecuteNonQuery runs as a batch. Because that dictionary is keyed
 * by SQL text, repeated statements get extra leading spaces so each key stays unique. Member
 * points go to remote services created through ServiceProxy, and SQL written with SQLite's ifnull
 * is rewritten to coalesce when the client is not on SQLite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using AutoMapper;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using System.Data.Common;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Client.Common.Business.Sys;
using Npgsql;
using System.Data.SQLite;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class UTogoService : IUTogoService
    {
        /// <summary>
        /// Local repository opened on the configured item data file and password. All SQL in this
        /// class runs through its DatabaseHelper, and its GetParametersFromEntity binds entity
        /// values to the parameters named in a generated statement.
        /// </summary>
        private IRepository<UTogo> _uTogoRepository = null;
        /// <summary>
        /// Supplies new bill and pay numbers (GenerateNewNum) and the business type. It is also
        /// handed the statement map in UpdateDishWarn and UpdateDishMaterialNum, so whatever it
        /// adds runs in the caller's batch.
        /// </summary>
        private CommonService _commonService = null;
        /// <summary>
        /// Used only by ExcuteCheckout to reload a saved order for writing log rows; the other
        /// methods create their own OrderMasterService where they need one.
        /// </summary>
        private OrderMasterService _orderMasterService = null;
        /// <summary>
        /// Read by ExcuteCheckout to get this POS's general setting, whose SendCheckout flag
        /// decides whether a DIS0000 dish row is deleted.
        /// </summary>
        private EVMETOR.Client.Common.Business.Sys.SysParameterService _parameterService = null;
        private ISystemInfoService _systemInfoService = null;
        /// <summary>
        /// Builds every collaborator at construction. ClientConfig.Current must already be loaded,
        /// because the local database file, its password and the server address are all read here.
        /// </summary>
        public UTogoService()
        {
            _commonService = new CommonService();
            _orderMasterService = new OrderMasterService();
            _parameterService = new EVMETOR.Client.Common.Business.Sys.SysParameterService();
            _uTogoRepository = new LocalRepository<UTogo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _systemInfoService = ServiceProxy.Create<ISystemInfoService>(ClientConfig.Current.ServerAddress);
        }

        /// <summary>
        /// Binds a string value with the provider the client runs on: SQLiteParameter when IsSqlite
        /// is set, otherwise NpgsqlParameter. A null value is bound as an empty string, so a null
        /// bill number matches rows whose column is '' and not rows where it is NULL.
        /// </summary>
        private static DbParameter CreateParameter(string name, string value)
        {
            object parameterValue = value ?? string.Empty;
            if (ClientConfig.Current.IsSqlite)
            {
                return new SQLiteParameter(name, parameterValue);
            }
            return new NpgsqlParameter(name, parameterValue);
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in SQL text;
            // for example ab'c becomes ab''c. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #region IUTogoService 成员

        /// <summary>
        /// Stores a new takeaway order. It assigns a fresh bill number and fixed business fields,
        /// links every table, dish, memo and log to that bill, and runs the inserts for the togo
        /// row, order master, first table, its dishes, memos and logs in one ExecuteNonQuery call.
        /// togoModel is passed by ref and gets ChBillno and Getfoodno written back. order.Tables
        /// must hold at least one table, and the first table at least one dish, because both are
        /// indexed directly.
        /// </summary>
        public bool Save(OrderMasterModel order, EVMETOR.Middleware.Models.BaseData.GuestModel guestModel, ref UTogoModel togoModel)
        {
            // The bill number comes from GenerateNewNum with format yyMMdd and length argument 4.
            // Its last four characters are reused below as the pickup number.
            order.Billno = _commonService.GenerateNewNum(SheetType.Order, "yyMMdd", "", 4);
            order.Bustype = _commonService.DetermineBusyType();
            order.MainTableno = order.Tables.First().TableNo.Trim();
            order.OperDate = DateTime.Now;
            order.Busmode = "3";
            order.Business = "3";
            togoModel.ChBillno = order.Billno;
            try
            {
                // The pickup number is the integer value of the bill number's last four
                // characters, so leading zeros drop: a bill ending in 0042 gives "42". If those
                // characters are not digits, or the bill is shorter than four characters, the
                // exception is swallowed and Getfoodno keeps its incoming value.
                togoModel.Getfoodno = Convert.ToInt32(order.Billno.Substring(order.Billno.Length - 4)).ToString();
            }
            catch
            {
            }
            // Memos and logs are gathered from every table's dishes into flat lists, so they can
            // be mapped and inserted in bulk after the loop.
            List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();
            List<OrderDishLogModel> logTmpList = new List<OrderDishLogModel>();
            foreach (var table in order.Tables)
            {
                // Each table is tied to the new bill, gets state "1" and upflag "N", and takes its
                // memo from the togo's VchMemo.
                table.Billno = order.Billno;
                table.State = "1";
                table.Upflag = "N";
                table.Memo = togoModel.VchMemo;
                foreach (OrderDishModel dish in table.OrderDishes)
                {
                    dish.ChBillno = order.Billno;
                    dish.ChTableno = table.TableNo.Trim();

                    // ToList copies only the collection, not the memo objects, so ForEach writes
                    // the bill and table number onto the dish's own memo instances.
                    dish.Memo.ToList().ForEach(m =>
                    {
                        m.ChBillno = dish.ChBillno;
                        m.ChTableno = dish.ChTableno;
                    });

                    // Each log row points at its dish through the dish UUID, which is how the
                    // inserted log rows stay linked to their dish.
                    dish.Logs.ToList().ForEach(l => l.OrderDishId = dish.UUID);

                    // Concat followed by ToList rebuilds the list on every dish. The result is
                    // every memo and log of every dish, in table and dish order.
                    memoTmpList = memoTmpList.Concat(dish.Memo).ToList();
                    logTmpList = logTmpList.Concat(dish.Logs).ToList();
                }
            }


            #region 数据持久化
            //组装待插入的Entity
            UTogo entity = Mapper.Map<UTogo>(togoModel);
            // Only the first table and its dishes are mapped to entities and inserted, while the
            // memo and log lists were gathered from all tables.
            OrderMaster orderEntity = Mapper.Map<OrderMaster>(order);
            OrderTable orderTableEntity = Mapper.Map<OrderTable>(order.Tables.First());
            IList<OrderDish> dishEntities = Mapper.Map<IList<OrderDish>>(order.Tables.First().OrderDishes);
            IList<OrderDishMemo> memoEntities = Mapper.Map<IList<OrderDishMemo>>(memoTmpList);
            //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息
            EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
            // Mappings are looked up by the entity's full type name. The dish mapping reads
            // dishEntities[0], so an empty dish list throws here.
            EntityMapping orderMapping = EntityMappingCollection.Mappings[orderEntity.GetType().FullName];
            EntityMapping orderTableMapping = EntityMappingCollection.Mappings[orderTableEntity.GetType().FullName];
            EntityMapping dishMapping = EntityMappingCollection.Mappings[dishEntities[0].GetType().FullName];
            //设置参数
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            // GetParametersFromEntity binds the entity's values to the parameters named in the
            // given SQL. The same SQL text is then used as the dictionary key, so key and
            // parameters always belong together.
            DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
            paramsMap.Add(mapping.InsertSql, ps);
            DbParameter[] orderps = _uTogoRepository.GetParametersFromEntity(orderEntity, orderMapping.InsertSql);
            paramsMap.Add(orderMapping.InsertSql, orderps);
            DbParameter[] orderTableps = _uTogoRepository.GetParametersFromEntity(orderTableEntity, orderTableMapping.InsertSql);
            paramsMap.Add(orderTableMapping.InsertSql, orderTableps);
            // paramsMap is keyed by SQL text, and Dictionary.Add throws on a duplicate key, so
            // each further dish insert gets one more leading space. PadLeft to the SQL's own
            // length leaves the first key unchanged. With a 200-character InsertSql, the second
            // dish's key is 201 characters with one leading space, and the third is 202
            // characters.
            int i = dishMapping.InsertSql.Length;
            foreach (OrderDish d in dishEntities)
            {
                DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                paramsMap.Add(dishMapping.InsertSql.PadLeft(i, ' '), dps);
                i++;
            }

            // Memo inserts are added only when some dish had memos, because the mapping is taken
            // from the first memo entity. Padding restarts at the memo SQL's own length, which
            // cannot collide with the dish keys since the text differs.
            if (memoEntities.Count > 0)
            {
                var memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                i = memoMapping.InsertSql.Length;
                foreach (OrderDishMemo m in memoEntities)
                {
                    DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                    paramsMap.Add(memoMapping.InsertSql.PadLeft(i, ' '), mps);
                    i++;
                }
            }
            // Log entities get the same padded-key treatment, using the log entity's mapping even
            // though the local variable is named memoMapping.
            var orderDishLogEntities = Mapper.Map<IList<OrderDishLog>>(logTmpList);
            if (orderDishLogEntities.Count > 0)
            {
                var memoMapping = EntityMappingCollection.Mappings[orderDishLogEntities[0].GetType().FullName];
                i = memoMapping.InsertSql.Length;
                foreach (OrderDishLog m in orderDishLogEntities)
                {
                    DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                    paramsMap.Add(memoMapping.InsertSql.PadLeft(i, ' '), mps);
                    i++;
                }
            }

            // UpdateDishWarn gets true, the first table's dishes and the same map, so any
            // statements it adds run in the same batch as the inserts.
            _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
            //事务处理
            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
            return result;
            #endregion
        }


        /// <summary>
        /// Loads every togo row through GetAll and filters in memory with ordinal equality against
        /// the trimmed argument. The stored value is not trimmed, so a column value with padding
        /// does not match. Any hit returns true.
        /// </summary>
        public bool ExistsBillNo(string billNo)
        {
            var result = _uTogoRepository.DatabaseHelper.GetAll<UTogo>().Where(x => x.ChBillno.Equals(billNo.Trim())).ToList();
            if (result.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns togo rows for a status code, with operator names filled in. Status "1" keeps
        /// rows whose ch_payflag is not 'P' and that have no vch_togo_operID yet (Send fills it).
        /// Status "2" keeps ch_payflag 'N' with an operator, and "3" keeps ch_payflag 'Y' with an
        /// operator. Every status drops ch_state 'N', the value Cancel writes.
        /// </summary>
        public IList<UTogoModel> GetListTogo(string status)
        {
            string sql = string.Empty;
            // Status "0" returns null, not an empty list. Any code other than "1" to "3" leaves
            // the SQL empty.
            if ("0".Equals(status)) return null;
            switch (status)
            {
                case "1": sql = "SELECT * FROM selrofen_u_togo WHERE ch_payflag <> 'P' AND (ifnull(vch_togo_operID,'')) = '' and ifnull(ch_state,'') <>'N'"; break;
                case "2": sql = "SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'N' AND (ifnull(vch_togo_operID,'')) <> '' and ifnull(ch_state,'') <>'N'"; break;
                case "3": sql = "SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'Y' AND (ifnull(vch_togo_operID,'')) <> '' and ifnull(ch_state,'') <>'N'"; break;
            }
            // ifnull is SQLite-specific, so for the Npgsql (PostgreSQL) provider the text is
            // rewritten to coalesce, which both engines accept.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var result = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<UTogo>(sql).ToList();
            IList<UTogoModel> modelList = Mapper.Map<IList<UTogoModel>>(result);
            //编号名称回写
            var empList = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<SysEmp>("select vch_empno,vch_empname from selrofen_sys_emp union select '0000','超级管理员'");
            // With no employee rows the mapped models are returned as they are, with OperName and
            // TogaOperName left unset.
            if (empList == null || empList.Count == 0) return modelList;

            foreach (UTogoModel item in modelList)
            {
                // OperName is resolved from vch_operID and TogaOperName from vch_togo_operID. Each
                // lookup is independent, so a row can get one name, both or neither.
                var emp = empList.ToList().Find(x => x.Empno == item.VchOperID);
                if (emp != null)
                {
                    item.OperName = emp.Empname;
                }
                emp = empList.ToList().Find(x => x.Empno == item.VchTogoOperID);
                if (emp != null)
                {
                    item.TogaOperName = emp.Empname;
                }
            }
            return modelList;
        }
        /// <summary>
        /// Filtered, ordered variant of GetListTogo used with a status code, an optional origin, a
        /// free-text filter and an optional hour window. Every query is wrapped to bring the member
        /// number from the checkout master and is ordered by dt_OrderDate. Status "0" returns null,
        /// and an unknown status leaves the SQL empty.
        /// </summary>
        public IList<UTogoModel> FilterSourceListTogo(string status, string source, string filter, bool isDesc, int wmHours = -1)
        {
            string sql = string.Empty;
            if ("0".Equals(status)) return null;
            // "1": no 'P' flag, no delivery operator, not cancelled, memo not starting '#部分退单',
            // and not a ws_flag 'Y' row without address. "4": exactly those ws_flag 'Y',
            // no-address rows. "2"/"3": ch_payflag 'N' or 'Y'. "5": rows flagged 'P' or cancelled
            // from listed origins, plus every cancelled 'KB' row through UNION ALL. "-1": only
            // drops the '#部分退单' memos.
            switch (status)
            {
                case "1": sql = @"SELECT * FROM selrofen_u_togo WHERE ch_payflag <> 'P' AND (ifnull(vch_togo_operID,'')) = '' and ifnull(ch_state,'') <>'N' 
                            AND ifnull(vch_memo, '') not like '#部分退单%'  
                            AND NOT ((ifnull(ws_flag, '')) = 'Y' AND ifnull(vch_address, '') = '' )"; break;
                case "2": sql = "SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'N' AND (ifnull(vch_togo_operID,'')) <> '' and ifnull(ch_state,'') <>'N'"; break;
                case "3": sql = "SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'Y'  and ifnull(ch_state,'') <>'N' AND ifnull(vch_memo, '') not like '#部分退单%'  "; break;
                case "4": sql = @"SELECT * FROM selrofen_u_togo WHERE 
                            ( (ifnull(ws_flag, '')) = 'Y' AND ifnull(vch_address, '') = '' 
                               AND (ifnull(vch_togo_operID,'')) = '' and ifnull(ch_state,'') <>'N' 
                               AND ifnull(vch_memo, '') not like '#部分退单%'  
                            ) 
                            "; break;
                case "5": sql = @"  SELECT *
                              FROM   selrofen_u_togo
                              WHERE  (ch_payflag = 'P' OR 
                                     ifnull(ch_state, '') = 'N') AND 
                                     (
                                          ifnull(ch_origin, '') = 'XX' OR 
                                          ifnull(ch_origin, '') = '' OR 
                                          ( ifnull(ch_origin, '') = 'WS' 
                          	                AND ifnull(vch_memo, '') like 'WCT3%'	---微餐厅3的外卖在此处取，微餐厅2.0的可用线上qu表中取
                                           OR coalesce(ch_origin, '') = 'EL' 
                                            OR coalesce(ch_origin, '') = 'MT') OR
                                          (
                                           ifnull(ch_origin, '') = 'WO' AND 
                                           ifnull(ch_upflag, '') = 'Z'
                                          ) --用于兼容新扫码点餐自取单退单单据，其在总部qu表中不能区分，所以在门店段获取
                                    ) 
                                    union all SELECT * FROM   selrofen_u_togo where coalesce(ch_state, '') = 'N' AND  coalesce(ch_origin, '') = 'KB'
                             "; break;

                case "-1": sql = "SELECT * FROM selrofen_u_togo WHERE  ifnull(vch_memo, '') not like '#部分退单%'  "; break;
            }
            // Dates are compared as 'yyyy-MM-dd HH:mm:ss' strings, which sort in time order. With
            // wmHours 3 at 14:30, status "3" keeps orders from 11:30 up to 23:59:59 today. Status
            // "3" also accepts wmHours 0, meaning from now to the end of the day.
            if (wmHours >= 0 && status.Equals("3"))
            {
                //#微餐厅外卖查询的近几小时的订单 
                sql += $@" AND dt_OrderDate >= '{DateTime.Now.AddHours(-wmHours).ToString("yyyy-MM-dd HH:mm:ss")}'
                                        AND dt_OrderDate <= '{DateTime.Now.ToString("yyyy-MM-dd 23:59:59")}'";
            }
            else
            {
                // For statuses "1", "4" and "5" the window needs wmHours above 0 and ends at the
                // current time. With 3 hours at 14:30 the range is 11:30 to 14:30.
                if (wmHours > 0 && (status.Equals("1") || status.Equals("4") || status.Equals("5")))
                {
                    //#微餐厅外卖查询的近几小时的订单             
                    sql += $@" AND dt_OrderDate >= '{DateTime.Now.AddHours(-wmHours).ToString("yyyy-MM-dd HH:mm:ss")}'
                                        AND dt_OrderDate <= '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}'";
                }
            }
            // Text filter: quotes are doubled because the value is formatted straight into the SQL
            // text. The opening parenthesis of this clause is closed by one of the two branches
            // below.
            if (!string.IsNullOrEmpty(filter))
            {
                string safeFilter = filter.Trim().Replace("'", "''");
                // substr is 1-based and starts at length minus 8, so the last nine characters of
                // the trimmed bill number are matched. For a 14-character bill it keeps characters
                // 6 through 14. The phone also matches as a substring, and daySeq must equal the
                // filter exactly.
                sql += string.Format(@" and (substr(trim(ch_billno), length(trim(ch_billno)) - 8) like '%{0}%' or ifnull( vch_tel,'') like '%{0}%'  or ifnull(daySeq, '') = '{0}' ", safeFilter);
                // Status "4" also accepts a pickup number that ends with the filter, and closes
                // the parenthesis inside that clause.
                if (status == "4")
                {
                    sql += string.Format(@" or ifnull(ch_getfoodno, '') like '%{0}')", safeFilter);

                }
                else
                {
                    sql += @")";
                }

            }
            DbParameter[] sourceParameters = null;
            if (!string.IsNullOrEmpty(source))
            {
                // Source "XX" outside status "5" also matches rows whose origin is empty. Every
                // other source is matched exactly through the bound @source parameter.
                if (source.Equals("XX") && !status.Equals("5"))
                {
                    sql += " and (ifnull(ch_origin, '') = 'XX' OR ifnull(ch_origin, '') = '')";
                }
                else
                {
                    // Only this branch uses a parameter. sourceParameters stays null when no
                    // source or the "XX" case applies.
                    sql += @" and ch_origin = @source";
                    sourceParameters = new DbParameter[] { CreateParameter("@source", source) };
                }
            }
            // The filtered query becomes subquery a, left-joined to selrofen_u_checkout_master on
            // bill number to add the member number as VchMemberNo. Bills without a checkout row
            // get a null member number. isDesc only flips the sort direction.
            if (isDesc)
            {
                sql = "SELECT  a.*, D.vch_memberno VchMemberNo FROM    (" + sql;
                sql += string.Format(@"        ) AS a  
                                                        left join selrofen_u_checkout_master D  on a.ch_billno = D.ch_billno
                                                        ORDER BY a.dt_OrderDate DESC");
            }
            else
            {
                sql = "SELECT a.*, D.vch_memberno VchMemberNo FROM    (" + sql;
                sql += string.Format(@"        ) AS a  
                                                    left join selrofen_u_checkout_master D  on a.ch_billno = D.ch_billno
                                                    ORDER BY a.dt_OrderDate ASC");
            }
            // The rewrite runs after wrapping and filtering, so every ifnull added by the filter
            // and source clauses is converted too.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // The employee name pass below works the same way as in GetListTogo.
            var result = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<UTogo>(sql, parameterValues: sourceParameters).ToList();
            IList<UTogoModel> modelList = Mapper.Map<IList<UTogoModel>>(result);
            //编号名称回写
            var empList = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<SysEmp>("select vch_empno,vch_empname from selrofen_sys_emp union select '0000','超级管理员'");
            if (empList == null || empList.Count == 0) return modelList;

            foreach (UTogoModel item in modelList)
            {
                var emp = empList.ToList().Find(x => x.Empno == item.VchOperID);
                if (emp != null)
                {
                    item.OperName = emp.Empname;
                }
                emp = empList.ToList().Find(x => x.Empno == item.VchTogoOperID);
                if (emp != null)
                {
                    item.TogaOperName = emp.Empname;
                }
            }
            return modelList;
        }
        /// <summary>
        /// Returns every memo row with exactly this bill number. Any exception is logged and
        /// becomes null, so callers must handle null as well as an empty list.
        /// </summary>
        public IList<OrderDishMemoModel> GetOrderDishMemo(string ChBillno)
        {
            try
            {
                string sql = "select * from selrofen_u_orderdish_memo where ch_billno=@billno";
                var result = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<OrderDishMemo>(sql, parameterValues: new DbParameter[] { CreateParameter("@billno", ChBillno) }).ToList();
                IList<OrderDishMemoModel> modelList = Mapper.Map<IList<OrderDishMemoModel>>(result);
                return modelList;
            }
            catch (Exception ex)
            {
                string error = $"单号为：{ChBillno};查询做法失败！";
                Logger.Error(error, ex);
                return null;
            }
        }
        /// <summary>
        /// 获取已经确认，但未审核的微订单销售额
        /// </summary>
        /// <param name="beginDate">营业日开始时间</param>
        /// <param name="endDate">营业日结束时间</param>
        /// <returns></returns>
        public IList<UTogoModel> GetUnCheckoutTogoOrderCount(DateTime beginDate, DateTime endDate)
        {
            // Returns the matching rows, not a count: ch_payflag 'N', a delivery operator set, not
            // cancelled, and dt_operdate between beginDate and endDate, both ends included by
            // BETWEEN. Each provider gets its own SQL text and DateTime-typed parameters, because
            // CreateParameter only binds strings.
            IList<UTogo> result = new List<UTogo>();
            if (ClientConfig.Current.IsSqlite == false)
            {
                result = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<UTogo>("SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'N' AND (COALESCE(vch_togo_operID,'')) <> '' and COALESCE(ch_state,'') <>'N' and dt_operdate between @begin and @end",
                    parameterValues: new DbParameter[]
                        {
                            new NpgsqlParameter("@begin", beginDate) {Size = 8, DbType = DbType.DateTime},
                            new NpgsqlParameter("@end", endDate) {Size = 8, DbType = DbType.DateTime}
                        });
            }
            else
            {
                result = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<UTogo>("SELECT * FROM selrofen_u_togo WHERE ch_payflag = 'N' AND (ifnull(vch_togo_operID,'')) <> '' and ifnull(ch_state,'') <>'N' and dt_operdate between @begin and @end",
                parameterValues: new DbParameter[]
                        {
                            new SQLiteParameter("@begin", beginDate) {Size = 8, DbType = DbType.DateTime},
                            new SQLiteParameter("@end", endDate) {Size = 8, DbType = DbType.DateTime}
                        });
            }
            IList<UTogoModel> modelList = Mapper.Map<IList<UTogoModel>>(result);
            return modelList;
        }

        /// <summary>
        /// Sets vch_togo_operid to the trimmed sendId and dt_deliver to now for every bill in
        /// listModel with one UPDATE ... IN statement. Returns true when at least one row changed.
        /// </summary>
        public bool Send(IList<UTogoModel> listModel, string sendId)
        {
            IList<DbParameter> param = new List<DbParameter>();
            //因为支持批量，所以此处使用批量更新
            var ids = listModel.Select(m => m.ChBillno).ToList();
            // Each bill gets its own positional parameter, so three bills produce @p0,@p1,@p2 in
            // the IN list. Aggregate has no seed and throws on an empty sequence, so listModel
            // must hold at least one bill.
            int paraIndex = 0;
            string paraNames = string.Empty;

            if (ClientConfig.Current.IsSqlite == false)
            {
                foreach (var id in ids)
                {
                    param.Add(new NpgsqlParameter("@p" + paraIndex, id));
                    paraIndex++;
                }
                // The name list is built before @delive is added, so the date parameter never
                // appears inside the IN list.
                paraNames = param.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; });

                param.Add(new NpgsqlParameter("@delive", DbType.DateTime)); //插入配送时间
            }
            else
            {
                foreach (var id in ids)
                {
                    param.Add(new SQLiteParameter("@p" + paraIndex, id));
                    paraIndex++;
                }
                paraNames = param.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; });

                param.Add(new SQLiteParameter("@delive", DbType.DateTime)); //插入配送时间
            }
            // Whichever provider branch ran, the last parameter at this point is @delive, so its
            // value is set once here.
            param[param.Count - 1].Value = DateTime.Now;
            // sendId is trimmed, so a null sendId throws before any SQL runs.
            param.Add(CreateParameter("@sendid", sendId.Trim()));
            var sql = string.Format(@"update selrofen_u_togo set vch_togo_operid = @sendid,dt_deliver=@delive where ch_billno in({0})", paraNames);

            // Affected-row count above zero means at least one listed bill existed.
            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(sql, parameterValues: param.ToArray()) > 0;

            return result;
        }
        /// <summary>
        /// Cancels each bill separately. It sets ch_state 'N', reloads the bill's dish rows and
        /// passes them to UpdateDishWarn with false, then runs that bill's own batch. A failure on
        /// one bill does not stop the others.
        /// </summary>
        public bool Cancel(IList<UTogoModel> listModel)
        {
            int count = 0;
            foreach (UTogoModel model in listModel)
            {
                IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
                string sql = @"update selrofen_u_togo set ch_state ='N' where ch_billno =@billno ";
                paramsMap.Add(sql, new DbParameter[] { CreateParameter("@billno", model.ChBillno) });

                string sqlDish = @"select * from selrofen_u_orderdish where ch_billno=@billno";
                var orderDish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(sqlDish, parameterValues: new DbParameter[] { CreateParameter("@billno", model.ChBillno) }).ToList();

                IList<OrderDishModel> dishes = Mapper.Map<IList<OrderDishModel>>(orderDish);
                _commonService.UpdateDishWarn(false, dishes, paramsMap);

                bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                if (result)
                    count++;
            }
            // True when at least one bill's batch succeeded. An empty list returns false.
            return count > 0;
        }

        /// <summary>
        /// Single-bill form of Cancel; returns the result of that one batch.
        /// </summary>
        public bool CancelOrder(string billNo)
        {
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            string sql = @"update selrofen_u_togo set ch_state ='N' where ch_billno =@billno ";
            paramsMap.Add(sql, new DbParameter[] { CreateParameter("@billno", billNo) });

            string sqlDish = @"select * from selrofen_u_orderdish where ch_billno=@billno";
            var orderDish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(sqlDish, parameterValues: new DbParameter[] { CreateParameter("@billno", billNo) }).ToList();

            IList<OrderDishModel> dishes = Mapper.Map<IList<OrderDishModel>>(orderDish);
            _commonService.UpdateDishWarn(false, dishes, paramsMap);

            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
            return result;
        }

        /// <summary>
        /// Marks each bill with ch_payflag 'P', the operator's VchOperID and the database's current
        /// time, then passes its dishes to UpdateDishWarn with false. Like Cancel, each bill runs
        /// its own batch, and the result is true if any batch succeeded. The 'P' flag removes the
        /// bill from FilterSourceListTogo status "1".
        /// </summary>
        public bool ReturnSheet(IList<UTogoModel> listModel, OperatorModel oper)
        {
            int count = 0;
            foreach (UTogoModel model in listModel)
            {
                IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
                string sql = string.Empty;
                if (!ClientConfig.Current.IsSqlite)
                {
                    // PostgreSQL truncates now() to whole seconds; the SQLite branch uses local
                    // time from datetime('now','localtime').
                    sql = @"update selrofen_u_togo set ch_payflag ='P' , vch_operID =@operid , dt_operdate =date_trunc('second', now()) where ch_billno =@billno ";
                }
                else
                {
                    sql = @"update selrofen_u_togo set ch_payflag ='P' , vch_operID =@operid , dt_operdate =datetime('now', 'localtime') where ch_billno =@billno ";
                }
                paramsMap.Add(sql, new DbParameter[] { CreateParameter("@operid", oper.VchOperID), CreateParameter("@billno", model.ChBillno) });

                string sqlDish = @"select * from selrofen_u_orderdish where ch_billno=@billno";
                var orderDish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(sqlDish, parameterValues: new DbParameter[] { CreateParameter("@billno", model.ChBillno) }).ToList();

                IList<OrderDishModel> dishes = Mapper.Map<IList<OrderDishModel>>(orderDish);
                _commonService.UpdateDishWarn(false, dishes, paramsMap);

                bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                if (result)
                    count++;
            }
            return count > 0;
        }
        /// <summary>
        /// Settles each bill in listModel with one payment. It finds the member number on any dish
        /// row of the bill, loads the member, and builds a checkout master on table "Q000" with a
        /// fresh pay number and details. The checkout inserts, the pay-number updates and
        /// ch_payflag 'Y' run as one batch per bill, then material updates as a second. A failure
        /// returns false at once, and bills processed before it remain saved.
        /// </summary>
        public bool CheckOut(IList<UTogoModel> listModel, string paymodeno, string memo, ref string msg)
        {
            if (listModel == null || listModel.Count < 1)
                return false;
            IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            VipMemberModel vipMember = null;

            foreach (UTogoModel model in listModel)
            {
                vipMember = null;
                // limit 1 takes the member number from any one dish row of the bill. The bill
                // number is escaped because it is formatted into the SQL.
                string findMemberNo = string.Format(@"select vch_memberno from selrofen_u_orderdish where trim(ch_billno)='{0}' limit 1", EscapeLiteral(model.ChBillno.Trim()));
                object memberObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(findMemberNo);
                string memberNo = "";
                // DBNull, null and an empty string all mean the bill has no member; memberNo then
                // stays "".
                if (memberObj != DBNull.Value && memberObj != null && memberObj.ToString() != "")
                {
                    memberNo = memberObj.ToString();
                    try
                    {
                        // The first member returned by GetMultMember is used. If the lookup
                        // throws, msg is set and the method returns before anything is written for
                        // this bill.
                        List<VipMemberModel> members = vipMemberService.GetMultMember(memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                        if (members != null && members.Count > 0)
                        {
                            vipMember = members[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = $"单号为：{model.ChBillno};会员{memberNo.ToString()}查询失败！";
                        Logger.Error(ex);
                        return false;
                    }
                }
                // One new pay number per bill, shared by the master and its details. Due treats a
                // null ReceivableAmt as 0.
                string seq = _commonService.GenerateNewNum(SheetType.CheckOut, "yyMMdd", "", 4);
                var checkoutMaster = new CheckoutMasterModel()
                {
                    Tableno = "Q000",
                    Payno = seq,
                    Billno = model.ChBillno,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    DtOperdate = DateTime.Now,
                    Due = model.ReceivableAmt == null ? 0 : Convert.ToDecimal(model.ReceivableAmt),
                    Cost = model.NumCost,
                    Discount = model.NumDiscount,
                    Present = model.NumPresent,
                    Allowance = model.Allowance,
                    Invoice = 0,
                    State = "Y",
                    Computer = Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime,
                    Bustype = _commonService.DetermineBusyType(),
                    MemberNo = memberNo.ToString(),
                };
                // Member bills need the local order master, and consumption is posted through
                // OrderMasterService.SaveMemberConsume before any checkout row is written. Failure
                // of either returns false.
                if (vipMember != null)
                {
                    checkoutMaster.VipMember = vipMember;
                    checkoutMaster.Hq = "Y";

                    OrderMasterService os = new OrderMasterService();
                    Middleware.Models.Pos.OrderMasterModel orderMaster = os.GetOrderMasterModelByBillNo(model.ChBillno);
                    //如果会员，那么生成会员消费记录
                    if (orderMaster == null)
                    {
                        msg = $"单号为：{model.ChBillno}找不到本地的点项记录！";
                        return false;
                    }
                    //生成会员消费记录
                    var para = new SaveMemberConsumeParameterModel();
                    bool memberResult = os.SaveMemberConsume(orderMaster, checkoutMaster, ref msg, ref para);
                    if (!memberResult)
                    {
                        msg = $"单号为：{model.ChBillno};会员{memberNo.ToString()}结算失败！";
                        return false;
                    }
                }
                // Main payment detail: face, paid and real amount all equal ReceivableAmt under
                // the given pay mode, with rate 1 and FlowID 1.
                var details = new List<CheckoutDetailModel>();
                CheckoutDetailModel detail = new CheckoutDetailModel
                {
                    Payno = seq,
                    Computer = Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    DtOperdate = DateTime.Now,
                    Face = Convert.ToDecimal(model.ReceivableAmt),
                    FlowID = 1,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    Payamount = Convert.ToDecimal(model.ReceivableAmt),
                    RealAmount = Convert.ToDecimal(model.ReceivableAmt),
                    PayModeNo = paymodeno,
                    Memo = memo,
                    Rate = 1,
                    Upflag = "N",
                    ChangeRmb = 0
                };
                details.Add(detail);

                // A non-zero blot-out adds a second detail with pay mode "XX" for that amount. For
                // example, ReceivableAmt 98 and NumBlotout 2 give details of 98 and 2.
                if (model.NumBlotout != 0)
                {
                    CheckoutDetailModel detailForWipe = new CheckoutDetailModel
                    {
                        Payno = seq,
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        DtOperdate = DateTime.Now,
                        Face = Convert.ToDecimal(model.NumBlotout),
                        FlowID = 1,
                        OperID = Singleton<OperatorModel>.Instance.VchOperID,
                        Payamount = Convert.ToDecimal(model.NumBlotout),
                        RealAmount = Convert.ToDecimal(model.NumBlotout),
                        PayModeNo = "XX",
                        Rate = 1,
                        Upflag = "N",
                        ChangeRmb = 0
                    };
                    details.Add(detailForWipe);
                }
                // The details list always holds at least the main detail, so detailEntities[0]
                // below cannot be out of range.
                checkoutMaster.Details = details;

                #region 数据持久化
                //组装待插入的Entity
                CheckoutMaster entity = Mapper.Map<CheckoutMaster>(checkoutMaster);
                IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(checkoutMaster.Details);
                //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息
                EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                //设置参数
                IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();

                DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
                paramsMap.Add(mapping.InsertSql, ps);

                // Detail keys are padded with one more leading space per detail, so both details
                // can share the same insert text.
                int i = detailMapping.InsertSql.Length;
                foreach (CheckoutDetail m in detailEntities)
                {
                    DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, detailMapping.InsertSql);
                    paramsMap.Add(detailMapping.InsertSql.PadLeft(i, ' '), mps);
                    i++;
                }
                // The pay number is written to the bill's dish and table rows. The togo row also
                // gets ch_payflag 'Y', which GetListTogo status "3" selects.
                string sql = @"update selrofen_u_orderdish set ch_payno =@payno where ch_billno =@billno ";
                paramsMap.Add(sql, new DbParameter[] { CreateParameter("@payno", checkoutMaster.Payno), CreateParameter("@billno", checkoutMaster.Billno) });

                string sqlTable = @"update selrofen_u_table set ch_payno =@payno where ch_billno =@billno";
                paramsMap.Add(sqlTable, new DbParameter[] { CreateParameter("@payno", checkoutMaster.Payno), CreateParameter("@billno", checkoutMaster.Billno) });

                string sqlTogo = @"update selrofen_u_togo set ch_payflag ='Y' , ch_payno =@payno where ch_billno =@billno ";
                paramsMap.Add(sqlTogo, new DbParameter[] { CreateParameter("@payno", checkoutMaster.Payno), CreateParameter("@billno", checkoutMaster.Billno) });

                string sqlDish = @"select * from selrofen_u_orderdish where ch_billno=@billno";
                var orderDish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(sqlDish, parameterValues: new DbParameter[] { CreateParameter("@billno", model.ChBillno) }).ToList();

                IList<OrderDishModel> dishes = Mapper.Map<IList<OrderDishModel>>(orderDish);
                // The bill's dish rows, as read from the database, go to UpdateDishMaterialNum
                // with true, so its statements run in this bill's batch.
                _commonService.UpdateDishMaterialNum(true, dishes, paramsMap);
                //事务处理
                bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                // Returns at once on a failed batch. Bills already handled in earlier passes keep
                // their saved checkouts.
                if (!result)
                {
                    msg = $"单号为：{model.ChBillno}结算保存失败！";
                    return false;
                }
                // The map is reused for a second batch that runs only after the first succeeded.
                paramsMap.Clear();

                foreach (var item in dishes)
                {
                    List<DbParameter> parameters = new List<DbParameter>();
                    if (ClientConfig.Current.IsSqlite)
                    {
                        parameters.Add(new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                    }
                    else
                    {
                        parameters.Add(new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                    }
                    // Each dish is reloaded by UUID to get its IntFlowID. Dishes not found are
                    // skipped, and the rest queue an update that sets ch_upflag 'N' and
                    // int_orderID on the material row with the same UUID.
                    var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID", parameterValues: parameters.ToArray()).SingleOrDefault();
                    if (orderdish == null)
                        continue;
                    // The values are inlined in the text, so the parameter array is null.
                    paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                }
                if (paramsMap.Count > 0)
                {
                    bool orderDishParamsMapnResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                }

                #endregion
            }

            // Reached only when every bill passed; a list of one failed bill never gets here.
            return true;
        }


        public UTogoModel GetTogoModel(string billNo)
        {
            try
            {
                // Empty or null bill number returns null without a query.
                if (string.IsNullOrEmpty(billNo))
                {
                    return null;
                }
                string sql = @"select * from selrofen_u_togo where ch_billno=@billno";
                // SingleOrDefault throws when two rows share the bill number. The catch below logs
                // it and returns null, as for any other error.
                var data = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<UTogo>(sql, parameterValues: new DbParameter[] { CreateParameter("@billno", billNo.Trim()) }).SingleOrDefault();
                UTogoModel model = Mapper.Map<UTogoModel>(data);

                //编号名称回写
                var empList = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<SysEmp>("select vch_empno,vch_empname from selrofen_sys_emp union select '0000','超级管理员'");
                // The model is null when no row matched, and is then returned without the name
                // pass.
                if (empList == null || empList.Count == 0 || model == null) return model;

                var emp = empList.ToList().Find(x => x.Empno == model.VchOperID);
                if (emp != null)
                {
                    model.OperName = emp.Empname;
                }
                emp = empList.ToList().Find(x => x.Empno == model.VchTogoOperID);
                if (emp != null)
                {
                    model.TogaOperName = emp.Empname;
                }
                return model;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Like GetTogoModel but by trimmed pay number. FirstOrDefault takes the first of several
        /// rows, and there is no catch, so errors reach the caller.
        /// </summary>
        public UTogoModel GetTogoModelByPayNo(string payNo)
        {
            if (string.IsNullOrEmpty(payNo)) return null;
            string sql = @"select * from selrofen_u_togo where ch_payno=@payno";
            // Several togo rows can share a pay number; only the first returned is used.
            var data = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<UTogo>(sql, parameterValues: new DbParameter[] { CreateParameter("@payno", payNo.Trim()) }).FirstOrDefault();
            UTogoModel model = Mapper.Map<UTogoModel>(data);

            //编号名称回写
            var empList = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<SysEmp>("select vch_empno,vch_empname from selrofen_sys_emp union select '0000','超级管理员'");
            if (empList == null || empList.Count == 0 || model == null) return model;

            var emp = empList.ToList().FirstOrDefault(x => x.Empno == model.VchOperID);
            if (emp != null)
            {
                model.OperName = emp.Empname;
            }
            emp = empList.ToList().FirstOrDefault(x => x.Empno == model.VchTogoOperID);
            if (emp != null)
            {
                model.TogaOperName = emp.Empname;
            }
            return model;
        }

        /// <summary>
        /// 扫码点餐SIXUN.Dinner.WCT3点餐时使用
        /// </summary>    
        /// <param name="order"></param>    
        /// <param name="togoModel"></param>    
        /// <param name="checkout"></param>    
        /// <returns></returns>  
        public bool CheckWS(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null)
        {
            // Accepts a scanned order. It fits names, lets CalcBoxTee adjust order and checkout,
            // stamps the first table's dishes, and collects inserts for the togo, master, first
            // table, dishes and memos. If togoModel.PayFlag is set and a checkout is given, member
            // consumption and checkout inserts join the map and run early; material and commission
            // statements then form a second batch. Any exception goes to the system log and
            // returns false.
            try
            {

                // CutString caps the computer name at 30 characters before it is stamped on dishes
                // and checkout rows.
                string computerName = togoModel.OriginComputerName;
                computerName = CommonService.CutString(computerName, 30);

                // VchPerson is capped at 50 characters, with false as the third argument.
                togoModel.VchPerson = CommonService.CutString(togoModel.VchPerson, 50, false);

                // Both arguments are passed by ref, so CalcBoxTee may replace the order or the
                // checkout used from here on.
                CommonService.CalcBoxTee(ref order, ref checkout);

                List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();
                foreach (var dish in order.Tables[0].OrderDishes)
                {
                    dish.ChBillno = order.Billno;
                    dish.PosNo = ClientConfig.Current.PosNo;
                    dish.ChUpflag = "N";
                    dish.VchComputer = computerName;
                    //追加做法
                    if (!string.IsNullOrEmpty(dish.DishMemo))
                    {
                        // A text DishMemo becomes one hand-entered memo, with ';' trimmed from
                        // both ends, so "a;b;" becomes "a;b". IntPmId is one more than the dish's
                        // existing memo count, and NumNum and NumBack are both taken from
                        // dish.NumBack.
                        OrderDishMemoModel memo = new OrderDishMemoModel
                        {
                            ChBillno = order.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = dish.DishMemo.Trim(new char[] { ';' }),
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = dish.Memo.Count + 1,
                            IntId = dish.IntId,
                            NumNum = dish.NumBack,
                            NumBack = dish.NumBack,
                            NumPriceAdd = dish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true
                        };
                        IList<OrderDishMemoModel> lst = new List<OrderDishMemoModel>();
                        lst.Add(memo);
                        // dish.Memo is replaced by this single memo, so only it is inserted for
                        // the dish; dishes without DishMemo contribute no memos here.
                        dish.Memo = lst;
                        memoTmpList = memoTmpList.Concat(dish.Memo).ToList();
                    }
                }
                #region 数据持久化
                //组装待插入的Entity
                UTogo entity = Mapper.Map<UTogo>(togoModel);
                OrderMaster orderEntity = Mapper.Map<OrderMaster>(order);
                OrderTable orderTableEntity = Mapper.Map<OrderTable>(order.Tables[0]);
                IList<OrderDish> dishEntities = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
                IList<OrderDishMemo> memoEntities = Mapper.Map<IList<OrderDishMemo>>(memoTmpList);

                //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息
                EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping orderMapping = EntityMappingCollection.Mappings[orderEntity.GetType().FullName];
                EntityMapping orderTableMapping = EntityMappingCollection.Mappings[orderTableEntity.GetType().FullName];
                // Taken from the first dish entity, so the first table must have at least one
                // dish.
                EntityMapping dishMapping = EntityMappingCollection.Mappings[dishEntities[0].GetType().FullName];

                //设置参数
                IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
                DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
                paramsMap.Add(mapping.InsertSql, ps);

                DbParameter[] orderps = _uTogoRepository.GetParametersFromEntity(orderEntity, orderMapping.InsertSql);
                paramsMap.Add(orderMapping.InsertSql, orderps);

                DbParameter[] orderTableps = _uTogoRepository.GetParametersFromEntity(orderTableEntity, orderTableMapping.InsertSql);
                paramsMap.Add(orderTableMapping.InsertSql, orderTableps);

                int i = dishMapping.InsertSql.Length;
                foreach (OrderDish d in dishEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                    paramsMap.Add(dishMapping.InsertSql.PadLeft(i, ' '), dps);
                    i++;
                }

                if (memoEntities.Count > 0)
                {
                    var memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                    i = memoMapping.InsertSql.Length;
                    foreach (OrderDishMemo m in memoEntities)
                    {
                        DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                        paramsMap.Add(memoMapping.InsertSql.PadLeft(i, ' '), mps);
                        i++;
                    }
                }
                try
                {
                    // If UpdateDishWarn throws, the failure is logged to the system log and
                    // nothing collected so far is executed.
                    _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
                }
                catch (Exception ex)
                {
                    Logger.RecordString(ex.ToString());
                    CommonService.SaveSystemLog("系统前台日志", "审核", $"审核时，沽请处理：UpdateDishWarn执行异常:{ex.Message}", "外送微订单", "", Singleton<OperatorModel>.Instance.VchOperID);
                    return false;
                }
                //#此处若电脑时间不一致钱会导致premier统计客流时流水日期不一致              
                try
                {
                    // Payment is handled only when the togo is flagged paid and a checkout was
                    // supplied. Otherwise the map holds just the order inserts.
                    if (togoModel.PayFlag && checkout != null)
                    {
                        string msg = string.Empty;
                        IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                        if (!string.IsNullOrEmpty(checkout.MemberNo))
                        {
                            try
                            {
                                // The lookup here uses ClientConfig's BranchNo. A lookup error
                                // returns false before any statement has run.
                                EVMETOR.Middleware.Models.Vip.VipMemberModel vipMember1 = vipMemberService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.BranchNo);
                                if (vipMember1 != null)
                                {
                                    checkout.VipMember = vipMember1;
                                    checkout.Hq = "Y";
                                    //生成会员消费记录                        
                                    var os = new OrderMasterService();
                                    // Uses this class's SaveMemberConsume, which posts points to
                                    // the member service.
                                    bool memberResult = this.SaveMemberConsume(togoModel, order, checkout, ref msg);
                                    if (!memberResult)
                                    {
                                        msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}结算失败！";
                                        Logger.Error(new Exception(msg));
                                        return false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}查询失败！";
                                Logger.Error(msg, ex);
                                return false;
                            }
                        }

                        // Checkout rows are written only when there are details. The master and
                        // every detail take the truncated computer name.
                        if (checkout.Details != null && checkout.Details.Count > 0)
                        {
                            checkout.Computer = computerName;
                            checkout.Details.ToList().ForEach(d => d.Computer = computerName);
                            //组装待插入的Entity
                            CheckoutMaster entityC = Mapper.Map<CheckoutMaster>(checkout);
                            IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                            EntityMapping mappingC = EntityMappingCollection.Mappings[entityC.GetType().FullName];
                            EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                            DbParameter[] psC = _uTogoRepository.GetParametersFromEntity(entityC, mappingC.InsertSql);
                            paramsMap.Add(mappingC.InsertSql, psC);

                            int n = detailMapping.InsertSql.Length;
                            foreach (CheckoutDetail d in detailEntities)
                            {
                                DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, detailMapping.InsertSql);
                                paramsMap.Add(detailMapping.InsertSql.PadLeft(n, ' '), dps);
                                n++;
                            }
                            _commonService.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, paramsMap);
                            // This call runs everything collected so far — togo, order, table,
                            // dishes, memos, warning, checkout and material statements — as one
                            // batch. The map is then cleared for the follow-up statements, and the
                            // method's return value comes from the later batch.
                            bool paramResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                            paramsMap.Clear();

                            foreach (var item in order.Tables[0].OrderDishes)
                            {
                                List<DbParameter> parameters = new List<DbParameter>();
                                // The provider is chosen here by GlobalConfig's ClientType "0",
                                // not by ClientConfig.IsSqlite as in most other methods.
                                if (GlobalConfig.Current.ClientType.Equals("0"))
                                {
                                    parameters.Add(new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                                }
                                else
                                {
                                    parameters.Add(new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                                }
                                //deletedishmaterial
                                var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID", parameterValues: parameters.ToArray()).SingleOrDefault();
                                if (orderdish == null)
                                    continue;
                                paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                                var sqlLog = string.Empty;
                                //#餐饮销售员提成start
                                var dishInfo = item.Dish;
                                // Without dish info on the model, it is fetched from the server by
                                // dish number.
                                if (dishInfo == null)
                                {
                                    var quService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                                    dishInfo = quService.GetDishInfoByNo(item.ChDishno);
                                    #region 异常日志上报
                                    // If the dish is still unknown, a '-1' log row with amount 0
                                    // and the dish's time and flow id is recorded.
                                    if (dishInfo == null)
                                    {
                                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '线上线下品项不一致' , {0} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                                    }
                                    #endregion
                                }
                                // Commission applies only to dishes whose ChDishflag is true. Type
                                // "1" scales price by quantity and discount, and type "2" pays a
                                // fixed amount per net portion. A zero result writes nothing.
                                if (dishInfo != null && dishInfo.ChDishflag.IsTrue())
                                {
                                    decimal baseAmt = 0;
                                    //"1":按金额提成;                                    
                                    if (dishInfo.ChDishtype == "1")
                                    {
                                        // Type "1": IntDishDeduct/100 × (NumNum − NumBack) ×
                                        // NumPrice × IntDiscount/100.
                                        baseAmt = dishInfo.IntDishDeduct.Value / 100 * (item.NumNum - item.NumBack) * item.NumPrice * ((decimal)item.IntDiscount / 100);
                                    }
                                    //"2":按份数提成；                  
                                    else if (dishInfo.ChDishtype == "2")
                                    {
                                        // Type "2": net portions times NumDishDeduct; NumNum 3,
                                        // NumBack 1 and a deduct of 1.5 give 3.0.
                                        baseAmt = (item.NumNum - item.NumBack) * dishInfo.NumDishDeduct.Value;
                                    }
                                    if (baseAmt != 0)
                                    {
                                        // Log type '7' stores the amount inline with the dish's
                                        // time, flow id and UUID, and a new sequential GUID as the
                                        // row id.
                                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '品项销售员提成' , {baseAmt} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.RecordString(ex.ToString());
                    CommonService.SaveSystemLog("系统前台日志", "审核", $"审核时，生成结算信息处理异常:{ex.Message}", "外送微订单", "", Singleton<OperatorModel>.Instance.VchOperID);
                    return false;
                }
                // Without payment this single call runs all the order inserts. With payment, only
                // the material and log statements remain. An empty map returns true.
                if (paramsMap.Count > 0)
                {
                    //事务处理
                    bool orderDishParamsMapnResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                    return orderDishParamsMapnResult;
                }
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                Logger.RecordString(ex.ToString());
                CommonService.SaveSystemLog("系统前台日志", "审核", $"审核，CheckWS执行异常:{ex.Message}", "外送微订单", "", Singleton<OperatorModel>.Instance.VchOperID);
                return false;
            }
        }

        /// <summary>
        /// 微餐厅输入完取餐号后发送到此服务中付款
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="order"></param>
        /// <param name="check"></param>
        /// <param name="emp"></param>
        /// <param name="msg"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SendWSForPay(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel check, string emp, ref string msg, OrderDishModel model = null)
        {
            #region 会员卡处理
            // Completes payment of an existing togo order. Member consumption is posted first, and
            // a failure returns false before anything local is written. Then the togo row gets
            // emp, the pay number, the deliver time and ch_upflag 'N', and the table and dish rows
            // get the pay number. Checkout rows and follow-up material and commission statements
            // are written as in CheckWS. check must not be null, since its MemberNo is read first.
            IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            //如果会员卡消费，那么进行会员积分、余额计算
            if (!string.IsNullOrEmpty(check.MemberNo))
            {
                try
                {
                    VipMemberModel vipMember = vipMemberService.GetMemberByMemberno(check.MemberNo, ClientConfig.Current.BranchNo);
                    if (vipMember != null)
                    {
                        check.VipMember = vipMember;
                        check.Hq = "Y";

                        //生成会员消费记录                        
                        OrderMasterService os = new OrderMasterService();
                        bool memberResult = SaveMemberConsume(togoModel, order, check, ref msg);
                        if (!memberResult)
                        {
                            msg = $"单号为：{togoModel.ChBillno};会员{check.MemberNo}结算失败！";
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    msg = $"单号为：{togoModel.ChBillno};会员{check.MemberNo}查询失败！";
                    Logger.Error(msg, ex);
                    return false;
                }
            }
            #endregion

            // From here on all statements share one map. togoModel.ChPayno and emp are trimmed, so
            // neither may be null.
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            List<DbParameter> parameters = new List<DbParameter>();

            //#此处若电脑时间不一致钱会导致premier统计客流时流水日期不一致
            if (ClientConfig.Current.IsSqlite == false)
            {
                // The deliver time is typed DateTime per provider; CreateParameter would bind it
                // as a string.
                parameters.Add(new NpgsqlParameter("@delive", DateTime.Now) { DbType = DbType.DateTime });
            }
            else
            {
                parameters.Add(new SQLiteParameter("@delive", DateTime.Now) { DbType = DbType.DateTime });
            }

            parameters.Add(CreateParameter("@billno", togoModel.ChBillno));
            parameters.Add(CreateParameter("@emp", emp.Trim()));
            parameters.Add(CreateParameter("@payno", togoModel.ChPayno.Trim()));
            string sql = @"update selrofen_u_togo set ch_upflag = 'N', vch_togo_operid = @emp,ch_payno=@payno,dt_deliver=@delive where trim(ch_billno) =@billno";
            paramsMap.Add(sql, parameters.ToArray());

            string sqlTable = @"update selrofen_u_table set ch_payno=@payno where trim(ch_billno)=@billno";
            paramsMap.Add(sqlTable, new DbParameter[] { CreateParameter("@billno", togoModel.ChBillno.Trim()), CreateParameter("@payno", togoModel.ChPayno.Trim()) });

            string sqlDish = @"update selrofen_u_orderdish set ch_payno=@payno where trim(ch_billno)=@billno ";
            paramsMap.Add(sqlDish, new DbParameter[] { CreateParameter("@billno", togoModel.ChBillno.Trim()), CreateParameter("@payno", togoModel.ChPayno.Trim()) });
            // When a dish model is passed, its row is deleted by UUID in the same batch as the
            // updates.
            if (model != null)//删除沽请处理
                paramsMap.Add($"delete from  selrofen_u_orderdish where UUID='{model.UUID}' ", null);
            // Without checkout details, the updates and the optional delete run in the final call
            // below.
            if (check != null && check.Details != null && check.Details.Count > 0)
            {
                //组装待插入的Entity
                CheckoutMaster entityC = Mapper.Map<CheckoutMaster>(check);
                IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(check.Details);
                EntityMapping mappingC = EntityMappingCollection.Mappings[entityC.GetType().FullName];
                EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                DbParameter[] psC = _uTogoRepository.GetParametersFromEntity(entityC, mappingC.InsertSql);
                paramsMap.Add(mappingC.InsertSql, psC);

                int i = detailMapping.InsertSql.Length;
                foreach (CheckoutDetail d in detailEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, detailMapping.InsertSql);
                    paramsMap.Add(detailMapping.InsertSql.PadLeft(i, ' '), dps);
                    i++;
                }
                _commonService.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, paramsMap);
                // First batch: the togo, table and dish updates, the optional delete, the checkout
                // rows and the material statements. The map is then cleared for the follow-up
                // statements.
                bool paramResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                paramsMap.Clear();

                // Each dish is reloaded by UUID and gets the same material update, '-1' log and
                // commission handling as in CheckWS.
                foreach (var item in order.Tables[0].OrderDishes)
                {
                    List<DbParameter> dbParameters = new List<DbParameter>();
                    if (ClientConfig.Current.IsSqlite)
                    {
                        dbParameters.Add(new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                    }
                    else
                    {
                        dbParameters.Add(new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                    }
                    //deletedishmaterial
                    var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID", parameterValues: dbParameters.ToArray()).SingleOrDefault();
                    if (orderdish == null)
                        continue;
                    paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                    #region 平板扫码上传报数据 #餐饮销售员提成start 

                    var sqlLog = string.Empty;
                    var dishModel = item.Dish;
                    if (dishModel == null)
                    {
                        var quService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                        dishModel = quService.GetDishInfoByNo(item.ChDishno);
                        #region 异常日志上报
                        if (dishModel == null)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '线上线下品项不一致' , {0} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                        }
                        #endregion
                    }
                    if (dishModel != null && dishModel.ChDishflag.IsTrue())
                    {
                        decimal baseAmt = 0;
                        //"1":按金额提成;
                        //"2":按份数提成；
                        if (dishModel.ChDishtype == "1")
                        {
                            baseAmt = dishModel.IntDishDeduct.Value / 100 * (item.NumNum - item.NumBack) * item.NumPrice * ((decimal)item.IntDiscount / 100);
                        }
                        else if (dishModel.ChDishtype == "2")
                        {
                            baseAmt = (item.NumNum - item.NumBack) * dishModel.NumDishDeduct.Value;
                        }
                        if (baseAmt != 0)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '品项销售员提成' , {baseAmt} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                        }
                    }
                    #endregion
                }
            }
            // The method's result comes from this call; an empty map returns true.
            if (paramsMap.Count > 0)
            {
                //事务处理
                bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                return result;
            }
            return true;
        }

        /// <summary>
        /// 送货员输入完取餐号后发送到此服务中
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="emp"></param>
        /// <returns></returns>
        public bool SendWS(UTogoModel togoModel, string emp)
        {
            // Marks a togo as handed to emp. It sets vch_togo_operid, dt_deliver now and ch_upflag
            // 'N', and returns true when at least one row changed.
            List<DbParameter> parameters = new List<DbParameter>();

            if (!ClientConfig.Current.IsSqlite)
            {
                parameters.Add(new NpgsqlParameter("@delive", DbType.DateTime) { Value = DateTime.Now });
            }
            else
            {
                parameters.Add(new SQLiteParameter("@delive", DbType.DateTime) { Value = DateTime.Now });
            }

            string sql = "";
            //#此处若电脑时间不一致钱会导致premier统计客流时流水日期不一致
            if (!string.IsNullOrWhiteSpace(togoModel.ChBillnoOnLine))
            {
                // When the togo has an online bill number, rows are matched by trimmed
                // ch_billnoonline, which can cover several local rows sharing that online number.
                sql = @" update selrofen_u_togo set ch_upflag = 'N', vch_togo_operid = @emp,dt_deliver=@delive where trim(ch_billnoonline) =@billno ";
                parameters.Add(CreateParameter("@billno", togoModel.ChBillnoOnLine.Trim()));
            }
            else
            {
                sql = @" update selrofen_u_togo set ch_upflag = 'N', vch_togo_operid = @emp,dt_deliver=@delive where trim(ch_billno) =@billno ";
                parameters.Add(CreateParameter("@billno", togoModel.ChBillno));
            }
            parameters.Add(CreateParameter("@emp", emp.Trim()));
            // emp is trimmed here, so a null emp throws before the update runs.
            bool excute = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(sql, parameterValues: parameters.ToArray()) > 0;
            return excute;
        }

        /// <summary>
        /// Computes member points and a visit count for a checkout and posts them through
        /// IVipMemberCuramount.SaveMemberPointNew. Without checkout.VipMember it returns false
        /// without calling that service. checkout.TotalPoint is always set, to 0 when no member. On
        /// success the checkout's member Point grows by the score.
        /// </summary>
        public bool SaveMemberConsume(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel checkout, ref string errMsg)
        {
            //调用微服务API
            IVipMemberCalc calcService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
            // The parameter model carries the pay number, the owner branch, the operator, the
            // whole checkout and its State as sale type.
            var vipMemberCalc = new SaveMemberConsumeParameterModel();
            bool result = false;

            vipMemberCalc.PayNo = checkout.Payno;
            vipMemberCalc.BranchNo = ClientConfig.Current.OwnerBranch.ChBranchno;
            vipMemberCalc.OperId = checkout.OperID;
            vipMemberCalc.Checkout = checkout;
            vipMemberCalc.SaleType = checkout.State;

            decimal score = 0;
            decimal consumeTicks = 0;
            if (checkout.VipMember != null)
            {
                IVipMember vipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                VipMemberModel member = checkout.VipMember;

                OrderMasterService os = new OrderMasterService();

                // Calculation rules are fetched once with an empty argument. A null list leaves
                // the score at 0 and the rule null.
                var allMemberCalc = calcService.GetAllMemberCalc("");

                // A disconnected proxy triggers a reconnect and returns false. The caller has to
                // retry; nothing has been posted yet.
                if (!ServiceProxy.IsConnected)
                {
                    ServiceProxy.Connect();
                    return false;
                }

                VipMemberCalcModel memberCalc = null;

                if (allMemberCalc == null)
                {
                    score = 0;
                }
                else
                {
                    //计算出积分的重点类型积分公式(可能会因为会员卡重点有问题而报错，赞时捕获异常，异常显示为 #FACTOR# 在界面上看不见，计算结果为0)
                    memberCalc = allMemberCalc.Where(c => c.Typeno.Trim().Equals(member.MType.Typeno.Trim())).SingleOrDefault();
                    score = os.CalcuateMemberPoint(order, checkout, memberCalc);
                }

                //计算出行生次数 （需重构，赞时如下计算）
                if (checkout.State == "T")//禁止累计消费次数 只有退单的能退掉累计次数
                {
                    // For State "T", visits are summed from dish NumMcount: 'Y' dishes add and 'C'
                    // dishes subtract. For example, Y 2, Y 1 and C 1 give 2. Other states use
                    // CountConsumeTicks.
                    order.Tables[0].OrderDishes.ToList().FindAll(x => x.ChMcountflag == "Y").ForEach(d => consumeTicks += d.NumMcount.TryDec());
                    order.Tables[0].OrderDishes.ToList().FindAll(x => x.ChMcountflag == "C").ForEach(d => consumeTicks += -d.NumMcount.TryDec());
                }
                else
                {
                    consumeTicks = os.CountConsumeTicks(order, memberCalc, member);
                }

                decimal memAmount = checkout.Details.Where(d => d.PayModeNo.Equals("02")).Sum(d => d.RealAmount);
                // Ticket numbers are taken from every detail that carries one, and sent as used
                // tickets.
                var usedTicketList = checkout.Details.Where(d => !string.IsNullOrEmpty(d.TicketNo)).Select(d => d.TicketNo).ToList();

                // Score and visits are written back on the checkout as well as into the parameter
                // model, so callers saving the checkout afterwards store them.
                checkout.ConsumeScore = score;
                checkout.ConsumeTicks = consumeTicks;

                vipMemberCalc.ConsumeMember = member;
                vipMemberCalc.Count = consumeTicks;
                vipMemberCalc.Score = score;
                vipMemberCalc.FlowAmt = checkout.Cost;
                vipMemberCalc.UsedTickets = usedTicketList;

                if (!ServiceProxy.IsConnected)
                {
                    ServiceProxy.Connect();
                    return false;
                }

                result = true;
            }
            // Set outside the member block, so a checkout without a member ends with TotalPoint 0.
            checkout.TotalPoint = score;

            if (result)
            {
                IVipMemberCuramount curService = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
                // The parameter model and errMsg are passed by ref, so the service can change
                // both.
                bool bRes = curService.SaveMemberPointNew(togoModel,ref vipMemberCalc, ref errMsg);
                // The in-memory member balance is raised only after the service confirms the post.
                if (bRes && checkout.VipMember != null)
                {
                    checkout.VipMember.Point += score;
                }
                return bRes;
            }
            return false;
        }

        public bool SaveTmpTableOrder(UTmpOrderdishQuModel quModel, OrderMasterModel order, CheckoutMasterModel checkout, ref string errMsg, string orderType = "")
        {
            // Adds scanned dishes to a dine-in table's temporary order. The table must exist and
            // not be locked. A table without a bill gets new temp rows under order.Billno, while a
            // table with a bill continues it with renumbered dishes and an updated temp table.
            // Both paths end in one batch whose result is returned.
            errMsg = string.Empty;
            // The trimmed table number is matched exactly against ch_tableno.
            var tables = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.BaseData.DiningTable>(@"SELECT * FROM selrofen_bt_table WHERE ch_tableno = @tableno", parameterValues: new DbParameter[] { CreateParameter("@tableno", order.Tables[0].TableNo.Trim()) });
            if (tables == null || tables.Count == 0)
            {
                errMsg = string.Format("餐桌：{0}不存在", order.Tables[0].TableNo);
                return false;
            }
            var tableEntity = tables[0];
            if (tableEntity.Lockflag == "Y")
            {
                errMsg = string.Format("餐桌：{0}已经被锁定，不允许操作！", order.Tables[0].TableNo);
                return false;
            }
            #region 异常日志上报
            // Logging is wrapped in an empty catch, so a logging error never stops the order.
            try
            {
                string dishInfo = string.Format($"#######线上单号：{quModel.Billno}。扫码订单类型：{quModel.BillType}。\r\n菜品编码和规格：");
                quModel.OrderDishList.ToList().ForEach(p =>
                {
                    dishInfo = dishInfo + p.DishNoAndSpec + " # ";
                });
                Logger.WriteScanOrderLog($"【1】时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}，扫码订单审核品项明细：\r\n{dishInfo}");
            }
            catch { }
            #endregion
            // Keeps the first dish of each (ChBillno, ChTableno, IntId) group; two incoming
            // entries with IntId 3 for the same bill and table become one.
            quModel.OrderDishList = quModel.OrderDishList.GroupBy(p => new { p.ChBillno, p.ChTableno, p.IntId }).Select(p => p.First()).ToList();
            //插入临时表，若之前扫码点过单，则在原来的基础上增加
            bool isNew = true;//是否是首次点餐
            // A bill already on the table means this order continues it, so order.Billno is
            // replaced by the table's bill.
            if (!string.IsNullOrEmpty(tableEntity.Billno))
            {
                isNew = false;
                order.Billno = tableEntity.Billno;
            }
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            string computerName = "";
            // Without an order type the machine name follows the "扫码:" prefix; otherwise the order
            // type does.
            if (string.IsNullOrEmpty(orderType))
            {
                computerName = string.Format("扫码:{0}", Computer.Instance.ComputerName);//超出限制会出 invalid input syntax for integer: "HOTEL" 
            }
            else
            {
                computerName = string.Format("扫码:{0}", orderType);
            }
            // Capped at 30 characters, as the inline note on the format line warns about longer
            // values.
            computerName = CommonService.CutString(computerName, 30);
            if (isNew)
            {
                // A new order opens the table: open time now, kind "1", state "N" and the new bill
                // number, written through the table mapping's update SQL.
                tableEntity.Opertime = DateTime.Now;
                tableEntity.Kind = "1";
                tableEntity.State = "N";
                tableEntity.Billno = order.Billno;
                EntityMapping tableMapping = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.BaseData.DiningTable).FullName];
                DbParameter[] tablePS = _uTogoRepository.GetParametersFromEntity(tableEntity, tableMapping.GetUpdateSql());
                paramsMap.Add(tableMapping.GetUpdateSql(), tablePS);

                OrderTempMaster master = new OrderTempMaster();
                master.Billno = order.Billno;
                master.Bustype = order.Bustype;
                master.State = "1";
                master.OperID = order.OperID;
                master.OperDate = order.OperDate;
                master.Business = "2";
                master.Busmode = "1";
                master.Upflag = "N";
                EntityMapping masterMapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                DbParameter[] masterPS = _uTogoRepository.GetParametersFromEntity(master, masterMapping.InsertSql);
                paramsMap.Add(masterMapping.InsertSql, masterPS);

                EVMETOR.Middleware.Models.Pos.OrderTempTableModel tempTable = new OrderTempTableModel();

                // The temp table memo is a fixed text, or that text with the customer's note in
                // brackets.
                tempTable.Memo = string.IsNullOrEmpty(quModel.Note) ? "扫码点菜" : string.Format("扫码点菜[{0}]", quModel.Note);
                tempTable.Upflag = "N";
                tempTable.WayNo = "";
                tempTable.Billno = order.Billno;
                // The temp table cost starts at checkout.Due, and the person count is
                // quModel.People parsed with TryInt.
                tempTable.Cost = checkout.Due;
                tempTable.Person = quModel.People.TryInt();
                tempTable.TableNo = order.Tables[0].TableNo.Trim();
                // Workno keeps the online bill number, linking the temp table to its scanned
                // order.
                tempTable.Workno = quModel.Billno;
                tempTable.OperID = Singleton<OperatorModel>.Instance.VchOperID;
                tempTable.DtOperdate = DateTime.Now;
                tempTable.ChOrigin = order.Tables[0].ChOrigin;
                OrderTempTable obj = Mapper.Map<OrderTempTable>(tempTable);
                EntityMapping entity = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                DbParameter[] tableParams = _uTogoRepository.GetParametersFromEntity(obj, entity.InsertSql);
                paramsMap.Add(entity.InsertSql, tableParams);

                List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();
                //插入临时主附表
                foreach (OrderDishModel dish in quModel.OrderDishList)
                {
                    dish.VchComputer = computerName;
                    dish.ChBillno = order.Billno;
                    dish.ChTableno = order.Tables[0].TableNo.Trim();
                    dish.ChSaveflag = "1";
                    // NumPriceOrg1 defaults to NumPriceOrg when not set.
                    if (!dish.NumPriceOrg1.HasValue)
                    {
                        dish.NumPriceOrg1 = dish.NumPriceOrg;
                    }
                    //只支持一个做法
                    if (!string.IsNullOrEmpty(dish.DishMemo))
                    {
                        // A text DishMemo becomes the dish's only memo, so existing memos are
                        // replaced. Otherwise the existing memos are relinked to this bill, table
                        // and IntId.
                        OrderDishMemoModel memo = new OrderDishMemoModel
                        {
                            ChBillno = order.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = dish.DishMemo,
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = dish.Memo.Count + 1,
                            IntId = dish.IntId,
                            NumNum = dish.NumNum,
                            NumBack = dish.NumBack,
                            NumPriceAdd = dish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true
                        };
                        IList<OrderDishMemoModel> lst = new List<OrderDishMemoModel>();
                        lst.Add(memo);
                        dish.Memo = lst;
                        memoTmpList.Add(memo);
                    }
                    else
                    {
                        // Existing memos are kept and inserted after being linked to the dish's
                        // IntId and the order's bill and table.
                        if (dish.Memo != null)
                        {
                            foreach (var me in dish.Memo)
                            {
                                me.IntId = dish.IntId;
                                me.ChBillno = order.Billno;
                                me.ChTableno = order.Tables[0].TableNo;

                                memoTmpList.Add(me);
                            }
                        }
                    }
                }
                // Dishes are mapped from the deduplicated quModel list, not from order.Tables.
                IList<OrderTempDish> dishEntities = Mapper.Map<IList<OrderTempDish>>(quModel.OrderDishList);
                EntityMapping dishMapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                int j = 1;
                foreach (OrderTempDish d in dishEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                    // Keys are prefixed with j spaces starting at one, so even the first dish key
                    // differs from the bare insert text. The second dish has two spaces, and so
                    // on.
                    paramsMap.Add("".PadLeft(j, ' ') + dishMapping.InsertSql, dps);
                    j++;
                }
                //插入做法表
                IList<OrderTempDishMemo> memoEntities = Mapper.Map<IList<OrderTempDishMemo>>(memoTmpList);
                if (memoEntities.Count > 0)
                {
                    EntityMapping memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                    // Memo keys use PadLeft from the memo SQL's own length, so the first one is
                    // unprefixed.
                    j = memoMapping.InsertSql.Length;
                    foreach (OrderTempDishMemo m in memoEntities)
                    {
                        DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                        paramsMap.Add(memoMapping.InsertSql.PadLeft(j, ' '), mps);
                        j++;
                    }
                }

                // UpdateDishWarn gets order.Tables[0].OrderDishes, not the deduplicated quModel
                // list.
                _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
            }
            else
            {
                //更新临时表
                string sql = string.Format(@"select Max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where ch_billno = '{0}' and ch_tableno = '{1}' ", EscapeLiteral(tableEntity.Billno), EscapeLiteral(tableEntity.Tableno));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                // Highest int_id already in the temp dish table for this bill and table. A null
                // result leaves 0.
                object intIdObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
                int intId = 0;
                if (intIdObj != null)
                {
                    intId = intIdObj.ToString().TryInt();
                }

                List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();

                foreach (OrderDishModel dish in quModel.OrderDishList)
                {
                    // Numbering continues after that maximum: with max 5, the new dishes become 6,
                    // 7 and so on.
                    intId++;
                    dish.VchComputer = computerName;
                    dish.ChBillno = tableEntity.Billno;
                    dish.ChTableno = order.Tables[0].TableNo.Trim();
                    dish.ChSaveflag = "1";
                    dish.IntId = intId;
                    if (!string.IsNullOrEmpty(dish.DishMemo))
                    {
                        OrderDishMemoModel memo = new OrderDishMemoModel
                        {
                            ChBillno = tableEntity.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = dish.DishMemo,
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = dish.Memo.Count + 1,
                            IntId = dish.IntId,
                            NumNum = dish.NumNum,
                            NumBack = dish.NumBack,
                            NumPriceAdd = dish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true
                        };
                        IList<OrderDishMemoModel> lst = new List<OrderDishMemoModel>();
                        lst.Add(memo);
                        dish.Memo = lst;
                        memoTmpList.Add(memo);
                    }
                    else
                    {
                        if (dish.Memo != null)
                        {
                            foreach (var me in dish.Memo)
                            {
                                me.IntId = dish.IntId;

                                // order.Billno equals tableEntity.Billno here because it was
                                // reassigned when the table's bill was found.
                                me.ChBillno = order.Billno;
                                me.ChTableno = order.Tables[0].TableNo;

                                memoTmpList.Add(me);
                            }
                        }
                    }
                }
                //插入临时表菜品
                IList<OrderTempDish> dishEntities = Mapper.Map<IList<OrderTempDish>>(quModel.OrderDishList);
                EntityMapping dishMapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                // The dish keys get the same space prefixes as in the new-table path. After the
                // loop, an update adds checkout.Due to the temp table's num_cost (50 + 30 gives
                // 80) and overwrites its memo and person count.
                int j = 1;
                foreach (OrderTempDish d in dishEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                    paramsMap.Add("".PadLeft(j, ' ') + dishMapping.InsertSql, dps);
                    j++;
                }
                //更新临时表桌台表
                paramsMap.Add(string.Format(@"update selrofen_u_tmp_table set  num_cost = num_cost + {0},vch_memo = @memo,int_person={1} where ch_billno = @billno and ch_tableno = @tableno",
                    checkout.Due,
                    order.Tables[0].Person), new DbParameter[]
                    {
                        CreateParameter("@memo", string.IsNullOrEmpty(quModel.Note) ? "扫码点菜" : quModel.Note + "[扫码点菜]"),
                        CreateParameter("@billno", tableEntity.Billno),
                        CreateParameter("@tableno", tableEntity.Tableno)
                    });
                //插入临时表做法
                IList<OrderTempDishMemo> memoEntities = Mapper.Map<IList<OrderTempDishMemo>>(memoTmpList);
                if (memoEntities.Count > 0)
                {
                    // Memo inserts use padded keys as in the new-table path.
                    EntityMapping memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                    j = memoMapping.InsertSql.Length;
                    foreach (OrderTempDishMemo m in memoEntities)
                    {
                        DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                        paramsMap.Add(memoMapping.InsertSql.PadLeft(j, ' '), mps);
                        j++;
                    }
                }
                // As in the new-table path, UpdateDishWarn receives the order's first table
                // dishes.
                _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
            }
            //事务处理
            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
            // The serialized statement map and result are logged after execution; logging errors
            // are swallowed and do not change the result.
            try
            {
                Logger.WriteScanOrderLog($"【2】时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}，扫码订单类型：{quModel.BillType}，扫码订单审核结果：{result}，扫码订单审核品项sql：{Newtonsoft.Json.JsonConvert.SerializeObject(paramsMap)}。\r\n\r\n");
            }
            catch { }
            return result;
        }

        /// <summary>
        /// 扫码付款
        /// </summary>
        /// <param name="togoModel"></param>
        /// <param name="order"></param>
        /// <param name="checkout"></param>
        /// <param name="msg"></param>
        /// <param name="saleMode"></param>
        /// <param name="MicroTypeStr"></param>
        /// <returns></returns>
        public bool SaveTableOrderForPay(UTogoModel togoModel, OrderMasterModel order, CheckoutMasterModel checkout, ref string msg, string saleMode = "", string MicroTypeStr = "")
        {
            // Saves a scanned order with its payment. In order, it checks the table, posts member
            // consumption, opens or updates the table's temporary rows for pre-pay orders, and
            // renumbers and stamps dishes and memos. Then it inserts or updates the master and
            // table rows, inserts dishes, memos and checkout, and adds material, commission and
            // togo statements. Member consumption is posted before any local write.
            msg = string.Empty;
            #region 代销扫码逻辑 四期 新增
            // Table checks run only for orders not on "Q000" whose pickup number starts with "A":
            // the table must exist and not be locked.
            if (!order.Tables[0].TableNo.Trim().Equals("Q000") && !string.IsNullOrEmpty(order.GetFoodNo) && order.GetFoodNo.StartsWith("A"))
            {
                var tables = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.BaseData.DiningTable>(@"SELECT * FROM selrofen_bt_table WHERE trim(ch_tableno) = @tableno", parameterValues: new DbParameter[] { CreateParameter("@tableno", order.Tables[0].TableNo.Trim()) });
                if (tables == null || tables.Count == 0)
                {
                    msg = string.Format("餐桌：{0}不存在", order.Tables[0].TableNo);
                    return false;
                }
                var tableEntity = tables[0];
                if (tableEntity.Lockflag == "Y")
                {
                    msg = string.Format("餐桌：{0}已经被锁定，不允许操作！", order.Tables[0].TableNo);
                    return false;
                }
            }
            #endregion

            #region 会员卡处理
            string computerName = "";
            if (string.IsNullOrEmpty(MicroTypeStr))
            {
                computerName = string.Format("扫码:{0}", Computer.Instance.ComputerName);//超出限制会出 invalid input syntax for integer: "HOTEL" 
            }
            else
            {
                computerName = string.Format("扫码:{0}", MicroTypeStr);
            }
            // The computer name gets the "扫码:" prefix and is capped at 30 characters, as in
            // SaveTmpTableOrder.
            computerName = CommonService.CutString(computerName, 30);

            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            //如果会员卡消费，那么进行会员积分、余额计算
            if (!string.IsNullOrEmpty(checkout.MemberNo))
            {
                try
                {
                    VipMemberModel vipMember1 = vipMemberService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.OwnerBranch.ChBranchno);
                    if (vipMember1 != null)
                    {
                        checkout.VipMember = vipMember1;
                        checkout.Hq = "Y";
                        //生成会员消费记录                        
                        OrderMasterService os = new OrderMasterService();
                        // Member points are posted before anything local is saved. Each detail's
                        // memo is then written to the scan log.
                        bool memberResult = SaveMemberConsume(togoModel, order, checkout, ref msg);
                        string memoLog = $"{DateTime.Now.ToString("yyyy-MM-dd")}，付款编号备注：";
                        checkout.Details.ToList().ForEach(p => { memoLog += p.Memo + "#"; });
                        Logger.WriteScanOrderLog(memoLog);
                        if (!memberResult)
                        {
                            Logger.Error(msg, new Exception($"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}结算失败！"), true);
                            msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}结算失败！";
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}查询失败！";
                    Logger.Error(msg, ex, true);
                    return false;
                }
            }
            #endregion

            #region 预点菜时需要更新桌台表
            bool isNew = false;
            // For pre-pay orders the table's temporary rows are opened or refreshed in the same
            // batch.
            if (order.IsPrePay)
            {
                var tables = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.BaseData.DiningTable>(
                    @"select * from selrofen_bt_table where ch_tableno = @tableno", parameterValues: new DbParameter[] { CreateParameter("@tableno", order.Tables[0].TableNo) });
                if (tables != null && tables.Count > 0)
                {
                    var tableEntity = tables[0];
                    //插入临时表，若之前扫码点过单，则在原来的基础上增加
                    if (string.IsNullOrEmpty(tableEntity.Billno))
                    {
                        // A table without a bill is opened under checkout.Billno, with a temp
                        // table at cost 0 and a temp master.
                        tableEntity.Opertime = DateTime.Now;
                        tableEntity.Kind = "1";
                        tableEntity.State = "N";
                        tableEntity.Tableno = order.Tables[0].TableNo;
                        tableEntity.Billno = checkout.Billno;
                        EntityMapping tableMapping = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.BaseData.DiningTable).FullName];
                        DbParameter[] tablePS = _uTogoRepository.GetParametersFromEntity(tableEntity, tableMapping.GetUpdateSql());
                        paramsMap.Add(tableMapping.GetUpdateSql(), tablePS);
                        //插入临时主附表
                        OrderTempTable tempTable = new OrderTempTable();
                        tempTable.Memo = order.Tables[0].Memo;
                        tempTable.Person = order.Tables[0].Person;
                        tempTable.Upflag = "N";
                        tempTable.TableNo = order.Tables[0].TableNo;
                        tempTable.Workno = order.Tables[0].Workno;
                        tempTable.OperID = Singleton<OperatorModel>.Instance.VchOperID;
                        tempTable.DtOperdate = DateTime.Now;
                        tempTable.Billno = checkout.Billno;
                        tempTable.State = "1";
                        tempTable.Cost = 0;
                        tempTable.ChOrigin = order.Tables[0].ChOrigin;

                        EntityMapping tableMapping2 = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.Pos.OrderTempTable).FullName];
                        DbParameter[] tableParams = _uTogoRepository.GetParametersFromEntity(tempTable, tableMapping2.InsertSql);
                        paramsMap.Add(tableMapping2.InsertSql, tableParams);

                        OrderTempMaster master = new OrderTempMaster();
                        master.Billno = checkout.Billno;
                        master.Bustype = checkout.Bustype;
                        master.Upflag = "N";
                        master.State = "1";
                        master.OperID = tempTable.OperID;
                        master.OperDate = tempTable.DtOperdate;
                        master.Business = "2";
                        master.Busmode = "1";
                        EntityMapping masterMapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                        DbParameter[] masterPS = _uTogoRepository.GetParametersFromEntity(master, masterMapping.InsertSql);
                        paramsMap.Add(masterMapping.InsertSql, masterPS);
                    }
                    else
                    {
                        // A table that already has a bill only gets its temp table memo and person
                        // count updated; the person value is written inline as a quoted literal.
                        paramsMap.Add(string.Format(@"update selrofen_u_tmp_table set vch_memo = @memo,int_person = '{0}' where ch_billno = @billno and ch_tableno = @tableno",
                                            order.Tables[0].Person), new DbParameter[] { CreateParameter("@memo", order.Tables[0].Memo), CreateParameter("@billno", order.Tables[0].Billno), CreateParameter("@tableno", order.Tables[0].TableNo) });
                        isNew = true;
                    }
                }
            }
            #endregion

            #region 主附单保存
            List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();
            string sql = string.Format(@"select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", EscapeLiteral(order.Billno), EscapeLiteral(order.Tables[0].TableNo));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // intId becomes the larger of the highest int_id in the dish table and in the temp
            // dish table for this bill and table.
            object intIdObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            int intId = intIdObj.TryInt();

            sql = string.Format(@"select max(ifnull(int_id,0)) from selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", EscapeLiteral(order.Billno), EscapeLiteral(order.Tables[0].TableNo));
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            intIdObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            // With dish max 4 and temp max 6, intId is 6, and incoming IntIds 1 and 2 become 7 and
            // 8 below.
            if (intId < intIdObj.TryInt())
            {
                intId = intIdObj.TryInt();
            }

            order.OperDate = DateTime.Now;
            foreach (var table in order.Tables)
            {
                table.Billno = order.Billno;
                table.State = "1";
                table.PayNo = checkout.Payno;
                table.Upflag = "N";
                foreach (OrderDishModel dish in table.OrderDishes)
                {
                    dish.ChBillno = order.Billno;
                    dish.ChTableno = table.TableNo.Trim();
                    dish.ChPayno = checkout.Payno;

                    // Offsets each incoming IntId, so new dishes never reuse a number already
                    // stored for the bill.
                    dish.IntId += intId;
                    dish.VchComputer = computerName;
                    dish.ChUpflag = "N";
                    dish.ChSaveflag = "1";
                    //只支持一个做法
                    if (!string.IsNullOrEmpty(dish.DishMemo))
                    {
                        // Same single-memo rule as SaveTmpTableOrder, but a null Memo counts as
                        // zero here.
                        OrderDishMemoModel memo = new OrderDishMemoModel
                        {
                            ChBillno = order.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = dish.DishMemo,
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = (dish.Memo?.Count ?? 0) + 1,
                            IntId = dish.IntId,
                            NumNum = dish.NumNum,
                            NumBack = dish.NumBack,
                            NumPriceAdd = dish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true
                        };
                        IList<OrderDishMemoModel> lst = new List<OrderDishMemoModel>();
                        lst.Add(memo);
                        dish.Memo = lst;
                    }
                    else
                    {
                        if (dish.Memo != null)
                        {
                            foreach (var me in dish.Memo)
                            {
                                me.IntId = dish.IntId;

                                me.ChBillno = order.Billno;
                                me.ChTableno = order.Tables[0].TableNo;
                            }
                        }
                    }
                    // A null Memo contributes nothing to the memo list.
                    memoTmpList = memoTmpList.Concat(dish.Memo ?? new List<OrderDishMemoModel>()).ToList();
                }
            }
            #endregion

            #region 付款单保存
            // The checkout follows the order's bill, business type and trimmed table number.
            checkout.Billno = order.Billno;
            checkout.Bustype = order.Bustype;
            checkout.Tableno = order.Tables[0].TableNo.Trim();
            foreach (var d in checkout.Details)
            {
                // Each detail takes the pay number. With a member, CardRemain becomes the member's
                // Num_Amount plus Due, for example 120 + 30 = 150.
                d.Payno = checkout.Payno;
                //如果是会员，那么重新读取到扣费后的会员余额
                if (checkout.VipMember != null)
                    d.CardRemain = checkout.VipMember.Num_Amount + checkout.Due;
            }
            #endregion

            #region 数据持久化
            //组装待插入的Entity
            OrderMaster orderEntity = Mapper.Map<OrderMaster>(order);
            OrderTable orderTableEntity = Mapper.Map<OrderTable>(order.Tables[0]);

            //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息            
            EntityMapping orderMapping = EntityMappingCollection.Mappings[orderEntity.GetType().FullName];
            EntityMapping orderTableMapping = EntityMappingCollection.Mappings[orderTableEntity.GetType().FullName];

            //设置参数                            
            //处理一单已经扫过码仍然可以在付款时重新计算付款
            object existObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_master where ch_billno = '" + EscapeLiteral(order.Billno) + "'");
            // A bill whose master row already exists is updated instead of inserted, so paying it
            // again rewrites the row.
            if (existObj.TryInt() == 0)
            {
                DbParameter[] orderps = _uTogoRepository.GetParametersFromEntity(orderEntity, orderMapping.InsertSql);
                paramsMap.Add(orderMapping.InsertSql, orderps);
            }
            else
            {
                DbParameter[] orderps = _uTogoRepository.GetParametersFromEntity(orderEntity, orderMapping.UpdateSql);
                paramsMap.Add(orderMapping.UpdateSql, orderps);
            }

            // The same insert-or-update choice is made for the order table row.
            existObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from selrofen_u_table where ch_billno = '" + EscapeLiteral(order.Billno) + "'");
            if (existObj.TryInt() == 0)
            {
                DbParameter[] orderTableps = _uTogoRepository.GetParametersFromEntity(orderTableEntity, orderTableMapping.InsertSql);
                paramsMap.Add(orderTableMapping.InsertSql, orderTableps);
            }
            else
            {
                DbParameter[] orderTableps = _uTogoRepository.GetParametersFromEntity(orderTableEntity, orderTableMapping.UpdateSql);
                paramsMap.Add(orderTableMapping.UpdateSql, orderTableps);
            }


            // Dishes and memos are always inserted, and dishEntities[0] requires the first table
            // to have a dish.
            IList<OrderDish> dishEntities = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
            IList<OrderDishMemo> memoEntities = Mapper.Map<IList<OrderDishMemo>>(memoTmpList);

            EntityMapping dishMapping = EntityMappingCollection.Mappings[dishEntities[0].GetType().FullName];
            int i = dishMapping.InsertSql.Length;
            foreach (OrderDish d in dishEntities)
            {
                DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                paramsMap.Add(dishMapping.InsertSql.PadLeft(i, ' '), dps);

                i++;
            }

            if (memoEntities.Count > 0)
            {
                EntityMapping memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                i = memoMapping.InsertSql.Length;
                foreach (OrderDishMemo m in memoEntities)
                {
                    DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                    paramsMap.Add(memoMapping.InsertSql.PadLeft(i, ' '), mps);

                    i++;
                }
            }
            // Warning statements for the first table's dishes join the batch.
            _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
            // With payment details, the checkout rows and material statements are added and
            // everything collected so far runs now. The map is then cleared for the follow-up
            // statements.
            if (checkout != null && checkout.Details != null && checkout.Details.Count > 0)
            {
                //组装待插入的Entity
                checkout.Computer = computerName;
                checkout.Details.ToList().ForEach(d => d.Computer = computerName);
                CheckoutMaster entity = Mapper.Map<CheckoutMaster>(checkout);
                IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
                paramsMap.Add(mapping.InsertSql, ps);

                i = detailMapping.InsertSql.Length;
                foreach (CheckoutDetail d in detailEntities)
                {
                    Middleware.Logger.WriteScanOrderLog(System.DateTime.Now.ToString("yyyy-MM-dd") + ",付款编号备注：" + d.Memo);
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, detailMapping.InsertSql);
                    paramsMap.Add(detailMapping.InsertSql.PadLeft(i, ' '), dps);
                    i++;
                }
                _commonService.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, paramsMap);
                bool paramResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                paramsMap.Clear();

                foreach (var item in order.Tables[0].OrderDishes)
                {
                    //deletedishmaterial
                    var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID"
                        , parameterValues: !ClientConfig.Current.IsSqlite ? new DbParameter[] { new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid } }
                        : new DbParameter[] { new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid } }).SingleOrDefault();
                    if (orderdish == null)
                        continue;
                    // Follow-up per dish: the material update, the '-1' log for unknown dish info
                    // and the '7' commission log, as in CheckWS.
                    paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                    #region 平板扫码上传报数据 #餐饮销售员提成start 
                    var sqlLog = string.Empty;
                    var dishModel = item.Dish;
                    if (dishModel == null)
                    {
                        var quService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                        dishModel = quService.GetDishInfoByNo(item.ChDishno);
                        #region 异常日志上报
                        if (dishModel == null)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '线上线下品项不一致' , {0} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                        }
                        #endregion
                    }
                    if (dishModel != null && dishModel.ChDishflag.IsTrue())
                    {
                        decimal baseAmt = 0;
                        //"1":按金额提成; 
                        //"2":按份数提成；
                        if (dishModel.ChDishtype == "1")
                        {
                            baseAmt = dishModel.IntDishDeduct.Value / 100 * (item.NumNum - item.NumBack) * item.NumPrice * ((decimal)item.IntDiscount / 100);
                        }
                        else if (dishModel.ChDishtype == "2")
                        {
                            baseAmt = (item.NumNum - item.NumBack) * dishModel.NumDishDeduct.Value;
                        }
                        if (baseAmt != 0)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '品项销售员提成' , {baseAmt} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                        }
                    }
                    #endregion
                }
            }
            #region 【微订单】若是付款核销，需要回写取单号
            #region 
            // AR and tel come from ChWxpayno, which must not be null.
            string AR = "";
            string tel = "";
            // For a "WXAPP" prefix, tel is the character right after it: "WXAPP2..." gives "2".
            // Such a value needs at least six characters.
            if (togoModel.ChWxpayno.StartsWith("WXAPP"))
            {
                tel = togoModel.ChWxpayno.Substring(5, 1);
                AR = "WXAPP";
            }
            else
            {
                // Otherwise tel is the fifth character from the end, so "abc12345" gives "1", and
                // AR is "NSM"; the value needs at least five characters.
                tel = togoModel.ChWxpayno.Substring(togoModel.ChWxpayno.Length - 5, 1);
                AR = "NSM";
            }


            #endregion
            // Only pickup numbers starting with "B" and a tel of "2" or "0" rewrite the togo row.
            if (!string.IsNullOrEmpty(order.GetFoodNo) && order.GetFoodNo.StartsWith("B") && (tel.Equals("2") || tel.Equals("0")))
            {
                // The existing togo row is deleted and reinserted in the same batch, so the bill
                // keeps exactly one row.
                paramsMap.Add("delete from selrofen_u_togo where ch_billno = @billno", new DbParameter[] { CreateParameter("@billno", checkout.Billno) });
                // The new row takes the checkout amounts, ch_payflag 'Y', ch_upflag 'Z', the pay
                // number, the pickup number as memo and as ch_getfoodno, the WeChat pay number and
                // AR in vch_sm_sp_type. Operator, address and tel are left empty, and vch_person
                // is 1.
                string sqlTogo = string.Format(@"INSERT INTO selrofen_u_togo
		                                                (ch_billno,num_cost,num_discount,num_present,num_blotout,num_intend,vch_togo_operID,vch_address,vch_person
		                                                ,vch_tel,vch_operID,dt_operdate,dt_deliver,ch_payflag,ch_payno,ch_upflag,vch_memo,ch_wxpayno
		                                                ,ch_state,UUID,num_allowance,ws_flag,ch_origin,dt_OrderDate
                                                        ,dt_diningtime,daySeq,vch_sm_sp_type
                                                        ,ch_getfoodno)
	                                                VALUES
		                                                ('{0}',{1},{2},{3},{4},{5},'{6}','{7}',{8}
		                                                ,'{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}'
		                                                ,'{18}','{19}',{20},'{21}','{22}','{23}','{24}','{25}', '{26}'
                                                        ,'{27}')",
                                            EscapeLiteral(checkout.Billno),
                                            checkout.Cost,
                                            checkout.Discount,
                                            checkout.Present,
                                            checkout.Wipe,
                                            checkout.NumIntend, "", "", 1, "", EscapeLiteral(checkout.OperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), checkout.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), "Y", EscapeLiteral(checkout.Payno), "Z", EscapeLiteral(checkout.GetFoodNo),
                                            togoModel.ChWxpayno, //微信单号                                 
                                            "", Guid.NewGuid().SequentialGUID(), checkout.Allowance, togoModel.WsFlag, EscapeLiteral(togoModel.ChOrigin), checkout.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"),
                                            checkout.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"), "", AR, EscapeLiteral(checkout.GetFoodNo));

                paramsMap.Add(sqlTogo, null);
            }
            #endregion
            //事务处理
            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
            // Result of the final batch. Without checkout details, this single call also carries
            // the master, table, dish and memo statements.
            return result;
            #endregion
        }
        #endregion
        /// <summary>
        /// 扫码 查询会员H5
        /// </summary>
        /// <param name="memberModel"></param>
        /// <param name="togoModel"></param>
        /// <param name="memberNo">返回扫码单会员号</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool VipMemberQuery(VipMemberModel memberModel, UTogoModel togoModel, out string memberNo, out string msg)
        {
            // Finds the bill's member number on any one of its dish rows and queries the member
            // service. memberNo ends as the found number or "". Returns false only when the member
            // service throws, with msg set.
            memberNo = string.Empty;
            msg = string.Empty;
            memberModel = null;
            IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            string findMemberNo = string.Format(@"select vch_memberno from selrofen_u_orderdish where trim(ch_billno)='{0}' limit 1", EscapeLiteral(togoModel.ChBillno.Trim()));
            object memberObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(findMemberNo);
            // TryStr turns the scalar into a string before the null and empty checks.
            memberNo = memberObj.TryStr();
            if (memberObj == DBNull.Value || memberObj == null || memberNo == "")
            {
                memberNo = "";
            }
            else
            {
                try
                {
                    List<VipMemberModel> members = vipMemberService.GetMultMember(memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                    if (members != null && members.Count > 0)
                    {
                        memberModel = members[0];
                    }
                }
                catch (Exception ex)
                {
                    msg = $"单号为：{togoModel.ChBillno};会员{memberNo}查询失败！";
                    Logger.Error(ex);
                    return false;
                }
            }
            return true;
        }
        #region 线上微订单离线付款相关处理
        /// <summary>
        /// 线上微订单离线付款
        /// 返回单号清单
        /// </summary> 
        /// <param name="checkoutList"></param> 
        /// <param name="msg"></param> 
        /// <returns></returns>
        public bool ExcuteCheckout(List<CheckoutMasterModel> checkoutList, out string msg)
        {
            // Settles offline payments for online orders. In mobile-pay test mode it refuses at
            // once with msg "sc_TEST". For each checkout: member lookup, a new pay number, a
            // default pickup number, member consumption and an 'XX' blot-out detail. Inserts and
            // pay-number updates run as one batch, material updates as a second, and log rows of
            // types '1', '2', '3', '4', '9' and '7' as a third. A failure returns false, and
            // earlier checkouts remain saved.
            if (ClientConfig.Current.IsTestMobilePay)
            {
                msg = "sc_TEST";
                return false;
            }
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            msg = string.Empty;
            // An empty or null list returns false after msg is cleared.
            if (checkoutList == null || checkoutList.Count < 1)
                return false;
            IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            VipMemberModel vipMember = null;

            foreach (CheckoutMasterModel checkout in checkoutList)
            {
                vipMember = null;
                #region 会员卡处理                
                string findMemberNo = string.Format(@"select vch_memberno from selrofen_u_orderdish where trim(ch_billno)='{0}' limit 1", EscapeLiteral(checkout.Billno.Trim()));
                object memberObj = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(findMemberNo);
                // A blank or whitespace member number means no member, and no lookup is made.
                string memberNo = memberObj.TryStr();
                if (string.IsNullOrWhiteSpace(memberNo))
                {
                    memberNo = "";
                }
                else
                {
                    try
                    {
                        List<VipMemberModel> members = vipMemberService.GetMultMember(memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true, false);
                        if (members != null && members.Count > 0)
                        {
                            vipMember = members[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = $"单号为：{checkout.Billno};会员{memberNo.ToString()}查询失败！";
                        Logger.Error(ex);
                        return false;
                    }
                }
                #endregion

                // A fresh pay number and the current business type replace whatever the checkout
                // carried.
                string seq = _commonService.GenerateNewNum(SheetType.CheckOut, "yyMMdd", "", 4);
                //生成付款
                checkout.Payno = seq;
                checkout.Bustype = _commonService.DetermineBusyType();
                checkout.MemberNo = memberNo;
                // A missing pickup number defaults to "A" plus the bill's last four characters, so
                // a bill ending in 0017 gets "A0017". Bills shorter than four characters throw.
                if (checkout.GetFoodNo == null || string.IsNullOrEmpty(checkout.GetFoodNo))
                {
                    checkout.GetFoodNo = "A" + checkout.Billno.Substring(checkout.Billno.Length - 4, 4);
                }

                //如果会员卡消费，那么进行会员积分、余额计算
                if (vipMember != null || checkout.ListPayHang != null && checkout.ListPayHang.Count > 0)
                {
                    // && binds tighter than ||, so this runs for a found member or for a non-empty
                    // ListPayHang. In the second case VipMember stays null.
                    checkout.VipMember = vipMember;
                    checkout.Hq = "Y";
                    //生成会员消费记录
                    OrderMasterService os = new OrderMasterService();
                    OrderMasterModel orderMaster = os.GetOrderMasterModelByBillNo(checkout.Billno);
                    if (orderMaster == null)
                    {
                        msg = $"单号为：{checkout.Billno}找不到本地的点项记录！";
                        return false;
                    }
                    if (orderMaster.GetFoodNo == null || string.IsNullOrEmpty(orderMaster.GetFoodNo))
                    {
                        orderMaster.GetFoodNo = "A" + checkout.Billno.Substring(checkout.Billno.Length - 4, 4);
                    }
                    var vipMemberCalc = new SaveMemberConsumeParameterModel();
                    bool memberResult = os.SaveMemberConsume(orderMaster, checkout, ref msg, ref vipMemberCalc);
                    if (!memberResult)
                    {
                        msg = $"单号为：{checkout.Billno};会员{memberNo.ToString()}结算失败！";
                        return false;
                    }
                }

                foreach (var d in checkout.Details)
                {
                    d.Payno = seq;
                }
                // A non-zero Wipe adds an 'XX' detail of kind "D" for that amount.
                if (checkout.Wipe != 0)
                {
                    CheckoutDetailModel detailForWipe = new CheckoutDetailModel
                    {
                        Payno = seq,
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        DtOperdate = DateTime.Now,
                        Face = Convert.ToDecimal(checkout.Wipe),
                        FlowID = 1,
                        OperID = Singleton<OperatorModel>.Instance.VchOperID,
                        Payamount = Convert.ToDecimal(checkout.Wipe),
                        RealAmount = Convert.ToDecimal(checkout.Wipe),
                        PayModeNo = "XX",
                        Rate = 1,
                        Kind = "D",
                        Upflag = "N",
                        ChangeRmb = 0
                    };
                    checkout.Details.Add(detailForWipe);
                }

                #region 数据持久化
                //组装待插入的Entity
                CheckoutMaster entity = Mapper.Map<CheckoutMaster>(checkout);
                IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息
                EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                //设置参数

                DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
                // Checkout master and detail inserts use the padded-key scheme, followed by
                // pay-number updates on dishes, table and togo, and ch_payflag 'Y' on the togo.
                paramsMap.Add(mapping.InsertSql, ps);

                int i = detailMapping.InsertSql.Length;
                foreach (CheckoutDetail d in detailEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, detailMapping.InsertSql);
                    paramsMap.Add(detailMapping.InsertSql.PadLeft(i, ' '), dps);
                    i++;
                }

                string sql = @"update selrofen_u_orderdish set ch_payno =@payno where ch_billno =@billno ";
                paramsMap.Add(sql, new DbParameter[] { CreateParameter("@payno", checkout.Payno), CreateParameter("@billno", checkout.Billno) });

                string sqlTable = @"update selrofen_u_table set ch_payno =@payno where ch_billno =@billno";
                paramsMap.Add(sqlTable, new DbParameter[] { CreateParameter("@payno", checkout.Payno), CreateParameter("@billno", checkout.Billno) });

                string sqlTogo = @"update selrofen_u_togo set ch_payflag ='Y' , ch_payno =@payno where ch_billno =@billno ";
                paramsMap.Add(sqlTogo, new DbParameter[] { CreateParameter("@payno", checkout.Payno), CreateParameter("@billno", checkout.Billno) });

                string sqlDish = @"select * from selrofen_u_orderdish where ch_billno=@billno";
                var orderDish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(sqlDish, parameterValues: new DbParameter[] { CreateParameter("@billno", checkout.Billno) }).ToList();

                IList<OrderDishModel> dishes = Mapper.Map<IList<OrderDishModel>>(orderDish);
                // The general setting is read per checkout, for this POS number.
                SysSettingModel.GeneralSettingModel settingModel = _parameterService.GetGeneralSetting(ClientConfig.Current.PosNo);

                if (settingModel.SendCheckout)
                {
                    UTogoModel togoModel = GetTogoModel(checkout.Billno);

                    if (togoModel.ChOrigin != null && (togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin.Equals("EL") || togoModel.ChOrigin.Equals("BD")))
                    {
                        // With SendCheckout on and origin MT, EL or BD, the bill's DIS0000 dish
                        // row is deleted in the same batch.
                        var res = dishes.ToList().Find(x => x.ChDishno.Equals("DIS0000"));
                        if (res != null)
                            paramsMap.Add($"delete from  selrofen_u_orderdish where UUID='{res.UUID}' ", null);
                    }
                }
                // Material statements for the bill's stored dishes join the first batch.
                _commonService.UpdateDishMaterialNum(true, dishes, paramsMap);
                //事务处理
                bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                // The map is cleared so the material updates form their own batch.
                paramsMap.Clear();

                foreach (var item in dishes)
                {
                    DbParameter[] parameters = null;
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        parameters = new DbParameter[] { new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid } };
                    }
                    else
                    {
                        parameters = new DbParameter[] { new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid } };
                    }
                    //deletedishmaterial
                    var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID", parameterValues: parameters).SingleOrDefault();
                    if (orderdish == null)
                        continue;
                    paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                }
                if (paramsMap.Count > 0)
                {
                    bool orderDishParamsMapnResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                }
                // Cleared again before the log statements are collected.
                paramsMap.Clear();
                #endregion

                #region log
                // The order is reloaded so log rows use stored dishes with their flow ids and
                // existing logs. A missing order returns false after the payment batches already
                // ran.
                OrderMasterModel order = _orderMasterService.GetOrderMasterModelByBillNo(checkout.Billno.Trim());
                if (order == null)
                {
                    msg = string.Format("单号为：{0}找不到本地的点项记录！", checkout.Billno);
                    return false;
                }
                // Dishes of every table of the order are logged, not just the first.
                List<OrderDishModel> dishModels = new List<OrderDishModel>();
                foreach (OrderTableModel tab in order.Tables)
                {
                    dishModels.AddRange(tab.OrderDishes.ToList());
                }

                foreach (var d in dishModels)
                {
                    var sqlLog = string.Empty;

                    var dishModel = d.Dish;
                    if (dishModel == null)
                    {
                        var quService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                        dishModel = quService.GetDishInfoByNo(d.ChDishno);
                        #region 异常日志上报
                        if (dishModel == null)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{d.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , '线上线下品项不一致' , {0} ,'{d.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", d.VchOperID) });
                        }
                        #endregion
                    }
                    // Dishes with NumBack above zero get a '1' log row whose num_qty is NumNum −
                    // NumBack; 3 and 1 give 2.
                    if (d.NumBack > 0)
                    {
                        // The reason is taken from the newest existing type "1" log by Operdate,
                        // falling back to the dish's own reason.
                        var logs = d.Logs.Where(x => x.Type.Equals("1")).ToList().OrderByDescending(x => x.Operdate).ToList();
                        var str = logs.Count > 0 ? logs[0].Reason : "";
                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID,num_qty ) Values ( '1' , @impower , @reason , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , '' , '' , null ,'{d.UUID}' ,'{Guid.NewGuid().SequentialGUID()}',{d.NumNum - d.NumBack})   ";
                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", d.vch_impower ?? Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@reason", str == "" ? d.vch_reason : str), CreateParameter("@operid", order.OperID) });
                    }
                    // From here an else-if chain writes at most one of '3', '4', '2' or '9' per
                    // dish, in this order of precedence. The '1' and '7' rows are independent of
                    // it.
                    if (d.ChPresentflag.IsTrue())
                    {
                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '3' , @impower , @reason , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , '' , '' , null ,'{d.UUID}' ,'{Guid.NewGuid().SequentialGUID()}')   ";
                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", d.vch_impower ?? Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@reason", d.vch_reason), CreateParameter("@operid", order.OperID) });
                    }
                    else if (d.ChConsult != "0")//赠送不能
                    {
                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '4' , @impower , @reason , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , '' , '' , null ,'{d.UUID}','{Guid.NewGuid().SequentialGUID()}' )   ";
                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", d.vch_impower ?? Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@reason", d.vch_reason), CreateParameter("@operid", order.OperID) });
                    }
                    else if (vipMember != null && d.NumPrice != 0 && d.ChSuitflag != "Y" && d.IfMemberPrice)//非会员特价
                    {
                        // The member row applies only with a member, a non-zero price, a dish
                        // outside a suit and IfMemberPrice set, and is written only when the
                        // member type's Favourable is non-empty.
                        var member = vipMember;
                        string memo = string.Empty;
                        // Favourable "1" appends ":会员价" for Pricekind "1", or else the raw
                        // Pricekind. "2" appends the discount with a % sign, e.g. Discount 90
                        // gives "固定折扣:90%". "3" appends the project name when one is found.
                        if (!string.IsNullOrEmpty(member.MType.Favourable))
                        {
                            if (member.MType.Favourable == "1")
                            {
                                memo += "会员特价";
                                if (member.MType.Pricekind == "1")
                                {
                                    memo += ":会员价";
                                }
                                else
                                {
                                    memo += member.MType.Pricekind;
                                }
                            }
                            else if (member.MType.Favourable == "2")
                            {
                                memo += "固定折扣:" + member.MType.Discount + "%";
                            }
                            else if (member.MType.Favourable == "3")
                            {
                                memo += "方案折扣";
                                if (!string.IsNullOrEmpty(member.MType.Projectno))
                                {
                                    // The project name is read by project number; the number is
                                    // escaped for the literal.
                                    object projectname = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle($@"SELECT vch_projectname FROM selrofen_bt_project WHERE ch_projectno = '{EscapeLiteral(member.MType.Projectno)}'");
                                    if (projectname != null)
                                    {
                                        memo += $":{projectname}";
                                    }
                                }
                            }

                            // The member discount log records fixed texts for authority and
                            // reason, the built memo, the member number and ch_hqflag 'Y'.
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId,UUID ) Values ( '2' , '会员' , '会员折扣' , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , @memo , @memberno , 'Y','{d.UUID}','{Guid.NewGuid().SequentialGUID()}' )   ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@operid", order.OperID), CreateParameter("@memo", memo), CreateParameter("@memberno", member.Memberno) });
                        }
                    }
                    else if (d.IntDiscount != 100 && d.NumPrice != 0 && d.ChSuitflag != "Y")
                    {
                        // Other discounted dishes log type '2'. The memo is "整单折扣:" plus the
                        // discount, e.g. "整单折扣:85", or "方案折扣:" plus the project name when there is
                        // one.
                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '2' , @impower , @reason , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , @memo , '' , null ,'{d.UUID}','{Guid.NewGuid().SequentialGUID()}' )   ";
                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", d.vch_impower ?? Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@reason", d.vch_reason), CreateParameter("@operid", order.OperID), CreateParameter("@memo", string.IsNullOrEmpty(d.ProjectName) ? "整单折扣:" + d.IntDiscount : "方案折扣:" + d.ProjectName) });
                    }
                    else if (d.ChAllowanceflag.IsTrue())
                    {
                        // Allowance rows log type '9' with the allowance amount. ch_hqflag is 'Y'
                        // when the dish carries a member number and 'N' otherwise.
                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_reason , vch_operID , dt_operdate , int_orderflow , vch_memo , vch_memberno , ch_hqflag ,OrderDishId ,UUID) Values ( '9' , @impower , @reason , @operid , '{order.OperDate.ToString("yyyy-MM-dd HH:mm:ss")}' , '{d.IntFlowID}' , @memo , @memberno , '{(string.IsNullOrEmpty(d.VchMemberno) ? 'N' : 'Y')}' ,'{d.UUID}','{Guid.NewGuid().SequentialGUID()}' )  ";
                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", d.vch_impower ?? Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@reason", d.vch_reason), CreateParameter("@operid", order.OperID), CreateParameter("@memo", "折让额:" + d.NumAllowance), CreateParameter("@memberno", d.VchMemberno) });
                    }

                    // Commission follows the same type "1"/"2" formulas as CheckWS.
                    if (dishModel != null && dishModel.ChDishflag.IsTrue())
                    {
                        decimal baseAmt = 0;
                        //"1":按金额提成;
                        //"2":按份数提成；
                        if (dishModel.ChDishtype == "1")
                        {
                            baseAmt = dishModel.IntDishDeduct.Value / 100 * (d.NumNum - d.NumBack) * d.NumPrice * ((decimal)d.IntDiscount / 100);
                        }
                        else if (dishModel.ChDishtype == "2")
                        {
                            baseAmt = (d.NumNum - d.NumBack) * dishModel.NumDishDeduct.Value;
                        }
                        if (baseAmt != 0)
                        {
                            sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{d.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {d.IntFlowID} , '品项销售员提成' , {baseAmt} ,'{d.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                            paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", d.VchOperID) });
                        }
                    }
                }
                // Log statements for this checkout run as the third batch.
                if (paramsMap.Count > 0)
                {
                    bool orderDishParamsMapnResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                }
                #endregion
            }

            // Reached after every checkout in the list has gone through all three batches.
            return true;
        }
        #endregion

        /// <summary>
        /// 微餐厅按等待取餐数量
        /// </summary>
        /// <returns></returns>
        public int GetTogoWaitForSend(int wmHours)
        {
            // Counts togo rows matching FilterSourceListTogo status "1" (no 'P' flag, no delivery
            // operator, not cancelled, no '#部分退单' memo, not a ws_flag 'Y' row without address).
            // The scalar is converted with TryInt.
            string sql = @"SELECT count(1) FROM selrofen_u_togo WHERE ch_payflag <> 'P' AND (ifnull(vch_togo_operID,'')) = '' and ifnull(ch_state,'') <>'N' 
                            AND ifnull(vch_memo, '') not like '#部分退单%'  
                            AND NOT ((ifnull(ws_flag, '')) = 'Y' AND ifnull(vch_address, '') = '' )";
            // With wmHours above 0 the count is limited to dt_OrderDate from now minus wmHours up
            // to now; 2 hours at 14:30 means 12:30 to 14:30.
            if (wmHours > 0)
            {
                sql += $@" AND dt_OrderDate >= '{DateTime.Now.AddHours(-wmHours).ToString("yyyy-MM-dd HH:mm:ss")}'
                                        AND dt_OrderDate <= '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}'";
            }
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object data = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            return data.TryInt();
        }
        /// <summary>
        /// 微餐厅外卖取餐数量
        /// </summary>
        /// <param name="wmHours"></param>
        /// <returns></returns>
        public int GetTakeMealOrder(int wmHours)
        {
            // Counts rows matching FilterSourceListTogo status "4", but filtered on dt_operdate.
            // The window is always applied, so wmHours 0 gives a range from now to now.
            string sqlStr = @"SELECT count(1) FROM SELROFEN_U_TOGO WHERE 
                            ( (ifnull(WS_FLAG, '')) = 'Y' AND ifnull(VCH_ADDRESS, '') = '' 
                               AND (ifnull(VCH_TOGO_OPERID,'')) = '' AND ifnull(CH_STATE,'') <>'N' )
                               AND dt_operdate >= '{0}' AND dt_operdate <= '{1}'
                               AND ifnull(vch_memo, '') not like '#部分退单%'   
                                ";
            var sql = string.Format(sqlStr, DateTime.Now.AddHours(-wmHours).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            if (!ClientConfig.Current.IsSqlite)
            {
                // For the non-SQLite provider the whole text is upper-cased before IFNULL is
                // rewritten. The date literals are unaffected because they hold only digits and
                // separators.
                sql = sql.ToUpper().Replace("IFNULL", "COALESCE").Replace("ifnull", "COALESCE");
            }
            object data = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            return data.TryInt();
        }
        public string Getfoodno(string billno)
        {
            // Returns the pickup number for the bill. The stored bill is trimmed, the argument is
            // only escaped, and TryStr converts the scalar.
            string sql = string.Format(@"select ch_getfoodno from selrofen_u_togo 
                        WHERE TRIM(ch_billno) = '{0}' ", EscapeLiteral(billno));
            object o = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            return o.TryStr();
        }
        /// <summary>
        /// 付款选择的账单中是否有已付款的订单
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        public bool IsExistsPayedOrder(string billnos)
        {
            // billnos is placed into the IN list as given, so the caller passes a ready list such
            // as 'A1','A2'. Returns true if any listed bill has ch_payflag 'Y'.
            string sql = string.Format(@" select count(0) from selrofen_u_togo where ch_payflag = 'Y' and ch_billno in ({0}) ", billnos);
            object res = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            if (res.TryInt() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 微餐厅3.0销售员提成/取菜 取餐  ｜ 配送（销售员提成）
        /// </summary>
        /// <param name="togoListModel"></param>
        /// <param name="emp"></param>
        /// <returns></returns>
        public bool TakeMealNew(List<UTogoModel> togoListModel, string emp)
        {
            // Assigns emp as vch_togo_operID and the current time as dt_deliver to every listed
            // bill in one batch.
            IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
            string sql = string.Empty;
            int i = 0;
            foreach (UTogoModel model in togoListModel)
            {
                // Every update has the same text apart from the time, so a prefix of i spaces
                // keeps the keys unique. The first key has no prefix, the second one space, and so
                // on.
                sql = "".PadLeft(i, ' ') + string.Format(@"   UPDATE  selrofen_u_togo
                                                                            SET     vch_togo_operID = @emp ,
                                                                                    dt_deliver = '{0}' 
                                                                            WHERE   trim(ch_billno) = @billno; ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                paramsMap.Add(sql, new DbParameter[] { CreateParameter("@emp", emp), CreateParameter("@billno", model.ChBillno) });
                i++;
            }
            // One ExecuteNonQuery call covers all bills; its bool is the result.
            bool result = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
            return result;
        }

        /// <summary>
        /// 部分退单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="togoModel"></param>        
        /// <param name="checkout"></param>
        /// <returns></returns>
        public bool PartRefund(OrderMasterModel order, UTogoModel togoModel, CheckoutMasterModel checkout = null)
        {
            // Records an accepted partial refund the same way CheckWS records a scanned order. It
            // writes the togo, master, first table, dishes and memos, and when togoModel.PayFlag
            // is set with a checkout, it adds member consumption, checkout rows, material updates
            // and commission logs. There is no CalcBoxTee and no VchPerson cap, and errors go to
            // the system log under the partial-refund category.
            try
            {
                // The origin computer name is capped at 30 characters and stamped on every dish.
                string computerName = togoModel.OriginComputerName;
                computerName = CommonService.CutString(computerName, 30);
                List<OrderDishMemoModel> memoTmpList = new List<OrderDishMemoModel>();
                foreach (var dish in order.Tables[0].OrderDishes)
                {
                    dish.ChBillno = order.Billno;
                    dish.PosNo = ClientConfig.Current.PosNo;
                    dish.ChUpflag = "N";
                    dish.VchComputer = computerName;//此处的电脑名称

                    //追加做法
                    if (!string.IsNullOrEmpty(dish.DishMemo))
                    {
                        // DishMemo is kept as given, without trimming ';', and becomes the dish's
                        // only memo, with NumNum and NumBack taken from dish.NumBack.
                        OrderDishMemoModel memo = new OrderDishMemoModel
                        {
                            ChBillno = order.Billno,
                            ChTableno = order.Tables[0].TableNo,
                            ChHand = "Y",
                            VchPrintMemo = dish.DishMemo,
                            ChQtyflag = "N",
                            ChNo = "",
                            IntPmId = dish.Memo.Count + 1,
                            IntId = dish.IntId,
                            NumNum = dish.NumBack,
                            NumBack = dish.NumBack,
                            NumPriceAdd = dish.NumPriceAdd,
                            ChUpflag = "N",
                            ChMaterialflag = "N",
                            IsMemo = true
                        };
                        IList<OrderDishMemoModel> lst = new List<OrderDishMemoModel>();
                        lst.Add(memo);
                        dish.Memo = lst;
                        memoTmpList = memoTmpList.Concat(dish.Memo).ToList();
                    }
                }
                #region 数据持久化
                //组装待插入的Entity
                UTogo entity = Mapper.Map<UTogo>(togoModel);
                OrderMaster orderEntity = Mapper.Map<OrderMaster>(order);
                OrderTable orderTableEntity = Mapper.Map<OrderTable>(order.Tables[0]);
                IList<OrderDish> dishEntities = Mapper.Map<IList<OrderDish>>(order.Tables[0].OrderDishes);
                IList<OrderDishMemo> memoEntities = Mapper.Map<IList<OrderDishMemo>>(memoTmpList);
                //获取Core自动生成的Insert SQL语句，在此基础上自定义需要持久化的额外信息
                EntityMapping mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                EntityMapping orderMapping = EntityMappingCollection.Mappings[orderEntity.GetType().FullName];
                EntityMapping orderTableMapping = EntityMappingCollection.Mappings[orderTableEntity.GetType().FullName];
                EntityMapping dishMapping = EntityMappingCollection.Mappings[dishEntities[0].GetType().FullName];
                //设置参数
                IDictionary<string, DbParameter[]> paramsMap = new Dictionary<string, DbParameter[]>();
                DbParameter[] ps = _uTogoRepository.GetParametersFromEntity(entity, mapping.InsertSql);
                paramsMap.Add(mapping.InsertSql, ps);
                DbParameter[] orderps = _uTogoRepository.GetParametersFromEntity(orderEntity, orderMapping.InsertSql);
                paramsMap.Add(orderMapping.InsertSql, orderps);
                DbParameter[] orderTableps = _uTogoRepository.GetParametersFromEntity(orderTableEntity, orderTableMapping.InsertSql);
                paramsMap.Add(orderTableMapping.InsertSql, orderTableps);
                int i = dishMapping.InsertSql.Length;
                foreach (OrderDish d in dishEntities)
                {
                    DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, dishMapping.InsertSql);
                    paramsMap.Add(dishMapping.InsertSql.PadLeft(i, ' '), dps);
                    i++;
                }

                if (memoEntities.Count > 0)
                {
                    var memoMapping = EntityMappingCollection.Mappings[memoEntities[0].GetType().FullName];
                    i = memoMapping.InsertSql.Length;
                    foreach (OrderDishMemo m in memoEntities)
                    {
                        DbParameter[] mps = _uTogoRepository.GetParametersFromEntity(m, memoMapping.InsertSql);
                        paramsMap.Add(memoMapping.InsertSql.PadLeft(i, ' '), mps);
                        i++;
                    }
                }
                try
                {
                    // If UpdateDishWarn throws, it is logged and false is returned before any
                    // statement runs.
                    _commonService.UpdateDishWarn(true, order.Tables[0].OrderDishes, paramsMap);
                }
                catch (Exception ex)
                {
                    Logger.RecordString(ex.ToString());
                    CommonService.SaveSystemLog("系统前台日志", "部分退单", $"同意部分退单时，沽请处理：UpdateDishWarn执行异常:{ex.Message}", "待退单", "", Singleton<OperatorModel>.Instance.VchOperID);
                    return false;
                };
                //此处若电脑时间不一致钱会导致premier统计客流时流水日期不一致
                try
                {
                    // The payment part runs only for a paid togo with a checkout; member errors
                    // return false before any batch runs.
                    if (togoModel.PayFlag && checkout != null)
                    {
                        string msg = string.Empty;
                        IVipMember vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                        if (!string.IsNullOrEmpty(checkout.MemberNo))
                        {
                            try
                            {
                                VipMemberModel vipMember1 = vipMemberService.GetMemberByMemberno(checkout.MemberNo, ClientConfig.Current.BranchNo);
                                if (vipMember1 != null)
                                {
                                    checkout.VipMember = vipMember1;
                                    checkout.Hq = "Y";
                                    //生成会员消费记录                        
                                    var os = new OrderMasterService();
                                    bool memberResult = this.SaveMemberConsume(togoModel, order, checkout, ref msg);
                                    if (!memberResult)
                                    {
                                        msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}结算失败！";
                                        Logger.Error(new Exception(msg));
                                        return false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = $"单号为：{togoModel.ChBillno};会员{checkout.MemberNo}查询失败！";
                                Logger.Error(msg, ex);
                                return false;
                            }
                        }

                        if (checkout.Details != null && checkout.Details.Count > 0)
                        {
                            checkout.Computer = computerName;
                            //组装待插入的Entity
                            CheckoutMaster entityC = Mapper.Map<CheckoutMaster>(checkout);
                            IList<CheckoutDetail> detailEntities = Mapper.Map<IList<CheckoutDetail>>(checkout.Details);
                            EntityMapping mappingC = EntityMappingCollection.Mappings[entityC.GetType().FullName];
                            EntityMapping detailMapping = EntityMappingCollection.Mappings[detailEntities[0].GetType().FullName];
                            DbParameter[] psC = _uTogoRepository.GetParametersFromEntity(entityC, mappingC.InsertSql);
                            paramsMap.Add(mappingC.InsertSql, psC);

                            int j = detailMapping.InsertSql.Length;
                            foreach (CheckoutDetail d in detailEntities)
                            {
                                // The computer name is set on each detail entity after mapping;
                                // the checkout master got it before mapping.
                                d.Computer = computerName;
                                DbParameter[] dps = _uTogoRepository.GetParametersFromEntity(d, detailMapping.InsertSql);
                                paramsMap.Add(detailMapping.InsertSql.PadLeft(j, ' '), dps);
                                j++;
                            }
                            _commonService.UpdateDishMaterialNum(true, order.Tables[0].OrderDishes, paramsMap);
                            // Runs the refund rows together with the checkout and material
                            // statements, then clears the map for the per-dish follow-ups.
                            bool paramResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                            paramsMap.Clear();
                            foreach (var item in order.Tables[0].OrderDishes)
                            {
                                List<DbParameter> parameters = new List<DbParameter>();
                                // As in CheckWS, the provider for the UUID parameter is chosen by
                                // GlobalConfig's ClientType "0".
                                if (GlobalConfig.Current.ClientType.Equals("0"))
                                {
                                    parameters.Add(new SQLiteParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                                }
                                else
                                {
                                    parameters.Add(new NpgsqlParameter("@UUID", item.UUID) { Size = 32, DbType = DbType.Guid });
                                }
                                //deletedishmaterial
                                var orderdish = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"select * from selrofen_u_orderdish where UUID = @UUID", parameterValues: parameters.ToArray()).SingleOrDefault();
                                if (orderdish == null)
                                    continue;
                                paramsMap.Add($"update t_st_orderdish_material set ch_upflag = 'N', int_orderID={orderdish.IntFlowID} where UUID='{item.UUID}' ", null);
                                var sqlLog = string.Empty;
                                #region 餐饮销售员提成start
                                var dishInfo = item.Dish;

                                if (dishInfo == null)
                                {
                                    var quService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
                                    dishInfo = quService.GetDishInfoByNo(item.ChDishno);
                                    #region 异常日志上报
                                    if (dishInfo == null)
                                    {
                                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '-1' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '线上线下品项不一致' , {0} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                                    }
                                    #endregion
                                }
                                if (dishInfo != null && dishInfo.ChDishflag.IsTrue())
                                {
                                    decimal baseAmt = 0;
                                    //"1":按金额提成;                                    
                                    if (dishInfo.ChDishtype == "1")
                                    {
                                        baseAmt = dishInfo.IntDishDeduct.Value / 100 * (item.NumNum - item.NumBack) * item.NumPrice * ((decimal)item.IntDiscount / 100);
                                    }
                                    //"2":按份数提成；                  
                                    else if (dishInfo.ChDishtype == "2")
                                    {
                                        baseAmt = (item.NumNum - item.NumBack) * dishInfo.NumDishDeduct.Value;
                                    }
                                    if (baseAmt != 0)
                                    {
                                        sqlLog = $@"Insert into selrofen_u_orderdish_log ( ch_type , vch_impower , vch_operID , dt_operdate , int_orderflow , vch_reason , num_amt,OrderDishId,UUID ) values ( '7' , @impower , @operid , '{item.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss")}' , {item.IntFlowID} , '品项销售员提成' , {baseAmt} ,'{item.UUID}','{Guid.NewGuid().SequentialGUID() }')       ";
                                        paramsMap.Add(sqlLog, new DbParameter[] { CreateParameter("@impower", Singleton<OperatorModel>.Instance.VchOperID), CreateParameter("@operid", item.VchOperID) });
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.RecordString(ex.ToString());
                    CommonService.SaveSystemLog("系统前台日志", "部分退单", $"同意部分退单时，生成结算信息处理异常:{ex.Message}", "待退单", "", Singleton<OperatorModel>.Instance.VchOperID);
                    return false;
                }
                // Without payment this call runs the refund inserts; otherwise only the follow-up
                // statements remain. An empty map returns true.
                if (paramsMap.Count > 0)
                {
                    //事务处理
                    bool orderDishParamsMapnResult = _uTogoRepository.DatabaseHelper.ExecuteNonQuery(paramsMap);
                    return orderDishParamsMapnResult;
                }
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                Logger.RecordString(ex.ToString());
                CommonService.SaveSystemLog("系统前台日志", "部分退单", $"同意部分退单时，PartRefund执行异常:{ex.Message}", "待退单", "", Singleton<OperatorModel>.Instance.VchOperID);
                return false;
            }
        }

        public UTogoModel QueryPartRefundOriginalModel(string billnoOnline)
        {
            try
            {
                // Blank input is queried as "", and the trimmed online bill number is compared
                // with trimmed ch_billnoonline.
                billnoOnline = string.IsNullOrWhiteSpace(billnoOnline) ? "" : billnoOnline.Trim();
                // num_cost > 0 keeps only rows with a positive cost; the first such row is
                // returned, and any error gives null.
                string sql = @" select * from selrofen_u_togo where trim(ch_billnoonline) = @billno and num_cost > 0  ";
                var list = _uTogoRepository.DatabaseHelper.ExecuteQueryAsList<UTogo>(sql, parameterValues: new DbParameter[] { CreateParameter("@billno", billnoOnline) }).ToList();
                IList<UTogoModel> modelList = Mapper.Map<IList<UTogoModel>>(list);
                return modelList.FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 判断选中的订单是否有已送货的订单
        /// </summary>
        /// <param name="billnos"></param>
        /// <returns></returns>
        public bool IsExistSendedOder(string billnos)
        {
            try
            {
                // Leading and trailing commas are trimmed, so "'a','b'," becomes "'a','b'".
                // Returns true when any listed bill has a delivery operator. Errors are logged and
                // give false.
                string sql = string.Format(@" select count(0) from selrofen_u_togo where ifnull(vch_togo_operid, '') != '' and ch_billno in ({0}) ", billnos.Trim(new char[] { ',' }));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                object res = _uTogoRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
                if (res.TryInt() > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
    }
}
