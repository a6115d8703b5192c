using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {
        public bool TurnDishOperation(OrderTempMasterModel fromMasterModel, OrderTempMasterModel toMasterModel,
            List<OrderDishModel> turnDishList, DiningTableModel frmTable, DiningTableModel toTable)
        {
            try
            {
                //取出菜式的出品下划是否打印信息
                string dishPrintSql = @"
                                SELECT  a.vch_dishname AS DishName ,
                                        a.ch_typeno AS TypeNo ,
                                        trim(a.ch_dishno) AS Dishno ,
                                        ifnull(ch_outflag,'0')as Outflag,
                                        ifnull(int_outminute,0) as Outminute,
                                        ifnull(int_outminute2,0) as Outminute2
                                FROM    selrofen_bt_dish AS a
                                        LEFT JOIN selrofen_cp_dish_print b ON trim(a.ch_dishno) = trim(b.ch_dishno)
                                        LEFT JOIN selrofen_bt_dish_series d ON a.ch_seriesno = d.ch_seriesno Where a.ch_stopflag='N' 
                                order by a.ch_dishno
                        ";
                // ifnull works only on SQLite. For other databases it is rewritten to coalesce,
                // which gives the same result here.
                if (!ClientConfig.Current.IsSqlite)
                {
                    dishPrintSql = dishPrintSql.Replace("ifnull", "coalesce");
                }
                // This reads the output timing for all active dishes once, before the loop,
                // instead of querying once per dish.
                var printModelList = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrintModel>(dishPrintSql, CommandType.Text) as List<CpDishPrintModel>;

                #region 重新计算消费总金额

                // Both costs are taken from the models' dish lists as they are passed in, so those
                // lists must already show the dishes after the move. Cost = cost - present -
                // allowance - discount. For example, 200 - 20 - 10 - 15 = 155. Only the first
                // table of each bill is recalculated and written.
                decimal cost = fromMasterModel.Tables[0].OrderDishes.CalcuateCostAmount();
                decimal nomagin = fromMasterModel.Tables[0].OrderDishes.CalcuatePresentAmount();
                decimal numAllowance = fromMasterModel.Tables[0].OrderDishes.Where(x => x.ChAllowanceflag.IsTrue()).Sum(x => x.NumAllowance);
                decimal discountAmount = fromMasterModel.Tables[0].OrderDishes.CalcuateDiscountAmount();

                decimal tmp_cost = cost - nomagin - numAllowance - discountAmount;
                fromMasterModel.Tables[0].Cost = tmp_cost;

                cost = toMasterModel.Tables[0].OrderDishes.CalcuateCostAmount();
                nomagin = toMasterModel.Tables[0].OrderDishes.CalcuatePresentAmount();
                numAllowance = toMasterModel.Tables[0].OrderDishes.Where(x => x.ChAllowanceflag.IsTrue()).Sum(x => x.NumAllowance);
                discountAmount = toMasterModel.Tables[0].OrderDishes.CalcuateDiscountAmount();

                tmp_cost = cost - nomagin - numAllowance - discountAmount;
                toMasterModel.Tables[0].Cost = tmp_cost;

                #endregion 重新计算消费总金额

                #region 开始转菜


                IDictionary<string, DbParameter[]> sqlDictionary = new Dictionary<string, DbParameter[]>();

                // 转台之间的账单最后操作时间同时修改
                string operateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                string fromBillnoLiteral = EscapeSqlLiteral(fromMasterModel.Billno);
                string toBillnoLiteral = EscapeSqlLiteral(toMasterModel.Billno);
                string fromTablenoLiteral = EscapeSqlLiteral(frmTable.Tableno);
                string toTablenoLiteral = EscapeSqlLiteral(toTable.Tableno);

                // These four updates are always queued, so the batch is never empty. Every
                // statement, including them, runs together in the single ExecuteNonQuery call.
                sqlDictionary.Add(string.Format(@"UPDATE selrofen_u_tmp_master SET dt_operdate = '{1}'  WHERE  ch_billno = '{0}'",
                fromBillnoLiteral, operateDate), null);
                sqlDictionary.Add(string.Format(@"UPDATE selrofen_u_tmp_master SET dt_operdate = '{1}'  WHERE  ch_billno = '{0}'",
                toBillnoLiteral, operateDate), null);

                // 转台以后修改台次和账单的金额
                sqlDictionary.Add(string.Format(@"UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'",
                fromBillnoLiteral, fromTablenoLiteral, fromMasterModel.Tables[0].Cost), null);
                sqlDictionary.Add(string.Format(@"UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'",
                    toBillnoLiteral, toTablenoLiteral, toMasterModel.Tables[0].Cost), null);

                //由OrderDishModel转化为OrderTempDish的方法，
                EntityMapping orderDishMapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                EntityMapping memoMapping = EntityMappingCollection.Mappings[typeof(OrderTempDishMemo).FullName];
                int rowIndex = 1;
                foreach (var dishModel in turnDishList)
                {
                    #region 修改菜式
                    //整个菜式转台
                    if (dishModel.DishCntOriginal == dishModel.NumNum - dishModel.NumBack)
                    {
                        // Identical SQL text would collide as a dictionary key and Add would
                        // throw, so each statement is prefixed with rowIndex spaces to keep keys
                        // unique. rowIndex must therefore grow after every group that can repeat
                        // the same text for another dish.
                        sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_tmp_orderdish set ch_billno = '{0}',ch_tableno = '{1}',int_id = {2},vch_memo = '{3}' WHERE int_flowid = {4} ",
                             toBillnoLiteral, toTablenoLiteral, dishModel.IntId,
                            EscapeSqlLiteral(string.Format("转菜：从餐桌【{0}】转到【{1}】", frmTable.Tableno, toTable.Tableno)), dishModel.IntFlowID), null);

                        // Notes and kitchen slips on the source side are found by IntOldid. The
                        // moved rows take the new IntId, so the old and new ids must both be set
                        // on every dish passed in.
                        sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_tmp_orderdish_memo set ch_billno = '{0}',ch_tableno = '{1}',int_id = {2} 
                                                                              WHERE ch_billno = '{3}' AND ch_tableno = '{4}' and int_id = {5}  ",
                           toBillnoLiteral, toTablenoLiteral, dishModel.IntId, fromBillnoLiteral, fromTablenoLiteral, dishModel.IntOldid), null);

                        sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_out set ch_billno = '{0}',ch_tableno = '{1}', vch_tablename = '{2}',int_id = {3}
                                                               WHERE ch_billno = '{4}' AND ch_tableno = '{5}' and int_id = {6} ",
                           toBillnoLiteral, toTablenoLiteral, EscapeSqlLiteral(toTable.Tablename), dishModel.IntId, fromBillnoLiteral, fromTablenoLiteral, dishModel.IntOldid), null);

                        rowIndex++;
                    }
                    else
                    {
                        #region 部分菜式转台

                        #region 修改toMasterModel，FromMasterModel中的菜式数量

                        //转菜菜式剩余的数量=原数量-操作菜数
                        decimal numTurnDish = dishModel.DishCntOriginal - (dishModel.NumNum - dishModel.NumBack);

                        var frmDish = fromMasterModel.Tables[0].OrderDishes.FirstOrDefault(d => d.IntFlowID == dishModel.IntFlowID);
                        // Any surcharges are taken from the source-list row with the same flow id.
                        // If that row is absent, they fall back to 0.
                        var addPrice = frmDish == null ? 0 : frmDish.NumPriceAdd;
                        var addPriceSuit = frmDish == null ? 0 : frmDish.NumPriceAddSuit;

                        string memos = string.Format("转菜：从餐桌【{0}】转到【{1}】,数量【{2}】 ", frmTable.Tableno, toTable.Tableno, (dishModel.NumNum - dishModel.NumBack));
                        // The source row keeps only the remaining quantity. num_back is reset to 0
                        // because the returned part is already netted out of numTurnDish.
                        sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_tmp_orderdish set num_num = {0},num_back = {1},vch_memo = '{2}',num_price_add = {3},num_price_add_suit = {4} WHERE int_flowid = {5} ",
                             numTurnDish, 0, EscapeSqlLiteral(memos), addPrice, addPriceSuit, dishModel.IntFlowID), null);

                        //更改菜式转台信息
                        dishModel.ChBillno = toMasterModel.Billno;
                        dishModel.ChTableno = toTable.Tableno;

                        //插入操作菜数
                        var dishParamter = _masterRepository.GetParametersFromEntity(Mapper.Map<OrderTempDish>(dishModel), orderDishMapping.InsertSql);
                        sqlDictionary.Add(("").PadLeft(rowIndex, ' ') + orderDishMapping.InsertSql, dishParamter);
                        rowIndex++;
                        #endregion 修改toMasterModel，FromMasterModel中的菜式数量

                        #region 修改菜式加打信息

                        string printMemo = "";
                        string voucherMemo = "";
                        foreach (var memo in dishModel.Memo)
                        {
                            //加打在原来表中剩余的数量=原数量-操作菜数
                            decimal dishMemoNumTurn = memo.DishMemoCntOriginal - (memo.NumNum - memo.NumBack);
                            // Each note's remaining quantity uses the same original-minus-moved
                            // rule as the dish itself.
                            sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_tmp_orderdish_memo set num_num = {0}, num_back = {1} 
                                                                                  WHERE ch_billno = '{2}' AND ch_tableno = '{3}' and int_id = {4} and int_pm_id = {5}  ",
                              dishMemoNumTurn, 0, fromBillnoLiteral, fromTablenoLiteral, dishModel.IntOldid, memo.IntPmId), null);

                            // A note with ChQtyflag "N" carries no quantity. Any other note gets a
                            // count appended, such as "spicy,2;". The source slip shows the
                            // quantity left behind, and the new slip shows the quantity moved.
                            if (memo.ChQtyflag.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                            {
                                printMemo += memo.VchPrintMemo + ";";
                                voucherMemo += memo.VchPrintMemo + ";";
                            }
                            else
                            {
                                printMemo += memo.VchPrintMemo + "," + dishMemoNumTurn.ToString(",##0.##") + ";";
                                voucherMemo += memo.VchPrintMemo + "," + (memo.NumNum - memo.NumBack).ToString(",##0.##") + ";";
                            }

                            memo.ChBillno = toMasterModel.Billno;
                            memo.ChTableno = toTable.Tableno;
                            var memoParamter = _masterRepository.GetParametersFromEntity(Mapper.Map<OrderTempDishMemo>(memo), memoMapping.InsertSql);
                            sqlDictionary.Add(("").PadLeft(rowIndex, ' ') + memoMapping.InsertSql, memoParamter);
                            rowIndex++;
                        }

                        #endregion 修改菜式加打信息

                        #region 修改操作单

                        // The existing kitchen slip is cut down to the remaining quantity, and its
                        // print text is rebuilt from the notes above.
                        sqlDictionary.Add(string.Format(("").PadLeft(rowIndex, ' ') + @"update selrofen_u_out set num_num = {0},vch_print_memo = '{1}'  WHERE ch_billno = '{2}' AND ch_tableno = '{3}' and int_id = {4} ",
                            numTurnDish, EscapeSqlLiteral(printMemo), fromBillnoLiteral, fromTablenoLiteral, dishModel.IntOldid), null);

                        #endregion 修改操作单

                        #region 插入操作单

                        // When the target table has no name, its number is used as the slip's
                        // table name.
                        var tblNoName = string.IsNullOrEmpty(toTable.Tablename) ? toTable.Tableno : toTable.Tablename;

                        //出品时间
                        int dishOutTime = 0;
                        int dishOutTime2 = 0;

                        //出品时间
                        if (printModelList != null && printModelList.Count > 0)
                        {
                            // Only a print row whose CPOutFlag is set supplies warning times.
                            // Otherwise both offsets stay 0, and the warnings fall at the dish's
                            // own order time.
                            CpDishPrintModel dishPrintModel = printModelList.Find(x => x.Dishno.Trim() == dishModel.ChDishno.Trim() && x.CPOutFlag == true);
                            if (dishPrintModel != null)
                            {
                                dishOutTime = dishPrintModel.Outminute.GetValueOrDefault();
                                dishOutTime2 = dishPrintModel.Outminute2.GetValueOrDefault();
                            }
                        }

                        string insertOut = ("").PadLeft(rowIndex, ' ') + @"INSERT INTO selrofen_u_out
                                                ( ch_billno ,
                                                  ch_tableno ,
                                                  int_id ,
                                                  ch_dishno ,
                                                  vch_spec ,
                                                  num_num ,

                                                  num_out ,
                                                  num_price ,
                                                  dt_operdate ,
                                                  dt_warn ,
                                                  dt_warn2 ,
                                                  int_barcode ,
                                                  vch_memo ,
                                                  ch_printflag ,
                                                  ch_hurry ,

                                                  ch_dishflag,--dish.NumNum - dish.NumBack > 0 ? W : T
                                                  vch_tablename,
                                                  vch_dishname,
                                                  vch_print_memo,
                                                  ch_getfoodno
                                                )
                                        VALUES  ( '{0}' ,
                                                  '{1}' , 
                                                 {2} , 
                                                  '{3}' ,
                                                  '{4}' , 
                                                  {5} ,

                                                  {6} , 
                                                  {7} ,
                                                  '{8}' , 

                                                  '{9}' , 
                                                  '{10}' , 

                                                  {11} ,
                                                  '{12}' ,
                                                  '{13}' , 
                                                  '{14}' , 

                                                  '{15}' ,
                                                  '{16}' ,
                                                  '{17}' ,
                                                  '{18}' ,
                                                  '{19}'
                                                )";

                        // The warning times count from the dish's original order time, not from
                        // this move. For example, an order at 12:00 with Outminute 15 warns at
                        // 12:15. The new slip is marked not printed, not hurried, with dish flag
                        // "W", and carries the moved quantity only.
                        string tmpSql = string.Format(insertOut, toBillnoLiteral, toTablenoLiteral, dishModel.IntId, EscapeSqlLiteral(dishModel.ChDishno), EscapeSqlLiteral(dishModel.VchSpec),
                            dishModel.NumNum - dishModel.NumBack, 0, dishModel.NumPrice, operateDate,
                            dishModel.DtOperdate.AddMinutes(dishOutTime).ToString("yyyy-MM-dd HH:mm:ss"),
                            dishModel.DtOperdate.AddMinutes(dishOutTime2).ToString("yyyy-MM-dd HH:mm:ss"),
                            0, "转菜出品", "N", "N", "W", EscapeSqlLiteral(tblNoName), EscapeSqlLiteral(dishModel.ChDishName), EscapeSqlLiteral(voucherMemo),
                            EscapeSqlLiteral(Convert.ToString(toMasterModel.GetFoodNo)));

                        sqlDictionary.Add(tmpSql, null);
                        #endregion 插入操作单

                        #endregion 部分菜式转台
                    }
                    #endregion 修改菜式
                }

                #region 执行sql
                if (sqlDictionary != null && sqlDictionary.Count > 0)
                {
                    // The result of the batch call is returned as-is. Whether a partly failed
                    // batch is rolled back depends on ExecuteNonQuery.
                    return _masterRepository.DatabaseHelper.ExecuteNonQuery(sqlDictionary);
                }
                #endregion 执行sql

                #endregion 开始转菜
            }
            catch (Exception ex)
            {
                // Any failure, including while building the SQL, is logged and reported as false.
                // Nothing has been sent to the database before that call.
                Logger.ErrorLog("转菜异常", ex);
                return false;
            }

            return true;
        }
    }
}
