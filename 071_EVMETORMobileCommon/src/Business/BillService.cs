/*
 * Answers a mobile client's bill requests for a dining table by reading the table's open bill from
 * the database, returning either a bill listing or a pre-bill print result. BillQuery resolves the
 * table's bill number, then turns the bill total, each ordered dish and each dish's memo lines
 * into fixed-width binary records with a running index, in that order. BillAdvancePrint resolves
 * the same bill number, hands "bill,table,2" to MobileHelper.ReservePrintBill and, only when that
 * reports success, flags the bill rows as printed and updates the table state. Every response
 * carries Code 0, so success or failure is told apart only by the response built into Datas.
 */
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using EVMETOR.Middleware;
using System.Text;
using Newtonsoft.Json.Linq;
using EVMETOR.DCBMiddlerWare;
using Logger = EVMETOR.DCBMiddlerWare.Logger;
using System.Windows.Forms;
using EVMETOR.Core;

namespace EVMETOR.Mobile.Common.Business
{
    [ProductFlag(ProductCodes.isshsk9)]
    public class BillService : ServiceBase, IBillService
    {
        /// <summary>
        /// Single database helper shared by every query in the service.
        /// </summary>
        private IDatabaseHelper _dbHelper;

        public BillService()
        {
            // The concrete provider comes from the factory, so every query here runs against
            // whatever database that factory is set up for.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        public ReturnModel BillQuery(TableManageTable table)
        {
            // The bill number comes from the table row whose ch_temp is 'N'; every later query is
            // keyed on this number together with the table number.
            var billNo = _dbHelper.ExecuteQueryAsSingle("select ch_billno from selrofen_bt_table where ch_tableno ='{0}' and ch_temp='N'".FormatWith(EscapeSql(table.TableNo)), CommandType.Text
                ).TryStr();
            // A missing row or a blank bill number both end the query here with the error
            // response, before any records are built.
            if (string.IsNullOrEmpty(billNo))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("没有开台或桌台不存在，账单查询不成功！"),
                };
            }
            // Reads num_cost for the bill; a null result, meaning no matching row with ch_state
            // '1', returns the same error as a missing bill.
            var tempTable = _dbHelper.ExecuteQueryAsSingle(@"select num_cost from selrofen_u_tmp_table where ch_tableno = '{0}' and ch_state = '1' and ch_billno='{1}'--and coalesce( ch_payno,'') = ''".FormatWith(EscapeSql(table.TableNo), EscapeSql(billNo)), CommandType.Text
                );

            if (tempTable == null)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("没有开台或桌台不存在，账单查询不成功！"),
                };
            }

            // Records are appended in output order, and index is shared by all of them, so Index
            // runs 1, 2, 3 and so on across the total, dish and memo records alike.
            var returnModel = new List<DataModel>();
            var index = 0;
            // The first record carries only the bill total: every text, quantity and flag field is
            // zero-filled, and the widths add up to 57 bytes.
            List<byte> data = new List<byte>();
            data.AddRange(new byte[] { (++index).TryConvert<byte>() });//indexSite
            data.AddRange(new byte[5]);//菜品编号
            data.AddRange(new byte[20]);//菜品名称
            data.AddRange(new byte[4]);//单位
            data.AddRange(new byte[10]);//规格
            data.AddRange(new byte[4]);//原始数量
            data.AddRange(new byte[4]);//退数量
            // The total is sent in hundredths as a 4-byte integer in platform byte order, e.g.
            // num_cost 12.34 becomes 1234.
            data.AddRange(BitConverter.GetBytes((tempTable.TryDec() * 100).TryInt()));//账单金额
            data.AddRange(new byte[1]);//IFMofity
            data.AddRange(new byte[1]);//ChHand
            data.AddRange(new byte[1]);//ChCancel
            data.AddRange(new byte[1]);//固定为零
            data.AddRange(new byte[1]);//固定为零
            returnModel.Add(new DataModel()
            {
                Index = index,
                Data = data.ToArray(),
                Length = data.Count
            });
            // The left join on trimmed dish numbers keeps order lines whose dish is missing from
            // the dish table, leaving their name and unit empty; ordering by int_flowID fixes the
            // sequence of dish records.
            var sql = @"select a.int_flowID as IntFlowID,a.ch_billno as ChBillno, a.ch_tableno as ChTableno, a.int_id as IntId, a.ch_dishno as ChDishno, 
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
                            a.ch_kitchenPrintFlag as ChKitchenPrintFlag,b.vch_dishname as VchDishName,b.ch_unitno as ChUnitno
                            from selrofen_u_tmp_orderdish a left join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno)
                            where a.ch_billno = '{0}' and a.ch_tableno = '{1}' order by a.int_flowID";
            var billDishes = _dbHelper.ExecuteQueryAsList<DCBDish>(sql.FormatWith(EscapeSql(billNo), EscapeSql(table.TableNo)), CommandType.Text).ToList();
            // All memo rows for the bill are read in one query and matched to dishes in memory
            // below, rather than being queried once per dish.
            sql = @"select ch_billno as ChBillno, ch_tableno as ChTableno, int_id as IntId, int_pm_id as IntPmId, vch_print_memo as VchPrintMemo, num_price_add as NumPriceAdd, num_num as NumNum, num_back as NumBack, ch_hand as ChHand, ch_qtyflag as ChQtyflag, ch_no as ChNo, ch_upflag as ChUpflag, ch_materialflag ChMaterialflag, ch_type as ChType from selrofen_u_tmp_orderdish_memo where ch_billno = '{0}' and ch_tableno = '{1}'";
            var billDishMemos = _dbHelper.ExecuteQueryAsList<DCBDishMemo>(sql.FormatWith(EscapeSql(billNo), EscapeSql(table.TableNo)), CommandType.Text).ToList();

            foreach (var dish in billDishes)
            {
                // Each dish record has the same field widths as the total record, and
                // StringToByteArray fills the text fields to those widths.
                data = new List<byte>();
                data.AddRange(new byte[] { (++index).TryConvert<byte>() });
                data.AddRange(StringToByteArray(dish.ChDishno, 5));//菜品编号
                data.AddRange(StringToByteArray(dish.VchDishName, 20));//菜品名称
                data.AddRange(StringToByteArray(dish.ChUnitno, 4));//单位
                data.AddRange(StringToByteArray(dish.VchSpec, 10));//规格
                
                // The quantity is sent as a 4-byte float of ordered minus returned amount, e.g. 3
                // ordered and 1 returned gives 2.0; the returned field that follows stays zero.
                data.AddRange(BitConverter.GetBytes(dish.NumNum.TryConvert<float>() - dish.NumBack.TryConvert<float>()));//原始数量
                data.AddRange(new byte[4]);//退数量
                // Unit price in hundredths as a 4-byte integer, e.g. 18.5 becomes 1850.
                data.AddRange(BitConverter.GetBytes((dish.NumPrice * 100).TryConvert<int>()));//账单金额
                // A non-empty spec takes precedence and gives type 3; otherwise the suit flag is
                // mapped through GetDishType.
                data.AddRange(!string.IsNullOrEmpty(dish.VchSpec) ? new byte[] {3} : new byte[] {GetDishType(dish.ChSuitflag)});//IFMofity
                data.AddRange(dish.ChPresentflag.IsTrue() ? new byte[] { 1 } : new byte[] { 0 });//ChHand
                data.AddRange(new byte[] { 0 });//ChCancel
                // This flag byte is 1 only when the trimmed, lower-cased dish number equals
                // "lsc99"; every other dish gets 0.
                data.AddRange(dish.ChDishno.Trim().ToLower().Equals("lsc99") ? new byte[] { 1 } : new byte[] { 0 });//ChOpenPwd
                data.AddRange(new byte[] { 0 });//ChOpenPwd
                returnModel.Add(new DataModel()
                {
                    Index = index,
                    Data = data.ToArray(),
                    Length = data.Count
                });
                // Memos are tied to their dish by IntId and sorted by IntPmId, so each dish's
                // memos come right after its own record.
                var dishMemos = billDishMemos.Where(a => a.IntId == dish.IntId).OrderBy(a => a.IntPmId).ToList();
                foreach (var memo in dishMemos)
                {
                    data = new List<byte>();
                    data.AddRange(new byte[] { (++index).TryConvert<byte>() });
                    data.AddRange(StringToByteArray(memo.ChNo, 5));//菜品编号
                    data.AddRange(StringToByteArray(memo.VchPrintMemo, 20));//菜品名称
                    data.AddRange(new byte[4]);//单位
                    data.AddRange(new byte[10]);//规格

                    // Memo records reuse the parent dish's ordered quantity without subtracting
                    // returns, and take their amount from the dish's NumPriceAdd rather than from
                    // the memo row.
                    data.AddRange(BitConverter.GetBytes(dish.NumNum.TryConvert<float>()));//原始数量
                    data.AddRange(new byte[4]);//退数量
                    data.AddRange(BitConverter.GetBytes((dish.NumPriceAdd * 100).TryConvert<int>()));//账单金额
                    // Type byte 4 marks a memo line, a value GetDishType never returns.
                    data.AddRange(new byte[] { 4 });//IFMofity
                    data.AddRange(new byte[] { 0 });//ChHand
                    data.AddRange(new byte[] { 0 });//ChCancel
                    data.AddRange(new byte[] { 0 });//ChOpenPwd
                    data.AddRange(new byte[] { 0 });//ChOpenPwd
                    returnModel.Add(new DataModel()
                    {
                        Index = index,
                        Data = data.ToArray(),
                        Length = data.Count
                    });
                }
            }

            // The success response wraps the whole list, starting with the total record even when
            // the bill has no dishes.
            return new ReturnModel()
            {
                Code = 0,
                Datas = GetSuccessResponse(returnModel),
            };

        }

        /// <summary>
        /// Maps the suit flag to a type byte: "N" gives 0, "P" gives 1, "Y" gives 2, and any other
        /// value, null included, falls back to 0.
        /// </summary>
        private byte GetDishType(string type)
        {
            switch (type)
            {
                case "N":
                    return 0;
                case "P":
                    return 1;
                case "Y":
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. A'1
        /// becomes A''1; a null value gives null, and other objects are escaped through their
        /// ToString text.
        /// </summary>
        private static string EscapeSql(object value)
        {
            var text = value == null ? null : value.ToString();
            return text == null ? null : text.Replace("'", "''");
        }

        public ReturnModel BillAdvancePrint(TableManageTable table)
        {
            // Stays false unless the print call reports success, which decides the message of the
            // final response.
            bool result = false;
            try
            {
                var billNo = _dbHelper.ExecuteQueryAsSingle("select ch_billno from selrofen_bt_table where ch_tableno ='{0}' and ch_temp='N'".FormatWith(EscapeSql(table.TableNo)), CommandType.Text
                    ).TryStr();
                // Same bill lookup as BillQuery; with no open bill nothing is sent to print.
                if (string.IsNullOrEmpty(billNo))
                {
                    return new ReturnModel()
                    {
                        Code = 0,
                        Datas = GetErrorResponse("没有开台或桌台不存在，账单查询不成功！"),
                    };
                }
                // The print request is a single comma-joined string, bill number, table number,
                // then the fixed value 2, sent under the key "paramsStr".
                string message = billNo + "," + table.TableNo + ",2";
                JObject json = new JObject();
                json.Add("paramsStr", JToken.FromObject(message));
                result = MobileHelper.ReservePrintBill(json);
                // Print flags and table state are changed only after a successful print call, so a
                // failed print leaves the database untouched.
                if (result)
                {
                    // The trimmed comparisons match bill rows even if the stored numbers carry
                    // padding.
                    DataTable tempTable = _dbHelper.ExecuteQueryAsDataTable("select * from selrofen_u_tmp_table where trim(ch_billno)='{0}' and trim(ch_tableno)='{1}'".FormatWith(EscapeSql(billNo), EscapeSql(table.TableNo)), CommandType.Text);
                    foreach (DataRow dr in tempTable.Rows)
                    {
                        // Each matching row gets int_print=1, and the update is keyed on that
                        // row's own bill and table values.
                        _dbHelper.ExecuteNonQuery("update selrofen_u_tmp_table set int_print=1 where trim(ch_billno)='{0}' and trim(ch_tableno)='{1}'".FormatWith(EscapeSql(dr["ch_billno"].ToString()), EscapeSql(dr["ch_tableno"].ToString())), CommandType.Text);
                        if (dr["ch_wayno"]==null)
                        {
                            _dbHelper.ExecuteNonQuery("update selrofen_bt_table set ch_state='P' where ch_tableno='{0}'".FormatWith(EscapeSql(dr["ch_tableno"].ToString())), CommandType.Text);
                        }
                        // Together with the null check above, this sets the table state to 'P'
                        // whenever ch_wayno is null or reads as an empty string, which includes a
                        // database null, since DBNull converts to an empty string.
                        if (dr["ch_wayno"]!=null&&string.IsNullOrEmpty(dr["ch_wayno"].ToString()))
                        {
                            _dbHelper.ExecuteNonQuery("update selrofen_bt_table set ch_state='P' where ch_tableno='{0}'".FormatWith(EscapeSql(dr["ch_tableno"].ToString())), CommandType.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup, the print call or the updates is logged with its full
                // details, and the client receives only the exception message.
                Logger.Error("发送预打账单打印失败：" + ex.ToString());
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("打印失败：" + ex.Message),
                };
            }

            return new ReturnModel()
            {
                Code = 0,
                Datas = result ? GetSuccessResponse("发送打印成功！") : GetErrorResponse("此功能暂不支持"),
            };
        }

        /// <summary>
        /// Ignores its argument and always answers with the not-supported error response.
        /// </summary>
        public ReturnModel TableBillCopy(TableManageChangeTable table)
        {
            return new ReturnModel()
            {
                Code = 0,
                Datas = GetErrorResponse("此功能暂不支持"),
            };
        }
    }
}
