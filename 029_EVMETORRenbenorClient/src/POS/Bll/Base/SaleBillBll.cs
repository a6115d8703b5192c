/*
 * Routes point-of-sale sale bills between a server data layer and a local data layer, both reached
 * through GConn. Each call chooses its store from the AppInfo.IsTranferSale flag and the
 * GConn.IsConnectServer flag. Many reads follow one of two patterns. In transfer mode the local
 * store is asked first, and the server only when the local result is empty and a connection
 * exists. Otherwise the server is used when connected and the local store when not. Writes are
 * steered instead by an isServer argument from the caller, and row mappers turn returned
 * DataTables into t_rm_saleflow and t_rm_payflow lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 门店-销售单
    /// </summary>
    public class SaleBillBll
    {
        #region 保存销售单
        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <param name="isServer"></param>
        /// <param name="listSaleflow"></param>
        /// <param name="listPayflow"></param>
        /// <param name="objTrans"></param>
        /// <returns></returns>
        public bool SavePosBill(bool isServer, List<t_rm_saleflow> listSaleflow,  List<t_rm_payflow> listPayflow, IDbTransaction objTrans)
        {
            if (isServer)
            {
                if (listSaleflow != null)
                {
                    GConn.ServerDal.SaveSaleFlow(listSaleflow, objTrans);
                }
                if (listPayflow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayflow, objTrans);
                }
            }
            else
            {
                if (listSaleflow != null)
                {
                    GConn.LocalDal.SaveSaleFlow(listSaleflow, objTrans);
                }
                if (listPayflow != null)
                {
                    GConn.LocalDal.SavePayFlow(listPayflow,objTrans);
                }
            }
            return true;
        }

        /// <summary>
        /// This overload passes posSqlList along with each list to the server layer instead of a
        /// transaction; SaveData below later takes such a list together with a transaction. When
        /// isServer is false nothing is done and true is still returned.
        /// </summary>
        public bool SavePosBill(bool isServer, List<t_rm_saleflow> listSaleflow,  List<t_rm_payflow> listPayflow, List<PosSqlClass> posSqlList)
        {
            if (isServer)
            {
                if (listSaleflow != null)
                {
                    GConn.ServerDal.SaveSaleFlow(listSaleflow, posSqlList);
                }
                if (listPayflow != null)
                {
                    GConn.ServerDal.SavePayFlow(listPayflow, posSqlList);
                }
            }
            return true;
        }

        /// <summary>
        /// Hands a PosSqlClass list to the server layer under the caller's transaction; any
        /// exception is rethrown to the caller, so a true result only means the call completed.
        /// </summary>
        public bool SaveData(List<PosSqlClass> posSqlList, IDbTransaction objTrans)
        {
            try
            {
                GConn.ServerDal.SaveData(posSqlList,objTrans);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// In transfer mode the local count is kept unless it is zero or negative, in which case
        /// the server is asked when connected. For example, a local 0 with a live connection
        /// returns the server's value, while a local 0 offline returns 0. Outside transfer mode the
        /// connection flag alone picks one store.
        /// </summary>
        public Decimal GetSaleBillItemNum(String branchNo, String flowNo, String itemNo)
        {
            if (AppInfo.IsTranferSale)
            {
                decimal billItemNum = GConn.LocalDal.GetSaleBillItemNum(branchNo,flowNo,itemNo);
                // The nested if has no braces, so the server query runs only when the local value
                // is not positive and a server connection exists at the same time.
                if (billItemNum <= 0)
                    if (GConn.IsConnectServer)
                    {
                        billItemNum = GConn.ServerDal.GetSaleBillItemNum(branchNo, flowNo, itemNo);
                    }
                return billItemNum;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSaleBillItemNum(branchNo,flowNo,itemNo);
            }
            return GConn.LocalDal.GetSaleBillItemNum(branchNo,flowNo,itemNo);
        }

        /// <summary>
        /// Uses the same lookup order as GetSaleBillItemNum, applied to the returned quantity for a
        /// branch, flow and item.
        /// </summary>
        public Decimal GetRetItemNum(String branchNo, String flowNo, String itemNo)
        {
            if (AppInfo.IsTranferSale)
            {
                decimal retItemNum = GConn.LocalDal.GetRetItemNum(branchNo,flowNo,itemNo);
                if (retItemNum <= 0)
                    if (GConn.IsConnectServer)
                    {
                        retItemNum = GConn.ServerDal.GetRetItemNum(branchNo, flowNo, itemNo);
                    }
                    // This return belongs to the transfer-mode block, not to the inner if, so the
                    // local value is returned whenever no fallback applies.
                    return retItemNum;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetRetItemNum(branchNo,flowNo,itemNo);
            }
            return GConn.LocalDal.GetRetItemNum(branchNo,flowNo,itemNo);
        }

        /// <summary>
        /// Queries the server only, whatever the transfer or connection flags say.
        /// </summary>
        public Boolean IsExistSaleBill(String flowNo)
        {
            return GConn.ServerDal.IsExistSaleBill(flowNo);
        }
        #endregion

        #region bool SaleFlowExists(String branchNo, String FlowNo)
        /// <summary>
        /// In transfer mode a false local answer is rechecked on the server when connected, so a
        /// true result from either store wins; outside transfer mode a single store answers alone.
        /// </summary>
        public bool SaleFlowExists(String branchNo, String FlowNo)
        {
            if (AppInfo.IsTranferSale)
            {
                bool exists = GConn.LocalDal.SaleFlowExists(branchNo,FlowNo);
                if (!exists)
                    if (GConn.IsConnectServer)
                        exists = GConn.ServerDal.SaleFlowExists(branchNo,FlowNo);
                return exists;
            }
            if (GConn.IsConnectServer)
                return GConn.ServerDal.SaleFlowExists(branchNo,FlowNo);
            return GConn.LocalDal.SaleFlowExists(branchNo,FlowNo);
        }
        #endregion

        /// <summary>
        /// Unlike GetUpFlowNo, transfer mode returns the local answer with no server fallback, even
        /// when it is empty. The server is reached only outside transfer mode and with a
        /// connection.
        /// </summary>
        public string GetDownFlowNo(string branchNo,String FlowNo,string posID)
        {
            if (AppInfo.IsTranferSale)
            {
                 return GConn.LocalDal.GetDownFlowNo(branchNo,FlowNo,posID);
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetDownFlowNo(branchNo,FlowNo,posID);
            }
            return GConn.LocalDal.GetDownFlowNo(branchNo,FlowNo,posID);
        }
        #region string GetUpFlowNo(String branchNo, String FlowNo)
        /// <summary>
        /// In transfer mode a null or empty local flow number triggers a server query when
        /// connected; when offline the empty value is returned as it is.
        /// </summary>
        public string GetUpFlowNo(String branchNo, String FlowNo,string posID)
        {
            if (AppInfo.IsTranferSale)
            {
                string upFlowNo = GConn.LocalDal.GetUpFlowNo(branchNo,FlowNo,posID);
                if (String.IsNullOrEmpty(upFlowNo))
                {
                    if (GConn.IsConnectServer)
                    {
                        upFlowNo = GConn.ServerDal.GetUpFlowNo(branchNo,FlowNo,posID);
                    }
                }
                return upFlowNo;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetUpFlowNo(branchNo, FlowNo,posID);
            }
            return GConn.LocalDal.GetUpFlowNo(branchNo, FlowNo,posID);
        }
        #endregion

        #region string SaleFlowMax(String branchNo)
        /// <summary>
        /// Only the server call receives posID; the local layer is asked by branch alone. Transfer
        /// mode falls back to the server only on a null or empty local result.
        /// </summary>
        public string SaleFlowMax(String branchNo,string posID)
        {
            if (AppInfo.IsTranferSale)
            {
                string maxSaleFlow = GConn.LocalDal.SaleFlowMax(branchNo);
                if (String.IsNullOrEmpty(maxSaleFlow))
                {
                    if (GConn.IsConnectServer)
                    {
                        maxSaleFlow = GConn.ServerDal.SaleFlowMax(branchNo,posID);
                    }
                }
                return maxSaleFlow;
            }
            if (GConn.IsConnectServer)
            {
                 return GConn.ServerDal.SaleFlowMax(branchNo,posID);
            }
            return GConn.LocalDal.SaleFlowMax(branchNo);
        }
        #endregion

        #region DataTable GetSaleFlowData(String branchNo, string FlowNo)
        /// <summary>
        /// A table counts as empty when it is null or has no rows, and only then does transfer mode
        /// try the server. The returned table can still be null, for example when the local layer
        /// returns null and no server is connected.
        /// </summary>
        public DataTable GetSaleFlowData(String branchNo, string FlowNo)
        {
            if (AppInfo.IsTranferSale)
            {
                DataTable dt = GConn.LocalDal.GetSaleFlowData(branchNo,FlowNo);
                if (dt == null || dt.Rows.Count < 1)
                {
                    if (GConn.IsConnectServer)
                    {
                        dt = GConn.ServerDal.GetSaleFlowData(branchNo,FlowNo);
                    }
                }
                return dt;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSaleFlowData(branchNo,FlowNo);
            }
            return GConn.LocalDal.GetSaleFlowData(branchNo,FlowNo);
        }
        #endregion

        /// <summary>
        /// The local side of both branches reads through LocalDal.GetSaleFlowData, while the server
        /// side calls GetReteSaleFlowData, so which query runs depends on which store answers.
        /// </summary>
        public DataTable GetReteSaleFlowData(String branchNo, string FlowNo)
        {
            if (AppInfo.IsTranferSale)
            {
                DataTable dt = GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
                if (dt == null || dt.Rows.Count < 1)
                {
                    if (GConn.IsConnectServer)
                    {
                        dt = GConn.ServerDal.GetReteSaleFlowData(branchNo, FlowNo);
                    }
                }
                return dt;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetReteSaleFlowData(branchNo, FlowNo);
            }
            DataTable dt1 =  GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
            return dt1;
        }

        #region DataTable GetSaleFlowInfo(String branchNo, string FlowNo)
        /// <summary>
        /// Uses the same routing as GetSaleFlowData, but the server side calls GetSaleFlowInfo
        /// while the local side again uses GetSaleFlowData. GetSaleflowList builds on this method
        /// and tells the two row layouts apart.
        /// </summary>
        public DataTable GetSaleFlowInfo(String branchNo, string FlowNo)
        {
            if (AppInfo.IsTranferSale)
            {
                DataTable dt = GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
                if (dt == null || dt.Rows.Count < 1)
                {
                    if (GConn.IsConnectServer)
                    {
                        dt = GConn.ServerDal.GetSaleFlowInfo(branchNo, FlowNo);
                    }
                }
                return dt;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSaleFlowInfo(branchNo, FlowNo);
            }
            return GConn.LocalDal.GetSaleFlowData(branchNo, FlowNo);
        }
        #endregion

        #region DataTable GetPayDateTable(String branchNo, string FlowNo)
        /// <summary>
        /// Server only; forwards to the server layer's GetPayDataTable.
        /// </summary>
        public DataTable GetPayDateTable(String branchNo, string FlowNo)
        {
            return GConn.ServerDal.GetPayDataTable(branchNo, FlowNo);
        }
        #endregion

        /// <summary>
        /// Local-first in transfer mode, with a server retry on a null or rowless table; otherwise
        /// the connection flag chooses the store. GetPayflowList maps the rows returned here.
        /// </summary>
        public DataTable GetPayFlowInfo(String branchNo, string FlowNo)
        {
            if (AppInfo.IsTranferSale)
            {
                DataTable dt = GConn.LocalDal.GetPayFlowInfo(branchNo,FlowNo);
                if (dt == null || dt.Rows.Count < 1)
                {
                    if (GConn.IsConnectServer)
                    {
                        dt = GConn.ServerDal.GetPayFlowInfo(branchNo,FlowNo);
                    }
                }
                return dt;
            }
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetPayFlowInfo(branchNo, FlowNo);
            }
            return GConn.LocalDal.GetPayFlowInfo(branchNo, FlowNo);
        }

        /// <summary>
        /// Fetches rows through GetSaleFlowInfo and maps each one with the mapper that matches the
        /// store the rows came from; a table with no rows yields an empty list.
        /// </summary>
        public List<t_rm_saleflow> GetSaleflowList(string branchNo,string sheetNo)
        {
            DataTable dt = GetSaleFlowInfo(branchNo, sheetNo);
            List<t_rm_saleflow> list = new List<t_rm_saleflow>();
            t_rm_saleflow model;
            // In transfer mode rows are mapped with the offline layout, unless the table came
            // from the server fallback and lacks the offline columns.
            if (AppInfo.IsTranferSale)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // The check looks at the table's columns, not the row, so every row of one
                    // call goes through the same mapper.
                    model = dt.Columns.Contains("certificateno") ? OfflineDataRowToIEntityForSale(row) : DataRowToIEntityForSale(row);
                    list.Add(model);
                }
            }
            else
            {
                // Outside transfer mode the connection flag is read again here instead of
                // inspecting columns; it has to agree with the flag GetSaleFlowInfo saw, or rows
                // would be mapped with the other layout.
                if (GConn.IsConnectServer)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        model = DataRowToIEntityForSale(row);
                        list.Add(model);
                    }
                }
                else
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        model = OfflineDataRowToIEntityForSale(row);
                        list.Add(model);
                    }
                }
            }
            
            return list;
        }

        /// <summary>
        /// Maps a server-layout row by column name through SIString converters. A column absent
        /// from the table makes the DataRow indexer throw ArgumentException. oper_date is given
        /// DateTime.Now as its fallback argument. This mapper fills com_no, com_flag and
        /// item_subno, which the offline mapper does not set.
        /// </summary>
        public t_rm_saleflow DataRowToIEntityForSale(DataRow row)
        {
            return new t_rm_saleflow
            {
                com_no = SIString.TryDec(row["com_no"]),
                sale_money = SIString.TryDec(row["sale_money"]),
                sell_way = SIString.TryStr(row["sell_way"]),
                oper_id = SIString.TryStr(row["oper_id"]),
                sale_man = SIString.TryStr(row["sale_man"]),
                oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now),
                shift_no = SIString.TryDec(row["shift_no"]),
                com_flag = SIString.TryStr(row["com_flag"]),
                spec_flag = SIString.TryStr(row["spec_flag"]),
                pref_amt = SIString.TryDec(row["pref_amt"]),
                in_price = SIString.TryDec(row["in_price"]),
                flow_id = SIString.TryDec(row["flow_id"]),
                ralvibex_num = SIString.TryDec(row["ralvibex_num"]),
                dec_rate = SIString.TryDec(row["dec_rate"]),
                card_id = SIString.TryStr(row["card_id"]),
                card_no = SIString.TryStr(row["card_no"]),
                pro_id = SIString.TryInt(row["pro_id"]),
                plan_no = SIString.TryStr(row["plan_no"]),
                flow_no = SIString.TryStr(row["flow_no"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                item_no = SIString.TryStr(row["item_no"]),
                source_price = SIString.TryDec(row["source_price"]),
                sale_price = SIString.TryDec(row["sale_price"]),
                cost_price = SIString.TryDec(row["cost_price"]),
                sale_qnty = SIString.TryDec(row["sale_qnty"]),
                item_name = SIString.TryStr(row["item_name"]),
                item_subname = SIString.TryStr(row["item_subname"]),
               item_subno = SIString.TryStr(row["item_subno"]),
            };
        }

        /// <summary>
        /// Maps the offline layout, which adds clss_rate, Brand_rate, sale_rate and sale_duty_rate,
        /// and copies the certificateno column into CertNo. It reads no com_no, com_flag or
        /// item_subno, so those are not set here.
        /// </summary>
        public t_rm_saleflow OfflineDataRowToIEntityForSale(DataRow row)
        {
            return new t_rm_saleflow
            {
                sale_money = SIString.TryDec(row["sale_money"]),
                sell_way = SIString.TryStr(row["sell_way"]),
                oper_id = SIString.TryStr(row["oper_id"]),
                sale_man = SIString.TryStr(row["sale_man"]),
                oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now),
                shift_no = SIString.TryDec(row["shift_no"]),
                spec_flag = SIString.TryStr(row["spec_flag"]),
                pref_amt = SIString.TryDec(row["pref_amt"]),
                in_price = SIString.TryDec(row["in_price"]),
                flow_id = SIString.TryDec(row["flow_id"]),
                ralvibex_num = SIString.TryDec(row["ralvibex_num"]),
                dec_rate = SIString.TryDec(row["dec_rate"]),
                card_id = SIString.TryStr(row["card_id"]),
                card_no = SIString.TryStr(row["card_no"]),
                pro_id = SIString.TryInt(row["pro_id"]),
                clss_rate = SIString.TryDec(row["clss_rate"]),
                Brand_rate = SIString.TryDec(row["Brand_rate"]),
                sale_rate = SIString.TryDec(row["sale_rate"]),
                sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]),
                plan_no = SIString.TryStr(row["plan_no"]),
                flow_no = SIString.TryStr(row["flow_no"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                item_no = SIString.TryStr(row["item_no"]),
                source_price = SIString.TryDec(row["source_price"]),
                sale_price = SIString.TryDec(row["sale_price"]),
                cost_price = SIString.TryDec(row["cost_price"]),
                sale_qnty = SIString.TryDec(row["sale_qnty"]),
                item_name = SIString.TryStr(row["item_name"]),
                item_subname = SIString.TryStr(row["item_subname"]),
                CertNo=SIString.TryStr(row["certificateno"]),
            };
        }
        /// <summary>
        /// Relies on GetPayFlowInfo for routing and maps every row with the single pay mapper,
        /// whichever store answered; an empty table gives an empty list.
        /// </summary>
        public List<t_rm_payflow> GetPayflowList(string branchNo, string sheetNo)
        {
            DataTable dt = GetPayFlowInfo(branchNo, sheetNo);
            List<t_rm_payflow> list = new List<t_rm_payflow>();
            t_rm_payflow model;
            foreach (DataRow row in dt.Rows)
            {
                model = DataRowToIEntityForPay(row);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Server only, with no transfer-mode or offline path.
        /// </summary>
        public DataTable GetRetSaleFlowData(String branchNo, string FlowNo)
        {
            return
                GConn.ServerDal.GetRetSaleFlowData(branchNo, FlowNo);

        }
        /// <summary>
        /// Server only; returns the server layer's integer for the flow number unchanged.
        /// </summary>
        public int CheckSaleBillHadRet(String FlowNo)
        {
            return GConn.ServerDal.CheckSaleBillHadRet(FlowNo);
        }

        /// <summary>
        /// Server only; returns the server layer's table for the flow number unchanged.
        /// </summary>
        public DataTable CheckSaleBillCertificate(String flowNo)
        {
            return GConn.ServerDal.CheckSaleBillCertificate(flowNo);
        }
         #region DataRowToEntity

        /// <summary>
        /// Every listed column must be present in the table. shift_no is read as a string here,
        /// while both sale mappers read it as a decimal.
        /// </summary>
        public t_rm_payflow DataRowToIEntityForPay(DataRow row)
        {
            return new t_rm_payflow
            {
                vip_no = SIString.TryStr(row["vip_no"]),
                coin_no = SIString.TryStr(row["coin_no"]),
                coin_rate = SIString.TryDec(row["coin_rate"]),
                pay_amount = SIString.TryDec(row["pay_amount"]),
                oper_date = SIString.TryDateTime(row["oper_date"], DateTime.Now),
                oper_id = SIString.TryStr(row["oper_id"]),
                counter_no = SIString.TryStr(row["counter_no"]),
                sale_man = SIString.TryStr(row["sale_man"]),
                cashier_no = SIString.TryStr(row["cashier_no"]),
                memo = SIString.TryStr(row["memo"]),
                flow_id = SIString.TryDec(row["flow_id"]),
                voucher_no = SIString.TryStr(row["voucher_no"]),
                shift_no = SIString.TryStr(row["shift_no"]),
                com_flag = SIString.TryStr(row["com_flag"]),
                flow_no = SIString.TryStr(row["flow_no"]),
                sale_amount = SIString.TryDec(row["sale_amount"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                pay_way = SIString.TryStr(row["pay_way"]),
                sell_way = SIString.TryStr(row["sell_way"]),
                card_no = SIString.TryStr(row["card_no"]),
                card_id = SIString.TryStr(row["card_id"])
            };
        }
        #endregion

        /// <summary>
        /// Writes sale lines, payment lines and the t_rm_vip_acclist entry through one server call
        /// and returns its integer result; there is no local path, and exceptions pass on to the
        /// caller.
        /// </summary>
        public int SaveSaleData(List<t_rm_saleflow> lstSaleflow, List<t_rm_payflow> lstPayflow, t_rm_vip_acclist acclist)
        {
            try
            {
                return GConn.ServerDal.SaveSaleData(lstSaleflow,lstPayflow,acclist);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The server layer's result is ignored and 1 is returned, also when isServer is false and
        /// nothing is written.
        /// </summary>
        public int SaveSaleData(DataTable dtSale, DataTable dtPay, DataTable dtAcclist, bool isServer)
        {
            try
            {
                if (isServer)
                {
                    GConn.ServerDal.SaveSaleData(dtSale,dtPay,dtAcclist);
                }
                return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Acts only when isServer is false; with isServer true the call does nothing.
        /// </summary>
        public void DeleteLocalSale(bool isServer,string sheetNo)
        {
            try
            {
                if (!isServer)
                {
                   GConn.LocalDal.DeleteLocalSale(sheetNo);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns string.Empty when isServer is true, otherwise the local layer's sheet number.
        /// </summary>
        public string GetSaleSheetNo(bool isServer)
        {
            try
            {
                string sheetNo = string.Empty;
                if (!isServer)
                {
                    sheetNo = GConn.LocalDal.GetSaleSheetNo();
                }
                return sheetNo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns null when isServer is true, so callers must handle a null table.
        /// </summary>
        public DataTable GetLocalFlow(bool isServer,TableType tableType,string sheetNo)
        {
            try
            {
                DataTable dt = null;
                if (!isServer)
                {
                    dt = GConn.LocalDal.GetLocalFlow(tableType,sheetNo);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Collects the first column of each row returned by the local layer, in row order; for
        /// example, a three-row table yields three values. With isServer true or a null table the
        /// list comes back empty.
        /// </summary>
        public List<object> GetUploadParam(TableType tableType, bool isServer)
        {
            List<object> paramList = new List<object>();
            try
            {
                DataTable dt = null;
                if (!isServer)
                {
                    dt = GConn.LocalDal.GetUploadParam(tableType);
                }

                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        paramList.Add(row[0]);
                    }
                }
                return paramList;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获得原单号
        /// </summary>
        /// <param name="rdmNo"></param>
        /// <param name="isServer"></param>
        /// <returns></returns>
        public string GetRetFlowNo(string rdmNo, bool isServer)
        {
            // Only the server is asked for the original flow number of rdmNo; with isServer false
            // the result is string.Empty.
            try
            {
                string retFlowNo = string.Empty;
                if (isServer)
                {
                    retFlowNo = GConn.ServerDal.GetRetFlowNo(rdmNo);
                }
                return retFlowNo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Both last-operation-date methods use the local layer only, regardless of connection
        /// state.
        /// </summary>
        public int UpdateLastOperDate(DateTime dt)
        {
            return GConn.LocalDal.UpdateLastOperDate(dt);
        }

        /// <summary>
        /// The nullable return type lets the local layer return null instead of a date.
        /// </summary>
        public DateTime? GetLastOperDate()
        {
            return GConn.LocalDal.GetLastOperDate();
        }

        /// <summary>
        /// Works like GetPayflowList but is routed through GetPayFlowInfoOrg, which ignores
        /// transfer mode.
        /// </summary>
        public List<t_rm_payflow> GetPayflowListOrg(string branchNo, string sheetNo)
        {
            DataTable dt = GetPayFlowInfoOrg(branchNo, sheetNo);
            List<t_rm_payflow> list = new List<t_rm_payflow>();
            t_rm_payflow model;
            foreach (DataRow row in dt.Rows)
            {
                model = DataRowToIEntityForPay(row);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Connected callers get the server's Org query. Offline callers get the same local
        /// GetPayFlowInfo that GetPayFlowInfo uses, since no local Org variant is called.
        /// </summary>
        public DataTable GetPayFlowInfoOrg(String branchNo, string FlowNo)
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetPayFlowInfoOrg(branchNo, FlowNo);
            }
            return GConn.LocalDal.GetPayFlowInfo(branchNo,FlowNo);
        }

        /// <summary>
        /// Server only; returns the server layer's table for rdmNo unchanged.
        /// </summary>
        public DataTable FindFlowNoByRdmNo(string rdmNo)
        {
            return GConn.ServerDal.FindFlowNoByRdmNo(rdmNo);
        }
    }
}
