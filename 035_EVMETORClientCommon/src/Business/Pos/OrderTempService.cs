/*
 * Opens dining tables for ordering against the client's local database. OpenBanquetTables opens
 * several tables under one bill, and OpenTable opens one table, either on its own or shared with
 * another party. Each checks the table rows and draws a new bill number. It then collects every
 * insert and update into one dictionary of SQL text to parameters and runs it in a single
 * ExecuteNonQuery call. GetTeaWaterChargeDishes turns the configured tea and water charge dishes
 * into order lines. OrderDishItem and AddSuitDishDetails build those lines, adding the default
 * component lines for each set dish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Core.Data.Mapping;
using System.Data.Common;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Services.BaseData;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : EVMETOR.Middleware.Services.Pos.IOrderTempService
    {
        /// <summary>
        /// Local repository built from the client data file and password; besides OrderTempMaster
        /// mapping, its DatabaseHelper runs every raw query and the final batch for all tables
        /// touched here.
        /// </summary>
        private IRepository<OrderTempMaster> _masterRepository = null;
        /// <summary>
        /// Static, so all instances share one proxy and each new instance replaces it.
        /// </summary>
        private static EVMETOR.Middleware.Services.Sys.ICpProjectService _iCpProjectService;
        private CommonService _commonService = null;
        

        private EVMETOR.Middleware.Services.BaseData.IDishSuitService _dishSuitService = null;

        private EVMETOR.Middleware.Services.BaseData.IDishService _dishService = null;

        private EVMETOR.Middleware.Services.BaseData.IDishSpecService _dishSpecService = null;

        public OrderTempService()
        {
            // Every collaborator is created here, so the service is ready as soon as it is
            // constructed; the three dish proxies feed the charge-dish lines built in
            // OrderDishItem.
            _commonService = new CommonService();
            _masterRepository = new LocalRepository<OrderTempMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _iCpProjectService = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ICpProjectService>();
            _dishSuitService = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishSuitService>();
            _dishService = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishService>();
            _dishSpecService = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDishSpecService>();
        }

        /// <summary>
        /// Writes nothing unless every table passes the status check. The first entry of
        /// tmpTableList supplies the operator, date and main table, so that list must not be empty.
        /// Returns the batch result, or false with one error line per failing table.
        /// </summary>
        public bool OpenBanquetTables(List<OrderTempTableModel> tmpTableList, ref List<DiningTableModel> diningTableList, ref string strError)
        {
            // Errors are appended rather than returned at once, so the caller sees every failing
            // table in one message.
            strError = "";
            //检查餐桌状态
            foreach (var table in diningTableList)
            {
                // Only the first matching row is used; a table with no row is reported as missing.
                IList<DiningTable> diningTables = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(string.Format("select * from selrofen_bt_table where ch_tableno = '{0}'", EscapeSql(table.Tableno)), CommandType.Text);
                if (diningTables != null && diningTables.Count > 0)
                {
                    var d = diningTables[0];
                    if (d.Stopflag == "Y")
                    {
                        strError = strError + "该餐桌：" + table.Tablename + "已停用，无法开台！" + Environment.NewLine;
                    }
                    if (d.Lockflag == "Y")
                    {
                        strError = strError + "该餐桌：" + table.Tablename + "已锁定，无法开台！" + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(d.Billno))
                    {
                        strError = strError + "该餐桌：" + table.Tablename + "已开台，无法重复开台，请重新检查餐桌状态！" + Environment.NewLine;
                    }
                    // The print project ids are copied from the stored row onto the model, so the
                    // later mapped update writes them back unchanged and does not clear them.
                    table.ReceiptPrePrintProjectId = d.ReceiptPrePrintProjectId;
                    table.ReceiptTotalPrintProjectId = d.ReceiptTotalPrintProjectId;
                }
                else
                {
                    strError = strError + "该餐桌：" + table.Tablename + "不存在，请检查基础数据！" + Environment.NewLine;
                }
            }
            // Any collected error stops the method before a bill number is drawn or any SQL runs.
            if (!string.IsNullOrWhiteSpace(strError))
            {
                return false;
            }

            //1.保存当前宴请记录
            string strBillno = _commonService.GenerateNewNum(EVMETOR.Middleware.Models.SheetType.OrderTempNo, "yyMMdd", "", 4);

            //宴请编号写入主子表
            tmpTableList.ForEach(t => t.Billno = strBillno);
            // All dining tables and banquet table rows share the one bill number, which ties them
            // to the single master row inserted below.
            diningTableList.ForEach(d => d.Billno = strBillno);

            //繁忙类型
            string strBustype = _commonService.DetermineBusyType();
            IDictionary<string, DbParameter[]> dict = new Dictionary<string, DbParameter[]>();
            // The flow number is the current maximum plus one, e.g. a stored maximum of 41 gives
            // 42. SQLite spells the null fallback ifnull, and the text is switched to coalesce for
            // other engines.
            string sql = string.Format("Select max(ifnull(int_flowNo,0)) from selrofen_u_tmp_master ");
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            object maxFlowNoObj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            // TryInt turns the scalar into an int before the increment.
            int flowNo = maxFlowNoObj.TryInt() + 1;
            OrderTempMasterModel tempMasterModel = new OrderTempMasterModel()
            {
                Billno = strBillno,
                Bustype = strBustype,
                State = "1",
                OperID = tmpTableList[0].OperID,
                OperDate = tmpTableList[0].DtOperdate,
                Business = "2",
                Busmode = "1",
                MainTableno = tmpTableList[0].TableNo,
                FlowNo = flowNo
            };
            // The model is mapped to the entity so its insert parameters come from the shared
            // entity mapping.
            OrderTempMaster tempMaster = Mapper.Map<OrderTempMaster>(tempMasterModel);
            EntityMapping masterInsertMapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
            //selrofen_u_tmp_master表插入
            DbParameter[] pms = _masterRepository.GetParametersFromEntity(tempMaster, masterInsertMapping.InsertSql);
            // Keys are the SQL text itself, so each identical statement needs a different key.
            dict.Add(masterInsertMapping.InsertSql, pms);
            //餐桌更改状态
            int i = 0;
            // Each dining table gets the same update SQL, so the key is padded with i leading
            // spaces: the first table has no padding, the second has one space, the third has two.
            foreach (var item in diningTableList)
            {
                DiningTable diningTable = Mapper.Map<DiningTable>(item);
                EntityMapping diningUpdateMapping = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
                DbParameter[] pm = _masterRepository.GetParametersFromEntity(diningTable, diningUpdateMapping.GetUpdateSql());
                dict.Add("".PadLeft(i, ' ') + diningUpdateMapping.GetUpdateSql(), pm);
                i++;
            }
            //加入宴请餐桌信息
            i = 0;
            // The banquet table inserts use their own counter; their SQL differs from the update
            // text, so their padded keys cannot clash with the updates.
            foreach (var item in tmpTableList)
            {
                OrderTempTable orderTemp = Mapper.Map<OrderTempTable>(item);
                EntityMapping orderBanquetTable = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                DbParameter[] parms = _masterRepository.GetParametersFromEntity(orderTemp, orderBanquetTable.InsertSql);
                dict.Add("".PadLeft(i, ' ') + orderBanquetTable.InsertSql, parms);
                i++;

                //加入茶水费
                List<OrderDishModel> chargeDishList = GetTeaWaterChargeDishes(item);
                if (chargeDishList != null && chargeDishList.Count > 0)
                {
                    // The charge lines are mapped to entities once; the same list is used for the
                    // inserts and for the model's OrderDishes.
                    IList<Middleware.Entities.Pos.OrderTempDish> dishEntityList = Mapper.Map<IList<Middleware.Entities.Pos.OrderTempDish>>(chargeDishList);
                    EntityMapping dmapping = EntityMappingCollection.Mappings[typeof(Middleware.Entities.Pos.OrderTempDish).FullName];

                    // The padding uses the current entry count of the batch, so dish insert keys
                    // stay unique across all tables that get charge dishes.
                    int j = 0;
                    // j is counted but the key padding uses dict.Count.
                    foreach (Middleware.Entities.Pos.OrderTempDish dish in dishEntityList)
                    {
                        DbParameter[] dishParameters = _masterRepository.GetParametersFromEntity(dish, dmapping.InsertSql);
                        dict.Add("".PadLeft(dict.Count, ' ') + dmapping.InsertSql, dishParameters);
                        j++;
                    }

                    // The table model's dish list is replaced by the charge lines just inserted,
                    // and the Cost read right after is what gets written to num_cost.
                    item.OrderDishes = Mapper.Map<IList<OrderDishModel>>(dishEntityList);
                    item.CalcuateCostAmount();
                    // This key cannot clash because it contains the table number, which differs
                    // for every banquet table sharing the bill number.
                    string updateSql = string.Format("UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'", EscapeSql(item.Billno), EscapeSql(item.TableNo), item.Cost);
                    dict.Add(updateSql, null);
                }
            }
            // The master insert, table updates, table inserts, dish inserts and cost updates all
            // go to the database in this one call.
            bool isOk = _masterRepository.DatabaseHelper.ExecuteNonQuery(dict);
            return isOk;
        }


        /// <summary>
        /// isSpilt marks a shared table. A normal open checks the table row and updates it, while a
        /// shared open skips both and checks that the chosen position is not already taken.
        /// strError is set only on a failure path.
        /// </summary>
        public bool OpenTable(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError)
        {
            IDictionary<string, DbParameter[]> dict = new Dictionary<string, DbParameter[]>();
            //更改餐桌状态为预定
            if (!isSpilt)
            {
                // Each failed check returns at once with a single message, unlike the banquet
                // method, which collects them all.
                IList<DiningTable> diningTables = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(string.Format("select * from selrofen_bt_table where ch_tableno = '{0}'", EscapeSql(tableModel.Tableno)), CommandType.Text);
                if (diningTables != null && diningTables.Count > 0)
                {
                    var d = diningTables[0];
                    if (d.Stopflag == "Y")
                    {
                        strError = "该餐桌：" + tableModel.Tablename + "已停用，无法开台！";
                        return false;
                    }
                    if (d.Lockflag == "Y")
                    {
                        strError = "该餐桌：" + tableModel.Tablename + "已锁定，无法开台！";
                        return false;
                    }
                    if (!string.IsNullOrEmpty(d.Billno))
                    {
                        strError = "该餐桌：" + tableModel.Tablename + "已开台，无法重复开台，请重新检查餐桌状态！";
                        return false;
                    }
                    // The print project ids are carried onto the model so the mapped update below
                    // writes back the stored values.
                    tableModel.ReceiptPrePrintProjectId = d.ReceiptPrePrintProjectId;
                    tableModel.ReceiptTotalPrintProjectId = d.ReceiptTotalPrintProjectId;
                }
                else
                {
                    strError = "该餐桌：" + tableModel.Tablename + "不存在，请检查基础数据！";
                    return false;
                }
            }
            //1.保存当前开台记录
            string strBillno = _commonService.GenerateNewNum(EVMETOR.Middleware.Models.SheetType.OrderTempNo, "yyMMdd", "", 4);

            //开台编号写入开台表
            tableModel.Billno = strBillno;
            // The same bill number goes to the dining table, the table row and the master row.
            orderTableModel.Billno = strBillno;

            //繁忙类型
            string strBustype = _commonService.DetermineBusyType();

            OrderTempTable orderTempTable = Mapper.Map<OrderTempTable>(orderTableModel);
            EntityMapping orderTempTableMapping = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
            DbParameter[] pms = _masterRepository.GetParametersFromEntity(orderTempTable, orderTempTableMapping.InsertSql);
            dict.Add(orderTempTableMapping.InsertSql, pms);

            DiningTable diningTable = Mapper.Map<DiningTable>(tableModel);
            EntityMapping diningTableMapping = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
            // Parameters are built in both branches but only used in the normal open; a shared
            // table keeps its existing bill and status.
            DbParameter[] param = _masterRepository.GetParametersFromEntity(diningTable, diningTableMapping.GetUpdateSql());
            if (!isSpilt)
            {
                dict.Add(diningTableMapping.GetUpdateSql(), param);
            }
            else
            {
                //判断搭台点项方位数据是否重复
                string sql = "select count(1) from selrofen_u_tmp_table where ch_tableno = '"+ EscapeSql(diningTable.Tableno) + "' and ifnull(ch_wayno,'') = '"+EscapeSql(orderTableModel.WayNo)+"'";
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                object waynoCountObj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);

                // Returning here leaves the dictionary unexecuted, so nothing is written for a
                // rejected shared open.
                if (waynoCountObj.TryInt() > 0)
                {
                    strError = "该餐桌：" + diningTable.Tablename + "的方位：" + orderTableModel.WayName + "已被使用，不能搭台！";
                    return false;
                }
            }

            // Unlike the banquet master, this row sets Upflag to "N" and leaves MainTableno and
            // FlowNo unset.
            OrderTempMasterModel tempMasterModel = new OrderTempMasterModel()
            {
                Billno = strBillno,
                Bustype = strBustype,
                State = "1",
                OperID = orderTableModel.OperID,
                OperDate = orderTableModel.DtOperdate,
                Business = "2",
                Busmode = "1",
                Upflag = "N"
            };
            OrderTempMaster tempMaster = Mapper.Map<OrderTempMaster>(tempMasterModel);
            EntityMapping tempMasterMapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
            DbParameter[] tempMasterParam = _masterRepository.GetParametersFromEntity(tempMaster, tempMasterMapping.InsertSql);
            dict.Add(tempMasterMapping.InsertSql, tempMasterParam);

            List<OrderDishModel> tableOrderDishs = GetTeaWaterChargeDishes(orderTableModel);
            if (tableOrderDishs != null && tableOrderDishs.Count > 0)
            {
                IList<Middleware.Entities.Pos.OrderTempDish> dishEntityList = Mapper.Map<IList<Middleware.Entities.Pos.OrderTempDish>>(tableOrderDishs);
                EntityMapping dmapping = EntityMappingCollection.Mappings[typeof(Middleware.Entities.Pos.OrderTempDish).FullName];

                // Padding starts at one space, so the first dish insert key differs from any
                // unpadded key already added.
                int j = 1;
                foreach (Middleware.Entities.Pos.OrderTempDish dish in dishEntityList)
                {
                    DbParameter[] dishParameters = _masterRepository.GetParametersFromEntity(dish, dmapping.InsertSql);
                    dict.Add("".PadLeft(j, ' ') + dmapping.InsertSql, dishParameters);
                    j++;
                }
                orderTableModel.OrderDishes = Mapper.Map<IList<OrderDishModel>>(dishEntityList);
                orderTableModel.CalcuateCostAmount();
                // Writes the cost worked out from the charge lines onto the table row inserted
                // earlier in the same batch.
                string updateSql = string.Format("UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'", EscapeSql(orderTableModel.Billno), EscapeSql(orderTableModel.TableNo), orderTableModel.Cost);
                dict.Add(updateSql, null);
            }

            bool isOk = _masterRepository.DatabaseHelper.ExecuteNonQuery(dict);
            return isOk;
        }

        /// <summary>
        /// Only checks whether any row exists; the state column is read but not looked at.
        /// </summary>
        public bool GetTeaWaterChargeSet()
        {
            IList<TeaWaterChargeModel> chareDishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<TeaWaterChargeModel>(" select ch_dishno DishNo, vch_spec Spec, ch_state State from  cyhq_dish_teawatercharge ", CommandType.Text);
            if (chareDishes != null && chareDishes.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Matches each configured charge row to dishes by dish number joined with spec. Returns
        /// null when nothing is configured, nothing matches or any step throws; the exception
        /// message is logged.
        /// </summary>
        public List<OrderDishModel> GetTeaWaterChargeDishes(OrderTempTableModel orderTableModel)
        {
            try
            {
                IList<TeaWaterChargeModel> chareDishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<TeaWaterChargeModel>(" select ch_dishno DishNo, vch_spec Spec, ch_state State from  cyhq_dish_teawatercharge ", CommandType.Text);
                if (chareDishes != null && chareDishes.Count > 0)
                {
                    string dishAndSpec = string.Empty;
                    // Builds a quoted IN list of trimmed number plus spec, e.g. rows (A01, no
                    // spec) and (B02, L) give 'A01','B02L' after the trailing comma is trimmed.
                    chareDishes.ToList().ForEach(p => { dishAndSpec += string.Format("'{0}{1}',", EscapeSql(p.DishNo.Trim()),  string.IsNullOrEmpty(p.Spec)?"": EscapeSql(p.Spec.Trim())); });
                    // The view side joins the same way, with a null spec as empty, so it compares
                    // against the list built above.
                    string sql = string.Format(@" SELECT *
                                                FROM v_bt_dish
                                               WHERE (trim(ch_dishno) || coalesce(trim(vch_spec), '') ) IN ({0}) ",dishAndSpec.Trim(','));

                    IList<Middleware.Entities.BaseData.Dish> dishList = _masterRepository.DatabaseHelper.ExecuteQueryAsList<Middleware.Entities.BaseData.Dish>(sql, CommandType.Text);
                    if (dishList != null && dishList.Count > 0)
                    {
                        List<OrderDishModel> orderDishList = OrderDishItem(dishList.ToList(), orderTableModel);
                        return orderDishList;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.RecordString(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds one order line per dish and numbers them from 1. Set dishes are followed by their
        /// default component lines. Every line takes its bill, table and quantity from the table
        /// model; the main lines' quantity is the party size.
        /// </summary>
        private List<OrderDishModel> OrderDishItem(List<Middleware.Entities.BaseData.Dish> dishList,  OrderTempTableModel tabelModel)
        {
            #region "点单菜品"

            int index = 0;
            var oper = Core.Singleton<OperatorModel>.Instance;
            List<OrderDishModel> orderDishList = new List<OrderDishModel>();

            // Loaded once, so each set component is looked up in memory rather than with one call
            // per component.
            var AllDishes = _dishService.GetAllDishes(false, true);

            foreach (var item in dishList)
            {
                index++;

                var itemDish = Mapper.Map<DishModel>(item);
                OrderDishModel orderDishModel = new OrderDishModel()
                {
                    ChBillno = tabelModel.Billno,
                    ChDishno = item.ChDishno.Trim(),
                    Dish = itemDish,
                    ChTableno = tabelModel == null ? "Q000" : tabelModel.TableNo,
                    TableName = tabelModel == null ? "Q000" : tabelModel.TableName,
                    ChSaveflag = "1",
                    VchSpec = item.VchSpec ?? "",
                    IntId = index,
                    IntOldid = index,
                    DtOperdate = DateTime.Now,
                    NumNum = tabelModel.Person,
                    VchComputer = EVMETOR.Core.Utils.Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    VchOperID = oper.VchOperID,
                    ChSuitflag = item.ChSuitflag,
                    NumPrice = item.NumPrice1,
                    NumPriceOrg = item.NumPrice1,
                    NumPriceOrg1= item.NumPrice1,
                    NumMPrice = item.NumMPrice1 == decimal.Zero ? item.NumPrice1 : item.NumMPrice1
                };


                orderDishList.Add(orderDishModel);

                // IsTrue on the set flag decides whether default components are expanded under
                // this line.
                if (item.ChSuitflag.IsTrue())
                {
                    #region "套菜明细"

                    var suitDetails = _dishSuitService.GetDishSuitDetails(orderDishModel.ChDishno.Trim());
                    // Only default components are kept, ordered by their item number.
                    var suitDetailList = suitDetails.Where(d => d.Default.IsTrue()).OrderBy(s => s.Suititem).ToList();
                    // SingleOrDefault throws if two dishes share the number; inside
                    // GetTeaWaterChargeDishes that exception is caught and no charge lines are
                    // returned.
                    suitDetailList.ToList().ForEach(s => s.Dish = AllDishes.Where(d => s.Dishno.Trim().Equals(d.ChDishno.Trim())).SingleOrDefault());
                    orderDishModel.SuitDetails = suitDetailList;
                    // index is passed by value. Component lines get the ids after the main line,
                    // so index is moved past them before the next main dish.
                    AddSuitDishDetails(orderDishModel, index, AllDishes, ref orderDishList);
                    // Example: main set A gets id 1 and its two components 2 and 3; index moves to
                    // 3, so the next main dish gets 4. A component skipped in AddSuitDishDetails
                    // still leaves its id unused.
                    index += suitDetailList.Count;
                    #endregion
                }
            }
            return orderDishList;
            #endregion
        }

        /// <summary>
        /// Marks the main line as a set with "P" and appends one "Y" line per component, linked
        /// back through ChSuitno and SuitMainId. isPromotion is not read here.
        /// </summary>
        private void AddSuitDishDetails(OrderDishModel suitDish, int OrderDishIndex, IList<DishModel> AllDishes, ref List<OrderDishModel> orderDishList, Boolean isPromotion = false)
        {
            suitDish.ChSuitflag = "P";
            if (suitDish.SuitDetails.Count > 0)
            {
                foreach (var item in suitDish.SuitDetails)
                {
                    // The id is incremented before any skip, so a skipped component still uses up
                    // its number.
                    OrderDishIndex++;
                    DishSpecModel dishSpec = null;

                    if (!string.IsNullOrEmpty(item.Spec))
                    {
                        var dishSpecList = _dishSpecService.GetDishSpecs(item.Spec.Trim(), true);
                        if (dishSpecList != null && dishSpecList.Count > 0)
                        {
                            // When a spec is found, its price replaces the dish's own price below;
                            // no match or no spec leaves dishSpec null.
                            dishSpec = dishSpecList.Where(x => (string.IsNullOrEmpty(x.VchSpec) ? "" : x.VchSpec.Trim()).Equals(item.Spec.Trim())).SingleOrDefault();
                        }
                    }

                    // The component must be in the list loaded earlier; if it is missing, a
                    // warning is logged and no line is added for it.
                    var dishModel = AllDishes.Where(d => d.ChDishno.Trim().Equals(item.Dishno.Trim())).SingleOrDefault();
                    if (dishModel == null)
                    {
                        Logger.Info("警告:点项中发现异常=套菜:" + item.Dishno + "停用");
                        continue;
                    }
                    var orderDish = new OrderDishModel()
                    {
                        ChBillno = suitDish.ChBillno,
                        ChDishno = dishModel.ChDishno.Trim(),
                        ChTableno = suitDish.ChTableno,
                        TableName = suitDish.TableName,
                        Dish = dishModel,
                        IntId = OrderDishIndex,
                        DtOperdate = DateTime.Now,
                        NumNum = suitDish.NumNum * item.Num,
                        VchComputer = EVMETOR.Core.Utils.Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        ChOrderstate = "1",
                        ChAlreadypay = "N",//已结
                        ChDishflag = "N",//赠送
                        ChSaveflag = "1",
                        VchOperID = suitDish.VchOperID,
                        VchSpec = item.Spec == null ? "" : item.Spec,
                        ChSuitno = suitDish.ChDishno.Trim(),
                        ChSuitflag = "Y",
                        IntSuititem = item.Suititem,
                        NumPriceAddSuit = item.PriceAdd ?? 0,
                        NumPerPriceAddSuit = (item.PriceAdd ?? 0) / (item.Num == 0 ? 1 : item.Num),
                        NumChangamt = item.PriceAdd ?? 0,
                        SuitMainId = suitDish.IntId,
                        NumPriceOrg = dishSpec != null && dishSpec.NumPrice1 != null ? Convert.ToDecimal(dishSpec.NumPrice1) : dishModel.NumPrice1,
                        NumPriceOrg1 = dishSpec != null && dishSpec.NumPrice1 != null ? Convert.ToDecimal(dishSpec.NumPrice1) : dishModel.NumPrice1,
                        NumOrgChangePrice = dishSpec != null && dishSpec.NumPrice1 != null ? Convert.ToDecimal(dishSpec.NumPrice1) : dishModel.NumPrice1
                    };
                    // Appends straight after the main line, which is why component ids follow the
                    // main id.
                    orderDishList.Add(orderDish);
                }
            }
        }

    }
}
