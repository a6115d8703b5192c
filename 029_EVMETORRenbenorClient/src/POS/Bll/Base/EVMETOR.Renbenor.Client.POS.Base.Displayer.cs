/*
 * Reads and stores customer-display (LED) device settings as t_sys_pos_display entities.
 * GetListPosDisplay and GetPosDisplay copy the same columns from a DataTable row into an entity,
 * field by field. GetPosDisplay takes its table from the server DAL when GConn.IsConnectServer is
 * true and from the local DAL otherwise. After a successful server read it rewrites the local copy
 * to match. Add, update and delete go only to GConn.LocalDal and return its bool result.
 */
using System;
using System.Collections.Generic;

using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class DisplayerBll
    {
        /// <summary>
        /// 读取LED显示器列表
        /// </summary>
        /// <returns>列表</returns>
        public List<t_sys_pos_display> GetListPosDisplay()
        {
            // Always returns a list, which is empty when the local table has no rows; this method
            // reads only the local DAL.
            List<t_sys_pos_display> list = new List<t_sys_pos_display>();
            DataTable tbl = GConn.LocalDal.GetListPosDisplay();
            foreach (DataRow row in tbl.Rows)
            {
                t_sys_pos_display entity = new t_sys_pos_display();

                // Text columns use ToString and Trim, so a DBNull cell becomes an empty string.
                // Numeric columns use Convert.ToInt16 or Convert.ToInt32, which throw on DBNull or
                // non-numeric text and abort the whole list.
                entity.dev_name = row["dev_name"].ToString().Trim();
                entity.dev_std = Convert.ToInt16(row["dev_std"]);
                entity.port_type = row["port_type"].ToString().Trim();
                entity.baudrate = Convert.ToInt32(row["baudrate"]);
                // Parity goes through SIString.TryChar with 'n' supplied as the fallback
                // character.
                entity.parity = SIString.TryChar(row["parity"], 'n');
                entity.databit = Convert.ToInt16(row["databit"]);
                entity.stopbit = Convert.ToInt16(row["stopbit"]);
                entity.flag_dtr = Convert.ToInt16(row["flag_dtr"]);
                entity.flag_rts = Convert.ToInt16(row["flag_rts"]);
                entity.disp_lines = Convert.ToInt16(row["disp_lines"]);
                entity.disp_lang = row["disp_lang"].ToString().Trim();
                entity.disp_length = Convert.ToInt16(row["disp_length"]);
                entity.init_cmd = row["init_cmd"].ToString().Trim();
                entity.disp_cmd_10 = row["disp_cmd_10"].ToString().Trim();
                entity.disp_cmd_11 = row["disp_cmd_11"].ToString().Trim();
                entity.disp_cmd_12 = row["disp_cmd_12"].ToString().Trim();
                entity.disp_cmd_20 = row["disp_cmd_20"].ToString().Trim();
                entity.disp_cmd_21 = row["disp_cmd_21"].ToString().Trim();
                entity.disp_cmd_22 = row["disp_cmd_22"].ToString().Trim();
                entity.disp_light = Convert.ToInt16(row["disp_light"]);
                entity.disp_black = row["disp_black"].ToString().Trim();
                entity.disp_price = row["disp_price"].ToString().Trim();
                entity.disp_total = row["disp_total"].ToString().Trim();
                entity.disp_paid = row["disp_paid"].ToString().Trim();
                entity.disp_chge = row["disp_chge"].ToString().Trim();
                entity.func_sound = Convert.ToInt16(row["func_sound"]);
                entity.sound_cmd1 = row["sound_cmd1"].ToString().Trim();
                // sound_cmd2 and sound_cmd3 are each filled from their own column.
                entity.sound_cmd2 = row["sound_cmd2"].ToString().Trim();
                entity.sound_cmd3 = row["sound_cmd3"].ToString().Trim();
                list.Add(entity);
            }

            return list;
        }

        /// <summary>
        /// 读取LED显示器设置
        /// 先从总部下载，如果失败则从本地读取
        /// </summary>
        /// <param name="custDisplayer">设置的型号</param>
        /// <returns>
        /// >>LED显示器设置
        /// >>NULL:代表未设置
        /// </returns>
        public t_sys_pos_display GetPosDisplay(string custDisplayer)
        {
            // Stays null unless a matching row is found, and null is what the caller receives for
            // "not set".
            t_sys_pos_display displayer = null;
            DataTable tbl = null;
            //如果为空则直接返回null;
            if (custDisplayer == "NONE")
            {
                // Reached only for the exact, case-sensitive string "NONE", and then neither store
                // is touched. A null or empty argument still goes on to the DAL.
                return displayer;
            }

            // The source is chosen from the connection flag before the call. A failed server read
            // is not retried against the local store.
            if (GConn.IsConnectServer)
            {
                tbl = GConn.ServerDal.GetPosDisplay(custDisplayer);
            }
            else
            {
                tbl = GConn.LocalDal.GetPosDisplay(custDisplayer);
            }

            // Only the first row is used when several rows match. The code dereferences tbl
            // without a null check, so both DALs are expected to return a table, possibly an empty
            // one.
            if (tbl.Rows.Count > 0)
            {
                DataRow row = tbl.Rows[0];
                displayer = new t_sys_pos_display();

                displayer.dev_name = row["dev_name"].ToString().Trim();
                // The field mapping is the same as in GetListPosDisplay, so a column added to
                // t_sys_pos_display must be copied in both places; the same DBNull rules apply.
                displayer.dev_std = Convert.ToInt16(row["dev_std"]);
                displayer.port_type = row["port_type"].ToString().Trim();
                displayer.baudrate = Convert.ToInt32(row["baudrate"]);
                displayer.parity = SIString.TryChar(row["parity"], 'n');
                displayer.databit = Convert.ToInt16(row["databit"]);
                displayer.stopbit = Convert.ToInt16(row["stopbit"]);
                displayer.flag_dtr = Convert.ToInt16(row["flag_dtr"]);
                displayer.flag_rts = Convert.ToInt16(row["flag_rts"]);
                displayer.disp_lines = Convert.ToInt16(row["disp_lines"]);
                displayer.disp_lang = row["disp_lang"].ToString().Trim();
                displayer.disp_length = Convert.ToInt16(row["disp_length"]);
                displayer.init_cmd = row["init_cmd"].ToString().Trim();
                displayer.disp_cmd_10 = row["disp_cmd_10"].ToString().Trim();
                displayer.disp_cmd_11 = row["disp_cmd_11"].ToString().Trim();
                displayer.disp_cmd_12 = row["disp_cmd_12"].ToString().Trim();
                displayer.disp_cmd_20 = row["disp_cmd_20"].ToString().Trim();
                displayer.disp_cmd_21 = row["disp_cmd_21"].ToString().Trim();
                displayer.disp_cmd_22 = row["disp_cmd_22"].ToString().Trim();
                displayer.disp_light = Convert.ToInt16(row["disp_light"]);
                displayer.disp_black = row["disp_black"].ToString().Trim();
                displayer.disp_price = row["disp_price"].ToString().Trim();
                displayer.disp_total = row["disp_total"].ToString().Trim();
                displayer.disp_paid = row["disp_paid"].ToString().Trim();
                displayer.disp_chge = row["disp_chge"].ToString().Trim();
                displayer.func_sound = Convert.ToInt16(row["func_sound"]);
                displayer.sound_cmd1 = row["sound_cmd1"].ToString().Trim();
                displayer.sound_cmd2 = row["sound_cmd2"].ToString().Trim();
                displayer.sound_cmd3 = row["sound_cmd3"].ToString().Trim();
            }

            // After a server hit, the local row is deleted and then added again. This replaces any
            // stale copy, so a later offline call finds the same settings. The bool results of
            // both calls are ignored, and nothing is written when the server has no matching row
            // or when the read came from the local store.
            if (GConn.IsConnectServer && displayer!=null)
            {
                GConn.LocalDal.DelPosDisplayer(displayer);
                GConn.LocalDal.AddPosDisplayer(displayer);
            }

            return displayer;
        }

        /// <summary>
        /// 新增LED显示器
        /// </summary>
        /// <param name="displayer">LED显示器设置</param>
        /// <returns>true:新增成功,false:新增失败</returns>
        public bool AddPosDisplayer(t_sys_pos_display displayer)
        {
            // Writes to the local store only; the server copy is not changed here.
            return GConn.LocalDal.AddPosDisplayer(displayer);
        }

        /// <summary>
        /// 更新LED显示器
        /// </summary>
        /// <param name="displayer">LED显示器设置</param>
        /// <returns>true:更新成功,false:更新失败</returns>
        public bool UpdatePosDisplayer(t_sys_pos_display displayer)
        {
            // Updates only the local store. A later connected GetPosDisplay for the same model
            // overwrites this local row with the server's values.
            return GConn.LocalDal.UpdatePosDisplayer(displayer);
        }

        /// <summary>
        /// 删除LED显示器
        /// </summary>
        /// <param name="displayer">LED显示器设置</param>
        /// <returns>true:删除成功,false:删除失败</returns>
        public bool DelPosDisplayer(t_sys_pos_display displayer)
        {
            // Deletes only from the local store; the server row, if any, remains, and a later
            // connected read brings the settings back locally.
            return GConn.LocalDal.DelPosDisplayer(displayer);
        }
    }
}
