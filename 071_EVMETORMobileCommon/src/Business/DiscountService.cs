/*
 * Applies a discount to the open bill of a dining table and lists the available discount plans,
 * all through hand-built SQL. Discount picks between a whole-bill path and a plan path. Both paths
 * run one transaction on the shared _dbHelper in the same order: check the table, its lock and its
 * bill, check the operator's limit, choose the eligible order lines, write each line's
 * int_discount, add a journal row, recompute the table's num_cost total and store a discount label
 * on the master bill. Any failed check or exception aborts the transaction. GetDiscPlans is
 * read-only and packs each plan into a byte record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EVMETOR.Middleware.Data;
using System.Data.Common;
using EVMETOR.Core;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    public class DiscountService : ServiceBase, IDiscountService
    {
        /// <summary>
        /// Created once per service instance and cast with as to PGSqlHelper. Whole and Project
        /// begin, commit and roll back their transaction on this one object, and GetDiscPlans also
        /// queries through it.
        /// </summary>
        private PGSqlHelper _dbHelper = null;

        public DiscountService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider() as PGSqlHelper;
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="discount"></param>
        /// <returns></returns>
        public ReturnModel Discount(DiscountManageInfo discount)
        {
            // Only DiscountType 0 selects the whole-bill path; every other value, including
            // unexpected ones, goes to the plan path.
            if (discount.DiscountType == 0)  //整单折扣
            {
                return Whole(discount);
            }
            else //方案折扣
            {
                return Project(discount);
            }

        }

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles single quotes so a value can sit inside the '...' literals of the built SQL,
            // e.g. O'Neil becomes O''Neil; a null value becomes an empty string.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="discount"></param>
        /// <returns></returns>
        private ReturnModel Whole(DiscountManageInfo discount)
        {
            // Begun before the try, so every return below first aborts or completes this
            // transaction and none leaves it open.
            _dbHelper.BeginTransaction();
            string msg = string.Empty;
            try
            {
                // Both sides of the table-number match are trimmed, and only rows with ch_temp 'N'
                // count; the first returned row is the one used below.
                msg = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", SqlText(discount.TableNo.Trim()));
                DataTable tableTalbe = _dbHelper.FillDataTable(msg, CommandType.Text); //查台
                if (tableTalbe == null || tableTalbe.Rows.Count <= 0)
                {
                    _dbHelper.AbortTransaction();
                    // Code is 0 on success and failure alike; callers tell the outcome apart by
                    // whether Datas came from GetErrorResponse or GetSuccessResponse.
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("此台不存在或已被停用！")
                    };
                }

                // Only the exact value "Y" counts as locked.
                if (tableTalbe.Rows[0].Field<string>("ch_lockflag") == "Y")
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("此台已经锁定！")
                    };
                }
                // An empty or null bill number means the table has no open bill, so there is
                // nothing to discount.
                string billNo = tableTalbe.Rows[0].Field<string>("ch_billno");//账单号
                if (string.IsNullOrEmpty(billNo))
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("餐桌未开台，不能折扣！")
                    };
                }
                //折扣额度判断
                if (discount.DiscountRatio.TryDec() > 100 || discount.DiscountRatio.TryDec() < 0)
                {
                    // Reached when the ratio is outside 0 to 100; both 0 and 100 themselves pass.
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("折扣率必须在0到100之间！")
                    };
                }
                // Operator id "0000" skips this check. For any other operator, int_discount (100
                // when null) is the lowest ratio they may apply, and a lower ratio is a deeper
                // discount. With a limit of 80, a ratio of 70 is rejected and 85 is accepted.
                if (discount.OperId != "0000")
                {
                    msg = string.Format("Select coalesce(int_discount,100)  from selrofen_sys_operator where vch_operID ='{0}'", SqlText(discount.OperId));
                    decimal operDis = _dbHelper.ExecuteScalar<decimal>(msg);//取操作人折扣
                    if (discount.DiscountRatio.TryDec() < operDis.TryDec())
                    {
                        _dbHelper.AbortTransaction();
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("折扣额度不够！")
                        };
                    }
                }

                // The dish list is read through a separately created provider, not through
                // _dbHelper.
                var helper = DataProviderFactory.CreateDataProvider() as PGSqlHelper;
                //更新合计表，账单明细表
                msg = string.Format(@"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
                            a.vch_spec as VchSpec, a.num_num as NumNum, a.num_back as NumBack, a.num_price as NumPrice,a.num_price_org as NumPriceOrg, a.num_price_add as NumPriceAdd, 
                            a.int_discount as IntDiscount, a.vch_memberno as VchMemberno, a.ch_consult as ChConsult, a.ch_suitflag as ChSuitflag, a.ch_suitno as ChSuitno, 
                            a.ch_specialflag as ChSpecialflag, a.ch_faviurable as ChFaviurable, a.ch_presentflag as ChPresentflag, a.ch_hungflag as ChHungflag, 
                            a.vch_operID as VchOperID, a.dt_operdate as DtOperdate, a.vch_computer as VchComputer, a.ch_payno as ChPayno, a.wirless_no as WirlessNo, 
                            a.vch_orspe as VchOrspe,a.ch_ordishno as ChOrdishno, a.ch_saveflag as ChSaveflag, a.ch_alreadypay as ChAlreadypay, a.parent_flowid as ParentFlowid, 
                            a.ch_upflag as ChUpflag, a.int_suititem as IntSuititem, a.num_price_add_suit as NumPriceAddSuit, a.ch_dishflag as ChDishflag, 
                            a.vch_table_print as VchTablePrint, a.ch_hand as ChHand, a.ch_orderstate as ChOrderstate, a.dt_orderdate as DtOrderdate, a.vch_chktext as VchChktext, 
                            a.num_amount as NumAmount, a.ch_specialflag_m as ChSpecialflagM, a.ch_mcountflag as ChMcountflag, a.num_mcount as NumMcount, 
                            a.ch_allowanceflag as ChAllowanceflag, a.ch_allowanceno as ChAllowanceno, a.num_allowance as NumAllowance, a.int_oldid as IntOldid, 
                            a.num_changamt as NumChangamt, a.num_price_org1 as NumPriceOrg1, a.ch_pageflag as ChPageflag, a.vch_reason as vch_reason, 
                            a.ch_kitchenPrintFlag as ChKitchenPrintFlag,b.vch_dishname as VchDishName,b.ch_unitno as ChUnitno,b.ch_discount as ChDiscount,b.ch_curflag as ChCurflag
                            from selrofen_u_tmp_orderdish a left join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno)
                            where a.ch_billno = '{0}' and a.ch_tableno = '{1}'", billNo, SqlText(discount.TableNo));

                // The aliases map columns onto DCBDish properties. The left join keeps order lines
                // that have no dish master row, with the dish columns left null.
                var orderDishes = helper.ExecuteQueryAsList<DCBDish>(msg, CommandType.Text).ToList();
                // Keeps only eligible lines. A line passes if it is not presented and its
                // ChConsult is not found in "12"; an empty value matches at index 0 and is dropped
                // too. It must also not be favoured, have special flag N in any case, have no
                // allowance flag, have no parent, not be a suit unless the dish allows discount,
                // and not be current-price. The last lambda reads orderDishes while ToList runs,
                // before the reassignment, so it checks against the full list. It drops any line
                // whose IntId equals the ParentFlowid of some non-suit line.
                orderDishes = orderDishes
                    .Where(orderDish => !orderDish.ChPresentflag.IsTrue()) //赠送
                    .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0) //0：正常， 1：编辑， 2：取消
                    .Where(orderDish => !orderDish.ChFaviurable.IsTrue()) //优惠
                    .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                    .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()) //酒水让售
                    .Where(orderDish => !orderDish.ParentFlowid.HasValue) //第一层节点
                    .Where(orderDish => !orderDish.ChSuitflag.IsTrue() || orderDish.ChDiscount.IsTrue()) //套菜（套菜标记 且 可优惠标记）
                    .Where(orderDish => !orderDish.ChCurflag.IsTrue()) //时价菜
                    .Where(orderDish => orderDishes.Count(d => (d.ChSuitflag.IsTrue() == false) && (d.ParentFlowid == orderDish.IntId)) == 0).ToList();

                // Every kept line gets the same ratio, addressed by bill, table, dish and flow id.
                // Lines filtered out keep whatever int_discount they already had.
                foreach (var item in orderDishes)
                {
                    msg = string.Format("update selrofen_u_tmp_orderdish set int_discount = '{0}' where ch_billno = '{1}' and ch_tableno = '{2}' and ch_dishno = '{3}' and int_flowID = '{4}'", SqlText(discount.DiscountRatio), item.ChBillno, item.ChTableno, item.ChDishno, item.IntFlowID);
                    _dbHelper.Execute(msg);
                }

                //插入日志表
                msg = string.Format(@" InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer) Values ('结算折扣', '结算', '使用整单折扣，折扣值为：{0}', '结算', '{1}', '{3}', '', '{4}', 'DCB')",
                             SqlText(discount.DiscountRatio), billNo, discount.TableNo, SqlText(discount.OperId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", Guid.NewGuid().ToString());
                // The journal row records the ratio in its description, the bill number, the
                // operator id and the local time as yyyy-MM-dd HH:mm:ss; the placeholders {0},
                // {1}, {3} and {4} pick those arguments.
                _dbHelper.Execute(msg);

                decimal num_cost = 0;//默认值 根据账单计算折扣率
                // Runs after the line updates so the sum sees the new int_discount values. It
                // covers every non-present line of the bill, not only the filtered ones. Example:
                // 3 ordered, 1 returned, price 20, add-on 5 and discount 90 give (2*20+5)*90*0.01
                // = 40.5.
                msg = string.Format(@"select sum( ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 )
	                                                       from selrofen_u_tmp_orderdish
	                                                       where trim(ch_billno) ='{0}' and trim(ch_tableno) ='{1}' and ch_presentflag='N'", billNo, SqlText(discount.TableNo));
                var temp = _dbHelper.ExecuteScalar<decimal>(msg);
                num_cost = temp.TryDec();
                //更新台单表折扣
                msg = string.Format("Update selrofen_u_tmp_table Set num_cost = {0} where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", num_cost, billNo, SqlText(discount.TableNo));
                // Stores the discounted total on the table's running record, matched by trimmed
                // bill and table numbers.
                _dbHelper.Execute(msg);

                //vch_disproject--记录折扣方案名称或整单折扣
                string proName = "全单" + discount.DiscountRatio + "折";
                // The label is built from the raw ratio, so 85 gives 全单85折. It overwrites
                // vch_disproject on the master bill, which then shows the discount written last.
                msg = string.Format("update selrofen_u_master set vch_disproject = '{0}' where trim(ch_billno) = '{1}'", SqlText(proName), billNo);
                _dbHelper.Execute(msg);
                // Commits only after the line updates, journal insert, total and label have all
                // succeeded.
                _dbHelper.CompleteTransaction();
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetSuccessResponse("折扣成功！")
                };
            }
            catch (Exception ex)
            {
                // Any exception from the queries rolls back every update made so far, and the full
                // exception text goes into the error message.
                _dbHelper.AbortTransaction();
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetErrorResponse("整单折扣失败!" + ex.ToString())
                };
            }
        }

        /// <summary>
        /// 折扣方案
        /// </summary>
        /// <param name="discount"></param>
        /// <returns></returns>
        private ReturnModel Project(DiscountManageInfo discount)
        {
            // Runs the same table, lock and bill checks as Whole. There is no 0 to 100 check here,
            // because the ratios come from the plan's detail rows.
            _dbHelper.BeginTransaction();
            try
            {
                string msg = string.Empty;
                msg = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", SqlText(discount.TableNo.Trim()));
                DataTable tableTalbe = _dbHelper.FillDataTable(msg, CommandType.Text); //查台
                if (tableTalbe == null || tableTalbe.Rows.Count <= 0)
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("此台不存在或已被停用！")
                    };
                }

                if (tableTalbe.Rows[0].Field<string>("ch_lockflag") == "Y")
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("此台已经锁定！")
                    };
                }
                string billNo = tableTalbe.Rows[0].Field<string>("ch_billno");//账单号
                if (string.IsNullOrEmpty(billNo))
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("餐桌未开台，不能折扣！")
                    };
                }

                //折扣方案
                msg = string.Format(@"	SELECT p.vch_projectname  from selrofen_bt_project p inner join selrofen_bt_project_detail d on trim(p.ch_projectno) = trim(d.ch_projectno) where p.dcb_project_no = '{0}'", SqlText(discount.DiscountPlan));
                // Fetches the name of the plan whose dcb_project_no matches DiscountPlan. Because
                // of the inner join, a plan with no detail rows also yields null and is rejected
                // as missing.
                string proName = _dbHelper.ExecuteScalar<string>(msg);
                if (proName == null)
                {
                    _dbHelper.AbortTransaction();
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("折扣方案不存在！")
                    };
                }

                //折扣额度判断
                if (discount.OperId != "0000")
                {
                    // The operator's limit is compared with the deepest rate in the plan, the
                    // minimum int_discount. With a limit of 80, plan rates 90 and 75 give a
                    // minimum of 75, which is below 80, so the plan is refused. Operator "0000"
                    // skips the check.
                    msg = string.Format("Select min(d.int_discount) from selrofen_bt_project p inner join selrofen_bt_project_detail d on trim(p.ch_projectno) = trim(d.ch_projectno) where p.dcb_project_no = '{0}'", SqlText(discount.DiscountPlan));
                    decimal projDis = _dbHelper.ExecuteScalar<decimal>(msg);//取方案折扣率
                    msg = string.Format("Select coalesce(int_discount,100) from selrofen_sys_operator where vch_operID ='{0}'", SqlText(discount.OperId));
                    decimal operDis = _dbHelper.ExecuteScalar<decimal>(msg);//取操作人折扣
                    if (System.Convert.ToDecimal(operDis) > System.Convert.ToDecimal(projDis))
                    {
                        _dbHelper.AbortTransaction();
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("操作员折扣额度不够！")
                        };
                    }
                }
                var helper = DataProviderFactory.CreateDataProvider() as PGSqlHelper;
                //更新合计表，账单明细表
                msg = string.Format(@"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
                            a.vch_spec as VchSpec, a.num_num as NumNum, a.num_back as NumBack, a.num_price as NumPrice,a.num_price_org as NumPriceOrg, a.num_price_add as NumPriceAdd, 
                            a.int_discount as IntDiscount, a.vch_memberno as VchMemberno, a.ch_consult as ChConsult, a.ch_suitflag as ChSuitflag, a.ch_suitno as ChSuitno, 
                            a.ch_specialflag as ChSpecialflag, a.ch_faviurable as ChFaviurable, a.ch_presentflag as ChPresentflag, a.ch_hungflag as ChHungflag, 
                            a.vch_operID as VchOperID, a.dt_operdate as DtOperdate, a.vch_computer as VchComputer, a.ch_payno as ChPayno, a.wirless_no as WirlessNo, 
                            a.vch_orspe as VchOrspe,a.ch_ordishno as ChOrdishno, a.ch_saveflag as ChSaveflag, a.ch_alreadypay as ChAlreadypay, a.parent_flowid as ParentFlowid, 
                            a.ch_upflag as ChUpflag, a.int_suititem as IntSuititem, a.num_price_add_suit as NumPriceAddSuit, a.ch_dishflag as ChDishflag, 
                            a.vch_table_print as VchTablePrint, a.ch_hand as ChHand, a.ch_orderstate as ChOrderstate, a.dt_orderdate as DtOrderdate, a.vch_chktext as VchChktext, 
                            a.num_amount as NumAmount, a.ch_specialflag_m as ChSpecialflagM, a.ch_mcountflag as ChMcountflag, a.num_mcount as NumMcount, 
                            a.ch_allowanceflag as ChAllowanceflag, a.ch_allowanceno as ChAllowanceno, a.num_allowance as NumAllowance, a.int_oldid as IntOldid, 
                            a.num_changamt as NumChangamt, a.num_price_org1 as NumPriceOrg1, a.ch_pageflag as ChPageflag, a.vch_reason as vch_reason, 
                            a.ch_kitchenPrintFlag as ChKitchenPrintFlag,b.vch_dishname as VchDishName,b.ch_unitno as ChUnitno,b.ch_discount as ChDiscount,b.ch_curflag as ChCurflag,
                            b.ch_typeno as ChTypeNo
                            from selrofen_u_tmp_orderdish a left join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno)
                            where a.ch_billno = '{0}' and a.ch_tableno = '{1}'", billNo, SqlText(discount.TableNo));

                // Uses the same column list as Whole plus the dish type ch_typeno, which picks the
                // plan rate for each line.
                var orderDishes = helper.ExecuteQueryAsList<DCBDish>(msg, CommandType.Text).ToList();
                // Applies the same eligibility rules as Whole, and the last condition again counts
                // against the unfiltered list.
                orderDishes = orderDishes
                    .Where(orderDish => !orderDish.ChPresentflag.IsTrue()) //赠送
                    .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0) //0：正常， 1：编辑， 2：取消
                    .Where(orderDish => !orderDish.ChFaviurable.IsTrue()) //优惠
                    .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                    .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue()) //酒水让售
                    .Where(orderDish => !orderDish.ParentFlowid.HasValue) //第一层节点
                    .Where(orderDish => !orderDish.ChSuitflag.IsTrue() || orderDish.ChDiscount.IsTrue()) //套菜（套菜标记 且 可优惠标记）
                    .Where(orderDish => !orderDish.ChCurflag.IsTrue()) //时价菜
                    .Where(orderDish => orderDishes.Count(d => (d.ChSuitflag.IsTrue() == false) && (d.ParentFlowid == orderDish.IntId)) == 0).ToList();

                // The plan's detail rows are loaded once and matched in memory for each line. This
                // join compares ch_projectno untrimmed, unlike the name and minimum-rate queries
                // above.
                DataTable dbBtProject = _dbHelper.FillDataTable(string.Format(@"select d.ch_projectno,d.ch_typeno,d.int_discount from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno where p.dcb_project_no = '{0}'", SqlText(discount.DiscountPlan)), CommandType.Text);
                foreach (var item in orderDishes)
                {
                    string proportion = "100";
                    // Takes the first detail row with the line's dish type, or 100 when there is
                    // none, so the line is written at full price. If the plan has type 01 at 85, a
                    // type 01 line gets 85 and a type 02 line gets 100. Every kept line is
                    // rewritten, including those whose type is not in the plan.
                    DataRow dbRow = dbBtProject.Select(string.Format(" ch_typeno = '{0}'", item.ChTypeNo)).FirstOrDefault();
                    if (dbRow != null)
                    {
                        proportion = dbRow["int_discount"].TryStr();
                    }
                    msg = string.Format("update selrofen_u_tmp_orderdish set int_discount = '{0}' where ch_billno = '{1}' and ch_tableno = '{2}' and ch_dishno = '{3}' and int_flowID = '{4}'", proportion, item.ChBillno, item.ChTableno, item.ChDishno, item.IntFlowID);
                    _dbHelper.Execute(msg);
                }

                //插入日志表
                msg = string.Format(@" InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer) Values ('结算折扣', '结算', '使用方案折扣，方案名称为：{0}', '结算', '{1}', '{3}', '', '{4}', 'DCB')", SqlText(proName), billNo, discount.TableNo, SqlText(discount.OperId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", Guid.NewGuid().ToString());
                // Here the journal description holds the plan name instead of a ratio.
                _dbHelper.Execute(msg);

                decimal num_cost = 0;//默认值 根据账单计算折扣率
                msg = string.Format(@"select sum( ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 )
	                                                       from selrofen_u_tmp_orderdish
	                                                       where trim(ch_billno) ='{0}' and trim(ch_tableno) ='{1}' and ch_presentflag='N'", billNo, SqlText(discount.TableNo));
                var temp = _dbHelper.ExecuteScalar<decimal>(msg);
                // Computes the same total as Whole, from the rates just written, converted with
                // Convert.ToDecimal rather than TryDec.
                num_cost = Convert.ToDecimal(temp);
                //更新台单表折扣
                msg = string.Format("Update selrofen_u_tmp_table Set num_cost = {0} where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", num_cost, billNo, SqlText(discount.TableNo));
                _dbHelper.Execute(msg);

                //vch_disproject--记录折扣方案名称或整单折扣
                proName = "折扣方案" + proName;
                // The label is the plan name prefixed with 折扣方案.
                msg = string.Format("update selrofen_u_master set vch_disproject = '{0}' where trim(ch_billno) = '{1}'", SqlText(proName), billNo);
                _dbHelper.Execute(msg);
                _dbHelper.CompleteTransaction();
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetSuccessResponse("折扣成功！")
                };
            }
            catch (Exception ex)
            {
                _dbHelper.AbortTransaction();
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetErrorResponse("方案折扣失败： " + ex.ToString())
                };
            }

        }


        /// <summary>
        /// 查询折扣方案
        /// </summary>
        /// <returns></returns>
        public ReturnModel GetDiscPlans()
        {
            // Runs outside any transaction and only reads.
            try
            {
                //折扣方案
                string sql = @"select ch_projectno as cCode,  --方案编码 3
			                        vch_projectname as cName,  --方案名称 20
                                    dcb_project_no as cDCBNo
	                        FROM selrofen_bt_project
	                        ORDER BY ch_projectno limit 100";//最大数据量 100条
                // Returns at most 100 plans, ordered by ch_projectno; cCode is selected but is not
                // packed into the records below.
                DataTable orderTable = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);

                var listData = new List<DataModel>();
                if (orderTable != null && orderTable.Rows.Count > 0)
                {
                    foreach (DataRow row in orderTable.Rows)
                    {
                        // Each record is the DCB plan number, passed with width 3, followed by the
                        // name, passed with width 20; Length is the combined byte count.
                        var data = new List<byte>();
                        data.AddRange(StringToByteArray(row["cDCBNo"].ToString(), 3));
                        data.AddRange(StringToByteArray(row["cName"].ToString(), 20));
                        // Index is the row's 1-based position in the result.
                        listData.Add(new DataModel
                        {
                            Index = row.Table.Rows.IndexOf(row) + 1,
                            Data = data.ToArray(),
                            Length = data.Count
                        });
                    }
                }

                if (listData.Count == 0)
                {
                    // An empty result still yields one placeholder record with Index 1 and zero
                    // length, so callers always receive at least one entry.
                    listData.Add(new DataModel { Index = 1, Data = new byte[0], Length = 0 });
                }

                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetSuccessResponse(listData)
                };
            }
            catch (Exception)
            {
                // The exception detail is dropped here, unlike the discount paths; only a generic
                // message is returned.
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetErrorResponse("查询失败")
                };
            }
        }
    }
}
