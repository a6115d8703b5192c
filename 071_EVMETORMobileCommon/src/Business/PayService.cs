/*
 * Builds and settles table payments through WeChat or Alipay, working on the billing database with
 * SQL text. GetPayUrl checks that the table exists, has a bill number, is not locked and is not
 * flagged on its temporary master row. When a discount scheme is given, it applies the scheme to
 * eligible dishes and recomputes the bill total inside a transaction. It then asks MobileHelper
 * for a payment order and stores it in selrofen_sys_pay_order_dcb. PayCodePay and PayResult later
 * load that stored order by its order number, so GetPayUrl must run first; they repeat the table
 * checks and reuse the stored amount and pay mode. Every reply carries Code 0, and success differs
 * from failure only by whether GetSuccessResponse or GetErrorResponse built Datas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.ServiceModel;
using System.Data.SqlClient;
using System.Net.Sockets;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Core;
using Newtonsoft.Json;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Web.Caching;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// Implements IPayService on ServiceBase. PayCodePay and PayResult wrap their whole body in a
    /// catch that turns any exception into a generic failure reply. The two private URL builders
    /// catch only inside their using block.
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class PayService : ServiceBase, IPayService
    {
        /// <summary>
        /// One database helper per service instance, assigned only in the constructor. It is used
        /// for standalone queries and inserts, and to open the transaction in the payment-URL
        /// paths.
        /// </summary>
        private IDatabaseHelper _dbHelper;

        public PayService()
        {
            // Each PayService takes its provider from the factory at construction, and nothing
            // else in the class reassigns it.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// PayType "0" selects WeChat; any other value, including empty, goes to Alipay. The two
        /// paths run identical checks and discount logic and differ only in the MobileHelper call
        /// that creates the order, so a rule changed in one must be changed in the other.
        /// </summary>
        public ReturnModel GetPayUrl(PayModel pay)
        {
            return pay.PayType == "0" ? GetWeChatPayUrl(pay) : GetAliPayUrl(pay);
        }

        #region 支付宝
        /// <summary>
        /// Validates the table, optionally applies a discount scheme, reads the bill total,
        /// requests an Alipay order and records it. It returns the amount in cents, the order
        /// number and the code packed into one byte block. Each early exit rolls the transaction
        /// back before returning, and the catch rolls back only while Commit has not yet run.
        /// </summary>
        private ReturnModel GetAliPayUrl(PayModel pay)
        {
            // The transaction is opened before the try, so a failure here is not turned into an
            // error reply. The using block disposes it on every return, early or late.
            using (var dbTransaction = _dbHelper.BeginTransaction())
            {
                // One command, created from the transaction's connection, is reused for the
                // scheme, operator, dish, journal and total statements by replacing CommandText
                // each time.
                var dbCommand = dbTransaction.Connection.CreateCommand();
                // Set right after Commit so that a later exception, such as one from the
                // MobileHelper call, does not make the catch roll back a transaction that was
                // already committed.
                var committed = false;
                try
                {
                    // Matches the table by its trimmed number, limited to rows whose ch_temp is
                    // 'N'. pay.TableNo is trimmed before escaping, so a null table number throws
                    // here and ends in the catch's generic failure.
                    var sql = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(pay.TableNo.Trim()));
                    var data = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    // No matching row ends the call with an error before anything is written.
                    if (data == null || data.Rows.Count <= 0)
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台不存在或已被停用")
                        };
                    }

                    // A table whose first matching row has a null or empty bill number cannot be
                    // paid. Only row 0 is examined, so if two rows share the number, the first
                    // decides.
                    if (string.IsNullOrEmpty(data.Rows[0].Field<string>("ch_billno")))
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("未开台，不能现金结账！")
                        };
                    }

                    // Only the exact value "Y" counts as locked; null, "N" or a lowercase "y" let
                    // the payment continue.
                    if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台已经锁定")
                        };
                    }

                    // The bill number is escaped once here and then embedded unchanged in every
                    // later query that uses it.
                    var ch_billno = EscapeSql(data.Rows[0].Field<string>("ch_billno"));
                    // Reads int_flowNo from this bill's temporary master row. A value of exactly 1
                    // rejects the payment, and any other value lets it continue.
                    var tempflag = _dbHelper.ExecuteQueryAsSingle(string.Format("select int_flowNo from selrofen_u_tmp_master where ch_billno = '{0}'", ch_billno), CommandType.Text).TryInt();
                    if (tempflag == 1)
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("餐桌存在并台，请在前台结账！")
                        };
                    }

                    // Without a scheme, no statement runs on dbCommand and the transaction is
                    // never committed. The amount returned is then whatever num_cost already holds
                    // on the temporary table row.
                    if (!string.IsNullOrEmpty(pay.DiscountsType))
                    {
                        dbCommand.CommandText = string.Format(@"	SELECT p.vch_projectname  
	                                                                from selrofen_bt_project p 
	                                                                inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
	                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType));
                        // ExecuteScalar returns null when the scheme number has no joined detail
                        // rows, and that case is reported as an unknown scheme. Otherwise discount
                        // holds the first row's project name, which is later reused for the
                        // journal text and the bill memo.
                        var discount = dbCommand.ExecuteScalar();
                        if (discount == null)
                        {
                            dbTransaction.Rollback();

                            return new ReturnModel
                            {
                                Code = 0,
                                Datas = GetErrorResponse("折扣方案不存在！")
                            };
                        }

                        // Operator "0000" skips the permission comparison entirely. Every other
                        // operator id is checked against the scheme's lowest detail discount.
                        if (pay.OperId != "0000")
                        {
                            dbCommand.CommandText = string.Format(@"Select min(d.int_discount) 
	                                                                from selrofen_bt_project p 
	                                                                inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
	                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType));
                            // discount_ is the smallest int_discount among the scheme's type rows.
                            // Because the total below multiplies by int_discount × 0.01, that
                            // minimum is the largest price cut the scheme can apply.
                            var discount_ = dbCommand.ExecuteScalar();
                            if (discount_ == null)
                            {
                                dbTransaction.Rollback();

                                return new ReturnModel
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("折扣方案不存在！")
                                };
                            }

                            dbCommand.CommandText = string.Format("Select int_discount from selrofen_sys_operator where vch_operID ='{0}'", EscapeSql(pay.OperId));
                            var int_discount = dbCommand.ExecuteScalar();
                            if (int_discount == null)
                            {
                                // An operator with no row in selrofen_sys_operator is treated as
                                // 100. Such an operator is therefore refused any scheme whose
                                // lowest discount is below 100.
                                int_discount = 100;
                            }

                            // Refuses when the operator's value is higher than the scheme minimum.
                            // Operator 85 with a scheme minimum of 80 gives 85 > 80 and is
                            // refused. Operator 80 or 75 passes, since a lower number permits a
                            // deeper cut.
                            if (Convert.ToDecimal(int_discount) > Convert.ToDecimal(discount_))
                            {
                                dbTransaction.Rollback();

                                return new ReturnModel
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("操作员折扣权限不够！")
                                };
                            }
                        }
                        // Selects every order line of this bill and table, with aliases that match
                        // DCBDish property names. A left join to the dish master adds name, unit,
                        // discount flag, current-price flag and dish type.
                        string tempSql = string.Format(@"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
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
                                where a.ch_billno = '{0}' and a.ch_tableno = '{1}'",
                                                           ch_billno, EscapeSql(pay.TableNo));
                        // Lines whose dish number has no master row are still loaded, with the
                        // dish-master fields left null.
                        var orderDishes = _dbHelper.ExecuteQueryAsList<DCBDish>(tempSql, CommandType.Text).ToList();
                        // Keeps only lines the scheme may change. ChPresentflag, ChFaviurable,
                        // ChAllowanceflag and ChCurflag must not be true, and ChConsult must not
                        // occur inside "12" ("1", "2" and "12" drop out). ChSpecialflag must equal
                        // "N" in any case, and ParentFlowid must be null. Set lines pass only when
                        // ChDiscount is true. A line is also dropped when any non-set line has it
                        // as parent. That count reads the captured list before reassignment,
                        // because ToList finishes first, so it checks the full unfiltered list.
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

                        // Loads the scheme's per-type discount rows once; they are then searched
                        // in memory for each remaining line.
                        var dTypeTable = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"select d.ch_projectno,d.ch_typeno,d.int_discount 
                                                                from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType)), CommandType.Text);

                        foreach (var orderDish in orderDishes)
                        {
                            // A line whose dish type has no row in the scheme is reset to 100.
                            // Lines the filter removed keep whatever int_discount they already
                            // had.
                            var dicount = "100";
                            // DataTable.Select takes a filter expression in which a doubled quote
                            // also stands for one quote, so the same EscapeSql call works here. If
                            // several detail rows share a type, the first one returned wins.
                            var dr = dTypeTable.Select(string.Format(" ch_typeno = '{0}'", EscapeSql(orderDish.ChTypeNo))).FirstOrDefault();
                            if (dr != null)
                            {
                                dicount = dr["int_discount"].TryStr();
                            }

                            // Updates a single line, identified by bill, table and flow id. The
                            // discount is written as a quoted literal such as '90', and the
                            // database converts it.
                            dbCommand.CommandText = string.Format(@"update selrofen_u_tmp_orderdish set int_discount = '{0}' 
                                    where ch_billno = '{1}' and ch_tableno = '{2}' and int_flowID = '{3}'",
                                                                                EscapeSql(dicount), EscapeSql(orderDish.ChBillno), EscapeSql(orderDish.ChTableno), orderDish.IntFlowID);
                            dbCommand.ExecuteNonQuery();
                        }

                        // Writes one journal row with the scheme name in the description, the bill
                        // number, the operator id and the local time in yyyy-MM-dd HH:mm:ss
                        // format.
                        dbCommand.CommandText = string.Format(@" InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, 
                                                                vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer) Values ('结算折扣', '结算', '使用方案折扣，方案名称为：{0}', 
                                                                '结算', '{1}', '{3}', '', '{4}', 'DCB')", EscapeSql(Convert.ToString(discount)), ch_billno,
                                                                pay.TableNo, EscapeSql(pay.OperId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", Guid.NewGuid());
                        dbCommand.ExecuteNonQuery();


                        decimal num_cost = 0.0M;
                        // Recomputes the total over every line with ch_presentflag 'N', not just
                        // the filtered ones. Each line adds ((num_num − num_back) × num_price +
                        // num_price_add) × int_discount × 0.01. With 3 ordered, 1 returned, price
                        // 20, add-on 2 and discount 90, that is (2 × 20 + 2) × 0.9 = 37.8.
                        dbCommand.CommandText = string.Format(@"select sum( ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 )
	                                                            from selrofen_u_tmp_orderdish
	                                                            where trim(ch_billno) ='{0}' and trim(ch_tableno) ='{1}' and ch_presentflag='N'", ch_billno, EscapeSql(pay.TableNo));
                        var value = dbCommand.ExecuteScalar();
                        // SUM over no matching lines yields DBNull, and num_cost then stays 0.
                        if (value != null && value != DBNull.Value)
                        {
                            num_cost = Convert.ToDecimal(value);
                        }

                        // Stores the total on the temporary table row matched by trimmed bill and
                        // table number. The decimal goes into the SQL text through string.Format
                        // with the current culture.
                        dbCommand.CommandText = string.Format("Update selrofen_u_tmp_table Set num_cost = {0} where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", num_cost, ch_billno, EscapeSql(pay.TableNo));
                        dbCommand.ExecuteNonQuery();

                        // The memo is the fixed prefix followed by the scheme name, saved as
                        // vch_disproject on the bill's master row.
                        var memo = @"折扣方案" + (discount != null ? discount.ToString() : null);
                        dbCommand.CommandText = string.Format("update selrofen_u_master set vch_disproject = '{0}' where trim(ch_billno) = '{1}'", EscapeSql(memo), ch_billno);
                        dbCommand.ExecuteNonQuery();

                        // The line discounts, journal row, total and memo become durable together
                        // here. An exception before this point leaves all of them to the catch's
                        // rollback.
                        dbTransaction.Commit();
                        committed = true;
                    }

                    // Read after any commit, so when a scheme was applied it reflects the new
                    // total. It matches only a row whose ch_state is '1', and its value becomes
                    // the stored and returned amount.
                    var Amount = _dbHelper.ExecuteQueryAsSingle(string.Format("select num_cost from selrofen_u_tmp_table  where ch_tableno = '{0}' and ch_billno = '{1}' and ch_state = '1'", EscapeSql(pay.TableNo), ch_billno), CommandType.Text).TryDec();

                    // Copies the table row into an anonymous object for the payment request.
                    // ChState is forced to "N", ChKind to "1" and DtOpertime to the current time,
                    // and a null lock flag becomes an empty string. IntPerson and IntPersonNum
                    // both come from int_person.
                    var DiningTable = data.AsEnumerable().Select(r => new
                    {
                        IntId = r.Field<int>("int_id"),
                        ChTableno = r.Field<string>("ch_tableno").Trim(),
                        ChTemp = r.Field<string>("ch_temp"),
                        VchTablename = r.Field<string>("vch_tablename"),
                        ChTypeno = r.Field<string>("ch_typeno"),
                        ChAreano = r.Field<string>("ch_areano"),
                        IntPerson = r.Field<int>("int_person"),
                        ChBillno = r.Field<string>("ch_billno"),
                        ChLockflag = (r.Field<string>("ch_lockflag") ?? "".Trim()),
                        ChState = "N",
                        DtOpertime = DateTime.Now,
                        ChKind = "1",
                        ChWayno = r.Field<string>("ch_wayno"),
                        ChLockman = r.Field<string>("ch_lockman"),
                        IntPersonNum = r.Field<int>("int_person")
                    }
                ).FirstOrDefault();

                    // The payload carries the table snapshot, the amount, the operator and the
                    // table number as the caller sent it.
                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", pay.OperId);
                    jobject.Add("TableNo", pay.TableNo);

                    // A one-element result is an error message. Otherwise the code below reads
                    // indexes 0 to 3, so a successful result must have at least four entries.
                    var aliResult = MobileHelper.GetAliPayUrl(jobject);
                    if (aliResult.Count == 1)
                    {
                        return new ReturnModel { Code = 0, Datas = GetErrorResponse(aliResult[0]) };
                    }

                    // Records the order: result[3] as vch_orderno, result[0] as qrcode_orderno,
                    // result[2] as qrcode_tradeno and result[1] as qrcode. ch_paymode keeps
                    // PayType and num_payamount the amount. PayCodePay and PayResult later find
                    // this row by vch_orderno and reuse ch_paymode to pick the provider.
                    _dbHelper.ExecuteNonQuery(string.Format("insert into selrofen_sys_pay_order_dcb(vch_orderno,qrcode_orderno,qrcode_tradeno,qrcode,ch_tableno,dt_operdate,ch_paymode,num_payamount,num_uuamount,ch_fav_type,vch_operid) values('{0}','{1}','{2}','{3}','{4}',CURRENT_TIMESTAMP,'{5}',{6},0,'{7}','{8}')", EscapeSql(aliResult[3]), EscapeSql(aliResult[0]), EscapeSql(aliResult[2]), EscapeSql(aliResult[1]), EscapeSql(pay.TableNo), EscapeSql(pay.PayType), Amount, EscapeSql(pay.DiscountsType), EscapeSql(pay.OperId)), CommandType.Text);

                    List<byte> list = new List<byte>();
                    // The first four bytes hold the amount in cents as an int, in the machine's
                    // byte order from BitConverter. For example, 37.8 becomes 3780.0 before TryInt
                    // converts it.
                    list.AddRange(BitConverter.GetBytes((Amount.TryDec() * 100).TryInt()));
                    // Next comes result[3], the value stored as vch_orderno, with a length
                    // argument of 20, followed by result[1], the value stored as qrcode, with a
                    // length argument of 200.
                    list.AddRange(StringToByteArray(aliResult[3], 20));
                    list.AddRange(StringToByteArray(aliResult[1], 200));

                    // The packed bytes are returned as a single DataModel with Index 1 and Length
                    // equal to the total byte count.
                    var returnInfo = new List<DataModel>();
                    returnInfo.Add(new DataModel
                    {
                        Index = 1,
                        Data = list.ToArray(),
                        Length = list.Count
                    });

                    // Success carries only the byte block; the order row inserted above is what
                    // later calls depend on.
                    return new ReturnModel { Code = 0, Datas = GetSuccessResponse(returnInfo) };
                }
                catch (Exception ex)
                {
                    // After a commit, the discount writes must stand even though the request
                    // failed, so Rollback runs only while committed is still false.
                    if (!committed)
                    {
                        dbTransaction.Rollback();
                    }
                    // Every exception inside the try, whether from SQL, conversion or
                    // MobileHelper, produces the same generic error text.
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败")
                    };
                }
            }
        }
        #endregion

        #region 微信
        /// <summary>
        /// Follows GetAliPayUrl step for step, with MobileHelper.GetWeChatUrl creating the order.
        /// Edits to the checks, filter or total formula must be repeated there to keep both payment
        /// types consistent.
        /// </summary>
        private ReturnModel GetWeChatPayUrl(PayModel pay)
        {
            // The transaction is opened before the try and disposed by using on every return, as
            // in the Alipay path.
            using (var dbTransaction = _dbHelper.BeginTransaction())
            {
                var dbCommand = dbTransaction.Connection.CreateCommand();
                // Guards the catch's rollback once the discount writes have been committed.
                var committed = false;
                try
                {
                    // Matches the trimmed table number among rows with ch_temp 'N'; a null TableNo
                    // throws here and is caught.
                    var sql = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(pay.TableNo.Trim()));
                    var data = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (data == null || data.Rows.Count <= 0)
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台不存在或已被停用")
                        };
                    }

                    // Only the first matching row's bill number is checked, and null or empty is
                    // refused.
                    if (string.IsNullOrEmpty(data.Rows[0].Field<string>("ch_billno")))
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("未开台，不能现金结账！")
                        };
                    }

                    if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("获取金额失败，此台已经锁定")
                        };
                    }

                    var ch_billno = EscapeSql(data.Rows[0].Field<string>("ch_billno"));
                    // A value of 1 in int_flowNo on the bill's temporary master row stops the
                    // payment.
                    var tempflag = _dbHelper.ExecuteQueryAsSingle(string.Format("select int_flowNo from selrofen_u_tmp_master where ch_billno = '{0}'", ch_billno), CommandType.Text).TryInt();
                    if (tempflag == 1)
                    {
                        dbTransaction.Rollback();

                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("餐桌存在并台，请在前台结账！")
                        };
                    }

                    // With no scheme, the transaction carries no writes and the existing num_cost
                    // is used as the amount.
                    if (!string.IsNullOrEmpty(pay.DiscountsType))
                    {
                        dbCommand.CommandText = string.Format(@"	SELECT p.vch_projectname  
	                                                                from selrofen_bt_project p 
	                                                                inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
	                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType));
                        // A null result means the scheme number has no joined detail rows;
                        // otherwise it is the project name used in the journal and memo.
                        var discount = dbCommand.ExecuteScalar();
                        if (discount == null)
                        {
                            dbTransaction.Rollback();

                            return new ReturnModel
                            {
                                Code = 0,
                                Datas = GetErrorResponse("折扣方案不存在！")
                            };
                        }

                        // Operator "0000" bypasses the permission comparison below.
                        if (pay.OperId != "0000")
                        {
                            dbCommand.CommandText = string.Format(@"Select min(d.int_discount) 
	                                                                from selrofen_bt_project p 
	                                                                inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
	                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType));
                            var discount_ = dbCommand.ExecuteScalar();
                            if (discount_ == null)
                            {
                                dbTransaction.Rollback();

                                return new ReturnModel
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("折扣方案不存在！")
                                };
                            }

                            dbCommand.CommandText = string.Format("Select int_discount from selrofen_sys_operator where vch_operID ='{0}'", EscapeSql(pay.OperId));
                            var int_discount = dbCommand.ExecuteScalar();
                            if (int_discount == null)
                            {
                                // Operators without a row default to 100, the strictest limit.
                                int_discount = 100;
                            }

                            // Refused when the operator's int_discount exceeds the scheme minimum,
                            // for example 90 against 85; equal values pass.
                            if (Convert.ToDecimal(int_discount) > Convert.ToDecimal(discount_))
                            {
                                dbTransaction.Rollback();

                                return new ReturnModel
                                {
                                    Code = 0,
                                    Datas = GetErrorResponse("操作员折扣权限不够！")
                                };
                            }
                        }
                        string tempSql = string.Format(@"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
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
                                where a.ch_billno = '{0}' and a.ch_tableno = '{1}'",
                                                           ch_billno, EscapeSql(pay.TableNo));
                        var orderDishes = _dbHelper.ExecuteQueryAsList<DCBDish>(tempSql, CommandType.Text).ToList();
                        // Applies the same eligibility rules as the Alipay path, and the inner
                        // Count again runs over the full list loaded just above.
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

                        var dTypeTable = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"select d.ch_projectno,d.ch_typeno,d.int_discount 
                                                                from selrofen_bt_project p inner join selrofen_bt_project_detail d on p.ch_projectno = d.ch_projectno 
                                                                where p.dcb_project_no = '{0}'", EscapeSql(pay.DiscountsType)), CommandType.Text);

                        // Each surviving line gets its type's scheme discount. Lines the filter
                        // dropped are not updated.
                        foreach (var orderDish in orderDishes)
                        {
                            // Default of 100 for dish types the scheme does not list.
                            var dicount = "100";
                            var dr = dTypeTable.Select(string.Format(" ch_typeno = '{0}'", EscapeSql(orderDish.ChTypeNo))).FirstOrDefault();
                            if (dr != null)
                            {
                                dicount = dr["int_discount"].TryStr();
                            }

                            dbCommand.CommandText = string.Format(@"update selrofen_u_tmp_orderdish set int_discount = '{0}' 
                                    where ch_billno = '{1}' and ch_tableno = '{2}' and int_flowID = '{3}'",
                                                                                EscapeSql(dicount), EscapeSql(orderDish.ChBillno), EscapeSql(orderDish.ChTableno), orderDish.IntFlowID);
                            dbCommand.ExecuteNonQuery();
                        }

                        dbCommand.CommandText = string.Format(@" InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, 
                                                                vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer) Values ('结算折扣', '结算', '使用方案折扣，方案名称为：{0}', 
                                                                '结算', '{1}', '{3}', '', '{4}', 'DCB')", EscapeSql(Convert.ToString(discount)), ch_billno,
                                                                pay.TableNo, EscapeSql(pay.OperId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", Guid.NewGuid());
                        dbCommand.ExecuteNonQuery();


                        decimal num_cost = 0.0M;
                        // Totals every line with ch_presentflag 'N'. For example, 2 of a price-10
                        // dish with nothing returned, add-on 0 and discount 100 adds (2 × 10 + 0)
                        // × 1 = 20.
                        dbCommand.CommandText = string.Format(@"select sum( ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 )
	                                                            from selrofen_u_tmp_orderdish
	                                                            where trim(ch_billno) ='{0}' and trim(ch_tableno) ='{1}' and ch_presentflag='N'", ch_billno, EscapeSql(pay.TableNo));
                        var value = dbCommand.ExecuteScalar();
                        // No lines gives DBNull, leaving num_cost at 0.
                        if (value != null && value != DBNull.Value)
                        {
                            num_cost = Convert.ToDecimal(value);
                        }

                        dbCommand.CommandText = string.Format("Update selrofen_u_tmp_table Set num_cost = {0} where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", num_cost, ch_billno, EscapeSql(pay.TableNo));
                        dbCommand.ExecuteNonQuery();

                        var memo = @"折扣方案" + (discount != null ? discount.ToString() : null);
                        dbCommand.CommandText = string.Format("update selrofen_u_master set vch_disproject = '{0}' where trim(ch_billno) = '{1}'", EscapeSql(memo), ch_billno);
                        dbCommand.ExecuteNonQuery();

                        // Commits the line discounts, journal row, total and memo as one unit.
                        dbTransaction.Commit();
                        committed = true;
                    }

                    // The amount comes from the row whose ch_state is '1', read after any commit.
                    var Amount = _dbHelper.ExecuteQueryAsSingle(string.Format("select num_cost from selrofen_u_tmp_table  where ch_tableno = '{0}' and ch_billno = '{1}' and ch_state = '1'", EscapeSql(pay.TableNo), ch_billno), CommandType.Text).TryDec();

                    var DiningTable = data.AsEnumerable().Select(r => new
                    {
                        IntId = r.Field<int>("int_id"),
                        ChTableno = r.Field<string>("ch_tableno").Trim(),
                        ChTemp = r.Field<string>("ch_temp"),
                        VchTablename = r.Field<string>("vch_tablename"),
                        ChTypeno = r.Field<string>("ch_typeno"),
                        ChAreano = r.Field<string>("ch_areano"),
                        IntPerson = r.Field<int>("int_person"),
                        ChBillno = r.Field<string>("ch_billno"),
                        ChLockflag = (r.Field<string>("ch_lockflag") ?? "".Trim()),
                        ChState = "N",
                        DtOpertime = DateTime.Now,
                        ChKind = "1",
                        ChWayno = r.Field<string>("ch_wayno"),
                        ChLockman = r.Field<string>("ch_lockman"),
                        IntPersonNum = r.Field<int>("int_person")
                    }
                ).FirstOrDefault();

                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", pay.OperId);
                    jobject.Add("TableNo", pay.TableNo);

                    var weChatResult = MobileHelper.GetWeChatUrl(jobject);
                    // One entry means failure with its message at index 0; otherwise four entries
                    // are read below.
                    if (weChatResult.Count == 1)
                    {
                        return new ReturnModel { Code = 0, Datas = GetErrorResponse(weChatResult[0]) };
                    }

                    // Uses the same column mapping as the Alipay insert, and ch_paymode stores
                    // PayType so the later calls pick WeChat again.
                    _dbHelper.ExecuteNonQuery(string.Format("insert into selrofen_sys_pay_order_dcb(vch_orderno,qrcode_orderno,qrcode_tradeno,qrcode,ch_tableno,dt_operdate,ch_paymode,num_payamount,num_uuamount,ch_fav_type,vch_operid) values('{0}','{1}','{2}','{3}','{4}',CURRENT_TIMESTAMP,'{5}',{6},0,'{7}','{8}')", EscapeSql(weChatResult[3]), EscapeSql(weChatResult[0]), EscapeSql(weChatResult[2]), EscapeSql(weChatResult[1]), EscapeSql(pay.TableNo), EscapeSql(pay.PayType), Amount, EscapeSql(pay.DiscountsType), EscapeSql(pay.OperId)), CommandType.Text);

                    List<byte> list = new List<byte>();
                    // Amount in cents, for example 12.34 × 100 = 1234.00 before TryInt, packed as
                    // four bytes.
                    list.AddRange(BitConverter.GetBytes((Amount.TryDec() * 100).TryInt()));
                    list.AddRange(StringToByteArray(weChatResult[3], 20));
                    list.AddRange(StringToByteArray(weChatResult[1], 200));

                    var returnInfo = new List<DataModel>();
                    returnInfo.Add(new DataModel
                    {
                        Index = 1,
                        Data = list.ToArray(),
                        Length = list.Count
                    });

                    // Returns the single packed DataModel, as the Alipay path does.
                    return new ReturnModel { Code = 0, Datas = GetSuccessResponse(returnInfo) };
                }
                catch (Exception ex)
                {
                    // Skips the rollback once the discount writes have been committed.
                    if (!committed)
                    {
                        dbTransaction.Rollback();
                    }
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败")
                    };
                }
            }
        }
        #endregion

        /// <summary>
        /// Pays a stored order with a code from the caller. It loads the order saved by GetPayUrl,
        /// re-checks its table, and hands the order number, stored amount, operator, code and table
        /// to the WeChat or Alipay code-pay helper. No transaction is opened, and nothing is
        /// written to the database here.
        /// </summary>
        public ReturnModel PayCodePay(PayCodeModel model)
        {
            try
            {
                // An OrderId with no stored order makes Rows[0] throw, and the catch turns that
                // into the generic failure reply.
                var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select vch_orderno,qrcode_orderno,qrcode_tradeno,qrcode,ch_tableno,dt_operdate,ch_paymode,num_payamount,num_uuamount,ch_fav_type,vch_operid from selrofen_sys_pay_order_dcb where vch_orderno = '{0}'", EscapeSql(model.OrderId)), CommandType.Text);
                var TableNo = dt.Rows[0]["ch_tableno"].ToString();
                var PayType = dt.Rows[0]["ch_paymode"].ToString();
                // The amount is the num_payamount saved when the order was created, passed on in
                // its string form; the bill is not recomputed here.
                var Amount = dt.Rows[0]["num_payamount"].ToString();

                // The table checks from GetPayUrl run again against the table's current state.
                // They return without any rollback because no transaction exists.
                var sql = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(TableNo));
                var data = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (data == null || data.Rows.Count <= 0)
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败，此台不存在或已被停用")
                    };
                }

                if (string.IsNullOrEmpty(data.Rows[0].Field<string>("ch_billno")))
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("未开台，不能现金结账！")
                    };
                }

                if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败，此台已经锁定")
                    };
                }

                // Builds the table snapshot the same way as GetPayUrl, with ChState, ChKind and
                // DtOpertime set in code rather than read from the row.
                var DiningTable = data.AsEnumerable().Select(r => new
                {
                    IntId = r.Field<int>("int_id"),
                    ChTableno = r.Field<string>("ch_tableno").Trim(),
                    ChTemp = r.Field<string>("ch_temp"),
                    VchTablename = r.Field<string>("vch_tablename"),
                    ChTypeno = r.Field<string>("ch_typeno"),
                    ChAreano = r.Field<string>("ch_areano"),
                    IntPerson = r.Field<int>("int_person"),
                    ChBillno = r.Field<string>("ch_billno"),
                    ChLockflag = (r.Field<string>("ch_lockflag") ?? "".Trim()),
                    ChState = "N",
                    DtOpertime = DateTime.Now,
                    ChKind = "1",
                    ChWayno = r.Field<string>("ch_wayno"),
                    ChLockman = r.Field<string>("ch_lockman"),
                    IntPersonNum = r.Field<int>("int_person")
                }
            ).FirstOrDefault();

                var result = string.Empty;
                // Stored ch_paymode "0" goes to WeChat and anything else to Alipay, matching the
                // choice GetPayUrl made from PayType.
                if (PayType.Equals("0"))
                {
                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("OrderId", model.OrderId);
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", model.OperId);
                    // Besides the stored order data, the payload carries the caller's model.Code
                    // and model.OperId.
                    jobject.Add("Code", model.Code);
                    jobject.Add("TableNo", TableNo);

                    result = MobileHelper.WeChatCodePay(jobject);
                    // The helper reports success with a null or empty string, and any other text
                    // is appended to the failure prefix.
                    if (!string.IsNullOrEmpty(result))
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result)
                        };
                    }

                    // Success returns only a message; no order status is updated here.
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetSuccessResponse("支付成功！")
                    };
                }
                else
                {
                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("OrderId", model.OrderId);
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", model.OperId);
                    jobject.Add("Code", model.Code);
                    jobject.Add("TableNo", TableNo);

                    // The Alipay counterpart uses the same payload and the same rule that an empty
                    // result means success.
                    result = MobileHelper.AliPayCodePay(jobject);
                    if (!string.IsNullOrEmpty(result))
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result)
                        };
                    }

                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetSuccessResponse("支付成功！")
                    };
                }
            }
            catch (Exception)
            {
                // Any exception, including a missing order row, yields the generic failure text.
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetErrorResponse("支付失败")
                };
            }
        }

        /// <summary>
        /// Queries the outcome of a stored order. It loads the order by OrderId, re-checks the
        /// table, and asks the WeChat or Alipay result helper using the stored qrcode_orderno. On
        /// success it saves the returned trade number, and that update is the only database write
        /// in the method.
        /// </summary>
        public ReturnModel PayResult(PayResultModel model)
        {
            try
            {
                // A missing order throws on Rows[0] just below and ends in the catch.
                var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select vch_orderno,qrcode_orderno,qrcode_tradeno,qrcode,ch_tableno,dt_operdate,ch_paymode,num_payamount,num_uuamount,ch_fav_type,vch_operid from selrofen_sys_pay_order_dcb where vch_orderno = '{0}'", EscapeSql(model.OrderId)), CommandType.Text);
                var TableNo = dt.Rows[0]["ch_tableno"].ToString();
                var PayType = dt.Rows[0]["ch_paymode"].ToString();
                var Amount = dt.Rows[0]["num_payamount"].ToString();
                // qrcode_orderno holds result[0] from order creation and is sent to the helper as
                // QRCode.
                var qrcode_orderno = dt.Rows[0]["qrcode_orderno"].ToString();

                var sql = string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman,int_person from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(TableNo));
                var data = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (data == null || data.Rows.Count <= 0)
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败，此台不存在或已被停用")
                    };
                }

                if (string.IsNullOrEmpty(data.Rows[0].Field<string>("ch_billno")))
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("未开台，不能现金结账！")
                    };
                }

                if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
                {
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetErrorResponse("获取金额失败，此台已经锁定")
                    };
                }

                var DiningTable = data.AsEnumerable().Select(r => new
                {
                    IntId = r.Field<int>("int_id"),
                    ChTableno = r.Field<string>("ch_tableno").Trim(),
                    ChTemp = r.Field<string>("ch_temp"),
                    VchTablename = r.Field<string>("vch_tablename"),
                    ChTypeno = r.Field<string>("ch_typeno"),
                    ChAreano = r.Field<string>("ch_areano"),
                    IntPerson = r.Field<int>("int_person"),
                    ChBillno = r.Field<string>("ch_billno"),
                    ChLockflag = (r.Field<string>("ch_lockflag") ?? "".Trim()),
                    ChState = "N",
                    DtOpertime = DateTime.Now,
                    ChKind = "1",
                    ChWayno = r.Field<string>("ch_wayno"),
                    ChLockman = r.Field<string>("ch_lockman"),
                    IntPersonNum = r.Field<int>("int_person")
                }
            ).FirstOrDefault();

                // Each branch replaces result with the helper's list, so the initial empty list is
                // never indexed.
                var result = new List<string>();
                if (PayType.Equals("0"))
                {
                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("OrderId", model.OrderId);
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", model.OperId);
                    jobject.Add("TableNo", TableNo);
                    jobject.Add("QRCode", qrcode_orderno);

                    result = MobileHelper.WeChatPayResult(jobject);
                    // A single entry is a failure message. With two or more, index 0 must be null
                    // or empty for success, and index 1 carries the trade number.
                    if (result.Count == 1)
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result[0])
                        };
                    }
                    // A non-empty first entry in a longer list is also a failure, and its text is
                    // shown.
                    if (!string.IsNullOrEmpty(result[0]))
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result[0])
                        };
                    }

                    // Saves result[1] as barcode_tradeno on the stored order, and each later
                    // successful query overwrites it with the latest value.
                    _dbHelper.ExecuteNonQuery(string.Format("update selrofen_sys_pay_order_dcb set barcode_tradeno = '{0}' where vch_orderno = '{1}'", EscapeSql(result[1]), EscapeSql(model.OrderId)), CommandType.Text);
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetSuccessResponse("支付成功！")
                    };
                }
                else
                {
                    JObject jobject = new JObject();
                    jobject.Add("DiningTable", JToken.FromObject(DiningTable));
                    jobject.Add("OrderId", model.OrderId);
                    jobject.Add("Amount", Amount);
                    jobject.Add("OperId", model.OperId);
                    jobject.Add("TableNo", TableNo);
                    jobject.Add("QRCode", qrcode_orderno);

                    // Alipay result query with the same list contract as the WeChat branch.
                    result = MobileHelper.AliPayResult(jobject);
                    if (result.Count == 1)
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result[0])
                        };
                    }
                    // As in the WeChat branch, text at index 0 means the payment did not succeed.
                    if (!string.IsNullOrEmpty(result[0]))
                    {
                        return new ReturnModel
                        {
                            Code = 0,
                            Datas = GetErrorResponse("支付失败！" + result[0])
                        };
                    }

                    // Records the Alipay trade number from index 1 on the order row.
                    _dbHelper.ExecuteNonQuery(string.Format("update selrofen_sys_pay_order_dcb set barcode_tradeno = '{0}' where vch_orderno = '{1}'", EscapeSql(result[1]), EscapeSql(model.OrderId)), CommandType.Text);
                    return new ReturnModel
                    {
                        Code = 0,
                        Datas = GetSuccessResponse("支付成功！")
                    };
                }
            }
            catch (Exception)
            {
                // Any exception in lookup, validation, the helper call or the update produces the
                // same generic failure reply.
                return new ReturnModel
                {
                    Code = 0,
                    Datas = GetErrorResponse("支付失败")
                };
            }
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal or DataTable
        /// filter; for example, it's becomes it''s. Null passes through as null, which
        /// string.Format then renders as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
