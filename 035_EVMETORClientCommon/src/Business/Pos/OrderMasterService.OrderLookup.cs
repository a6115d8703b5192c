/*
 * Builds restaurant bill views by reading the master, table, ordered-dish, dish-catalogue, series,
 * cooking-note, unit and checkout tables through raw SQL strings, and attaches settlement payment
 * rows to sheet models. Every value placed in a quoted SQL literal first passes through EscapeSql.
 * Both bill lookups follow the same order: load the master row, stop at null if there is none,
 * then load the child rows and the lookup data and join them in memory by trimmed codes. The
 * pay-number lookup keeps only dishes that are unsettled or belong to the given settlement, while
 * the bill-number lookup keeps every dish and also reads the pickup number.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Core.Data;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderMasterService : IOrderMasterService
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
            // becomes a''b; null passes through, and string.Format then renders it as an empty
            // literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 给账单实体添加支付对象
        /// </summary>
        /// <param name="sheets">账单实体s</param>
        private void GetBusinessSheetPayList(ref IList<BusinessSheetModel> sheets)
        {
            // The early return also protects Aggregate below, which throws on an empty sequence.
            if (sheets == null || sheets.Count == 0)
                return;
            //拼接编号
            string payNos = sheets.Select(s => ("'" + EscapeSql(s.PayNo) + "'"))
                .Aggregate((s1, s2) => (s1.Trim() + "," + s2.Trim()));
            // FaceDifferentAmount is (payamount - change) * rate - change_rmb - amount_diff -
            // realamount; e.g. 100 paid, 0 change, rate 1, 0 rmb change, 0 diff, 100 real gives 0.
            // Reincome and UnReincome split the real amount on the paymode's received flag, and
            // ifnull sends a missing flag or an unmatched paymode to UnReincome.
            string selectSql = string.Format(@"
                   SELECT    selrofen_u_checkout_detail.int_flowID ,
                            selrofen_u_checkout_detail.ch_payno as PayNo,
                            selrofen_u_checkout_detail.ch_paymodeno as PaymodeNo,--结算方式编号
                            selrofen_bt_paymode.vch_paymode as PayName,
                            selrofen_u_checkout_detail.num_rate as Rate,
                            num_payamount as FaceAmount,
                                  ((num_payamount- num_change) * selrofen_u_checkout_detail.num_rate
                            -selrofen_u_checkout_detail.num_change_rmb -selrofen_u_checkout_detail.num_amount_diff
                            - selrofen_u_checkout_detail.num_realamount) * 1.00  as FaceDifferentAmount,
                            selrofen_u_checkout_detail.num_change as ChangeAmount,
                            selrofen_u_checkout_detail.num_change_rmb
                             as ChangeRmbAmount ,
                            CASE WHEN selrofen_u_checkout_detail.ch_paymodeno = '00' THEN 0
                                 ELSE selrofen_u_checkout_detail.num_amount_diff * 1.00
                            END as DifferentAmount ,
                            selrofen_u_checkout_detail.num_realamount as RealAmount,
                            CASE WHEN selrofen_u_checkout_detail.ch_paymodeno = '88'
                                      AND ch_kind = '2' THEN ''
                                 ELSE selrofen_u_checkout_detail.vch_voucherno
                            END as VoucherNo,
                            selrofen_u_checkout_detail.num_card_remain ,
                            selrofen_u_checkout_detail.num_card_point ,
                            selrofen_u_checkout_detail.num_point ,                      
                            vch_memo as memo ,
                           (CASE selrofen_bt_paymode.ch_receivedflag WHEN 'Y' THEN selrofen_u_checkout_detail.num_realamount ELSE 0 END) AS Reincome,
                            (CASE WHEN ifnull(selrofen_bt_paymode.ch_receivedflag,'') <> 'Y'  THEN selrofen_u_checkout_detail.num_realamount ELSE 0 END) AS UnReincome
                  FROM selrofen_u_checkout_detail
                  LEFT JOIN selrofen_bt_paymode on selrofen_u_checkout_detail.ch_paymodeno = selrofen_bt_paymode.ch_paymodeno
                  WHERE selrofen_u_checkout_detail.ch_payno IN ( {0} )",
                payNos);
            // The SQL is written with the SQLite function ifnull; for any other database it is
            // swapped for coalesce, which both accept with the same meaning here.
            if (!ClientConfig.Current.IsSqlite)
            {
                selectSql = selectSql.Replace("ifnull", "coalesce");
            }
            // One query fetches the payments for all sheets at once, and the column aliases in the
            // SELECT are what the mapper matches to BusinessSheetPaymentModel properties.
            IList<BusinessSheetPaymentModel> payAll = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BusinessSheetPaymentModel>(selectSql);
            //给账单添加对应支付记录
            foreach (BusinessSheetModel sheet in sheets)
            {
                // Each sheet gets its own list by exact PayNo equality with no trimming; a sheet
                // with no matching rows gets an empty list rather than null.
                sheet.Payments = payAll.Where(p => p.PayNo.Equals(sheet.PayNo)).ToList();
            }

        }
        /// <summary>
        /// 根据账单编号和结算单编号查询账单信息
        /// </summary>
        /// <param name="billNo">账单编号</param>
        /// <param name="payNo">结算单编号</param>
        /// <returns>账单信息</returns>
        public OrderMasterModel GetOrderMasterModelByPayNo(string billNo, string payNo)
        {
            // The column is trimmed but billNo is not, so the caller must pass a bill number
            // without surrounding spaces or no row matches.
            string queryMasterSql = string.Format("SELECT * FROM selrofen_u_master where trim(ch_billno)='{0}'", EscapeSql(billNo));
            // SingleOrDefault returns null when no master row matches and throws if more than one
            // does.
            OrderMaster orderMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderMaster>(queryMasterSql).SingleOrDefault();
            OrderMasterModel orderMasterModel = Mapper.Map<OrderMasterModel>(orderMaster);
            // With no master row the mapped model is null and the method returns null without
            // running any child query.
            if (orderMasterModel != null)
            {
                string queryTableSql = string.Format("SELECT * FROM selrofen_u_table where trim(ch_billno)='{0}'", EscapeSql(billNo));
                IList<OrderTable> tables = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTable>(queryTableSql);
                List<OrderTableModel> tableModels = Mapper.Map<List<OrderTableModel>>(tables);
                // Keeps dish rows not yet tied to any settlement (null payno) plus those tied to
                // the given payNo, so dishes of other settlements on the same bill are left out.
                string queryDishSql = string.Format("SELECT * FROM selrofen_u_orderdish where trim(ch_billno)='{0}' and (ch_payno is null or trim(ch_payno) = '{1}')", EscapeSql(billNo), EscapeSql(payNo));
                List<OrderDish> dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(queryDishSql).ToList();
                List<OrderDishModel> dishModels = Mapper.Map<List<OrderDishModel>>(dishes);
                IEnumerable<string> dishNos = dishModels.Select(o => o.ChDishno);
                // Builds the IN list from trimmed, escaped dish numbers, e.g. "001 " and "A'1"
                // give '001','A''1'; no dishes gives an empty string.
                string dishNoStr = string.Join(",", dishNos.Select(x => "'" + EscapeSql(x.Trim()) + "'").ToArray());
                string queryDishDetail = "";
                IList<DishModel> dishDetailModels = null;
                // An empty IN () list is rejected by SQL, so the catalogue query runs only when
                // there is at least one dish; otherwise dishDetailModels stays null and the loop
                // below checks for that.
                if (!string.IsNullOrWhiteSpace(dishNoStr))
                {
                    queryDishDetail = string.Format(@"select * from selrofen_bt_dish where trim(ch_dishno) in({0})", dishNoStr);
                    var dishDetail = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(queryDishDetail);
                    dishDetailModels = Mapper.Map<IList<DishModel>>(dishDetail);
                }

                //桌台信息
                queryDishDetail = string.Format(@"select * from selrofen_bt_table ");
                // Reads every dining table row so table names can be filled in below by table
                // number.
                var tableDetails = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>(queryDishDetail);
                //菜系菜品
                var dishService = new DishService();
                // The full series list holds both top-level series and their child types; the loop
                // tells them apart by whether ParentNo is empty.
                var seriesList = dishService.GetDishSeries();
                var seriesModels = Mapper.Map<IList<DishSeriesModel>>(seriesList);
                //菜品做法
                string queryOrderDishMemo = string.Format("SELECT * FROM selrofen_u_orderdish_memo where trim(ch_billno)='{0}'", EscapeSql(billNo));
                var dishMemos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(queryOrderDishMemo);
                var memoModels = Mapper.Map<IList<OrderDishMemoModel>>(dishMemos);
                //菜品规格
                var unitSql = "SELECT trim(ch_unitno) as UnitNo,vch_unitname as UnitName,ch_numtype as NumType,num_default as [Default] FROM selrofen_bt_dish_unit";
                // The unit query differs only in how the Default alias is written: bracket-quoted
                // when ClientType is "0", bare for any other value.
                if (EVMETOR.Middleware.GlobalConfig.Current.ClientType != "0")
                {
                    unitSql = "SELECT trim(ch_unitno) as UnitNo,vch_unitname as UnitName,ch_numtype as NumType,num_default as Default FROM selrofen_bt_dish_unit";
                }
                // UnitNo is trimmed in the SELECT, so the lookup below compares it against the
                // trimmed dish unit code.
                var unitModels = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishUnitModel>(unitSql);
                foreach (OrderDishModel item in dishModels)
                {
                    if (dishDetailModels != null)
                    {
                        // SingleOrDefault requires at most one catalogue row per trimmed dish
                        // number; two such rows would throw.
                        item.Dish = dishDetailModels.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault<DishModel>();
                    }
                    if (item.Dish != null)
                    {
                        // The series is the entry with no parent whose code equals the dish's
                        // series code; the type is an entry with a parent whose code equals the
                        // dish's type code.
                        item.Dish.SeriesModel = seriesModels.ToList().Find(x => x.ChSeriesno.Trim().Equals(item.Dish.ChSeriesno.Trim()) && String.IsNullOrEmpty(x.ParentNo));
                        item.Dish.TypeModel = seriesModels.ToList().Find(x => !string.IsNullOrEmpty(x.ParentNo) && x.ChSeriesno.Trim().Equals(item.Dish.ChTypeno.Trim()));
                        // A dish with no unit code is matched against the empty string and ends up
                        // with a null Unit unless a unit row has an empty code.
                        DishUnitModel unit = unitModels.FirstOrDefault(u => u.UnitNo.Equals((item.Dish.ChUnitno ?? "").Trim()));
                        item.Dish.Unit = unit;
                    }
                    if (memoModels != null && memoModels.Count > 0)
                    {
                        // Cooking notes belong to a dish line by its IntId together with its table
                        // number; when the bill has no notes, Memo is left as the mapper produced
                        // it.
                        item.Memo = memoModels.Where(x => x.IntId == item.IntId && x.ChTableno == item.ChTableno).ToList<OrderDishMemoModel>();
                    }
                }
                if (tableModels != null && tableModels.Count > 0)
                {
                    // Each stored table gets its display name from the dining table list, then
                    // receives the dishes ordered at it; tables with no dish in this settlement
                    // are not added to the result.
                    foreach (OrderTableModel table in tableModels)
                    {
                        //桌台名字
                        DiningTable odTable = tableDetails.ToList().Find(x => x.Tableno == table.TableNo);
                        if (odTable != null)
                        {
                            table.TableName = odTable.Tablename;
                        }
                        //桌上菜品
                        List<OrderDishModel> odModels = dishModels.ToList().FindAll(x => x.ChTableno == table.TableNo);
                        if (odModels != null && odModels.Count > 0)
                        {
                            table.OrderDishes = odModels;
                            orderMasterModel.Tables.Add(table);
                        }

                    }
                }
                else
                {
                    // Without any table row all dishes go under one placeholder table that copies
                    // the bill number, operator and operation date from the master.
                    orderMasterModel.Tables.Add(new OrderTableModel
                    {
                        Billno = orderMasterModel.Billno,
                        TableNo = "Q000",//临时台位
                        OperID = orderMasterModel.OperID,
                        DtOperdate = orderMasterModel.OperDate,
                        OrderDishes = dishModels
                    });
                }
            }
            return orderMasterModel;
        }
        /// <summary>
        /// 根据账单编号查询账单信息
        /// </summary>
        /// <param name="billNo">账单编号</param>
        /// <returns>账单信息</returns>
        public OrderMasterModel GetOrderMasterModelByBillNo(string billNo)
        {
            string queryMasterSql = string.Format("SELECT * FROM selrofen_u_master where trim(ch_billno)='{0}'", EscapeSql(billNo));
            OrderMaster orderMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderMaster>(queryMasterSql).SingleOrDefault();
            OrderMasterModel orderMasterModel = Mapper.Map<OrderMasterModel>(orderMaster);
            if (orderMasterModel != null)
            {
                string queryTableSql = string.Format("SELECT * FROM selrofen_u_table where trim(ch_billno)='{0}'", EscapeSql(billNo));
                IList<OrderTable> tables = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTable>(queryTableSql);
                List<OrderTableModel> tableModels = Mapper.Map<List<OrderTableModel>>(tables);
                // Unlike the pay-number lookup, this query takes every dish on the bill whatever
                // its settlement.
                string queryDishSql = string.Format("SELECT * FROM selrofen_u_orderdish where trim(ch_billno)='{0}'", EscapeSql(billNo));
                List<OrderDish> dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDish>(queryDishSql).ToList();
                List<OrderDishModel> dishModels = Mapper.Map<List<OrderDishModel>>(dishes);
                IEnumerable<string> dishNos = dishModels.Select(o => o.ChDishno);
                string dishNoStr = string.Join(",", dishNos.Select(x => "'" + EscapeSql(x.Trim()) + "'").ToArray());
                // As in the settlement version, the detail query is skipped when the bill has no
                // dishes, since an empty IN () list is not valid SQL.
                string queryDishDetail = string.Format(@"select * from selrofen_bt_dish where trim(ch_dishno) in({0})", dishNoStr);
                // Starting from an empty list lets the loop below call Where on it without a null
                // check when the bill has no dishes.
                IList<DishModel> dishDetailModels = new List<DishModel>();
                if (!string.IsNullOrWhiteSpace(dishNoStr))
                {
                    var dishDetail = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(queryDishDetail);
                    dishDetailModels = Mapper.Map<IList<DishModel>>(dishDetail);
                }
                //菜系菜品
                var dishService = new DishService();
                var seriesList = dishService.GetDishSeries();
                var seriesModels = Mapper.Map<IList<DishSeriesModel>>(seriesList);
                //取餐号
                string queryChkMaster = string.Format("SELECT * FROM selrofen_u_checkout_master where trim(ch_billno)='{0}'", EscapeSql(billNo));
                // The query has no ORDER BY, so with several checkout rows the pickup number comes
                // from whichever row the database returns first; with none, GetFoodNo keeps its
                // mapped value.
                var chkMaster = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(queryChkMaster).ToList();
                if (chkMaster != null && chkMaster.Count > 0)
                {
                    orderMasterModel.GetFoodNo = chkMaster[0].GetFoodNo;
                }
                //菜品做法
                string queryOrderDishMemo = string.Format("SELECT * FROM selrofen_u_orderdish_memo where trim(ch_billno)='{0}'", EscapeSql(billNo));
                var dishMemos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(queryOrderDishMemo);
                var memoModels = Mapper.Map<IList<OrderDishMemoModel>>(dishMemos);
                //菜品规格
                var unitSql = "SELECT trim(ch_unitno) as UnitNo,vch_unitname as UnitName,ch_numtype as NumType,num_default as [Default] FROM selrofen_bt_dish_unit";
                if (EVMETOR.Middleware.GlobalConfig.Current.ClientType != "0")
                {
                    unitSql = "SELECT trim(ch_unitno) as UnitNo,vch_unitname as UnitName,ch_numtype as NumType,num_default as Default FROM selrofen_bt_dish_unit";
                }
                var unitModels = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishUnitModel>(unitSql);
                foreach (OrderDishModel item in dishModels)
                {
                    // Runs for every dish; with no catalogue rows it yields null and the series,
                    // type and unit step is skipped.
                    item.Dish = dishDetailModels.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault<DishModel>();
                    if (item.Dish != null)
                    {
                        item.Dish.SeriesModel = seriesModels.ToList().Find(x => x.ChSeriesno.Trim().Equals(item.Dish.ChSeriesno.Trim()) && String.IsNullOrEmpty(x.ParentNo));
                        item.Dish.TypeModel = seriesModels.ToList().Find(x => !string.IsNullOrEmpty(x.ParentNo) && x.ChSeriesno.Trim().Equals(item.Dish.ChTypeno.Trim()));
                        DishUnitModel unit = unitModels.FirstOrDefault(u => u.UnitNo.Equals((item.Dish.ChUnitno ?? "").Trim()));
                        item.Dish.Unit = unit;
                    }
                    if (memoModels != null && memoModels.Count > 0)
                    {
                        // Table numbers are compared with ==, as in the settlement version, so a
                        // note with a null table number does not throw.
                        item.Memo = memoModels.Where(x => x.IntId == item.IntId && x.ChTableno == item.ChTableno).ToList<OrderDishMemoModel>();
                    }
                }
                if (tableModels != null && tableModels.Count > 0)
                {
                    foreach (OrderTableModel table in tableModels)
                    {
                        // Every stored table is added even when no dish is ordered at it, in which
                        // case it carries an empty dish list, and no table name is looked up here.
                        List<OrderDishModel> odModels = dishModels.ToList().FindAll(x => x.ChTableno == table.TableNo);
                        table.OrderDishes = odModels;
                        orderMasterModel.Tables.Add(table);
                    }
                }
                else
                {
                    // A bill with no table rows gets one placeholder table holding all of its
                    // dishes, built the same way as in the pay-number lookup.
                    orderMasterModel.Tables.Add(new OrderTableModel
                    {
                        Billno = orderMasterModel.Billno,
                        TableNo = "Q000",//临时台位
                        OperID = orderMasterModel.OperID,
                        DtOperdate = orderMasterModel.OperDate,
                        OrderDishes = dishModels
                    });
                }
            }
            return orderMasterModel;
        }
    }
}
