/*
 * Maps printer configuration rows to t_sys_pos_printer entities and keeps a local copy in step
 * with the server. GetPosPrinter reads from the server when GConn.IsConnectServer is true and from
 * the local store otherwise. After a successful server read it deletes and re-adds the printer
 * locally, so a later local read returns the same settings. The add, update, delete and list
 * methods work only against GConn.LocalDal. RowToEntity is the single mapping shared by the lookup
 * and the list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_printer = EVMETOR.Renbenor.Model.t_sys_pos_printer;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public class PrinterBll
    {
        

        /// <summary>
        /// 从后台读取打印机配置信息
        /// </summary>
        /// <returns></returns>
        public t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            t_sys_pos_printer printer = null;
            DataTable dt = null;

            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetPosPrinter(prinerName);
            }
            else
            {
                dt = GConn.LocalDal.GetPosPrinter(prinerName);
            }

            // Only the first row is used. With no rows the method returns null and the local copy
            // is left untouched.
            if (dt.Rows.Count > 0)
            {
                printer = RowToEntity(dt.Rows[0]);

                // Deleting before adding replaces any existing local row for this printer instead
                // of leaving two. The boolean results of both calls are ignored.
                if (GConn.IsConnectServer)
                {
                    GConn.LocalDal.DelPosPrinter(printer);
                    GConn.LocalDal.AddPosPrinter(printer);
                }
            }

            return printer;
        }

        /// <summary>
        /// Builds the entity column by column: string columns are trimmed, numeric ones go through
        /// the SIString helpers, and parity falls back to 'n'. Every listed column must exist in
        /// the row's table, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public t_sys_pos_printer RowToEntity(DataRow row)
        {
            return new t_sys_pos_printer
            {
                dev_name = SIString.TryStr(row["dev_name"]).Trim(),
                dev_std = SIString.TryShort(row["dev_std"]),
                port_type = SIString.TryStr(row["port_type"]).Trim(),
                baudrate = SIString.TryInt(row["baudrate"]),
                printer_hz = SIString.TryStr(row["printer_hz"]).Trim(),
                parity = SIString.TryChar(row["parity"], 'n'),
                databit = SIString.TryShort(row["databit"]),
                stopbit = SIString.TryShort(row["stopbit"]),
                flag_dtr = SIString.TryShort(row["flag_dtr"]),
                flag_rts = SIString.TryShort(row["flag_rts"]),
                printer_type = SIString.TryShort(row["printer_type"]),
                printer_delay = SIString.TryInt(row["printer_delay"]),
                printer_init = SIString.TryStr(row["printer_init"]).Trim(),
                printer_big = SIString.TryStr(row["printer_big"]).Trim(),
                printer_cut = SIString.TryStr(row["printer_cut"]).Trim()
            };
        }

        /// <summary>
        /// 添加打印机
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool AddPosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.AddPosPrinter(printer);
        }

      

        /// <summary>
        /// 更新打印机
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool UpdatePosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.UpdatePosPrinter(printer);
        }

        /// <summary>
        /// 批量删除打印机
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool DelPosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.DelPosPrinter(printer);
        }

        /// <summary>
        /// 列表读取打印配置信息
        /// </summary>
        /// <returns></returns>
        public List<t_sys_pos_printer> GetListPosPrinter()
        {
            // An empty table yields an empty list, never null, and entries keep the row order
            // returned by the data layer.
            var printerList = new List<t_sys_pos_printer>();
            DataTable dt = GConn.LocalDal.GetListPosPrinter();
            t_sys_pos_printer printer;
            foreach (DataRow row in dt.Rows)
            {
                printer = RowToEntity(row);
                printerList.Add(printer);
            }

            return printerList;

        }

    }
}
