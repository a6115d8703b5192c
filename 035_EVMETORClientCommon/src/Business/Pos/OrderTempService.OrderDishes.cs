/*
 * Reads a bill's ordered dishes and the dish master data they need, and returns them as
 * OrderDishModel objects with dish, series, type, unit, spec list, memos and derived prices filled
 * in. GetTmpOrderDishesInfoByBillno works on the temporary order rows for one bill and table,
 * while GetOrderDishesInfoByBillno merges committed and temporary rows for a bill. Both follow the
 * same order: fetch the order lines, fetch the dishes they name, fetch all series/types, units and
 * the branch's specs, link these onto each dish, then load memos and compute per-line prices.
 * Every query goes through _masterRepository.DatabaseHelper, and its text is adjusted for
 * non-SQLite engines.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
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

        /// <summary>
        /// Returns the temporary dish lines of one bill at one table, each enriched with master
        /// data and prices; any exception is logged and turns into an empty list, so callers cannot
        /// tell an error from a bill with no lines.
        /// </summary>
        public List<OrderDishModel> GetTmpOrderDishesInfoByBillno(string billNo, string tableno)
        {
            try
            {
                // Bill and table numbers go through EscapeSql before being placed in quotes; the
                // columns are trimmed so padded stored values still match.
                var strSql = string.Format("select * from selrofen_u_orderdish where trim(ch_billno)='{0}' and trim(ch_tableno) = '{1}'",
                      EscapeSql(billNo), EscapeSql(tableno));

                IList<OrderDish> dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderDish>(strSql, CommandType.Text);
                IList<OrderDishModel> models = Mapper.Map<IList<OrderDishModel>>(dishes);

                // Only these temporary rows make up the result; the method stops early if there
                // are none.
                strSql = string.Format(@"SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' and trim(ch_tableno) = '{1}'",
                       EscapeSql(billNo), EscapeSql(tableno));
                IList<OrderTempDish> tmpDishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderTempDish>(strSql, CommandType.Text);
                // With no temporary rows there is nothing to enrich, so the master-data queries
                // are skipped.
                if (tmpDishes == null || tmpDishes.Count == 0)
                {
                    return new List<OrderDishModel>();
                }
                // AutoMapper converts the temporary-dish entities into the same OrderDishModel
                // type used for committed lines, so the enrichment below treats both alike.
                var tmpDishModels = Mapper.Map<List<OrderDishModel>>(tmpDishes);
                var comDishModel = tmpDishModels.ToList();
                if (comDishModel == null || comDishModel.Count == 0)
                {
                    return new List<OrderDishModel>();
                }
                // Builds a quoted, comma-separated IN list from the trimmed dish numbers, for
                // example dishes "D01 " and "D02" give 'D01','D02'; duplicates are kept, which IN
                // tolerates.
                var idx = comDishModel.Select(o => o.ChDishno);
                string dishnos = string.Join(",", idx.Select(x => "'" + EscapeSql(x.Trim()) + "'").ToArray());
                // An empty list would produce "in()", which is invalid SQL, so in('') is used to
                // keep the statement well formed.
                if (dishnos.Trim() == "")
                {
                    strSql = string.Format("select * from selrofen_bt_dish where trim(ch_dishno) in('')");
                }
                else
                {
                    strSql = string.Format("select * from selrofen_bt_dish where trim(ch_dishno) in({0})", dishnos);
                }

                // Only the dishes named by the order lines are loaded, which keeps the later
                // per-dish linking small.
                IList<Dish> dicheNoSpecDic = _masterRepository.DatabaseHelper.ExecuteQueryAsList<Dish>(strSql, CommandType.Text);
                IList<DishModel> dishnoDic = Mapper.Map<IList<DishModel>>(dicheNoSpecDic);


                // One result set holds both levels: series rows have a NULL ParentNo, type rows
                // carry their series number as ParentNo, and the blank or zero columns on the
                // series side keep the two SELECTs column-compatible for UNION ALL.
                strSql = @"SELECT  ch_seriesno AS ChSeriesno,
                                vch_seriesname AS VchSeriesname, 
                                NULL AS ParentNo, 
                                '' AS LablePrint, 
                                '' as ChGiftflag,
                                0 as NumGiftunit,
                                0 as NumGiftamount,
                                '' AS TokenFlag ,
                                '' as DzqFlag,
                                '' as MPFlag,
                                '' as VchPicname
                        FROM selrofen_bt_dish_series
                     UNION ALL
                        SELECT  ch_typeno AS ChSeriesno,
                                vch_typename AS VchSeriesname,
                                ch_seriesno AS ParentNo,
                                ch_labelprint_flag  AS LablePrint,
                                ch_giftflag as ChGiftflag,
                                num_giftunit as NumGiftunit,
                                num_giftamount as NumGiftamount,                                
                                ch_tokenflag  AS TokenFlag,
                                ch_dzqflag as DzqFlag,
                                ch_mpflag as MPFlag,
                                ifnull(vch_picname,'') as VchPicname
                    FROM selrofen_bt_dish_type";
                // ifnull exists in SQLite, so for other engines it is rewritten to the standard
                // coalesce with the same two-argument meaning.
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce")
                        .Replace("ifnull", "coalesce");
                }
                // All series, types and units are loaded without filtering and matched in memory
                // below.
                IList<DishSeriesModel> series = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(strSql, CommandType.Text);
                IList<DishUnit> dishUnites = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishUnit>("select * from selrofen_bt_dish_unit ", CommandType.Text);
                IList<DishUnitModel> dishUnitModels = Mapper.Map<IList<DishUnitModel>>(dishUnites);

                // Spec rows come from two sources: a dish's own spec on selrofen_bt_dish (marked
                // IsDefault 'Y', material rate fixed at 100) and extra rows from
                // selrofen_bt_dish_spec (marked 'N', material rate defaulting to 100). Both are
                // kept only when the download table has a row for the same dish and spec with the
                // current branch number.
                strSql = string.Format(@"select trim(a.ch_dishno) as ChDishno,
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
                // Same ifnull-to-coalesce rewrite as above, needed because the spec query uses
                // ifnull in its joins and filters.
                if(!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }

                IList<DishSpecModel> attrAndSpecs = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(strSql, CommandType.Text);
                // Links master data onto each dish by trimmed code; the series match requires an
                // empty ParentNo and the type match a non-empty one, so a series and a type
                // sharing a code never collide.
                foreach (var dish in dishnoDic)
                {
                    dish.VchSpec = dish.VchSpec ?? "";
                    // SingleOrDefault yields null when nothing matches but throws when two rows
                    // match, and the catch below then returns an empty list for the whole bill.
                    dish.SeriesModel = series.Where(x => x.ChSeriesno.Trim().Equals(dish.ChSeriesno.Trim()) && string.IsNullOrEmpty(x.ParentNo)).SingleOrDefault();
                    dish.TypeModel = series.Where(x => !string.IsNullOrEmpty(x.ParentNo) && x.ChSeriesno.Trim().Equals(dish.ChTypeno.Trim())).SingleOrDefault();
                    dish.Unit = dishUnitModels.Where(u => u.UnitNo.Trim().Equals(dish.ChUnitno.Trim())).SingleOrDefault();
                    // Each dish gets every spec row for its number, default and extra alike.
                    dish.DishSpecs = attrAndSpecs.Where(s => s.ChDishno.Trim().Equals(dish.ChDishno.Trim())).ToList();
                }

                // Starts a log text listing the lines already placed on this bill; one entry per
                // line is appended in the loop below.
                var sbMemo = string.Format("{0}====================================================单号：{1} {0} >>>>前次已落单品项：", Environment.NewLine, billNo);

                // The memo query uses the table number of the first temporary line, which exists
                // because of the empty check above; ch_billno and ch_tableno are compared here
                // without trim, unlike the other queries.
                strSql = string.Format("select * from selrofen_u_tmp_orderdish_memo where ch_billno = '{0}' and ch_tableno = '{1}'", EscapeSql(billNo), EscapeSql(comDishModel[0].ChTableno));
                IList<OrderDishMemo> memos = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderDishMemo>(strSql, CommandType.Text);
                IList<OrderDishMemoModel> memoModels = Mapper.Map<IList<OrderDishMemoModel>>(memos);

                // Each line gets its dish and memos, then a member price chosen by whether the
                // line has a spec, and then per-unit values derived from its quantity.
                foreach (var item in comDishModel)
                {
                    item.Dish = dishnoDic.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault();

                    // Memos belong to a line through IntId, so a line can have several or none.
                    item.Memo = memoModels.Where(m => m.IntId == item.IntId).ToList();
                    // Without a spec, the member price comes from the dish: NumMPrice1 when it is
                    // non-zero, otherwise NumPrice1; for example NumMPrice1 0 and NumPrice1 28
                    // give 28.
                    if (string.IsNullOrEmpty(item.VchSpec))
                    {
                        // When the dish was not found, NumMPrice keeps the value mapped from the
                        // order row.
                        if (item.Dish != null)
                            item.NumMPrice = item.Dish.NumMPrice1 == 0 ? item.Dish.NumPrice1 : Convert.ToDecimal(item.Dish.NumMPrice1);

                        if (item.NumNum > 0)
                        {
                            // Division binds tighter than subtraction, so this is original price
                            // minus the per-unit change amount; for example NumPriceOrg 30,
                            // NumChangamt 10 and NumNum 2 give 30 - 5 = 25. The NumNum > 0 guard
                            // prevents division by zero.
                            item.NumOrgChangePrice = item.NumPriceOrg.TryDec() - item.NumChangamt.TryDec() / item.NumNum;

                            if (item.NumPriceAddSuit.TryDec() > 0)
                            {
                                // Spreads the suit surcharge over the quantity, for example 6 over
                                // 2 units gives 3 per unit; it is left untouched when the
                                // surcharge is zero or negative.
                                item.NumPerPriceAddSuit = item.NumPriceAddSuit.TryDec() / item.NumNum;
                            }
                        }
                    }
                    else
                    {
                        // Looks up the spec row by trimmed dish number and exact spec text, so a
                        // spec that differs only by spaces finds nothing.
                        var dishSpc = attrAndSpecs.ToList().Find(d => d.ChDishno.Trim() == item.ChDishno.Trim() && item.VchSpec == d.VchSpec);
                        // Price order is the spec's member price when set and non-zero, then the
                        // dish's member price or list price as in the no-spec case, and finally
                        // the existing NumMPrice when the dish is missing.
                        item.NumMPrice = dishSpc != null && (dishSpc.NumMPrice1.HasValue && Convert.ToDecimal(dishSpc.NumMPrice1) != 0)
                            ? Convert.ToDecimal(dishSpc.NumMPrice1)
                            : item.Dish == null ? item.NumMPrice : item.Dish.NumMPrice1 == 0 ? item.Dish.NumPrice1 : Convert.ToDecimal(item.Dish.NumMPrice1);
                        if (item.NumNum > 0)
                        {
                            item.NumOrgChangePrice = item.NumPriceOrg.TryDec() - item.NumChangamt.TryDec() / item.NumNum;

                            if (item.NumPriceAddSuit.TryDec() > 0)
                            {
                                item.NumPerPriceAddSuit = item.NumPriceAddSuit.TryDec() / item.NumNum;
                            }
                        }
                    }
                    // Each line adds an entry of the form 【dish-and-spec:IntId】 to the log text.
                    sbMemo += string.Format("【{0}:{1}】", item.DishNoAndSpec, item.IntId);
                }
                // The full list of placed lines is written once, after every line has been
                // processed.
                Logger.LogSystem(string.Format("{0}{1}================================================End================================================================{1}", sbMemo, Environment.NewLine));
                return comDishModel;
            }
            catch (Exception ex)
            {
                // Errors from any query, mapping or SingleOrDefault above end here.
                Logger.Error(ex, true);
                return new List<OrderDishModel>();
            }
        }

        /// <summary>
        /// Returns the committed and temporary dish lines of a bill across all tables, enriched the
        /// same way; there is no try/catch, so exceptions reach the caller.
        /// </summary>
        public List<OrderDishModel> GetOrderDishesInfoByBillno(string billNo)
        {
            // Only the bill number filters here, so lines from every table of the bill are
            // included.
            var strSql = string.Format("select * from selrofen_u_orderdish where trim(ch_billno)='{0}' ", EscapeSql(billNo));

            IList<OrderDish> dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderDish>(strSql,CommandType.Text);
            IList<OrderDishModel> models = Mapper.Map<IList<OrderDishModel>>(dishes);

            strSql = string.Format(@"SELECT * FROM selrofen_u_tmp_orderdish where trim(ch_billno)='{0}' ",
                   EscapeSql(billNo));
            IList<OrderTempDish> tmpDishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderTempDish>(strSql,CommandType.Text);
            var tmpDishModels = Mapper.Map<List<OrderDishModel>>(tmpDishes);
            // Committed lines come first, then temporary ones; with neither, the list is empty and
            // the steps below run with nothing to attach.
            var comDishModel = models.Concat(tmpDishModels).ToList();

            var idx = comDishModel.Select(o => o.ChDishno);
            string dishnos = string.Join(",", idx.Select(x => "'" + EscapeSql(x.Trim()) + "'").ToArray());
            // Here the list can really be empty, because there is no early return, so the in('')
            // form is what keeps the query valid.
            if (dishnos.Trim() == "")
            {
                strSql = string.Format("select * from selrofen_bt_dish where trim(ch_dishno) in('')");
            }
            else
            {
                strSql = string.Format("select * from selrofen_bt_dish where trim(ch_dishno) in({0})", dishnos);
            }

            IList<Dish> dicheNoSpecDic = _masterRepository.DatabaseHelper.ExecuteQueryAsList<Dish>(strSql, CommandType.Text);
            IList<DishModel> dishnoDic = Mapper.Map<IList<DishModel>>(dicheNoSpecDic);


            // This series/type query fills fewer columns than the one above, so the gift, voucher
            // and picture-related fields are not provided on these models; the lines starting with
            // -- are SQL comments and are not run.
            strSql = @"SELECT  ch_seriesno AS ChSeriesno,
                            vch_seriesname AS VchSeriesname, NULL AS ParentNo, '' AS LablePrint, '' AS TokenFlag ,'' as VchPicname
                    FROM selrofen_bt_dish_series
                UNION ALL
                   SELECT  ch_typeno AS ChSeriesno,
                           vch_typename AS VchSeriesname,
                          ch_seriesno AS ParentNo,
                          --ch_giftflag ,
                          --num_giftunit ,
                          --num_giftamount ,
                          ch_labelprint_flag  AS LablePrint,
                          ch_tokenflag  AS TokenFlag,
                          ifnull(vch_picname,'') as VchPicname
                          --,vch_picname ,ch_order
                    FROM selrofen_bt_dish_type";
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce")
                    .Replace("ifnull", "coalesce");
            }
            IList<DishSeriesModel> series = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(strSql, CommandType.Text);
            IList<DishUnit> dishUnites = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishUnit>("select * from selrofen_bt_dish_unit ", CommandType.Text);
            IList<DishUnitModel> dishUnitModels = Mapper.Map<IList<DishUnitModel>>(dishUnites);

            // Same two-source spec query, filtered by the current branch, as in the temporary-line
            // method.
            strSql = string.Format(@"select trim(a.ch_dishno) as ChDishno,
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
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }

            IList<DishSpecModel> attrAndSpecs = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(strSql, CommandType.Text);
            // Same linking as above, but a duplicate series, type or unit match throws straight to
            // the caller.
            foreach (var dish in dishnoDic)
            {
                dish.VchSpec = dish.VchSpec ?? "";
                dish.SeriesModel = series.Where(x => x.ChSeriesno.Trim().Equals(dish.ChSeriesno.Trim()) && string.IsNullOrEmpty(x.ParentNo)).SingleOrDefault();
                dish.TypeModel = series.Where(x => !string.IsNullOrEmpty(x.ParentNo) && x.ChSeriesno.Trim().Equals(dish.ChTypeno.Trim())).SingleOrDefault();
                dish.Unit = dishUnitModels.Where(u => u.UnitNo.Trim().Equals(dish.ChUnitno.Trim())).SingleOrDefault();
                dish.DishSpecs = attrAndSpecs.Where(s => s.ChDishno.Trim().Equals(dish.ChDishno.Trim())).ToList();
            }

            // Memos are read from the committed memo table with the table number fixed to "Q000",
            // not the tables of the lines, so only memos stored under that table number are
            // attached.
            strSql = string.Format("select * from selrofen_u_orderdish_memo where ch_billno = '{0}' and ch_tableno = '{1}'", EscapeSql(billNo), "Q000");
            IList<OrderDishMemo> memos = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderDishMemo>(strSql, CommandType.Text);
            IList<OrderDishMemoModel> memoModels = Mapper.Map<IList<OrderDishMemoModel>>(memos);

            // Same per-line enrichment and pricing as in the temporary-line method, without the
            // log text.
            foreach (var item in comDishModel)
            {
                item.Dish = dishnoDic.Where(d => d.ChDishno.Trim().Equals(item.ChDishno.Trim())).SingleOrDefault();

                item.Memo = memoModels.Where(m => m.IntId == item.IntId).ToList();
                if (string.IsNullOrEmpty(item.VchSpec))
                {
                    if (item.Dish != null)
                        item.NumMPrice = item.Dish.NumMPrice1 == 0 ? item.Dish.NumPrice1 : Convert.ToDecimal(item.Dish.NumMPrice1);

                    if (item.NumNum > 0)
                    {
                        // Original price minus per-unit change amount, guarded against zero
                        // quantity as above.
                        item.NumOrgChangePrice = item.NumPriceOrg.TryDec() - item.NumChangamt.TryDec() / item.NumNum;

                        if (item.NumPriceAddSuit.TryDec() > 0)
                        {
                            item.NumPerPriceAddSuit = item.NumPriceAddSuit.TryDec() / item.NumNum;
                        }
                    }
                }
                else
                {
                    // Spec match is again trimmed dish number plus exact spec text, with the same
                    // fallback order for NumMPrice below.
                    var dishSpc = attrAndSpecs.ToList().Find(d => d.ChDishno.Trim() == item.ChDishno.Trim() && item.VchSpec == d.VchSpec);
                    item.NumMPrice = dishSpc != null && (dishSpc.NumMPrice1.HasValue && Convert.ToDecimal(dishSpc.NumMPrice1) != 0)
                        ? Convert.ToDecimal(dishSpc.NumMPrice1)
                        : item.Dish == null ? item.NumMPrice : item.Dish.NumMPrice1 == 0 ? item.Dish.NumPrice1 : Convert.ToDecimal(item.Dish.NumMPrice1);
                    if (item.NumNum > 0)
                    {
                        item.NumOrgChangePrice = item.NumPriceOrg.TryDec() - item.NumChangamt.TryDec() / item.NumNum;

                        if (item.NumPriceAddSuit.TryDec() > 0)
                        {
                            item.NumPerPriceAddSuit = item.NumPriceAddSuit.TryDec() / item.NumNum;
                        }
                    }
                }
            }
            // The returned list holds the same model objects that were enriched in place above.
            return comDishModel;
        }
    }
}
