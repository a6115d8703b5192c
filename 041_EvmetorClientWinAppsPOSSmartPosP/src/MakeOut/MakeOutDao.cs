/*
 * Reads and updates kitchen dispatch rows for the logged-in tenant in selrofen_u_out, where a row
 * is pending while num_num exceeds num_out, and in selrofen_u_out_log, which gets one row per
 * serving action. The select methods build SQL text with a look-back window in minutes from now
 * and map the rows onto BaseOutData through m_memberTypeMapping. SaveMakeOut raises num_out and
 * writes log rows. ReverseMakeOut lowers num_out and shrinks or deletes log rows. Each write
 * method runs as one batch inside a transaction, and errors come back in ErrMessage instead of
 * being thrown.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut
{
    /// <summary>
    /// Data access for the dispatch screen over selrofen_u_out (pending portions) and selrofen_u_out_log
    /// (served records); every method opens its own connection and disposes it before returning.
    /// </summary>
    public class MakeOutDao
    {
        /// <summary>
        /// 查询未完成出品菜品数据清单
        /// </summary>
        /// <param name="makeOutSetData">出品设置</param>
        /// <returns>菜品数据</returns>
        public SQLResult<List<BaseOutData>> SelectNoFinihDataList(MakeOutSetData makeOutSetData)
        {
            // Interval is a look-back in minutes: with Interval 30 at 12:00:00, only rows whose
            // dt_operdate is 11:30:00 or later are read.
            int interval = makeOutSetData.Interval;

            // This is read outside the try block, so if the login data is not set the exception
            // reaches the caller instead of ErrMessage.
            int tenantid = SysEnvironment.LoginData.OperatorData.TenantId;

            string rowNumber = "";

            string is_init = makeOutSetData.is_init; //0不保留

            // The pending test keeps rows with quantity still to serve (num_num 3 with num_out 1
            // passes, 3 with 3 does not) and drops ch_dishflag 'T' rows. The is_init test compares
            // two constants, so rows come back only when is_init is exactly "0". Any other value,
            // or null (which concatenates as an empty string), makes the condition false and
            // yields an empty list.
            string strSql = " SELECT a.*" +
                " FROM  selrofen_u_out a  " + rowNumber +
                " WHERE a.tenantid =  " + tenantid +
                " AND (a.num_num - a.num_out) > 0 " +
                " AND '0' = '" + is_init?.Replace("'", "''") + "'" +
                " AND a.dt_operdate >= '" + DateTime.Now.AddMinutes(-interval).ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                " AND a.ch_dishflag<>'T' " +
                " ORDER BY ch_billno, int_id ASC ";
            // The inner query is wrapped and left-joined to items, and a row survives when itemid
            // is negative or the joined item has IsPresented 'Y'. With categories selected, the
            // IsPresented branch also needs the item's or the row's category in the list, while
            // negative-itemid rows pass regardless of category.
            if (makeOutSetData.CategoryCheckList != null && makeOutSetData.CategoryCheckList.Count > 0)
            {
                // The list values go into the IN clauses unquoted, e.g. [3, 7] gives IN (3,7), so
                // each entry must already be a valid SQL literal.
                string listStr = string.Join(",", makeOutSetData.CategoryCheckList);
                //先去查赠送菜品数据
                strSql = "select t.* from  (" + strSql + ") as t " +
                    "LEFT JOIN  items b " +
                    " ON t.itemid = b.id " +
                    " WHERE " +
                    " t.itemid < 0 OR " +
                    " (b.IsPresented = 'Y' AND " +
                    " (b.categoryid IN (" + listStr + ") OR t.CategoryId IN (" + listStr + ")))" +
                    " ORDER BY t.ch_billno, t.int_id ASC ";
            }
            else
            {
                //先去查赠送菜品数据
                strSql = "select t.* from  (" + strSql + ") as t " +
                    "LEFT JOIN  items b " +
                    " ON t.itemid = b.id " +
                    " WHERE  t.itemid < 0 " +
                    " OR b.IsPresented = 'Y'" +
                    " ORDER BY t.ch_billno, t.int_id ASC ";
            }

            // Data starts as an empty list, so on failure callers get an empty list plus
            // ErrMessage rather than null.
            var result = new SQLResult<List<BaseOutData>>()
            {
                Data = new List<BaseOutData>()
            };

            NpgsqlConnection nsConnection = null;
            try
            {
                nsConnection = SysConnection.GetNpgsqlConnectionSql();

                var resultTable = ComEntityBase.Select(strSql, nsConnection, false).Table;

                // m_memberTypeMapping supplies the column-to-property pairs for the conversion.
                result.Data = resultTable.ConvertTableToList<BaseOutData>(m_memberTypeMapping, null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "[MakeOutDao.SelectMakeOutDataList()]:" + ex.Message;
            }
            finally
            {
                nsConnection?.Dispose();
            }

            return result;
        }


        /// <summary>
        /// Loads rows from tableName (saleflows by default) whose billno is in billnoList, and
        /// tableName goes into the SQL unquoted. A null or empty list returns an empty Data list
        /// without touching the database.
        /// </summary>
        public SQLResult<List<SaleFlowData>> SelectSaleFlowData(List<string> billnoList, string tableName = "saleflows")
        {
            var result = new SQLResult<List<SaleFlowData>>()
            {
                Data = new List<SaleFlowData>()
            };

            if (billnoList == null || billnoList.Count <= 0)
            {
                return result;
            }

            // Each bill number is wrapped in single quotes with embedded quotes doubled, and a
            // null entry becomes ''.
            billnoList = billnoList.Select(x => $"'{x?.Replace("'", "''")}'").ToList();

            List<string> billnoWhere = new List<string>();

            // The IN list is split into groups of 500 joined by OR. For 1201 bill numbers,
            // totalPage is (1201 + 499) / 500 = 3, and the groups hold items 1–500, 501–1000 and
            // 1001–1201.
            int takeNum = 500;
            int nowPage = 1;
            int totalPage = (billnoList.Count + takeNum - 1) / takeNum;
            for (int i = 0; i < totalPage; i++)
            {
                // Take(500 * nowPage) followed by skipping the earlier pages yields exactly the
                // current page, which is why nowPage must advance after each pass.
                List<string> tempList = billnoList.Take(takeNum * nowPage).Skip((nowPage - 1) * takeNum).ToList();

                nowPage += 1;
                billnoWhere.Add($"billno IN ({ string.Join(",", tempList) })");
            }

            string billnoStr = string.Join(" OR ", billnoWhere);

            string strSql = $@"SELECT * FROM {tableName} WHERE {billnoStr}";

            NpgsqlConnection nsConnection = null;
            try
            {
                nsConnection = SysConnection.GetNpgsqlConnectionSql();

                var resultTable = ComEntityBase.Select(strSql, nsConnection, false).Table;

                result.Data = resultTable.ConvertTableToList<SaleFlowData>(null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "[MakeOutDao.SelectSaleFlowData()]:" + ex.Message;
            }
            finally
            {
                nsConnection?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Unlike SelectNoFinihDataList, this applies no pending-quantity, is_init or items filter,
        /// so fully served rows inside the window come back too. where is appended right after the
        /// tenant condition with no connector, so a non-empty value must start with AND, e.g. " AND
        /// ch_tableno = '5'".
        /// </summary>
        public SQLResult<List<BaseOutData>> SelectDataList(int interval = 12000, string where = "")
        {
            int tenantid = SysEnvironment.LoginData.OperatorData.TenantId;

            string strSql = " SELECT a.*" +
                " FROM  selrofen_u_out a  " +
                $" WHERE a.tenantid =  {tenantid} {where} " +
                " AND  a.dt_operdate >= '" + DateTime.Now.AddMinutes(-interval).ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                " AND a.ch_dishflag<>'T' " +
                " ORDER BY ch_billno, int_id ASC ";

            // Data stays null unless the query succeeds.
            var result = new SQLResult<List<BaseOutData>>();

            NpgsqlConnection nsConnection = null;
            try
            {
                nsConnection = SysConnection.GetNpgsqlConnectionSql();

                var resultTable = ComEntityBase.Select(strSql, nsConnection, false).Table;

                result.Data = resultTable.ConvertTableToList<BaseOutData>(m_memberTypeMapping, null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "[MakeOutDao.SelectMakeOutDataList()]:" + ex.Message;
            }
            finally
            {
                nsConnection?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 查询出品菜品记录
        /// </summary>
        /// <param name="interval">读取的菜品单时间范围,单位：分钟</param>
        /// <returns>菜品数据</returns>
        public SQLResult<List<BaseOutData>> SelectMakeOutRecordList(int interval = 12000, string where = "")
        {
            NpgsqlConnection nsConnection = null;
            // Here where is a bare condition, and a trailing AND is added so it chains onto the
            // date test, e.g. "ch_billno = 'B1'" becomes "ch_billno = 'B1' AND a.dt_operdate >=
            // ...".
            if (!string.IsNullOrEmpty(where))
            {
                where += " AND ";
            }
            int tenantid = SysEnvironment.LoginData.OperatorData.TenantId;

            // Reads the log table, newest serving first.
            string strSql = " SELECT a.*" +
                " FROM  selrofen_u_out_log a  " +
                $" WHERE a.tenantid =  {tenantid} AND " +
                " " + where + " " +
                " a.dt_operdate >= '" + DateTime.Now.AddMinutes(-interval).ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                " ORDER BY dt_operdate DESC ";

            var result = new SQLResult<List<BaseOutData>>();
            try
            {
                nsConnection = SysConnection.GetNpgsqlConnectionSql();

                var resultTable = ComEntityBase.Select(strSql, nsConnection, false).Table;

                result.Data = resultTable.ConvertTableToList<BaseOutData>(m_memberTypeMapping, null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "[MakeOutDao.SelectMakeOutRecordList()]:" + ex.Message;
            }
            finally
            {
                nsConnection?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 出品操作存储
        /// </summary>
        /// <param name="makeOutData">出品数据</param>
        /// <returns>操作数据结果</returns>
        public SQLResult<bool> SaveMakeOut(List<BaseOutData> makeOutData)
        {
            var result = new SQLResult<bool>();

            // BeginTransaction needs an open connection, so this relies on GetNpgsqlConnectionSql
            // returning one.
            using (NpgsqlConnection nsConnection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction nsTransaction = nsConnection.BeginTransaction())
                {
                    try
                    {
                        var nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        var nowUser = SysEnvironment.LoginData.OperatorData.UserCode;

                        StringBuilder updateSats = new StringBuilder();
                        foreach (var item in makeOutData)
                        {
                            // num_out is written as an absolute value derived from the caller's
                            // NumOut, so NumOut must be the value currently stored: NumOut 1 with
                            // CheckNum 2 stores 3.
                            var curNumOut = item.NumOut + item.CheckNum;
                            updateSats.Append($"update selrofen_u_out set num_out = {curNumOut} where int_id = {item.Id} And ch_billno ='{item.BillNo?.Replace("'", "''")}' and int_flowid = {item.FlowId} ; ");
                        }

                        // Each log row copies the pending row with the same int_flowid and stores
                        // the following: CheckNum as num_out, the current user and time as
                        // vch_operID and dt_operdate, the pending row's dt_operdate as
                        // dt_ordertime, and its int_flowid in int_id.
                        foreach (var item in makeOutData)
                        {
                            updateSats.Append("Insert Into selrofen_u_out_log (tenantid,branchid, ch_billno , ch_tableno, int_id  , itemid, ch_dishno , vch_spec ," +
                            " num_num ,num_out, num_price , vch_operID , dt_operdate , dt_ordertime , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname," +
                            "vch_print_memo,ch_getfoodno,category_name,vch_print_memoall,vch_maintablename,unitname,areaid,dinetype,ch_dishflag)" +
                            $" Select tenantid,branchid,ch_billno , ch_tableno, int_flowid  , itemid, ch_dishno , vch_spec , num_num ,{item.CheckNum},"+
                            $" num_price , '{nowUser?.Replace("'", "''")}' , '{nowTime}' , dt_operdate , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo,ch_getfoodno,category_name,"+
                            "vch_print_memoall,vch_maintablename,unitname,areaid,dinetype,ch_dishflag" +
                            $" From selrofen_u_out Where  int_flowid = {item.FlowId};");
                        }
                        //更新汇总表
                        ComEntityBase.Execute(updateSats.ToString(), nsTransaction);
                        // All updates and inserts run as one batch in this transaction, so either
                        // every item is recorded or none is.
                        nsTransaction.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "[MakeOutDao.SaveMakeOut]:" + ex?.Message;
                        // On failure the batch is rolled back and Data stays false.
                        nsTransaction.Rollback();
                    }
                    finally
                    {
                        nsTransaction?.Dispose();
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// makeOutData holds the pending rows to lower and reverseMakeOutData holds the log rows to
        /// shrink, and both are applied in one batch inside one transaction.
        /// </summary>
        public SQLResult<bool> ReverseMakeOut(List<BaseOutData> makeOutData, List<BaseOutData> reverseMakeOutData)
        {
            var result = new SQLResult<bool>();
            using (NpgsqlConnection nsConnection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction nsTransaction = nsConnection.BeginTransaction())
                {
                    try
                    {
                        StringBuilder updateSats = new StringBuilder();
                        foreach (var item in makeOutData)
                        {
                            // NumOut 3 with CheckNum 2 stores num_out 1. This match also requires
                            // the table number, whereas SaveMakeOut matches on int_id.
                            var curNumOut = item.NumOut - item.CheckNum;
                            updateSats.Append($"update selrofen_u_out set num_out = {curNumOut} where ch_tableno ='{item.TableNo?.Replace("'", "''")}' And ch_billno ='{item.BillNo?.Replace("'", "''")}' and int_flowid = {item.FlowId} ; ");
                        }

                        foreach (var item in reverseMakeOutData)
                        {
                            // A log row whose whole served quantity is reversed is deleted;
                            // otherwise its num_out is reduced, e.g. NumOut 3 with CheckNum 1
                            // leaves 2.
                            if (item.CheckNum == item.NumOut)
                            {
                                updateSats.Append($"DELETE FROM selrofen_u_out_log WHERE int_flowid = {item.FlowId};");
                            }
                            else
                            {
                                updateSats.Append($"update  selrofen_u_out_log SET num_out = {item.NumOut - item.CheckNum} WHERE int_flowid = {item.FlowId};");
                            }
                        }

                        ComEntityBase.Execute(updateSats.ToString(), nsTransaction);

                        nsTransaction.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "[MakeOutDao.SaveMakeOut]:" + ex?.Message;
                        nsTransaction.Rollback();
                    }
                    finally
                    {
                        nsTransaction?.Dispose();
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Removes rows with dt_operdate before dateTime from both tables in one batch. There is no
        /// tenant or branch filter, so rows of every tenant older than the cutoff are removed.
        /// </summary>
        public SQLResult<bool> DeleteData(DateTime dateTime)
        {
            var result = new SQLResult<bool>();
            NpgsqlConnection nsConnection = null;
            try
            {
                //出品数据删除
                nsConnection = SysConnection.GetNpgsqlConnectionSql();

                string deleteCmd1 = $"DELETE FROM selrofen_u_out where dt_operdate < '{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}';";
                string deleteCmd2 = $"DELETE FROM selrofen_u_out_log where dt_operdate < '{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}';";
                ComEntityBase.Execute((deleteCmd1 + deleteCmd2), nsConnection);
                result.Data = true;
            }
            catch (Exception ex)
            {
                // The full exception text is both returned in ErrMessage and written to GLog as an
                // error.
                result.ErrMessage = "[出品数据删除异常：]" + ex?.ToString();
                GLog.Instance.WriteLog("[出品数据删除异常：]：" + ex.ToString(), GLogEnum.Error);
            }
            finally
            {
                nsConnection?.Dispose();
            }
            return result;
        }


        /// <summary>
        /// Column-to-property pairs in "column as Property" form for ConvertTableToList. NumBack
        /// and RemindStatus keep the same name on both sides.
        /// </summary>
        private string m_memberTypeMapping =
        @"int_flowid as FlowId,
        tenantid as TenantId,
        branchid as BranchId,
        ch_billno as BillNo,
        ch_tableno as TableNo,
        vch_tablename as TableName,
        ch_dishno as DishNo,
        itemid as ItemId,
        vch_dishname as DishName,
        vch_spec as Spec,
        int_id as Id,
        num_num as Num,
        num_out as NumOut,
        num_price as Price,
        vch_print_memo as PrintMemo,
        dt_operdate as Operdate,
        dt_warn as Warn,
        dt_warn2 as Warn2,
        int_barcode as Barcode,
        vch_memo as Memo,
        ch_printflag as Printflag,
        ch_hurry as Hurry,
        ch_dishflag as Dishflag,
        ch_getfoodno as GetfoodNo,
        dt_lastcall as LastCall,
        category_name as CategoryName,
        vch_print_memoall as MemoAll,
        vch_maintablename as MainTableName,
        unitname as UnitName,
        areaid as AreaId,
        dinetype as DineType,
        NumBack as NumBack,
        RemindStatus as RemindStatus
        ";

    }
}
