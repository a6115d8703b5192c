/*
 * Loads one bill from the temporary order tables into a single master model, and sets the hung
 * flag of temporary dish rows to 'N'. GetWCTOrderTempByBillNo reads the table, master, dish and
 * memo rows for a bill number and fills in defaults when table or master rows are missing. It then
 * attaches each dish's catalogue entry, memos and balance, and groups the dishes under their
 * tables with display names and member prices. Every method queries through
 * _masterRepository.DatabaseHelper and maps rows with AutoMapper's static Mapper, so the mappings
 * must be configured before any call.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using EVMETOR.Client.Common.Business.BaseData;
using System;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {

        /// <summary>
        /// Builds the result in stages: table rows, master row, dish rows, memos and catalogue,
        /// seat ways, spec prices, then a per-table pass that fills names and prices and appends
        /// each table to model.Tables in the order its rows were read.
        /// </summary>
        public OrderTempMasterModel GetWCTOrderTempByBillNo(string billNo)
        {
            // All dining tables are loaded once up front so the per-table loop can look up names
            // in memory.
            DiningTableService tableService = new DiningTableService();
            List<DiningTableModel> alltables = tableService.GetAllTables();

            // 获取餐台信息
            string tableSql = string.Format(@"SELECT * FROM selrofen_u_tmp_table where trim(ch_billno)='{0}'  ", EscapeSqlLiteral(billNo));
            IList<OrderTempTable> entities = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempTable>(tableSql);
            var orders = AutoMapper.Mapper.Map<List<OrderTempTableModel>>(entities);


            // When the bill has no temporary table rows, a single row for table Q000 with one
            // person is created so the later loop still has a table to attach dishes to.
            if (orders == null || orders.Count == 0) // 单号不在临时表
            {
 
                orders = new List<OrderTempTableModel>();
                orders.Add(new OrderTempTableModel() { Billno = billNo, TableNo = "Q000", State = "1", Person = 1, OperID = "0000", TableName = "Q000", DtOperdate = DateTime.Now });
            } 

            string sql = string.Format(@"SELECT * FROM selrofen_u_tmp_master where trim(ch_billno)='{0}'", EscapeSqlLiteral(billNo));

            // SingleOrDefault gives null when no master row exists and throws
            // InvalidOperationException when the bill has more than one.
            OrderTempMaster entity = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempMaster>(sql).SingleOrDefault();
            OrderTempMasterModel model = AutoMapper.Mapper.Map<OrderTempMasterModel>(entity);

            // A missing master row is replaced by a new model with an empty Tables list, the bill
            // number and the current time, so callers always get a model back.
            if (model == null)
            {
                CommonService commonService = new CommonService();
                model = new OrderTempMasterModel();
                model.Tables = new List<OrderTempTableModel>();
                model.Billno = billNo;
                model.Business = "2";
                model.OperID = "0000";
                model.OperDate = DateTime.Now;
                model.Busmode = "1";    // 零点餐
                model.Bustype = commonService.DetermineBusyType(); 
            }



            // 获取所有点菜记录
            sql = string.Format(@"SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' ", EscapeSqlLiteral(billNo));
            // The raw entities are kept beside the mapped models because NumPriceAdd is later read
            // from the entity rows.
            List<OrderTempDish> dishEntities = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(sql).ToList();

            List<OrderDishModel> orderDishList = AutoMapper.Mapper.Map<List<OrderDishModel>>(dishEntities);

            if (orders.Count > 0 && orderDishList.Count > 0)
            {
                // Only the first dish row is checked: if the fallback table is Q000 but that dish
                // sits on another table, the table row takes that dish's table number so its
                // dishes are matched in the loop below.
                if (orders[0].TableNo == "Q000" && orderDishList[0].ChTableno != "Q000") // 处理单号不在临时表主表，主表餐台是Q000导致Q000找不到问题
                {
                    orders[0].TableNo = orderDishList[0].ChTableno;
                }
            }


            // 获取所有的菜品信息
            var dishnos = orderDishList.Select(o => o.ChDishno);
            var diness = string.Join(",", dishnos.Select(x => "'" + x.Trim() + "'").ToArray());
            DishService dishService = new DishService();
            var dishinfos = dishService.GetAllDishes(false, false);


            // 获取所有品项备注
            sql = string.Format(@"SELECT * FROM selrofen_u_tmp_orderdish_memo where trim(ch_billno)='{0}'", EscapeSqlLiteral(billNo));
            IList<OrderTempDishMemo> memos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemo>(sql);
            var dishMemoModels = AutoMapper.Mapper.Map<IList<OrderDishMemoModel>>(memos);

            // 补充Dish信息

            foreach (var item in orderDishList)
            {
                // Catalogue numbers are compared after trimming both sides; no match gives null
                // and only logs an error, while two catalogue entries with the same number make
                // SingleOrDefault throw.
                var dish = dishinfos.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault();
                if (dish == null)
                {
                    Logger.Error("GetWCTOrderTempByBillNo 线上线下品项不一致，请同步后再操作！" + string.Format("单号：{0}  菜品：{1}", billNo, item.ChDishno));
                }
                item.Dish = dish; // 每一个菜品Model都有各自的菜品信息Model

                // Memos belong to a dish when both IntId and table number match, so the same IntId
                // on two tables keeps separate memos.
                if (dishMemoModels != null && dishMemoModels.Count > 0)
                {
                    item.Memo = dishMemoModels.Where(x => x.IntId == item.IntId && x.ChTableno == item.ChTableno).ToList();
                }

                // The add-on price is taken from the raw entity with the same bill, trimmed table
                // number and IntId as the mapped dish.
                var priceadd = dishEntities.FirstOrDefault(p => p.ChBillno.Equals(item.ChBillno) && p.ChTableno.Trim().Equals(item.ChTableno.Trim()) && p.IntId == item.IntId).NumPriceAdd;

                // Balance is the row's add-on price minus memo add-ons (net of returns), minus the
                // suit add-on, plus the allowance. Example: priceadd 10, one memo with NumNum 2,
                // NumBack 1, NumPriceAdd 3, suit add-on 4 and allowance 1 gives 10 - (3 + 4 - 1) =
                // 4.
                item.ImBalance = priceadd - (item.Memo.Sum(m => (m.NumNum - m.NumBack) * m.NumPriceAdd) + item.NumPriceAddSuit - item.NumAllowance);
                // Null specs become empty strings so the string.IsNullOrEmpty check and the spec
                // comparisons below see a consistent value.
                item.VchSpec = item.VchSpec ?? "";
                item.VchOrdishSpec = item.VchOrdishSpec ?? "";
            }
             
            // 桌位信息
            IList<TableWay> tableways = _masterRepository.DatabaseHelper.ExecuteQueryAsList<TableWay>("Select * from selrofen_bt_way", System.Data.CommandType.Text, null);


            // 获取点菜规格动态关联信息
            string listsql = string.Format(@"select trim(a.ch_dishno) as ChDishno,
                                             a.vch_spec as VchSpec,
                                             a.num_price1 as NumPrice1,
                                             a.num_m_price1 as NumMPrice1 ,
                                             100 as IntMaterialRate  ,
                                             a.num_outprice as NumOutprice,
                                             'Y' as IsDefault
                                             from selrofen_bt_dish a
                                             left join t_hq_dish_download b on trim(a.ch_dishno)=trim(b.ch_dishno) and trim(ifnull(a.vch_spec,''))=trim(ifnull(b.vch_spec,''))
                                             where ifnull(a.vch_spec,'') <> '' and  trim(b.ch_branchno)='{0}'
                                      union all
                                      select  trim(a.ch_dishno) as ChDishno,
                                              a.vch_spec as VchSpec,
                                              a.num_price1 as NumPrice1,
                                              a.num_m_price1 as NumMPrice1,
                                              ifnull(a.int_material_rate,100) as IntMaterialRate  ,
                                              a.num_outprice as NumOutprice ,
                                              'N' as IsDefault
                                              from selrofen_bt_dish_spec as a 
                                              left join t_hq_dish_download b on trim(a.ch_dishno)=trim(b.ch_dishno) and trim(ifnull(a.vch_spec,''))=trim(ifnull(b.vch_spec,''))
                                              where   trim(b.ch_branchno)='{0}'", ClientConfig.Current.BranchNo);

            // The query is written with SQLite's ifnull; for other databases every occurrence is
            // textually replaced by coalesce, which gives the same two-argument result.
            if (!ClientConfig.Current.IsSqlite)
            {
                listsql = listsql.Replace("ifnull", "coalesce");
            }
            // The first half of the union lists specs stored on the dish row itself (IsDefault
            // 'Y', material rate 100), the second half lists rows of the spec table (IsDefault
            // 'N'). The where clause on the joined download table drops any row not downloaded for
            // the configured branch.
            IList<DishSpecModel> listspecs = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(listsql);





            if (orders != null)
            {
                foreach (OrderTempTableModel order in orders)
                {
                    // 补充餐台名称
                    var temptable = alltables.Find(x => x.Tableno == order.TableNo.Trim());
                    // Table numbers are trimmed before lookup; when no dining table matches, the
                    // name already on the row is kept and WayNo is left untouched.
                    if (temptable != null)
                    {
                        order.TableName = temptable.Tablename;

                        // With a seat way the display name becomes the table name followed by the
                        // way name in parentheses, such as T1(Window); an unknown way number keeps
                        // the plain table name.
                        if (!string.IsNullOrEmpty(order.WayNo)) // 判断桌位
                        {
                            var way = tableways.ToList().Find(x => x.WayNo == order.WayNo);
                            if (way != null)
                            {
                                order.TableName = temptable.Tablename + "(" + way.WayName + ")";
                            }
                        }
                        else
                        {
                            // A null way number is normalised to an empty string, but only for
                            // tables found in the dining-table list.
                            order.WayNo = "";
                        }
                    }

                    // 取点菜品项明细
                    sql = string.Format(@"select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", EscapeSqlLiteral(billNo), EscapeSqlLiteral(order.TableNo));

                    // Same ifnull to coalesce swap as above, here for the count query on the
                    // non-temporary dish table.
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sql = sql.Replace("ifnull", "coalesce");
                    }
                    var maxintid = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
                    // PrePayDishCount is the highest int_id already in selrofen_u_orderdish for this
                    // table, with 0 when there are none.
                    order.PrePayDishCount = maxintid.TryInt(0);  


                    // Dishes are matched to the table by exact equality with the trimmed table
                    // number, then sorted by IntId so they appear in order-entry sequence.
                    order.OrderDishes = orderDishList.ToList().FindAll(x => x.ChTableno == order.TableNo.Trim()); // 餐台信息中的点菜信息

                    order.OrderDishes = order.OrderDishes.OrderBy(x => x.IntId).ToList(); // 按intid排序
                    order.OrderDishes.ToList().ForEach(x =>
                    {
                        x.TableName = order.TableName;
                        // Dishes without a spec take their member price from the catalogue entry:
                        // NumMPrice1, or NumPrice1 when NumMPrice1 is zero, or 0 when the
                        // catalogue entry is missing.
                        if (string.IsNullOrEmpty(x.VchSpec))
                        {
                            x.NumMPrice = (x.Dish == null ? 0 : x.Dish.NumMPrice1 == 0 ? x.Dish.NumPrice1 : Convert.ToDecimal(x.Dish.NumMPrice1));

                            if (x.NumNum > 0)
                            {
                                // Division binds first, so the changed amount is spread per unit
                                // before being subtracted: NumPriceOrg 20, NumChangamt 6, NumNum 3
                                // gives 20 - 6 / 3 = 18. The NumNum > 0 guard avoids dividing by
                                // zero, and a suit add-on of 9 over 3 units gives 3 per unit.
                                x.NumOrgChangePrice = x.NumPriceOrg.TryDec() - x.NumChangamt.TryDec() / x.NumNum;
                                if (x.NumPriceAddSuit.TryDec() > 0)
                                {
                                    x.NumPerPriceAddSuit = x.NumPriceAddSuit.TryDec() / x.NumNum;
                                }
                            }
                        }
                        else
                        {
                            // Spec prices are matched by trimmed dish number and exact, untrimmed
                            // spec text.
                            var dish = listspecs.ToList().Find(d => d.ChDishno.Trim() == x.ChDishno.Trim() && x.VchSpec == d.VchSpec);

                            // When the spec is not found, or has no member price, or its member
                            // price is zero, the price falls back to the catalogue entry's member
                            // price, then its normal price, then 0 when that entry is missing.
                            if (dish == null || !dish.NumMPrice1.HasValue || Convert.ToDecimal(dish.NumMPrice1) == 0)
                            {
                                if (x.Dish == null) x.NumMPrice = 0;
                                else
                                x.NumMPrice = (x.Dish.NumMPrice1 == 0 ? x.Dish.NumPrice1 : Convert.ToDecimal(x.Dish.NumMPrice1)); // 取非会员价
                            }
                            else
                            {
                                x.NumMPrice = Convert.ToDecimal(dish.NumMPrice1);
                            }

                            if (x.NumNum > 0)
                            {
                                x.NumOrgChangePrice = x.NumPriceOrg.TryDec() - x.NumChangamt.TryDec() / x.NumNum;
                                if (x.NumPriceAddSuit.TryDec() > 0)
                                {
                                    x.NumPerPriceAddSuit = x.NumPriceAddSuit.TryDec() / x.NumNum;
                                }
                            }
                        }


                    });

                    model.Tables.Add(order);
                }
            }
            else  // 餐台记录为空
            { 
                model.Tables.Add(new OrderTempTableModel() {Billno = model.Billno, TableNo = "Q000",TableName ="Q000", OperID = model.OperID, DtOperdate = model.OperDate,OrderDishes = orderDishList.ToList(),WayNo = ""});
            }

            return model;
        }



        /// <summary>
        /// 获取当前单号下的点菜记录
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public List<OrderDishModel> GetCurrentTableOrderDish(string billNo)
        {
           
            // 获取所有点菜记录
            string sql = string.Format(@"SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' ", EscapeSqlLiteral(billNo));
            // Returns every temporary dish row of the bill across all of its tables, mapped but
            // without catalogue entries, memos or price fields filled in.
            List<OrderTempDish> dishEntities = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(sql).ToList();
              
            List<OrderDishModel> orderDishList = AutoMapper.Mapper.Map<List<OrderDishModel>>(dishEntities);

          
            return orderDishList;
        }


        ///  3.0 更新叫起状态
        public bool UpdateHungFlag(IList<OrderDishModel> needCallDishList)
        {
            try
            {
                string intFlowids = "";
                // A null or empty list makes no update and returns true.
                if (needCallDishList != null && needCallDishList.Count > 0)
                {
                    string dishLog = $"##【666】UpdateHungFlag叫起品项：数量[{needCallDishList.Count}]##";
                    foreach (var x in needCallDishList)
                    {
                        dishLog = dishLog + x.DishNameAndSpec + Environment.NewLine;
                    }
                    Logger.WriteDishHangupLogs(dishLog);

                    needCallDishList.ToList().ForEach(d =>
                    {
                        // Flow IDs are joined with a trailing comma, which Trim(',') removes
                        // before they go into the IN list; for example 5 and 8 give "5,8".
                        intFlowids += d.IntFlowID.ToString() + ",";
                    });
                    
                    if (!string.IsNullOrEmpty(intFlowids))
                    {
                        string strSql = string.Format(@" update selrofen_u_tmp_orderdish set ch_hungflag = 'N' where int_flowID in ({0})  ",intFlowids.Trim(','));//取intFlowID更新条件

                        var reqresult = _masterRepository.DatabaseHelper.ExecuteNonQuery(strSql);
                        Logger.WriteDishHangupLogs(string.Format("##【777】UpdateHungFlag叫起成功数量：{0}", reqresult));
                        // Success means at least one row changed, so flow IDs that match no row
                        // return false.
                        return reqresult > 0 ? true : false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteDishHangupLogs(string.Format("叫起异常（UpdateHungFlag）原因：{0}", e.ToString()));
                // Any exception, including a database error, is logged and reported as false
                // rather than thrown.
                return false;
            }
        }

        ///  3.0 更新叫起状态,根据单号和餐台编号修改
        public bool UpdateHungFlagByTableno(IList<OrderTempTableModel> needCallTableList)
        {
            try
            { 
                // Each update statement is used as a dictionary key with null parameters, so a
                // bill and table pair listed twice throws on Add, which the outer catch turns into
                // false.
                IDictionary<string, DbParameter[]> listSqlContent = new Dictionary<string, DbParameter[]>();

                string dishLog = "【##999##】选桌叫起sql";
                string strSql = "";


                // A null list throws here and is also reported as false by the outer catch.
                foreach (var x in needCallTableList)
                {
                    strSql = $@" update selrofen_u_tmp_orderdish set ch_hungflag = 'N'
                                                where trim(ch_billno) = '{EscapeSqlLiteral(x.Billno.Trim())}' and trim(ch_tableno) = '{EscapeSqlLiteral(x.TableNo.Trim())}' ";

                    listSqlContent.Add(strSql, null);
                    dishLog = $"{dishLog}{strSql}{Environment.NewLine}";
                }

                if (listSqlContent != null && listSqlContent.Count > 0)
                {
                    // A failure while writing the log is swallowed so that it cannot stop the
                    // updates.
                    try
                    {
                        Logger.WriteDishHangupLogs(dishLog);

                    }
                    catch
                    {

                    }
                    // All collected statements go to the helper in one call, and its boolean
                    // result is returned as is.
                    var reqresult = _masterRepository.DatabaseHelper.ExecuteNonQuery(listSqlContent);
                    return reqresult;
                }
                // An empty list runs no statement and returns true.
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteDishHangupLogs(string.Format("选桌叫起异常（UpdateHungFlagByTableno）原因：{0}", e.ToString()));
                return false;
            }
        }  
    }
}
