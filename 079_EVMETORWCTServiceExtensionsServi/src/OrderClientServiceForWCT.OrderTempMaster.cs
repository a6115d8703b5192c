/*
 * Loads a dining table's open temporary bill from the local database into one master model, and
 * reports cooking progress. GetOrderTempMasterByBillNo_WCT3 reads the master row, the table rows,
 * the dish lines and their memos for the table's bill number. If the master row or the row for
 * this table is missing, it inserts a default one. In single-pay mode it first tries the matching
 * "B" bill for a "T" bill. It then attaches catalog dishes, memo quantities, member and spec
 * prices, table names and table types before returning the master. GetCookProgress wraps
 * CommonService.GetOutModelData counts in an APIResult.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;
using Dapper;
using System.Data;
using JALVINO.BCP;
using JalviNo.Dinner.WCT3.KZClientService.Common;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : JalviNo.Dinner.WCT3.ClientService.Services.BaseService, IOrderClientService, ISocketServiceBase
    {
        private DiningTableService _tableService = new DiningTableService();
        private IOrderTempService _tableTempService = EVMETOR.Middleware.ServiceProxy.Create<IOrderTempService>();
        private DishService _dishService = new DishService();
        /// <summary>
        /// These three fields are static, so every instance of the class in the process shares one
        /// lock object and the same two dictionaries.
        /// </summary>
        private static object _lockerwct = new object();
        private static Dictionary<string, string> _wctlocks = new Dictionary<string, string>();
        private static Dictionary<string, string> _wct_checkout_locks = new Dictionary<string, string>();



        /// <summary>
        /// Returns null when the table has no bill number. Otherwise the returned master holds only
        /// the requested table. payNo narrows the dish lines only in single-pay mode.
        /// </summary>
        private OrderTempMasterModel GetOrderTempMasterByBillNo_WCT3(DiningTableModel table, string payNo = "")
        {
            CommonService _commonService = new CommonService();
            var rep = new LocalRepository<OrderTempMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            // Shop mode and pay mode come from the system parameter table. Single-pay mode needs
            // both to be "1", and it turns on the T-to-B bill fallback and the pay-number dish
            // filter further down.
            string shopmode = rep.DatabaseHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", CommandType.Text).ToStr("0");
            string paymode = rep.DatabaseHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'	", CommandType.Text).ToStr("0");
            bool single_paymode = false;
            if (shopmode == "1" && paymode == "1")
            {
                single_paymode = true;
            }
            DiningTableService _diningService = new DiningTableService();
            // All tables and table types are loaded up front; later they supply the table name and
            // type of the requested table.
            List<DiningTableModel> tables = _diningService.GetAllTables();
            IList<TableTypeModel> tableTypeList = _diningService.GetAllTableType();

            // This return happens after the parameter and table queries have already run, so those
            // reads are spent even for a table without a bill.
            if (String.IsNullOrWhiteSpace(table.Billno))
            {
                return null;
            }

            var billNo = table.Billno;
            // Doubling single quotes lets the bill number sit inside a SQL string literal.
            // Trimming the column lets padded stored values still match.
            var billNoSql = billNo.Replace("'", "''");
            var sql = string.Format("SELECT * FROM selrofen_u_tmp_master where trim(ch_billno)='{0}'", billNoSql);
            OrderTempMaster tempMaster = rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempMaster>(sql).FirstOrDefault();
            OrderTempMasterModel tempMasterModel = AutoMapper.Mapper.Map<OrderTempMasterModel>(tempMaster);

            // The null check relies on the query finding no row, which makes the mapped model null
            // as well.
            if (tempMasterModel == null)
            {
                if (single_paymode)
                {
                    // Example: bill "T0012" has no master row, so "B0012" is read instead. If that
                    // row exists, the model's Billno is set back to "T0012" so callers see the
                    // number they asked for. The stored row is left unchanged.
                    if (billNo.StartsWith("T"))
                    {
                        Logger.WriteWCT3Log("GetOrderTempMasterByBillNo_WCT3 #001");
                        sql = string.Format("SELECT * FROM selrofen_u_tmp_master where trim(ch_billno)='{0}'", "B" + billNoSql.Substring(1));
                        tempMaster = rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempMaster>(sql).FirstOrDefault();
                        if (tempMaster != null)
                        {
                            tempMasterModel = AutoMapper.Mapper.Map<OrderTempMasterModel>(tempMaster);
                            if (tempMasterModel != null)
                            {
                                tempMasterModel.Billno = billNo;
                            }
                        }
                    }
                }
            }

            if (tempMasterModel == null)
            {
                Logger.WriteWCT3Log("GetOrderTempMasterByBillNo_WCT3 #002");
                // No master was found in either form, so a default one is built. Business is "1"
                // in pos sale mode and "2" otherwise. OperDate is the table's open time, or now if
                // it is unset.
                tempMasterModel = new OrderTempMasterModel()
                {
                    Billno = table.Billno,
                    Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2",
                    Busmode = "1",
                    Bustype = _commonService.DetermineBusyType(null, null),
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    OperDate = table.Opertime == null ? DateTime.Now : Convert.ToDateTime(table.Opertime.TryDateTime()),
                    State = "1"
                };
                OrderTempMaster masterEntity = AutoMapper.Mapper.Map<OrderTempMaster>(tempMasterModel);
                // The insert SQL is looked up by the entity's full type name. Its parameters are
                // bound from the entity, and the SQL-to-parameters pair is run at once, so later
                // calls find this master.
                var masterCommand = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                DbParameter[] masterParas = rep.GetParametersFromEntity(masterEntity, masterCommand.InsertSql);
                IDictionary<string, DbParameter[]> masterPara = new Dictionary<string, DbParameter[]>();
                masterPara.Add(masterCommand.InsertSql, masterParas);
                rep.DatabaseHelper.ExecuteNonQuery(masterPara);
            }


            sql = string.Format("SELECT * FROM selrofen_u_tmp_table where trim(ch_billno)='{0}' ", billNoSql);

            IList<OrderTempTable> tempTables = rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempTable>(sql);

            // A fallback is needed when there are no rows, or when none of them belongs to the
            // requested table number. In that case, and only for "T" bills in single-pay mode, the
            // "B" bill's rows are read and relabelled with the requested bill number. ToList
            // copies only the references, so the relabelling reaches the items in tempTables.
            if (tempTables == null || tempTables.Count == 0 || tempTables.FirstOrDefault(x => x.TableNo == table.Tableno) == null)
            {
                if (single_paymode)
                {
                    if (billNo.StartsWith("T"))
                    {
                        Logger.WriteWCT3Log("GetOrderTempMasterByBillNo_WCT3 #003");
                        sql = string.Format("SELECT * FROM selrofen_u_tmp_table where trim(ch_billno)='{0}' ", "B" + billNoSql.Substring(1));
                        tempTables = rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempTable>(sql);
                        if (tempTables != null && tempTables.Count > 0)
                        {
                            tempTables.ToList().ForEach(d => d.Billno = billNo);
                        }

                    }
                }
            }


            // If there is still no row for this table, a default one is built with one person and
            // zero cost and deposit, then inserted. This is skipped when the table number is
            // empty, which can leave tempTables null or without this table.
            if (tempTables == null || tempTables.Count == 0 || tempTables.FirstOrDefault(x => x.TableNo == table.Tableno) == null)
            {
                Logger.WriteWCT3Log("GetOrderTempMasterByBillNo_WCT3 #004");
                if (!string.IsNullOrEmpty(table.Tableno))
                {
                    OrderTempTable tableOrder = new OrderTempTable()
                    {
                        Billno = table.Billno,
                        Person = 1,
                        TableNo = table.Tableno,
                        Print = 0,
                        Cost = 0,
                        Deposit = 0,
                        Upflag = "N",
                        OperID = Singleton<OperatorModel>.Instance.VchOperID,
                        DtOperdate = table.Opertime ?? DateTime.Now,
                        State = "1",
                        BillnoMemo = table.Memo
                    };
                    if (tempTables == null)
                    {
                        tempTables = new List<OrderTempTable>();
                    }
                    // The new row is also added to the in-memory list, so it shows up in the
                    // result without another query.
                    tempTables.Add(tableOrder);
                    OrderTempTable entity = AutoMapper.Mapper.Map<OrderTempTable>(tableOrder);
                    var command = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                    DbParameter[] paras = rep.GetParametersFromEntity(entity, command.InsertSql);
                    IDictionary<string, DbParameter[]> para = new Dictionary<string, DbParameter[]>();
                    para.Add(command.InsertSql, paras);
                    rep.DatabaseHelper.ExecuteNonQuery(para);
                }
            }
            var tempTableModels = AutoMapper.Mapper.Map<List<OrderTempTableModel>>(tempTables);

            sql = string.Format("SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' ", billNoSql);

            // In single-pay mode a non-empty pay number keeps only that payment's dish lines; for
            // example, payNo "P1" keeps rows whose trimmed ch_payno is "P1". The memo query below
            // is not filtered, but memos are matched to each line, so memos of excluded lines are
            // ignored.
            if (shopmode == "1" && paymode == "1" && !string.IsNullOrEmpty(payNo))
            {
                sql = string.Format("SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' and trim(ch_payno)='{1}' ", billNoSql, payNo.Replace("'", "''"));
            }

            var orderDishes = rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(sql).ToList();

            var orderDishModels = AutoMapper.Mapper.Map<List<OrderDishModel>>(orderDishes);

            IList<DishModel> dishes = new DishService().GetAllDishes(false, false);

            sql = string.Format("SELECT * FROM selrofen_u_tmp_orderdish_memo where trim(ch_billno)='{0}'", billNoSql);

            IList<OrderDishMemoModel> memos = AutoMapper.Mapper.Map<IList<OrderDishMemoModel>>(rep.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemo>(sql));
            foreach (var item in orderDishModels)
            {

                // Dish numbers are matched trimmed and case-insensitively. When no catalog dish
                // matches, an error is logged and Dish stays null; the member price computed later
                // then becomes 0.
                var dish = dishes.Where(d => d.ChDishno.Trim().ToLower().Equals(item.ChDishno.Trim().ToLower())).FirstOrDefault();
                if (dish == null)
                {
                    Logger.Error("GetOrderTempMasterByBillNo_WCT3 #005 线上线下品项不一致，请同步后再操作！" + $"单号：{billNo}  菜品：{item.ChDishno}");
                }
                item.Dish = dish;

                if (memos != null && memos.Count > 0)
                {
                    // Memos belong to a line when both the line id and the table number match.
                    // DishMemoCntOriginal keeps the net memo count; for example, 3 ordered minus 1
                    // returned gives 2.
                    item.Memo = memos.Where(x => x.IntId == item.IntId && x.ChTableno == item.ChTableno).ToList();
                    if (item.Memo != null && item.Memo.Count > 0)
                    {
                        item.Memo.ToList().ForEach(m =>
                        {
                            m.DishMemoCntOriginal = m.NumNum - m.NumBack;
                        });
                    }
                }

                // The raw row is found again by bill, trimmed table and line id, so NumPriceAdd is
                // read straight from the database row.
                var tempdish = orderDishes.FirstOrDefault(p => p.ChBillno.Equals(item.ChBillno) && p.ChTableno.Trim().Equals(item.ChTableno.Trim()) && p.IntId == item.IntId);
                decimal numPriceAdd = tempdish.NumPriceAdd;
                // ImBalance is the part of the add-on price not covered by memos, the suit add-on
                // and the allowance. Example: NumPriceAdd 10, one memo with (2 - 0) × 3 = 6, suit
                // add-on 1 and allowance 2 give 10 - (6 + 1 - 2) = 5.
                item.ImBalance = numPriceAdd - (item.Memo.Sum(m => (m.NumNum - m.NumBack) * m.NumPriceAdd) + item.NumPriceAddSuit - item.NumAllowance);


                // Nulls are replaced with empty strings, so later comparisons and the serialized
                // result see "".
                item.ChOrdishno = item.ChOrdishno ?? "";
                item.VchSpec = item.VchSpec ?? "";
                item.VchOrdishSpec = item.VchOrdishSpec ?? "";

                // DishCntOriginal records the net quantity (ordered minus returned) as loaded.
                item.DishCntOriginal = item.NumNum - item.NumBack;
            }

            // The way rows supply WayName, which is appended to the table name when an order row
            // has a WayNo.
            var tableWays = rep.DatabaseHelper.ExecuteQueryAsList<TableWay>("Select * from selrofen_bt_way");

            // Spec prices come from two row sets joined by union. The first is base dish rows that
            // have a spec, flagged 'Y' with material rate 100. The second is spec-table rows,
            // flagged 'N' with their own rate, or 100 if that is null. The condition on
            // b.ch_branchno keeps only dishes with a download row for the configured branch.
            string sql_specs = string.Format(@"select trim(a.ch_dishno) as ChDishno,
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

            // Non-SQLite databases get coalesce in place of ifnull. This is a plain text replace
            // over the whole query.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql_specs = sql_specs.Replace("ifnull", "coalesce");
            }
            IList<DishSpecModel> listspecs = rep.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(sql_specs);
            if (tempTableModels != null)
            {
                foreach (OrderTempTableModel order in tempTableModels)
                {
                    // Only rows for the requested table are processed and added to the result.
                    // When table.Tableno is null the comparison is never true, so no table is
                    // added.
                    if (order.TableNo.Trim() == table.Tableno?.Trim())
                    {
                        DiningTableModel t2 = tables.Find(x => x.Tableno == order.TableNo.Trim());
                        if (t2 != null)
                        {
                            order.TableName = t2.Tablename;
                            if (!string.IsNullOrEmpty(order.WayNo))
                            {
                                var tabldway = tableWays.ToList().Find(x => x.WayNo == order.WayNo);
                                if (tabldway != null)
                                {
                                    // Example: table "A1" with a way named "Hall" becomes
                                    // "A1(Hall)". When the order row has no WayNo, WayNo is set to
                                    // "" and the plain name is kept.
                                    order.TableName = t2.Tablename + "(" + tabldway.WayName + ")";
                                }
                            }
                            else
                            {
                                order.WayNo = "";
                            }
                            if (tableTypeList != null && tableTypeList.Count > 0)
                            {
                                order.TableType = tableTypeList.FirstOrDefault(t => t.Typeno == t2.Typeno);
                            }

                        }

                        // PrePayDishCount is the highest line id already in the settled order-dish
                        // table for this bill and table, with null ids counted as 0.
                        sql_specs = string.Format("select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{0}' and ch_tableno = '{1}' ", billNoSql, order.TableNo.Replace("'", "''"));
                        if (!ClientConfig.Current.IsSqlite)
                        {
                            sql_specs = sql_specs.Replace("ifnull", "coalesce");
                        }
                        object result = rep.DatabaseHelper.ExecuteQueryAsSingle(sql_specs);
                        order.PrePayDishCount = result.TryInt();
                        // Dish lines are split by table number and sorted by line id. Each line
                        // copies the table name, which may include the way name.
                        order.OrderDishes = orderDishModels.ToList().FindAll(x => x.ChTableno == order.TableNo.Trim());

                        order.OrderDishes = order.OrderDishes.ToList().OrderBy(x => x.IntId).ToList();
                        order.OrderDishes.ToList().ForEach(x =>
                        {
                            x.TableName = order.TableName;
                            // The member-price flag is set when the trimmed special flag is "Y" or
                            // the untrimmed flag is exactly "P".
                            x.IfMemberPrice = x.ChSpecialflagM?.Trim() == "Y" || x.ChSpecialflagM == "P";
                            if (string.IsNullOrEmpty(x.VchSpec))
                            {
                                // Without a spec, the member price is the dish's member price, or
                                // its normal price when the member price is 0. It is 0 when no
                                // catalog dish matched.
                                x.NumMPrice = x.Dish == null ? 0 : (x.Dish.NumMPrice1 == 0 ? x.Dish.NumPrice1 : Convert.ToDecimal(x.Dish.NumMPrice1));
                                if (x.NumNum > 0)
                                {
                                    // Division comes before subtraction here: original price minus
                                    // the change amount per unit. Example: price 20, change 6,
                                    // quantity 3 gives 20 - 2 = 18. The NumNum > 0 guard avoids
                                    // dividing by zero; NumPerPriceAddSuit is the suit add-on per
                                    // unit.
                                    x.NumOrgChangePrice = x.NumPriceOrg.TryDec() - x.NumChangamt.TryDec() / x.NumNum;
                                    if (x.NumPriceAddSuit.TryDec() > 0)
                                    {
                                        x.NumPerPriceAddSuit = x.NumPriceAddSuit.TryDec() / x.NumNum;
                                    }

                                }
                            }
                            else
                            {
                                // A spec line uses the spec row that matches on trimmed dish
                                // number and exact spec text. When there is no such row, or its
                                // member price is null or 0, it falls back to the same dish-based
                                // rule used for lines without a spec.
                                var specModel = listspecs.ToList().Find(d => d.ChDishno.Trim() == x.ChDishno.Trim() && x.VchSpec == d.VchSpec);
                                if (specModel == null || (specModel.NumMPrice1 == null || Convert.ToDecimal(specModel.NumMPrice1) == 0))
                                {
                                    if (x.Dish == null)
                                    {
                                        x.NumMPrice = 0;
                                    }
                                    else
                                    {
                                        x.NumMPrice = x.Dish.NumMPrice1 == 0 ? x.Dish.NumPrice1 : Convert.ToDecimal(x.Dish.NumMPrice1);
                                    }

                                }
                                else
                                {
                                    x.NumMPrice = Convert.ToDecimal(specModel.NumMPrice1);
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
                        // Only the processed table is added, so the master's Tables holds at most
                        // the requested table from this loop.
                        tempMasterModel.Tables.Add(order);

                    }
                }
            }
            else
            {
                // This runs only when the mapped list is null. It adds a placeholder table "Q000"
                // that carries every dish line of the bill.
                tempMasterModel.Tables.Add(new OrderTempTableModel()
                {
                    Billno = tempMasterModel.Billno,
                    TableNo = "Q000",
                    TableName = "Q000",
                    OperID = tempMasterModel.OperID,
                    DtOperdate = tempMasterModel.OperDate,
                    OrderDishes = orderDishModels.ToList(),
                    WayNo = ""
                });
            }
            // The whole assembled master is logged as JSON, along with the table and bill numbers.
            Logger.WriteWCT3Log($"GetOrderTempMasterByBillNo_WCT3 {table.Tableno}_{table.Billno} :{JsonConvert.SerializeObject(tempMasterModel)}");
            return tempMasterModel;
        }

        /// <summary>
        /// A minute value of 0 or less becomes 999 before the query. State is always true; Data is
        /// an empty return model when GetOutModelData yields null.
        /// </summary>
        public APIResult GetCookProgress(string orderno, int minute)
        {
            APIResult rss = new APIResult();
            if (minute <= 0)
            {
                minute = 999;
            }

            var outmodelinfo = EVMETOR.Client.Common.Business.CommonService.GetOutModelData(minute, orderno);

            // Without an order number the overall dish count and its message are returned. With
            // one, the "before" count and message for that order are returned instead.
            if (string.IsNullOrEmpty(orderno))
            {
                var retinfo = new OutModelDataReturnModel();
                if (outmodelinfo != null)
                {
                    retinfo.showMsg = outmodelinfo.dishcountMsg;
                    retinfo.dishcount = outmodelinfo.dishcount;

                }

                rss = new APIResult()
                {
                    State = true,
                    Data = retinfo
                };
            }
            else
            {
                var retinfo = new OutModelDataReturnModel();
                if (outmodelinfo != null)
                {
                    retinfo.showMsg = outmodelinfo.beforecountMsg;
                    retinfo.dishcount = outmodelinfo.beforecount;
                }
                rss = new APIResult()
                {
                    State = true,
                    Data = retinfo
                };
            }

            // The log records the adjusted minute value, not the one passed in.
            Logger.WriteWCT3Log($"GetCookProgress orderno:{orderno}, minute:{minute}, result:{JsonConvert.SerializeObject(rss)}");
            return rss;
        }
    }
}
