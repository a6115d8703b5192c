/*
 * Settles restaurant table bills for the mobile service and computes the amount due before
 * payment. All three public methods start the same way. They look up the active table row by its
 * trimmed number and refuse when it is missing, has no bill number or is locked. TableCheckout and
 * Checkout then copy that row into an anonymous object, wrap it with amounts in a JObject and pass
 * it to MobileHelper.RmbPay, which signals failure by returning text. GetPayAmount can first
 * rewrite per-dish discounts from a discount project inside a transaction. It then returns the
 * cost, less the wipe-zero deduction, as four bytes of an integer in hundredths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using System.Data;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    public class CheckoutService : ServiceBase, ICheckoutService
    {
        /// <summary>
        /// Created once in the constructor by DataProviderFactory and reused by every query here,
        /// including the transaction opened in GetPayAmount.
        /// </summary>
        private IDatabaseHelper _dbHelper;

        public CheckoutService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// Pays a whole table's open bill at its stored cost. The amount comes from num_cost of the
        /// bill's temporary table row and is sent as both Amount and RealAmount with zero change.
        /// Unlike Checkout, it also sets the IsNeedSubstractWipe flag to "1".
        /// </summary>
        public ReturnModel TableCheckout(TableManageTable table)
        {
            // Compares the trimmed column with the trimmed input, so padding on either side still
            // matches. Doubling single quotes keeps a quote in the number inside the literal. Only
            // rows with ch_temp 'N' are considered.
            var dttable = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", table.TableNo.Trim().Replace("'", "''")), CommandType.Text);
            // No row means the table number is unknown or is excluded by the ch_temp filter.
            if (dttable == null || dttable.Rows.Count <= 0)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("现金结账失败，此台不存在或已被停用")
                };
            }

            var billNo = dttable.Rows[0].Field<string>("ch_billno");
            // An empty bill number means the table has not been opened, so there is nothing to
            // pay.
            if (string.IsNullOrEmpty(billNo))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("未开台，不能现金结账！")
                };
            }

            // Only the exact value "Y" blocks payment; null or any other flag passes.
            if (dttable.Rows[0].Field<string>("ch_lockflag") == "Y")
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("现金结账失败，此台已经锁定！")
                };
            }

            // The stored cost for this bill and table becomes the paid amount; the caller supplies
            // no figure.
            var amount = _dbHelper.ExecuteQueryAsSingle(string.Format(
                "select num_cost from selrofen_u_tmp_table where ch_billno = '{0}' and  ch_tableno = '{1}'"
                , billNo
                , table.TableNo.Trim()), CommandType.Text);

            // Projects the first matching row into the shape sent as DiningTable. ch_state and
            // ch_kind are replaced by fixed values and dt_opertime by the current time. int_person
            // fills both IntPerson and IntRealPerson.
            var diningTable = dttable.AsEnumerable()
                .Select(r => new
                {
                    IntId = r.Field<int>("int_id"),
                    ChTableNo = r.Field<string>("ch_tableno").Trim(),
                    ChTemp = r.Field<string>("ch_temp"),
                    VchTableName = r.Field<string>("vch_tablename"),
                    ChTypeNo = r.Field<string>("ch_typeno"),
                    ChAreaNo = r.Field<string>("ch_areano"),
                    IntPerson = r.Field<int>("int_person"),
                    ChBillno = r.Field<string>("ch_billno"),
                    ChLockflag = r.Field<string>("ch_lockflag") ?? "".Trim(),
                    ChState = "N",
                    DtOpertime = DateTime.Now,
                    ChKind = "1",
                    ChWayno = r.Field<string>("ch_wayno"),
                    ChLockMan = r.Field<string>("ch_lockman"),
                    IntRealPerson = r.Field<int>("int_person")
                }).FirstOrDefault();

            // Example: with num_cost 128.50 the payload carries Amount 128.50, RealAmount 128.50
            // and Change 0.
            var j = new JObject();
            j.Add("DiningTable", JToken.FromObject(diningTable));
            j.Add("OperId", table.OperId);
            j.Add("TableNo", table.TableNo);
            j.Add("Amount", amount.TryDec());
            j.Add("RealAmount", amount.TryDec());
            j.Add("Change", 0);
            j.Add("IsNeedSubstractWipe", "1");
            var result = MobileHelper.RmbPay(j);

            // A null or empty result from RmbPay counts as success; any other text is appended to
            // the failure message.
            if (!string.IsNullOrEmpty(result))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("整桌结账失败！" + result)
                };
            }

            return new ReturnModel()
            {
                Code = 0,
                Datas = GetErrorResponse("整桌结账成功！")
            };
        }

        /// <summary>
        /// Cash checkout with figures supplied by the caller. After the same table checks as
        /// TableCheckout, it forwards model.Amount, model.RealAmount and model.Change unchanged to
        /// RmbPay. It neither reads the stored cost nor sets IsNeedSubstractWipe.
        /// </summary>
        public ReturnModel Checkout(CashCheckModel model)
        {
            var dttable = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", model.TableNo.Trim().Replace("'", "''")), CommandType.Text);
            if (dttable == null || dttable.Rows.Count <= 0)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("现金结账失败，此台不存在或已被停用")
                };
            }

            if (string.IsNullOrEmpty(dttable.Rows[0].Field<string>("ch_billno")))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("未开台，不能现金结账！")
                };
            }

            if (dttable.Rows[0].Field<string>("ch_lockflag") == "Y")
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("现金结账失败，此台已经锁定！")
                };
            }

            // Same DiningTable snapshot as in TableCheckout, so a change to its shape here should
            // be mirrored there.
            var diningTable = dttable.AsEnumerable()
                .Select(r => new
                {
                    IntId = r.Field<int>("int_id"),
                    ChTableNo = r.Field<string>("ch_tableno").Trim(),
                    ChTemp = r.Field<string>("ch_temp"),
                    VchTableName = r.Field<string>("vch_tablename"),
                    ChTypeNo = r.Field<string>("ch_typeno"),
                    ChAreaNo = r.Field<string>("ch_areano"),
                    IntPerson = r.Field<int>("int_person"),
                    ChBillno = r.Field<string>("ch_billno"),
                    ChLockflag = r.Field<string>("ch_lockflag") ?? "".Trim(),
                    ChState = "N",
                    DtOpertime = DateTime.Now,
                    ChKind = "1",
                    ChWayno = r.Field<string>("ch_wayno"),
                    ChLockMan = r.Field<string>("ch_lockman"),
                    IntRealPerson = r.Field<int>("int_person")
                }).FirstOrDefault();

            var j = new JObject();
            j.Add("DiningTable", JToken.FromObject(diningTable));
            j.Add("OperId", model.OperId);
            j.Add("TableNo", model.TableNo);
            j.Add("Amount", model.Amount);
            j.Add("RealAmount", model.RealAmount);
            j.Add("Change", model.Change);
            // Example: Amount 95, RealAmount 100 and Change 5 pass through as given; nothing in
            // this method checks that they agree.
            var result = MobileHelper.RmbPay(j);

            if (!string.IsNullOrEmpty(result))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("现金结账失败！" + result)
                };
            }

            return new ReturnModel()
            {
                Code = 0,
                Datas = GetErrorResponse("现金结账成功！")
            };
        }

        /// <summary>
        /// Returns the amount still to pay for a table. When DiscountsType is set, a discount
        /// project is applied first. Those changes are written through command and committed before
        /// the final cost is read back from num_cost.
        /// </summary>
        public ReturnModel GetPayAmount(CheckOutAmountModel model)
        {
            // The using block disposes the transaction, and every early return inside it rolls
            // back explicitly first.
            using (var tran = _dbHelper.BeginTransaction())
            {
                var command = tran.Connection.CreateCommand();
                // Records whether Commit has run, so the catch block does not roll back a
                // transaction that is already committed.
                var committed = false;
                try
                {
                    var dttable = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", model.TableNo.Trim().Replace("'", "''")), CommandType.Text);
                    if (dttable == null || dttable.Rows.Count <= 0)
                    {
                        tran.Rollback();
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台不存在或已被停用")
                        };
                    }

                    if (string.IsNullOrEmpty(dttable.Rows[0].Field<string>("ch_billno")))
                    {
                        tran.Rollback();
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("未开台，不能现金结账！")
                        };
                    }

                    if (dttable.Rows[0].Field<string>("ch_lockflag") == "Y")
                    {
                        tran.Rollback();
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台已经锁定！")
                        };
                    }

                    var billNo = dttable.Rows[0].Field<string>("ch_billno");
                    // A bill whose master row has int_flowNo equal to exactly 1 is refused with an
                    // error, before any discount is written.
                    if (_dbHelper.ExecuteQueryAsSingle(string.Format("select int_flowNo from selrofen_u_tmp_master where ch_billno = '{0}'", billNo), CommandType.Text).TryInt() == 1)
                    {
                        tran.Rollback();
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("餐桌存在并台，请在前台结账！")
                        };
                    }
                    // Without a DiscountsType this whole block is skipped, and the stored cost is
                    // returned as is, less the wipe-zero amount.
                    if (!string.IsNullOrEmpty(model.DiscountsType))
                    {
                        command.CommandText = $"	SELECT p.vch_projectname  from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno where p.dcb_project_no = '{model.DiscountsType.Replace("'", "''")}'";
                        // ExecuteScalar yields null when the join returns no row, that is, when
                        // the project code is unknown or has no detail rows.
                        var projectname = command.ExecuteScalar();
                        if (projectname == null)
                        {
                            tran.Rollback();
                            return new ReturnModel()
                            {
                                Code = 0,
                                Datas = GetErrorResponse("折扣方案不存在！")
                            };
                        }

                        // Operator "0000" skips the authority check entirely.
                        if (model.OperId != "0000")
                        {
                            command.CommandText = $"Select min(d.int_discount) from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno where p.dcb_project_no = '{model.DiscountsType.Replace("'", "''")}'";
                            // The smallest int_discount across the project's detail rows is the
                            // deepest discount the project can give.
                            var MinDiscount = command.ExecuteScalar();
                            if (MinDiscount == null)
                            {
                                tran.Rollback();
                                return new ReturnModel()
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("折扣方案不存在！")
                                };
                            }
                            command.CommandText = $"Select int_discount from selrofen_sys_operator where vch_operID ='{model.OperId?.Replace("'", "''")}'";
                            var OperDiscount = command.ExecuteScalar();
                            if (OperDiscount == null)
                            {
                                // An operator without a row in selrofen_sys_operator is treated as
                                // having discount authority 100.
                                OperDiscount = 100;
                            }
                            // Lower numbers mean deeper discounts, so an operator may apply the
                            // project only if their own limit is at or below its minimum. Example:
                            // with a project minimum of 80, an operator limit of 90 is refused,
                            // while 70 or 80 is allowed. The default of 100 passes only when the
                            // minimum is also 100.
                            if (Convert.ToDecimal(OperDiscount) > Convert.ToDecimal(MinDiscount))
                            {
                                tran.Rollback();
                                return new ReturnModel()
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("操作员折扣权限不够！")
                                };
                            }
                        }
                        // Loads every ordered line of the bill and table, joined to the dish
                        // master for the name, unit and the ch_discount, ch_curflag and ch_typeno
                        // values used below. The left join keeps lines that have no master row,
                        // with the master fields left null.
                        var sql = $@"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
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
                                where a.ch_billno = '{billNo}' and a.ch_tableno = '{model.TableNo}'";
                        var orderDishes = _dbHelper.ExecuteQueryAsList<DCBDish>(sql, CommandType.Text).ToList();
                        // Keeps only lines eligible for a project discount. A line is dropped if
                        // it is presented, has a ch_consult found in "12" (so "1", "2", "12" and
                        // an empty value), is ch_faviurable, has a special flag other than N, has
                        // an allowance, is a child line or carries ch_curflag. Suit lines stay
                        // only when ch_discount is set. The last filter reads orderDishes before
                        // it is reassigned, so it checks the full list and drops any line that has
                        // a non-suit child whose ParentFlowid equals its IntId.
                        orderDishes = orderDishes
                            .Where(orderDish => !orderDish.ChPresentflag.IsTrue())
                            .Where(orderDish => "12".IndexOf(orderDish.ChConsult) < 0)
                            .Where(orderDish => !orderDish.ChFaviurable.IsTrue())
                            .Where(orderDish => "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                            .Where(orderDish => !orderDish.ChAllowanceflag.IsTrue())
                            .Where(orderDish => !orderDish.ParentFlowid.HasValue)
                            .Where(orderDish => !orderDish.ChSuitflag.IsTrue() || orderDish.ChDiscount.IsTrue())
                            .Where(orderDish => !orderDish.ChCurflag.IsTrue())
                            .Where(orderDish => orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0)
                            .ToList();
                        // Per-type discount rates of the project; each kept line looks up its rate
                        // by ch_typeno.
                        var cybrbtproject = _dbHelper.ExecuteQueryAsDataTable(string.Format("select d.ch_projectno,d.ch_typeno,d.int_discount from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno where p.dcb_project_no = '{0}'", model.DiscountsType.Replace("'", "''")), CommandType.Text);

                        foreach (var orderdish in orderDishes)
                        {
                            // A line whose type has no row in the project gets discount 100, which
                            // is full price.
                            string discount = "100";
                            // If the project lists the same type more than once, the first detail
                            // row is used.
                            var discks = cybrbtproject.Select(string.Format(" ch_typeno = '{0}'", orderdish.ChTypeNo)).FirstOrDefault();
                            if (discks != null)
                            {
                                discount = discks["int_discount"].TryStr();
                            }
                            // int_flowID narrows the update to one order line, even when the same
                            // dish appears on several lines.
                            command.CommandText = string.Format("update selrofen_u_tmp_orderdish set int_discount = '{0}' where ch_billno = '{1}' and ch_tableno = '{2}' and ch_dishno = '{3}' and int_flowID = {4}"
                                , discount
                                , orderdish.ChBillno
                                , orderdish.ChTableno
                                , orderdish.ChDishno
                                , orderdish.IntFlowID);
                            command.ExecuteNonQuery();
                        }
                        // Writes a journal entry for the bill and operator, recording the name of
                        // the applied project.
                        command.CommandText = $@" InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer) Values ('结算折扣', '结算', '使用方案折扣，方案名称为：{projectname}', '结算', '{billNo}', '{model.OperId?.Replace("'", "''")}', '', '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', 'DCB')";
                        command.ExecuteNonQuery();
                        decimal CostAmount = 0;
                        // Recomputes the bill total from all non-presented lines, including those
                        // the filter left untouched. Example: num 3, back 1, price 20, price_add 5
                        // and discount 80 give ((3 - 1) * 20 + 5) * 80 * 0.01 = 36.
                        command.CommandText = $@"select sum( ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 )
	                                                            from selrofen_u_tmp_orderdish
	                                                            where trim(ch_billno) ='{billNo}' and trim(ch_tableno) ='{model.TableNo}' and ch_presentflag='N'";
                        var OrderCostAmount = command.ExecuteScalar();
                        // SUM over no rows returns NULL, which ADO.NET reports as DBNull.Value, so
                        // the total stays 0.
                        if (OrderCostAmount != null && OrderCostAmount != DBNull.Value)
                        {
                            CostAmount = Convert.ToDecimal(OrderCostAmount);
                        }
                        // Stores the recomputed total in num_cost, which the read after the
                        // discount block then picks up.
                        command.CommandText = $@"Update selrofen_u_tmp_table Set num_cost = {CostAmount} where trim(ch_billno) = '{billNo}' and trim(ch_tableno) = '{model.TableNo}'";
                        command.ExecuteNonQuery();
                        var discountProject = "折扣方案" + projectname;
                        // Records the project name, with a fixed prefix, on the bill's master row.
                        command.CommandText = $@"update selrofen_u_master set vch_disproject = '{discountProject}' where trim(ch_billno) = '{billNo}'";
                        command.ExecuteNonQuery();
                        // Commit happens before the amount is read, so a later failure still
                        // leaves the discounts applied.
                        tran.Commit();
                        committed = true;
                    }
                    // Reached with or without a discount project; only the row whose ch_state is
                    // '1' is read.
                    var amount = _dbHelper.ExecuteQueryAsSingle(string.Format(
                    "select num_cost from selrofen_u_tmp_table  where ch_tableno = '{0}' and ch_billno = '{1}' and ch_state = '1'"
                    , model.TableNo
                    , billNo), CommandType.Text).TryDec();

                    var j = new JObject();
                    j.Add("CostAmount", JToken.FromObject(amount));
                    // MobileHelper computes the wipe-zero deduction from the cost, and it is
                    // subtracted before the amount is encoded.
                    var wipeZero = MobileHelper.CalcuateWipeZero(j);
                    amount = amount - wipeZero;
                    var list = new List<DataModel>();
                    // The amount is scaled by 100 and sent as the raw bytes of an int in the
                    // machine's byte order. Example: 123.45 becomes 12345, carried as four bytes
                    // at index 1.
                    list.Add(new DataModel
                    {
                        Index = 1,
                        Data = BitConverter.GetBytes(((amount) * 100).TryConvert<int>()),
                        Length = sizeof(int)
                    });
                    return new ReturnModel()
                    {
                        Code = 0,
                        Datas = GetSuccessResponse(list)
                    };
                }
                catch (Exception)
                {
                    // Early returns inside the try have already rolled back. This path covers
                    // thrown exceptions, and no rollback is attempted once Commit has run.
                    if (!committed)
                    {
                        tran.Rollback();
                    }
                    return new ReturnModel()
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败")
                    };
                }
            }
        }
    }
}
