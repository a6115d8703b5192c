/*
 * Appends one bill's order and payment data to six tab-separated text files in a per-day
 * BillDataLog folder under the application base directory, with one file per database table.
 * WriteUploadData handles the files in a fixed order: bill master, tables, ordered dishes, dish
 * memos, checkout master and checkout detail. A file gets a header line of column names only when
 * it is first created for the day, and after that it gets one line per record, with every field
 * followed by a tab. Master, table and checkout-master rows come from the passed models plus a
 * UUID looked up in the database, dish rows come from the order model, and memo and payment-detail
 * rows are read back from the database. A shared static database helper is created lazily, and
 * each file section catches and logs its own errors so that the next section still runs.
 */
using System;
using System.Linq;
using System.Text;
using EVMETOR.Middleware.Models.Pos;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Middleware.Models;
using System.Windows.Forms;
using EVMETOR.Middleware.Services;
using BarcodeLib;
using System.Drawing;
using System.Data.Common;
using System.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware;
using AutoMapper;
using EVMETOR.Core;
using System.Net.NetworkInformation;

namespace EVMETOR.Client.Common.Business
{
    public partial class CommonService
    {
        /// <summary>
        /// Prepares a value for placement between single quotes in SQL by doubling every single
        /// quote, so a'b becomes a''b. A null value becomes an empty string, which gives a
        /// condition such as ch_billno = ''. No surrounding quotes are added here; every caller
        /// writes them into its query text.
        /// </summary>
        private static string QuoteSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 写账单上传数据
        /// </summary>
        public static void WriteUploadData(OrderMasterModel order, CheckoutMasterModel checkout)
        {
            // The folder is the base directory plus BillDataLog plus the current date as eight
            // digits in yyyyMMdd form. The same date pattern is appended to each file name, so
            // each day starts its own set of six files and later calls on that day append to them.
            string logDirPath = AppDomain.CurrentDomain.BaseDirectory + "\\BillDataLog\\" + DateTime.Now.ToString("yyyyMMdd");
            // fs, sw and sb are reused by all six sections. Each section's finally block closes
            // the streams and sets them back to null before the next section starts.
            FileStream fs = null;
            StreamWriter sw = null;
            StringBuilder sb = null;
            // Each path is the folder plus selrofen_u_, a table name, the yyyyMMdd date and .txt.
            // The table name is the same one the SQL lookups below query, so each file mirrors one
            // table.
            string filePath1 = string.Format("{0}\\selrofen_u_master{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));
            string filePath2 = string.Format("{0}\\selrofen_u_table{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));
            string filePath3 = string.Format("{0}\\selrofen_u_orderdish{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));

            string filePath4 = string.Format("{0}\\selrofen_u_orderdish_memo{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));

            string filePath5 = string.Format("{0}\\selrofen_u_checkout_master{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));
            string filePath6 = string.Format("{0}\\selrofen_u_checkout_detail{1}.txt", logDirPath, DateTime.Now.ToString("yyyyMMdd"));
            // If the folder cannot be checked or created, the method returns at once without
            // logging, and none of the six files is opened or written.
            try
            {
                if (!Directory.Exists(logDirPath))
                {
                    Directory.CreateDirectory(logDirPath);
                }
            }
            catch
            {
                return;
            }

            // First section: the bill master file gets exactly one data line for this order.
            try
            {
                // The header is written only when the file is absent, so a file has one header
                // line per day at its top. The column order here must match the field order of the
                // data line below, and every name, like every field, ends in a tab, so a
                // maintainer adding a column must add it at the same position in both lists.
                if (!File.Exists(filePath1))
                {
                    sb = new StringBuilder();
                    sb.Append("ch_billno\t");
                    sb.Append("ch_state\t");
                    sb.Append("ch_workno\t");
                    sb.Append("vch_operID\t");
                    sb.Append("dt_operdate\t");
                    sb.Append("vch_cancel\t");
                    sb.Append("dt_cancel\t");
                    sb.Append("int_hangbillno\t");
                    sb.Append("vch_disproject\t");
                    sb.Append("ch_main_tableno\t");
                    sb.Append("ch_busmode\t");
                    sb.Append("ch_bustype\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("int_flowNo\t");
                    sb.Append("ch_business\t");
                    sb.Append("UUID\t");


                    if (File.Exists(filePath1) && File.GetAttributes(filePath1) != FileAttributes.Normal) File.SetAttributes(filePath1, FileAttributes.Normal);
                    // FileMode.Append creates the missing file. The writer is left open so that
                    // the data line below goes into the same stream right after the header.
                    fs = new FileStream(filePath1, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                // fs is still null here only when the file already existed and no header was
                // written. The stream is opened at this point so that both paths reach the data
                // code with an open writer.
                if (fs == null)
                {
                    // Any attribute set other than exactly Normal, such as ReadOnly or Archive, is
                    // replaced by Normal before opening. This stops a read-only file from making
                    // the append open throw.
                    if (File.Exists(filePath1) && File.GetAttributes(filePath1) != FileAttributes.Normal) File.SetAttributes(filePath1, FileAttributes.Normal);
                    fs = new FileStream(filePath1, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                // _staticDbHelper is a static field shared by all calls and sections, and it is
                // built here only while it is still null. A ClientType of "0" selects SqliteHelper
                // over the local item data file with its password, and any other value selects
                // PGSqlHelper with the configured connection string.
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                // Looks up the UUID of a master row already stored for this bill. With Billno 123
                // the SQL is select uuid from selrofen_u_master where ch_billno = '123' limit 1,
                // and limit 1 keeps at most one value when several rows match.
                var uuid = _staticDbHelper.ExecuteQueryAsSingle("select uuid from selrofen_u_master where ch_billno = '" + QuoteSqlValue(order.Billno) + "' limit 1", CommandType.Text);

                sb = new StringBuilder();
                // Field order follows the header above: bill number first and UUID last, 16
                // columns in all.
                sb.AppendFormat("{0}\t", order.Billno);
                sb.AppendFormat("{0}\t", order.State);
                sb.AppendFormat("{0}\t", order.Workno);
                sb.AppendFormat("{0}\t", order.OperID);
                // Only OperDate gets the fixed yyyy-MM-dd HH:mm:ss pattern. The other values,
                // including DtCancel, are written with their default ToString text under the
                // current culture.
                sb.AppendFormat("{0}\t", order.OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.AppendFormat("{0}\t", order.Cancel);
                sb.AppendFormat("{0}\t", order.DtCancel);
                sb.AppendFormat("{0}\t", order.Hangbillno);
                sb.AppendFormat("{0}\t", order.Disproject);
                sb.AppendFormat("{0}\t", order.MainTableno);
                sb.AppendFormat("{0}\t", order.Busmode);
                sb.AppendFormat("{0}\t", order.Bustype);
                sb.AppendFormat("{0}\t", order.Upflag);
                sb.AppendFormat("{0}\t", order.FlowNo);
                sb.AppendFormat("{0}\t", order.Business);
                // When no stored master row is found, the UUID column is written empty, so the
                // line still has 16 tab-terminated fields.
                sb.AppendFormat("{0}\t", uuid == null ? "" : uuid.ToString());
                // Writing the StringBuilder itself writes its text followed by a line break, the
                // same as the ToString calls used in the other sections.
                sw.WriteLine(sb);
                sb = null;
            }
            catch (Exception ex)
            {
                // Errors in this section are logged and then swallowed, so the method goes on to
                // the table file.
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    // Closing the StreamWriter flushes its buffered text and also closes fs. The
                    // later fs.Close and Dispose then have no further effect when sw existed, but
                    // they still release fs if the writer was never created.
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    // Both variables must end up null because the next section tests fs == null to
                    // decide whether it has to open its own file. A leftover closed stream would
                    // make it skip the open and fail on write.
                    fs = null;
                }
            }

            // Second section: one line per entry in order.Tables, with that entry's UUID looked up
            // by bill number and table number.
            try
            {
                // This header has 18 columns, and the data line below writes the same 18 fields in
                // the same order.
                if (!File.Exists(filePath2))
                {
                    sb = new StringBuilder();
                    sb.Append("ch_billno\t");
                    sb.Append("ch_tableno\t");
                    sb.Append("ch_state\t");
                    sb.Append("int_person\t");
                    sb.Append("vch_memo\t");
                    sb.Append("vch_operID\t");
                    sb.Append("dt_operdate\t");
                    sb.Append("vch_cancel\t");
                    sb.Append("dt_cancel\t");
                    sb.Append("int_print\t");
                    sb.Append("num_cost\t");
                    sb.Append("ch_payno\t");
                    sb.Append("num_deposit\t");
                    sb.Append("ch_continue\t");
                    sb.Append("ch_workno\t");
                    sb.Append("ch_wayno\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("UUID\t");

                    if (File.Exists(filePath2) && File.GetAttributes(filePath2) != FileAttributes.Normal) File.SetAttributes(filePath2, FileAttributes.Normal);
                    fs = new FileStream(filePath2, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                if (fs == null)
                {
                    if (File.Exists(filePath2) && File.GetAttributes(filePath2) != FileAttributes.Normal) File.SetAttributes(filePath2, FileAttributes.Normal);
                    fs = new FileStream(filePath2, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }
                // This is the same lazy creation as in the first section. It only takes effect
                // here if the first section threw before reaching its own creation step, for
                // example on a failed file open.
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                // If order.Tables is null, the foreach throws and the exception is logged below,
                // and a header written just before stays in the file. An empty list writes no data
                // lines, leaving the file with only its header if the file was new.
                foreach (var item in order.Tables)
                {
                    // The key is bill number plus table number. Bill 123 at table A1 gives where
                    // ch_billno = '123' and ch_tableno = 'A1' limit 1, so the same bill at
                    // different tables gets separate lookups.
                    var uuid= _staticDbHelper.ExecuteQueryAsSingle("select uuid from selrofen_u_table where ch_billno = '" + QuoteSqlValue(item.Billno) + "' and  ch_tableno = '" + QuoteSqlValue(item.TableNo) + "' limit 1", CommandType.Text);
                    sb = new StringBuilder();
                    sb.AppendFormat("{0}\t", item.Billno);
                    sb.AppendFormat("{0}\t", item.TableNo);
                    sb.AppendFormat("{0}\t", item.State);
                    sb.AppendFormat("{0}\t", item.Person);
                    sb.AppendFormat("{0}\t", item.Memo);
                    sb.AppendFormat("{0}\t", item.OperID);
                    // DtOperdate is written with its default text form here, not with the fixed
                    // pattern the master line uses for OperDate.
                    sb.AppendFormat("{0}\t", item.DtOperdate);
                    sb.AppendFormat("{0}\t", item.Cancel);
                    sb.AppendFormat("{0}\t", item.DtCancel);
                    sb.AppendFormat("{0}\t", item.Print);
                    sb.AppendFormat("{0}\t", item.Cost);
                    sb.AppendFormat("{0}\t", item.PayNo);
                    sb.AppendFormat("{0}\t", item.Deposit);
                    sb.AppendFormat("{0}\t", item.Continue);
                    sb.AppendFormat("{0}\t", item.Workno);
                    sb.AppendFormat("{0}\t", item.WayNo);
                    sb.AppendFormat("{0}\t", item.Upflag);
                    sb.AppendFormat("{0}\t", (uuid).TryStr());
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                // In this section and the following ones, the exception is logged. The streams
                // are still closed in finally.
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            // Third section: one line per ordered dish across all tables. The loop walks
            // order.Tables and then each table's OrderDishes, so dishes come out grouped by table
            // in list order.
            try
            {
                // Header and data line both have 53 columns. UUID is followed by vch_posno,
                // vch_reason and ch_kitchenPrintFlag in both lists, and that order must be kept.
                if (!File.Exists(filePath3))
                {
                    sb = new StringBuilder();
                    sb.Append("ch_billno\t");
                    sb.Append("ch_tableno\t");
                    sb.Append("int_id\t");
                    sb.Append("ch_dishno\t");
                    sb.Append("vch_spec\t");
                    sb.Append("num_num\t");
                    sb.Append("num_back\t");
                    sb.Append("num_price\t");
                    sb.Append("num_price_org\t");
                    sb.Append("num_price_add\t");
                    sb.Append("int_discount\t");
                    sb.Append("vch_memberno\t");
                    sb.Append("ch_consult\t");
                    sb.Append("ch_suitflag\t");
                    sb.Append("ch_suitno\t");
                    sb.Append("ch_specialflag\t");
                    sb.Append("ch_faviurable\t");
                    sb.Append("ch_presentflag\t");
                    sb.Append("ch_hungflag\t");
                    sb.Append("vch_operID\t");
                    sb.Append("dt_operdate\t");
                    sb.Append("vch_computer\t");
                    sb.Append("ch_payno\t");
                    sb.Append("wirless_no\t");
                    sb.Append("vch_orspe\t");
                    sb.Append("ch_ordishno\t");
                    sb.Append("ch_saveflag\t");
                    sb.Append("ch_alreadypay\t");
                    sb.Append("parent_flowid\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("int_suititem\t");
                    sb.Append("num_price_add_suit\t");
                    sb.Append("ch_dishflag\t");
                    sb.Append("vch_table_print\t");
                    sb.Append("ch_hand\t");
                    sb.Append("ch_orderstate\t");
                    sb.Append("dt_orderdate\t");
                    sb.Append("vch_chktext\t");
                    sb.Append("num_amount\t");
                    sb.Append("ch_specialflag_m\t");
                    sb.Append("ch_mcountflag\t");
                    sb.Append("num_mcount\t");
                    sb.Append("ch_allowanceflag\t");
                    sb.Append("ch_allowanceno\t");
                    sb.Append("num_allowance\t");
                    sb.Append("int_oldid\t");
                    sb.Append("num_changamt\t");
                    sb.Append("num_price_org1\t");
                    sb.Append("ch_pageflag\t");
                    sb.Append("UUID\t");
                    sb.Append("vch_posno\t");
                    sb.Append("vch_reason\t");
                    sb.Append("ch_kitchenPrintFlag\t");

                    if (File.Exists(filePath3) && File.GetAttributes(filePath3) != FileAttributes.Normal) File.SetAttributes(filePath3, FileAttributes.Normal);
                    fs = new FileStream(filePath3, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                // As in the other sections, this opens the existing file for appending when the
                // header step did not already open it.
                if (fs == null)
                {
                    if (File.Exists(filePath3) && File.GetAttributes(filePath3) != FileAttributes.Normal) File.SetAttributes(filePath3, FileAttributes.Normal);
                    fs = new FileStream(filePath3, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                foreach (var item in order.Tables)
                {
                    // A null OrderDishes list stops the whole section at that table, so later
                    // tables are not written. Lines already written are kept because the finally
                    // block still flushes and closes the writer.
                    foreach (var od in item.OrderDishes)
                    {
                        // The lookup key is bill, table, line id and dish number. IntId is turned
                        // into text by QuoteSqlValue and quoted like the string keys, so the query
                        // compares it as a quoted literal.
                        var uuid = _staticDbHelper.ExecuteQueryAsSingle(string.Format("select uuid from selrofen_u_orderdish  where ch_billno = '{0}' and ch_tableno = '{1}' and int_id = '{2}' and ch_dishno = '{3}' limit 1", QuoteSqlValue(od.ChBillno), QuoteSqlValue(od.ChTableno), QuoteSqlValue(od.IntId), QuoteSqlValue(od.ChDishno)), CommandType.Text);
                        sb = new StringBuilder();
                        sb.AppendFormat("{0}\t", od.ChBillno);
                        sb.AppendFormat("{0}\t", od.ChTableno);
                        sb.AppendFormat("{0}\t", od.IntId);
                        sb.AppendFormat("{0}\t", od.ChDishno);
                        sb.AppendFormat("{0}\t", od.VchSpec);
                        sb.AppendFormat("{0}\t", od.NumNum);
                        sb.AppendFormat("{0}\t", od.NumBack);
                        sb.AppendFormat("{0}\t", od.NumPrice);
                        sb.AppendFormat("{0}\t", od.NumPriceOrg);
                        sb.AppendFormat("{0}\t", od.NumPriceAdd);
                        sb.AppendFormat("{0}\t", od.IntDiscount);
                        sb.AppendFormat("{0}\t", od.VchMemberno);
                        sb.AppendFormat("{0}\t", od.ChConsult);
                        sb.AppendFormat("{0}\t", od.ChSuitflag);
                        sb.AppendFormat("{0}\t", od.ChSuitno);
                        sb.AppendFormat("{0}\t", od.ChSpecialflag);
                        sb.AppendFormat("{0}\t", od.ChFaviurable);
                        sb.AppendFormat("{0}\t", od.ChPresentflag);
                        sb.AppendFormat("{0}\t", od.ChHungflag);
                        sb.AppendFormat("{0}\t", od.VchOperID);
                        // Both date fields of a dish line, DtOperdate and DtOrderdate, use their
                        // default text form.
                        sb.AppendFormat("{0}\t", od.DtOperdate);
                        sb.AppendFormat("{0}\t", od.VchComputer);
                        sb.AppendFormat("{0}\t", od.ChPayno);
                        sb.AppendFormat("{0}\t", od.WirlessNo);
                        sb.AppendFormat("{0}\t", od.VchOrspe);
                        sb.AppendFormat("{0}\t", od.ChOrdishno);
                        sb.AppendFormat("{0}\t", od.ChSaveflag);
                        sb.AppendFormat("{0}\t", od.ChAlreadypay);
                        sb.AppendFormat("{0}\t", od.ParentFlowid);
                        sb.AppendFormat("{0}\t", od.ChUpflag);
                        sb.AppendFormat("{0}\t", od.IntSuititem);
                        sb.AppendFormat("{0}\t", od.NumPriceAddSuit);
                        sb.AppendFormat("{0}\t", od.ChDishflag);
                        sb.AppendFormat("{0}\t", od.VchTablePrint);
                        sb.AppendFormat("{0}\t", od.ChHand);
                        sb.AppendFormat("{0}\t", od.ChOrderstate);
                        sb.AppendFormat("{0}\t", od.DtOrderdate);
                        sb.AppendFormat("{0}\t", od.VchChktext);
                        sb.AppendFormat("{0}\t", od.NumAmount);
                        sb.AppendFormat("{0}\t", od.ChSpecialflagM);
                        sb.AppendFormat("{0}\t", od.ChMcountflag);
                        sb.AppendFormat("{0}\t", od.NumMcount);
                        sb.AppendFormat("{0}\t", od.ChAllowanceflag);
                        sb.AppendFormat("{0}\t", od.ChAllowanceno);
                        sb.AppendFormat("{0}\t", od.NumAllowance);
                        sb.AppendFormat("{0}\t", od.IntOldid);
                        sb.AppendFormat("{0}\t", od.NumChangamt);
                        sb.AppendFormat("{0}\t", od.NumPriceOrg1);
                        sb.AppendFormat("{0}\t", od.ChPageflag);
                        sb.AppendFormat("{0}\t", od.UUID);
                        sb.AppendFormat("{0}\t", od.PosNo);
                        sb.AppendFormat("{0}\t", od.vch_reason);
                        sb.AppendFormat("{0}\t", od.ChKitchenPrintFlag);
                        sw.WriteLine(sb.ToString());
                        sb = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            //菜品备注表
            try
            {
                // Fourth section: dish memos. Unlike the dish lines, these are not taken from the
                // order model.
                if (!File.Exists(filePath4))
                {
                    sb = new StringBuilder();

                    // This header has 14 columns, matching the 14 fields written for each memo
                    // below.
                    sb.Append("ch_billno\t");
                    sb.Append("ch_tableno\t");
                    sb.Append("int_id\t");
                    sb.Append("int_pm_id\t");
                    sb.Append("vch_print_memo\t");
                    sb.Append("num_price_add\t");
                    sb.Append("num_num\t");
                    sb.Append("num_back\t");
                    sb.Append("ch_hand\t");
                    sb.Append("ch_qtyflag\t");
                    sb.Append("ch_no\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("ch_materialflag\t");
                    sb.Append("UUID\t");

                    if (File.Exists(filePath4) && File.GetAttributes(filePath4) != FileAttributes.Normal) File.SetAttributes(filePath4, FileAttributes.Normal);
                    fs = new FileStream(filePath4, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                // The stream is opened for appending when the file already existed and the header
                // branch did not open it.
                if (fs == null)
                {
                    if (File.Exists(filePath4) && File.GetAttributes(filePath4) != FileAttributes.Normal) File.SetAttributes(filePath4, FileAttributes.Normal);
                    fs = new FileStream(filePath4, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                //检查是否有备注,有就传
                string Sqlmemo = string.Format("SELECT * FROM selrofen_u_orderdish_memo where trim(ch_billno)='{0}'", QuoteSqlValue(order.Billno));
                // The helper is created here if no earlier section has created it yet.
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                // The query selects every memo row whose trimmed ch_billno equals the bill number,
                // across all of the bill's tables. Stored values padded with spaces still match an
                // unpadded Billno, and each row is mapped onto OrderDishMemo. No matching rows
                // means only a header, if the file was new, is written.
                var ordermemoList = _staticDbHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(Sqlmemo, CommandType.Text);

                // Lines are written in the order the query returns them, because the SQL has no
                // ORDER BY.
                foreach (OrderDishMemo DishMemo in ordermemoList)
                {
                    sb = new StringBuilder();

                    sb.AppendFormat("{0}\t", DishMemo.ChBillno);
                    sb.AppendFormat("{0}\t", DishMemo.ChTableno);
                    sb.AppendFormat("{0}\t", DishMemo.IntId);
                    sb.AppendFormat("{0}\t", DishMemo.IntPmId);
                    sb.AppendFormat("{0}\t", DishMemo.VchPrintMemo);
                    sb.AppendFormat("{0}\t", DishMemo.NumPriceAdd);
                    sb.AppendFormat("{0}\t", DishMemo.NumNum);
                    sb.AppendFormat("{0}\t", DishMemo.NumBack);
                    sb.AppendFormat("{0}\t", DishMemo.ChHand);
                    sb.AppendFormat("{0}\t", DishMemo.ChQtyflag);
                    sb.AppendFormat("{0}\t", DishMemo.ChNo);
                    sb.AppendFormat("{0}\t", DishMemo.ChUpflag);
                    sb.AppendFormat("{0}\t", DishMemo.ChMaterialflag);
                    sb.AppendFormat("{0}\t", DishMemo.UUID);

                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                // A failure in the memo query or in writing is logged, and the checkout sections
                // still run.
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            // Fifth section: one checkout master line built from the checkout model.
            try
            {
                // This header has 25 columns, with UUID before vch_posno, the same order the data
                // line uses.
                if (!File.Exists(filePath5))
                {
                    sb = new StringBuilder();
                    sb.Append("ch_payno\t");
                    sb.Append("ch_billno\t");
                    sb.Append("ch_tableno\t");
                    sb.Append("num_cost\t");
                    sb.Append("num_discount\t");
                    sb.Append("num_present\t");
                    sb.Append("num_pay_discount\t");
                    sb.Append("num_allowance\t");
                    sb.Append("ch_state\t");
                    sb.Append("vch_operID\t");
                    sb.Append("dt_operdate\t");
                    sb.Append("vch_cancel\t");
                    sb.Append("dt_cancel\t");
                    sb.Append("vch_computer\t");
                    sb.Append("num_gift\t");
                    sb.Append("num_invoice\t");
                    sb.Append("ch_bustype\t");
                    sb.Append("ch_giftflag\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("dt_date\t");
                    sb.Append("vch_memberno\t");
                    sb.Append("ch_hq\t");
                    sb.Append("ch_unpayno\t");
                    sb.Append("UUID\t");
                    sb.Append("vch_posno\t");

                    if (File.Exists(filePath5) && File.GetAttributes(filePath5) != FileAttributes.Normal) File.SetAttributes(filePath5, FileAttributes.Normal);
                    fs = new FileStream(filePath5, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                // This is the append open for a file that already existed at the start of this
                // section.
                if (fs == null)
                {
                    if (File.Exists(filePath5) && File.GetAttributes(filePath5) != FileAttributes.Normal) File.SetAttributes(filePath5, FileAttributes.Normal);
                    fs = new FileStream(filePath5, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                // The key is bill number plus payment number. Bill 123 with Payno P9 gives where
                // ch_billno = '123' and ch_payno = 'P9' limit 1. If checkout is null, this line
                // throws after any new header has been written, and the exception is logged below.
                var uuid = _staticDbHelper.ExecuteQueryAsSingle(string.Format("select uuid from selrofen_u_checkout_master where ch_billno = '{0}' and  ch_payno = '{1}' limit 1", QuoteSqlValue(checkout.Billno), QuoteSqlValue(checkout.Payno)), CommandType.Text);
                sb = new StringBuilder();
                sb.AppendFormat("{0}\t", checkout.Payno);
                sb.AppendFormat("{0}\t", checkout.Billno);
                sb.AppendFormat("{0}\t", checkout.Tableno);
                // The amount fields Cost, Discount, Present, PayDiscount and Allowance are written
                // with their default numeric text under the current culture.
                sb.AppendFormat("{0}\t", checkout.Cost);
                sb.AppendFormat("{0}\t", checkout.Discount);
                sb.AppendFormat("{0}\t", checkout.Present);
                sb.AppendFormat("{0}\t", checkout.PayDiscount);
                sb.AppendFormat("{0}\t", checkout.Allowance);
                sb.AppendFormat("{0}\t", checkout.State);
                sb.AppendFormat("{0}\t", checkout.OperID);
                sb.AppendFormat("{0}\t", checkout.DtOperdate);
                sb.AppendFormat("{0}\t", checkout.Cancel);
                sb.AppendFormat("{0}\t", checkout.DtCancel);
                sb.AppendFormat("{0}\t", checkout.Computer);
                sb.AppendFormat("{0}\t", checkout.Gift);
                sb.AppendFormat("{0}\t", checkout.Invoice);
                sb.AppendFormat("{0}\t", checkout.Bustype);
                sb.AppendFormat("{0}\t", checkout.Giftflag);
                sb.AppendFormat("{0}\t", checkout.Upflag);
                // DtDate and the other date fields in this line have no explicit format.
                sb.AppendFormat("{0}\t", checkout.DtDate);
                sb.AppendFormat("{0}\t", checkout.MemberNo);
                sb.AppendFormat("{0}\t", checkout.Hq);
                sb.AppendFormat("{0}\t", checkout.Unpayno);
                sb.AppendFormat("{0}\t", (uuid).TryStr());
                sb.AppendFormat("{0}\t", checkout.PosNo);
                sw.WriteLine(sb.ToString());
                sb = null;
            }
            catch (Exception ex)
            {
                // Errors in this section are logged and swallowed, and the detail section still
                // runs.
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }

            // Sixth section: payment detail lines, read back from the database by payment number
            // rather than taken from the checkout model.
            try
            {
                // This header has 30 columns, and each detail line writes 30 fields. The position
                // of each field must stay aligned with the header name at the same index.
                if (!File.Exists(filePath6))
                {
                    sb = new StringBuilder();
                    sb.Append("ch_payno\t");
                    sb.Append("ch_paymodeno\t");
                    sb.Append("num_rate\t");
                    sb.Append("num_payamount\t");
                    sb.Append("num_change\t");
                    sb.Append("num_change_rmb\t");
                    sb.Append("num_amount_diff\t");
                    sb.Append("num_realamount\t");
                    sb.Append("num_face\t");
                    sb.Append("vch_voucherno\t");
                    sb.Append("num_card_remain\t");
                    sb.Append("num_card_point\t");
                    sb.Append("num_point\t");
                    sb.Append("num_payrealamount\t");
                    sb.Append("ch_hqflag\t");
                    sb.Append("vch_operID\t");
                    sb.Append("dt_operdate\t");
                    sb.Append("vch_computer\t");
                    sb.Append("ch_upflag\t");
                    sb.Append("ch_errordeal\t");
                    sb.Append("vch_no\t");
                    sb.Append("vch_vouchername\t");
                    sb.Append("num_buyamt\t");
                    sb.Append("vch_cardno\t");
                    sb.Append("vch_memo\t");
                    sb.Append("ch_kind\t");
                    sb.Append("vch_alitoken\t");
                    sb.Append("ch_offline_wxpayflag\t");
                    sb.Append("UUID\t");
                    sb.Append("vch_posno\t");

                    if (File.Exists(filePath6) && File.GetAttributes(filePath6) != FileAttributes.Normal) File.SetAttributes(filePath6, FileAttributes.Normal);
                    fs = new FileStream(filePath6, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }
                if (fs == null)
                {
                    if (File.Exists(filePath6) && File.GetAttributes(filePath6) != FileAttributes.Normal) File.SetAttributes(filePath6, FileAttributes.Normal);
                    fs = new FileStream(filePath6, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);
                }

                // The query compares trim(ch_payno), so a Payno of P9 selects every detail row
                // whose stored value is P9 with or without padding spaces.
                string Sqldetail = string.Format("SELECT * FROM selrofen_u_checkout_detail where trim(ch_payno)='{0}'", QuoteSqlValue(checkout.Payno));
                // This is the same lazy helper creation, used only if no earlier section created
                // the helper.
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }
                // Each matching row is mapped onto CheckoutDetail. Several payment methods on one
                // payment give several lines, and no match gives none.
                var pm = _staticDbHelper.ExecuteQueryAsListWithMapper<CheckoutDetail>(Sqldetail, CommandType.Text);

                // Lines follow the order the database returns them, because there is no ORDER BY.
                foreach (var item in pm)
                {
                    sb = new StringBuilder();
                    sb.AppendFormat("{0}\t", item.Payno);
                    sb.AppendFormat("{0}\t", item.PayModeNo);
                    sb.AppendFormat("{0}\t", item.Rate);
                    sb.AppendFormat("{0}\t", item.Payamount);
                    sb.AppendFormat("{0}\t", item.Change);
                    sb.AppendFormat("{0}\t", item.ChangeRmb);
                    sb.AppendFormat("{0}\t", item.AmountDiff);
                    sb.AppendFormat("{0}\t", item.RealAmount);
                    sb.AppendFormat("{0}\t", item.Face);
                    sb.AppendFormat("{0}\t", item.MemberNo);
                    sb.AppendFormat("{0}\t", item.CardRemain);
                    sb.AppendFormat("{0}\t", item.CardPoint);
                    sb.AppendFormat("{0}\t", item.Point);
                    sb.AppendFormat("{0}\t", item.PayRealAmount);
                    sb.AppendFormat("{0}\t", item.Hqflag);
                    sb.AppendFormat("{0}\t", item.OperID);
                    sb.AppendFormat("{0}\t", item.DtOperdate);
                    sb.AppendFormat("{0}\t", item.Computer);
                    sb.AppendFormat("{0}\t", item.Upflag);
                    sb.AppendFormat("{0}\t", item.Errordeal);
                    sb.AppendFormat("{0}\t", item.TicketNo);
                    sb.AppendFormat("{0}\t", item.VoucherName);
                    sb.AppendFormat("{0}\t", item.BusAmt);
                    sb.AppendFormat("{0}\t", item.Cardno);
                    sb.AppendFormat("{0}\t", item.Memo);
                    sb.AppendFormat("{0}\t", item.Kind);
                    sb.AppendFormat("{0}\t", item.Alitoken);
                    sb.AppendFormat("{0}\t", item.OfflineWxpayflag);
                    sb.AppendFormat("{0}\t", item.UUID);
                    sb.AppendFormat("{0}\t", item.PosNo);
                    sw.WriteLine(sb.ToString());
                    sb = null;
                }

            }
            catch (Exception ex)
            {
                // Errors caught here are logged and not rethrown, so the caller gets no signal
                // that this or any earlier section was left partly written.
                Logger.Error(ex, true);
            }
            finally
            {
                // 关闭当前文件写入流
                if (sw != null)
                {
                    // This final close flushes the last detail lines to disk. The streams are
                    // nulled even though the method ends right after.
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

    }
}
