/*
 * Reads rows from selrofen_u_out that still have quantity left to serve within a look-back window
 * and maps them to DishOutData, with a NumBack total added per row. SelectByTableNo narrows Select
 * to one table number by building the where text and passing it on.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut.TableOut
{
    public class TableOutDao
    {
        /// <summary>
        /// 查询出品菜品数据
        /// </summary>
        /// <param name="interval">读取的菜品单时间范围,单位：分钟，默认120分钟</param>
        /// <param name="where">where语句</param>
        /// <returns>菜品数据</returns>
        public SQLResult<List<DishOutData>> Select(int interval = 120, string where = "")
        {
            // where is a bare condition, and " and " is appended so it chains onto the date test.
            // Rows are not limited to a tenant unless the caller's condition does so.
            if (!string.IsNullOrEmpty(where))
            {
                where += " and ";
            }

            // NumBack sums num_num over 'T' rows with the same tenant, branch, bill and barcode;
            // it is null when there are none.
            string strSql = "select a.*, (select sum(num_num) from selrofen_u_out t where a.tenantid = t.tenantid" +
                " and a.branchid=t.branchid and a.ch_billno = t.ch_billno and a.int_barcode = t.int_barcode and t.ch_dishflag = 'T') as NumBack from " +
                " selrofen_u_out a " +
                " where " + where + "" +
                " a.dt_operdate >= '" + DateTime.Now.AddMinutes(-interval).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' and " +
                " (a.num_num - a.num_out) > 0 and a.ch_dishflag<>'T' " +
                "order by ch_billno, int_id asc ";

            // Data stays null unless the query succeeds. The window is formatted with the
            // invariant culture, so 120 minutes at 12:00:00 reads rows from 10:00:00 on.
            var result = new SQLResult<List<DishOutData>>();
            // The connection is obtained outside the try, so a connection failure reaches the
            // caller instead of ErrMessage.
            var nsConnection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                var resultTable = ComEntityBase.Select(strSql, nsConnection, false).Table;

                result.Data = resultTable.ConvertTableToList<DishOutData>(m_memberTypeMapping, null, null);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from DishOutDao.SelectPage():" + ex.Message;
            }
            finally
            {
                nsConnection.Dispose();
            }

            return result;
        }


        public SQLResult<List<DishOutData>> SelectByTableNo(string tableNo, int interval = 120)
        {
            // Single quotes are doubled, so table number A'1 becomes 'A''1', and a null tableNo
            // becomes an empty string literal.
            string where = "ch_tableno = '" + tableNo?.Replace("'", "''") + "'";
          
            return Select(interval, where);
        }

        /// <summary>
        /// The same pairs as MakeOutDao's mapping, minus NumBack and RemindStatus.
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
        dinetype as DineType
        ";

    }
}
