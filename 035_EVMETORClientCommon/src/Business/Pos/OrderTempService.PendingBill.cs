/*
 * Loads, checks and closes the dine-in orders kept in the temporary order tables. The checks and
 * closing work on one dining table and its bill, reading the base table row in selrofen_bt_table
 * and the matching rows in selrofen_u_tmp_master, selrofen_u_tmp_table and
 * selrofen_u_tmp_orderdish. CloseTable cancels a bill that has no ordered dishes and frees the
 * table. GetOrderTempMasterByBillNo builds the bill model with its tables and dishes, inserting
 * any missing master or table row first. The two Check methods re-read the database just before
 * saving to confirm the bill is still open, unlocked and unchanged. Every query is built as text,
 * with values passed through SqlText, and switches ifnull to coalesce when the database is not
 * SQLite.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;
using AutoMapper;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Sys;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {
        /// <summary>
        /// 拼接到SQL语句中的文本值，单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil. Null stays null, so the literal becomes an empty
            // pair of quotes.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 消台
        /// </summary>
        /// <param name="tableModel"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool CloseTable(ref DiningTableModel tableModel, ref string strError)
        {
            // Collects the cancel statements so they are sent together in one ExecuteNonQuery
            // call. The SQL text itself is the key, so every statement added must differ.
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();

            string selecttable = $"Select * from selrofen_bt_table where ch_tableno ='{SqlText(tableModel.Tableno)}'";
            IList<DiningTable> tables = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(selecttable);
            // The base table row is needed later for its lock flag, its bill number and the table
            // number used in the change record.
            if (tables == null || tables.Count == 0) { strError = "未查询到相应餐桌！"; return false; }
            DiningTable tablebm = tables[0];

            /*检查是否有已点菜品，有则不允许消台，应先退菜*/
            string checksql = $"Select count(1) from selrofen_u_tmp_orderdish where ch_tableno ='{SqlText(tableModel.Tableno)}' and ch_billno = '{SqlText(tableModel.Billno)}'";
            object hasdishcount = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(checksql);
            // Any count above zero stops the close, so a table can only be cancelled once all its
            // dish rows for this bill are gone.
            if (hasdishcount != null && hasdishcount.TryInt() > 0)
            {
                strError = "该餐桌已经有点餐，无法消台，请结账完！";
                return false;
            }

            //增餐台类型判断
            if (string.IsNullOrEmpty(tableModel.Wayno))
            {
                // Lock and open-bill checks on the base table only apply when there is no way
                // number. Way-numbered bills check the lock on their selrofen_u_tmp_table row instead.
                if (tablebm.Lockflag == "Y") { strError = "该餐桌已经被锁定，无法消台，请先解除锁定！"; return false; }
                // An empty bill number on the base row means the table is no longer open.
                if (string.IsNullOrEmpty(tablebm.Billno)) { strError = "该餐桌已经不是开台状态，不能消台！"; return false; }
            }
            else//其他等餐方式的需要检测单台是否已经解锁
            {
                // ifnull turns a missing way number into an empty string, so it can be compared
                // with the way number in the model. The same holds where this pattern appears
                // below.
                checksql = $"select ifnull(ch_lockflag,'N') from selrofen_u_tmp_table where ch_billno = '{SqlText(tableModel.Billno)}' and  ch_tableno = '{SqlText(tableModel.Tableno)}' and ifnull(ch_wayno,'') = '{SqlText(tableModel.Wayno)}'";
                if (!ClientConfig.Current.IsSqlite)
                {
                    // SQLite uses ifnull, while other databases use coalesce for the same
                    // two-argument null fallback. The text swap keeps one query for both.
                    checksql = checksql.Replace("ifnull", "coalesce");
                }
                var lockflag = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(checksql);
                if (lockflag != null && lockflag.ToString() == "Y")
                {
                    strError = $"餐桌[{tableModel.Tablename}]已经加锁，不能消台！"; return false;
                }
            }
          
            /*当前商品台，直接更新点菜单主表结账标志及时间为ch_state =0  是取消的意思 vch_closefrom = 当前操作员 */
            checksql = $"update selrofen_u_tmp_master set ch_state ='0',vch_cancel ='{ SqlText(Singleton<OperatorModel>.Instance.VchOperID)}' , dt_cancel ='{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}' where ch_billno ='{ SqlText(tableModel.Billno)}' ";
            // State '0' marks the master as cancelled and records the current operator and the
            // time.
            sqls.Add(checksql, null);

            /*更新后，把tableno台对应本单的记录删除数据*/
            checksql = $" delete from selrofen_u_tmp_table                                    " +
                       $" where ch_billno ='{ SqlText(tableModel.Billno)}'                         " +
                       $" and ch_tableno ='{ SqlText(tableModel.Tableno)}'                         " +
                       $" and ifnull(ch_wayno,'') = '{SqlText(tableModel.Wayno)}' ";
            if (!ClientConfig.Current.IsSqlite)
            {
                checksql = checksql.Replace("ifnull", "coalesce");
            }
            
            // Only the temporary table row that matches this bill, table and way number is
            // removed, so other way-numbered rows on the same table remain.
            sqls.Add(checksql, null);

            //只有非增餐台需要解锁
            if (string.IsNullOrEmpty(tableModel.Wayno))
            {
                /*更新基础数据台式为N*/
                checksql = $" update selrofen_bt_table " +
                           $"                       set ch_billno =null , ch_kind ='9' , dt_opertime ='{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}' , vch_BanquetTypeNo = '' , ch_state ='N'" +
                           $" where ch_tableno ='{ SqlText(tableModel.Tableno)}' and ch_temp ='N' and int_id =0 ";
                // Clears the bill from the base table and sets kind '9' and state 'N'. The update
                // only touches the row where ch_temp is 'N' and int_id is 0.
                sqls.Add(checksql, null);
            }
           
            // A single boolean reports the outcome of the whole batch. The model below is only
            // changed when it is true.
            bool result = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);

            if (result)
            {
                //增加一下变更记录
                try
                {
                    // The close has already been written at this point, so a failure here is only
                    // logged and does not change the returned result.
                    KzBusinessService kz = new KzBusinessService();
                    kz.RecordTableChanged(tableModel.Billno, tablebm.Tableno, "", "5");
                }
                catch (Exception ex)
                {
                    Logger.RecordString("消台变更记录失败:" + ex.ToString());
                }

                //更新当前餐桌变量
                tableModel.Billno = null;
                // These values match the ones written to the base table, plus an unlocked flag.
                // They are set whether or not a way number was given.
                tableModel.State = "N";
                tableModel.Kind = "9";
                tableModel.Opertime = DateTime.Now;
                tableModel.Lockflag = "N";
                tableModel.BanquetTypeNo = "";
            }
            return result;
        }

        /// <summary>
        /// 在前台组装待结账信息
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public OrderTempMasterModel GetOrderTempMasterByBillNo(DiningTableModel table)
        {
            // The table list is loaded before the bill-number check, and it is later used to look
            // up display names for each bill table.
            DiningTableService serivce = new DiningTableService();
            /*1.获取当前班次所有台信息*/
            List<DiningTableModel> allTables = serivce.GetAllTables();

            /*2.账单编号为空时，直接返回null*/
            if (string.IsNullOrWhiteSpace(table.Billno))
            {
                return null;
            }

            #region 取当前账单主信息

            string statement;
            /*3.获取主单信息*/
            var billNo = table.Billno;
            statement = $"SELECT * FROM selrofen_u_tmp_master where trim(ch_billno)='{SqlText(billNo)}'";
            // trim on ch_billno matches stored values that have padding. SingleOrDefault throws if
            // more than one master row has this bill number.
            var masterDB = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempMaster>(statement).SingleOrDefault();
            var master = Mapper.Map<OrderTempMasterModel>(masterDB);
            // With no master row, one is built from the clicked table and the current operator. It
            // is inserted at once so later loads find it.
            if (master == null)
            {
                /*在点菜单master(内存数据库)没有找到对应账单时，创建上下文账单保存到master数据库*/
                master = new OrderTempMasterModel
                {
                    Billno = table.Billno,
                    Business = ClientConfig.Current.SaleMode.ToLower() == "pos" ? "1" : "2",//这里存的是数据字典的键值对应关系 1表示零售 2表示餐饮
                    Busmode = "1",//目前都是单店，不存在加盟，默认为直营 目前都存放的是数据字典里的键值 banquet  restrant fastfood standard express pos
                    Bustype = _commonService.DetermineBusyType(),
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    OperDate = table.Opertime == null ? DateTime.Now : Convert.ToDateTime(table.Opertime.TryDateTime()),
                    State = "1",
                    Upflag = "N"
                };

                OrderTempMaster orderMaster = Mapper.Map<OrderTempMaster>(master);

                // The insert statement and its parameters come from the entity mapping registered
                // for OrderTempMaster.
                EntityMapping entityMapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
                DbParameter[] orderParams = _masterRepository.GetParametersFromEntity(orderMaster, entityMapping.InsertSql);

                IDictionary<string, DbParameter[]> statements = new Dictionary<string, DbParameter[]>();
                statements.Add(entityMapping.InsertSql, orderParams);
                _masterRepository.DatabaseHelper.ExecuteNonQuery(statements);
            }
            #endregion

            #region 取当前账单餐台信息

            /*3.获取当前账单的台信息*/
            statement = $"SELECT * FROM selrofen_u_tmp_table where trim(ch_billno)='{SqlText(billNo)}' ";
            if (!ClientConfig.Current.IsSqlite)
            {
                statement = statement.Replace("ifnull", "coalesce");
            }
            IList<OrderTempTable> tables = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempTable>(statement);
            // A row is inserted when the bill has no table rows or none with exactly the clicked
            // table number. A blank table number skips the insert.
            if (tables == null || tables.Count == 0 || tables.FirstOrDefault(x => x.TableNo == table.Tableno) == null)
            {
                /*台表没取到，直接插入一条本次点击对应的台信息在主单上下文账单和保存到台表*/
                if (!string.IsNullOrEmpty(table.Tableno))
                {
                    var tableItem = new OrderTempTable
                    {
                        Billno = table.Billno,
                        Person = 1,
                        TableNo = table.Tableno,
                        Print = 0,
                        Cost = 0,
                        Deposit = 0,
                        DtOperdate = table.Opertime == null ? DateTime.Now : (DateTime)table.Opertime,
                        State = "1",
                        Upflag = "N",
                        OperID = Singleton<OperatorModel>.Instance.VchOperID,//当前登陆工号
                        BillnoMemo = table.Memo
                    };
                    // The new row is also added to the loaded list, so it shows up in the returned
                    // model without a second query.
                    tables.Add(tableItem);

                    OrderTempTable tableEntity = Mapper.Map <OrderTempTable > ( tableItem);


                    EntityMapping entityMapping = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
                    DbParameter[] tableParams = _masterRepository.GetParametersFromEntity(tableEntity, entityMapping.InsertSql);
                    IDictionary<string, DbParameter[]> statements = new Dictionary<string, DbParameter[]>();
                    statements.Add(entityMapping.InsertSql, tableParams);
                    _masterRepository.DatabaseHelper.ExecuteNonQuery(statements);
                }
            }
            // Each bill table row becomes a model here. Display names and dishes are filled in
            // further down.
            var tableModels = Mapper.Map < List<OrderTempTableModel > >(tables);
            #endregion

            #region 取当前账单菜品信息

            /*4.获取当前账单下的所有餐台菜品信息*/
            statement = $"SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{SqlText(billNo)}' ";
            // listDB keeps the raw rows, which are used again below to read each dish's
            // NumPriceAdd.
            var listDB = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDish>(statement).ToList();
            var dishes = Mapper.Map<List<OrderDishModel>>(listDB);
            /*初始化菜品名称、菜品询(为了减少页面、类间映射转换，该实体扩展了台名称、菜名称、菜品规格名称)*/
            //根据账单信息 查询所有菜品 获取对应的中文品项名称 汉字规格名称 只包含了本单下的商品,ch_state != 0是非取消菜品
            string dishNos = string.Join(",", dishes.Select(o => o.ChDishno).ToArray().Select(x => "'" + x.Trim() + "'").ToArray());

            var dishService = new EVMETOR.Client.Common.Business.BaseData.DishService();
            // The full dish catalogue, which each ordered line is matched to by trimmed dish
            // number.
            IList<DishModel> DishModels = dishService.GetAllDishes(false, false);

            string sql = $"SELECT * FROM selrofen_u_tmp_orderdish_memo where trim(ch_billno)='{ SqlText(table.Billno) }'";
            var orderDishMemosDB = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemo>(sql);
            var orderDishMemos = Mapper.Map<IList<OrderDishMemoModel>>(orderDishMemosDB);

            for (int i = 0; i < dishes.Count; i++)
            {
                var dish = dishes[i];
                // A missing catalogue entry is only logged. Dish stays null, and the market-price
                // code below then falls back to 0.
                DishModel par = DishModels.Where(d => d.ChDishno.Trim().Equals(dish.ChDishno.Trim())).FirstOrDefault();
                if (par == null)
                {
                    Logger.Error("GetOrderTempMasterByBillNo 线上线下品项不一致，请同步后再操作！" + $"单号：{billNo}  菜品：{dish.ChDishno}");
                }

                dish.Dish = par;

                /*添加每个菜品下的备注*/
                if (orderDishMemos != null && orderDishMemos.Count > 0)
                {
                    // Memos belong to a dish line by matching line id and table number.
                    // DishMemoCntOriginal keeps the memo quantity net of returns as loaded.
                    dish.Memo = orderDishMemos.Where(x => x.IntId == dish.IntId && x.ChTableno == dish.ChTableno).ToList();
                    if (dish.Memo != null && dish.Memo.Count > 0)
                    {
                        dish.Memo.ToList().ForEach(m => m.DishMemoCntOriginal = m.NumNum - m.NumBack);
                    }
                }

                /*初始化每个菜品的返款金额*/
                decimal numpr = listDB.FirstOrDefault(p => p.ChBillno.Equals(dish.ChBillno) && p.ChTableno.Trim().Equals(dish.ChTableno.Trim()) && p.IntId == dish.IntId).NumPriceAdd;//点菜表加价
                // Refund amount = line add-on price minus (net memo add-ons + suit add-on −
                // allowance). For example, add-on 10, one memo with quantity 2, returned 1, price
                // 3 (3), suit add-on 2 and allowance 1 gives 10 − (3 + 2 − 1) = 6.
                dish.ImBalance = numpr - (dish.Memo.Sum(m => (m.NumNum - m.NumBack) * m.NumPriceAdd) + dish.NumPriceAddSuit - dish.NumAllowance);//返款金额

                // Null text fields become empty strings. DishCntOriginal then keeps the net
                // quantity at load time, e.g. 5 ordered minus 2 returned = 3.
                dish.ChOrdishno = dish.ChOrdishno ?? "";
                dish.VchSpec = dish.VchSpec ?? "";
                dish.VchOrdishSpec = dish.VchOrdishSpec ?? "";

                //厨打份数记录
                dish.DishCntOriginal = dish.NumNum - dish.NumBack;
            }

            #endregion

            #region 取当前账单的台信息组合菜品信息
            // Way names, used to label way-numbered tables.
            var allways = _masterRepository.DatabaseHelper.ExecuteQueryAsList<TableWay>("Select * from selrofen_bt_way");
            /*5.把菜品写入对应表数据项下*/
            string sqlStr = $@"select trim(a.ch_dishno) as ChDishno,
                                             a.vch_spec as VchSpec,
                                             a.num_price1 as NumPrice1,
                                             a.num_m_price1 as NumMPrice1 ,
                                             100 as IntMaterialRate  ,
                                             a.num_outprice as NumOutprice,
                                             'Y' as IsDefault
                                             from selrofen_bt_dish a
                                             left join t_hq_dish_download b on trim(a.ch_dishno)=trim(b.ch_dishno) and trim(ifnull(a.vch_spec,''))=trim(ifnull(b.vch_spec,''))
                                             where ifnull(a.vch_spec,'') <> '' and  trim(b.ch_branchno)='{SqlText(ClientConfig.Current.BranchNo)}'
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
                                              where   trim(b.ch_branchno)='{SqlText(ClientConfig.Current.BranchNo)}'";
            // The first half gives each dish's own spec as the default (rate 100), and the second
            // adds the extra specs. The condition on b in the where clause keeps only dishes that
            // have a download row for the current branch.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            
            var listspecs = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(sqlStr);
            if (tableModels != null)
            {
                foreach (var order in tableModels)
                {
                    // Table numbers are trimmed before the lookup. A table not found in the
                    // shift's list keeps no name, and its WayNo is not normalised.
                    var tableParameter = allTables.Find(x => x.Tableno == order.TableNo.Trim());

                    if (tableParameter != null)
                    {
                        order.TableName = tableParameter.Tablename;
                        if (!string.IsNullOrEmpty(order.WayNo))
                        {
                            TableWay way = allways.ToList().Find(x => x.WayNo == order.WayNo);
                            if (way != null)
                            {
                                // A way-numbered table is shown with its way name in brackets,
                                // e.g. A01 with way name W becomes A01(W).
                                order.TableName = tableParameter.Tablename + "(" + way.WayName + ")";
                            }
                        }
                        else
                        {
                            order.WayNo = "";
                        }

                    }
                    // This reads the highest line id already in selrofen_u_orderdish for this bill and
                    // table.
                    sqlStr = $"select max(ifnull(int_id,0)) from selrofen_u_orderdish where trim(ch_billno)='{SqlText(billNo)}' and ch_tableno = '{SqlText(order.TableNo)}' ";
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sqlStr = sqlStr.Replace("ifnull", "coalesce");
                    }
                    var maxFlowId = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlStr);
                    // Stores the highest line id already saved to selrofen_u_orderdish for this
                    // bill and table.
                    order.PrePayDishCount = maxFlowId.TryInt();
                    order.OrderDishes = dishes.ToList().FindAll(x => x.ChTableno == order.TableNo.Trim());
                    // Each table gets only its own dishes, sorted by line id.
                    order.OrderDishes = order.OrderDishes.OrderBy(x => x.IntId).ToList();
                    /*根据页面实例化菜品对象所需参数*/
                    order.OrderDishes.ToList().ForEach(x =>
                    {
                        x.TableName = order.TableName;
                        if (string.IsNullOrEmpty(x.VchSpec))
                        {
                            // Market price falls back to the catalogue price when the catalogue
                            // market price is 0. For example, a market price of 0 with a price of
                            // 28 gives 28.
                            x.NumMPrice = x.Dish == null ? 0 : (x.Dish.NumMPrice1 == 0 ? x.Dish.NumPrice1 : Convert.ToDecimal(x.Dish.NumMPrice1));
                            // Only lines with a positive quantity get per-unit values, which
                            // avoids dividing by zero. For example, original price 20, change
                            // amount 6 and quantity 3 give 20 − 6/3 = 18.
                            if (x.NumNum > 0)
                            {
                                //价格调整部分的退菜 退了的退款金额，还原金额的时候要用退款金额除数量计算原价
                                x.NumOrgChangePrice = (x.NumPriceOrg.TryDec() - (x.NumChangamt.TryDec() / x.NumNum));
                                if (x.NumPriceAddSuit.TryDec() > 0)
                                {
                                    // Per-unit suit add-on, e.g. 9 over a quantity of 3 gives 3.
                                    x.NumPerPriceAddSuit = x.NumPriceAddSuit.TryDec() / x.NumNum;
                                }
                            }
                        }
                        else//规格商品
                        {
                            /*取规格的对应市场价:如规格市场价为空取原商品市场价，如原商品也为空或等于0，则取对应的菜品价名*/
                            var dishspec = listspecs.ToList().Find(d => d.ChDishno.Trim() == x.ChDishno.Trim() && x.VchSpec == d.VchSpec);
                            //此处判断是否有默认规格，如果有，用默认规格，如果没有，用对应的菜品价名
                            if (dishspec == null || dishspec.NumMPrice1 == null || Convert.ToDecimal(dishspec.NumMPrice1) == 0)
                            {
                                // With no usable spec market price, the same fallback as for plain
                                // dishes is used.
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
                                // A spec row whose market price is set and not zero wins over the
                                // catalogue prices.
                                x.NumMPrice = Convert.ToDecimal(dishspec.NumMPrice1);
                            }
                            if (x.NumNum > 0)
                            {
                                //价格调整部分的退菜 退了的退款金额，还原金额的时候要用退款金额除数量计算原价
                                x.NumOrgChangePrice = (x.NumPriceOrg.TryDec() - (x.NumChangamt.TryDec() / x.NumNum));
                                if (x.NumPriceAddSuit.TryDec() > 0)
                                {
                                    x.NumPerPriceAddSuit = x.NumPriceAddSuit.TryDec() / x.NumNum;
                                }
                            }
                        }
                    });
                    // Each table joins the master only after its name, dishes and prices are
                    // filled in.
                    master.Tables.Add(order);

                }
            }
            else
            {
                // This branch puts all dishes under one table entry numbered and named Q000 with
                // an empty way number.
                master.Tables.Add(new OrderTempTableModel()
                {
                    Billno = master.Billno,
                    TableNo = "Q000",
                    TableName = "Q000",
                    OperID = master.OperID,
                    DtOperdate = master.OperDate,
                    OrderDishes = dishes.ToList(),
                    WayNo = ""
                });
            }

            #endregion

            return master;
        }

        /// <summary>
        /// 保存点菜单前做最后的check(防止保存点菜单期间，数据发生改变，例如菜品定价方式变为会员价)
        /// false:check未通过，修改(菜品的价格)
        /// </summary>
        /// <param name="tableModel"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CheckBeforeSaveTempOrder(DiningTableModel tableModel, ref string msg)
        {
            // msg is cleared first so a successful check returns no message.
            msg = string.Empty;

            /*账单表是否存在*/
            string strSql = $"select count(0) from selrofen_bt_table where ch_tableno = '{SqlText(tableModel.Tableno)}' and ch_billno = '{SqlText(tableModel.Billno)}'; ";
            object obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
            // A count of zero means the base table no longer holds this bill, so it has been
            // settled or cleared.
            if (obj != null && int.Parse(obj.ToString()) > 0)
            {
                /*锁定状态是否被解除*/
                strSql = $"select ch_lockflag from selrofen_bt_table where ch_tableno = '{SqlText(tableModel.Tableno)}' and ch_billno = '{SqlText(tableModel.Billno)}' limit 1; ";
                object flag = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                // The lock flag is compared case-insensitively, so both y and Y block the save.
                if (flag != null && flag.ToString().ToUpper().Equals("Y"))
                {
                    msg = $"当前餐桌:[{tableModel.Tableno}]已被锁定，不允许操作！";
                    return false;
                }
                else
                    return true;
            }
            else
            {
                // The message tells the user to leave and reopen the table, because the bill the
                // screen holds is gone.
                msg = $"当前餐桌:[{tableModel.Tableno}]已被结算清台，请退出后重新开台点菜！";
                return false;
            }
        }

        /// <summary>
        /// 落单前检查餐桌是否已清台、点菜记录是否已被更新
        /// </summary>
        /// <param name="listOldDish"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CheckBeforeSave(List<OrderDishModel> listOldDish, ref string msg)
        {
            // A null or empty list has nothing to verify and passes.
            if (listOldDish == null || !(listOldDish.Count > 0))
            {
                return true;
            }
            Logger.LogSystem("开始防止同步操作的落单前check");
            // The default message is in place before the checks run.
            msg = "落单失败";
            /*账单表是否存在*/
            string strSql = $"select count(0) from selrofen_bt_table where ch_tableno = '{SqlText(listOldDish[0].ChTableno)}' and ch_billno = '{SqlText(listOldDish[0].ChBillno)}'; ";
            // The first dish gives the bill and table for the whole list, so all lines are
            // expected to share them.
            object obj = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
            if (obj == null || int.Parse(obj.ToString()) <= 0)
            {
                msg = $"当前餐桌:[{listOldDish[0].ChTableno }]已清台，请退出后重新开台点菜！";
                Logger.LogSystem($"开始防止同步操作的落单前check1：{msg},ch_billno:{ listOldDish[0].ChBillno }");
                return false;
            }
            else
            {
                string flowid = "";
                foreach (var item in listOldDish)
                {
                    flowid += "'" + SqlText(item.IntFlowID) + "',";
                }
                // Builds a quoted IN list, e.g. flow ids 101 and 102 become '101','102', with the
                // trailing comma removed.
                flowid = string.IsNullOrEmpty(flowid) ? "" : flowid.Remove(flowid.Length - 1);
                /*检查提交的点菜记录是否仍然存在*/
                var dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>($"Select * FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{SqlText(listOldDish[0].ChBillno)}' AND ch_tableno = '{SqlText(listOldDish[0].ChTableno)}' and int_flowid in ({flowid})  ");
                // Each submitted flow id must still match one temporary dish row. A deleted row,
                // or a flow id listed twice, makes the counts differ and fails the check.
                if (listOldDish.Count != dishes.Count)
                {
                    //未取消商品条数不和传的一样
                    msg = $"点菜记录已更新，请重新进入点菜界面，刷新点菜列表！";
                    Logger.LogSystem($"开始防止同步操作的落单前check1：{msg},ch_billno:{ listOldDish[0].ChBillno },flowid:{flowid}");
                    return false;
                }
                return true;
            }

        }
    }
}
