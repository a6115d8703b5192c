/*
 * Turns customer-display settings rows from the data layer into t_sys_pos_display objects and
 * passes display edits through to the local store. GetListPosDisplay reads every row from
 * GConn.LocalDal only. GetPosDisplay reads one display from GConn.ServerDal when
 * GConn.IsConnectServer is set, or from GConn.LocalDal otherwise, and after a server read it
 * writes a copy into the local store. Add, update and delete go to the local store only. Both
 * readers repeat the same column-to-field mapping, so a new column has to be added in both places.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_display = EVMETOR.Renbenor.Model.t_sys_pos_display;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    ///  显示屏业务层
    /// </summary>
    public class DisplayerBll
    {
        /// <summary>
        /// Builds one object per row of the local table, whatever the connection state; an empty
        /// table gives an empty list. Every numeric column goes through Convert.ToInt16 or ToInt32,
        /// which throws on DBNull or on non-numeric text, so one bad row aborts the whole call and
        /// no partial list is returned.
        /// </summary>
        public List<t_sys_pos_display> GetListPosDisplay()
        {
            List<t_sys_pos_display> listPosDisplay = new List<t_sys_pos_display>();
            DataTable tempData = GConn.LocalDal.GetListPosDisplay();
            t_sys_pos_display objPosDisplay;
            foreach (DataRow dr in tempData.Rows)
            {
                objPosDisplay = new t_sys_pos_display();
                // DBNull.ToString() yields an empty string, so text fields come out empty rather
                // than null when a column is NULL.
                objPosDisplay.dev_name = dr["dev_name"].ToString().Trim();
                // Convert.ToInt16 accepts only -32768..32767 and throws OverflowException beyond
                // that; baudrate below uses ToInt32 because common rates such as 115200 would not
                // fit in an Int16.
                objPosDisplay.dev_std = Convert.ToInt16(dr["dev_std"]);
                objPosDisplay.port_type = dr["port_type"].ToString().Trim();
                objPosDisplay.baudrate = Convert.ToInt32(dr["baudrate"]);
                // 'n' is passed to SIString.TryChar as the default value for the parity character.
                objPosDisplay.parity = SIString.TryChar(dr["parity"], 'n');
                objPosDisplay.databit = Convert.ToInt16(dr["databit"]);
                objPosDisplay.stopbit = Convert.ToInt16(dr["stopbit"]);
                objPosDisplay.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                objPosDisplay.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                objPosDisplay.disp_lines = Convert.ToInt16(dr["disp_lines"]);
                objPosDisplay.disp_lang = dr["disp_lang"].ToString().Trim();
                objPosDisplay.disp_length = Convert.ToInt16(dr["disp_length"]);
                objPosDisplay.init_cmd = dr["init_cmd"].ToString().Trim();
                objPosDisplay.disp_cmd_10 = dr["disp_cmd_10"].ToString().Trim();
                objPosDisplay.disp_cmd_11 = dr["disp_cmd_11"].ToString().Trim();
                objPosDisplay.disp_cmd_12 = dr["disp_cmd_12"].ToString().Trim();
                objPosDisplay.disp_cmd_20 = dr["disp_cmd_20"].ToString().Trim();
                objPosDisplay.disp_cmd_21 = dr["disp_cmd_21"].ToString().Trim();
                objPosDisplay.disp_cmd_22 = dr["disp_cmd_22"].ToString().Trim();
                objPosDisplay.disp_light = Convert.ToInt16(dr["disp_light"]);
                objPosDisplay.disp_black = dr["disp_black"].ToString().Trim();
                objPosDisplay.disp_price = dr["disp_price"].ToString().Trim();
                objPosDisplay.disp_total = dr["disp_total"].ToString().Trim();
                objPosDisplay.disp_paid = dr["disp_paid"].ToString().Trim();
                objPosDisplay.disp_chge = dr["disp_chge"].ToString().Trim();
                objPosDisplay.func_sound = Convert.ToInt16(dr["func_sound"]);
                objPosDisplay.sound_cmd1 = dr["sound_cmd1"].ToString().Trim();
                // sound_cmd2 and sound_cmd3 are each filled from their own column.
                objPosDisplay.sound_cmd2 = dr["sound_cmd2"].ToString().Trim();
                objPosDisplay.sound_cmd3 = dr["sound_cmd3"].ToString().Trim();
                listPosDisplay.Add(objPosDisplay);
            }
            return listPosDisplay;
        }

        /// <summary>
        /// Returns null in two cases: the name is "NONE", or the chosen source has no matching row.
        /// Callers must therefore null-check the result.
        /// </summary>
        public t_sys_pos_display GetPosDisplay(string custDisplayer)
        {
            t_sys_pos_display posDisplay = null;
            DataTable tempData = null;

            // The comparison is exact and case-sensitive, so "none" or " NONE" still triggers a
            // data-layer query.
            if (custDisplayer == "NONE")
            {
                return posDisplay;
            }
            // The source is picked from GConn.IsConnectServer at call time, and the same flag
            // later decides whether the result is copied to the local store.
            if (GConn.IsConnectServer)
            {
                tempData = GConn.ServerDal.GetPosDisplay(custDisplayer);
            }
            else
            {
                tempData = GConn.LocalDal.GetPosDisplay(custDisplayer);
            }

            // Only the first returned row is mapped; any further rows with the same name are
            // ignored.
            if (tempData.Rows.Count > 0)
            {
                DataRow dr = tempData.Rows[0];
                posDisplay = new t_sys_pos_display();
                posDisplay.dev_name = dr["dev_name"].ToString().Trim();
                posDisplay.dev_std = Convert.ToInt16(dr["dev_std"]);
                posDisplay.port_type = dr["port_type"].ToString().Trim();
                posDisplay.baudrate = Convert.ToInt32(dr["baudrate"]);
                posDisplay.parity = SIString.TryChar(dr["parity"], 'n');
                posDisplay.databit = Convert.ToInt16(dr["databit"]);
                posDisplay.stopbit = Convert.ToInt16(dr["stopbit"]);
                posDisplay.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                posDisplay.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                posDisplay.disp_lines = Convert.ToInt16(dr["disp_lines"]);
                posDisplay.disp_lang = dr["disp_lang"].ToString().Trim();
                posDisplay.disp_length = Convert.ToInt16(dr["disp_length"]);
                posDisplay.init_cmd = dr["init_cmd"].ToString().Trim();
                posDisplay.disp_cmd_10 = dr["disp_cmd_10"].ToString().Trim();
                posDisplay.disp_cmd_11 = dr["disp_cmd_11"].ToString().Trim();
                posDisplay.disp_cmd_12 = dr["disp_cmd_12"].ToString().Trim();
                posDisplay.disp_cmd_20 = dr["disp_cmd_20"].ToString().Trim();
                posDisplay.disp_cmd_21 = dr["disp_cmd_21"].ToString().Trim();
                posDisplay.disp_cmd_22 = dr["disp_cmd_22"].ToString().Trim();
                posDisplay.disp_light = Convert.ToInt16(dr["disp_light"]);
                posDisplay.disp_black = dr["disp_black"].ToString().Trim();
                posDisplay.disp_price = dr["disp_price"].ToString().Trim();
                posDisplay.disp_total = dr["disp_total"].ToString().Trim();
                posDisplay.disp_paid = dr["disp_paid"].ToString().Trim();
                posDisplay.disp_chge = dr["disp_chge"].ToString().Trim();
                posDisplay.func_sound = Convert.ToInt16(dr["func_sound"]);
                posDisplay.sound_cmd1 = dr["sound_cmd1"].ToString().Trim();
                posDisplay.sound_cmd2 = dr["sound_cmd2"].ToString().Trim();
                posDisplay.sound_cmd3 = dr["sound_cmd3"].ToString().Trim();
            }
            //保存收银客显到本地
            if (GConn.IsConnectServer && posDisplay != null)
            {
                // Deleting before adding replaces the local copy rather than adding a second
                // record for the same display. The boolean results of both calls are not checked,
                // and nothing is copied when the server returned no row.
                GConn.LocalDal.DelPosDisplayer(posDisplay);
                GConn.LocalDal.AddPosDisplayer(posDisplay);
            }
            return posDisplay;
        }
        /// <summary>
        /// 增加客显配置
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool AddPosDisplayer(t_sys_pos_display displayer)
        {
            // Writes to the local store only, even when the server is connected, and returns the
            // data layer's result unchanged.
            bool successfl = GConn.LocalDal.AddPosDisplayer(displayer);
            return successfl;
        }
        /// <summary>
        /// 更新客显配置
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool UpdatePosDisplayer(t_sys_pos_display displayer)
        {
            // As with adding, only the local store is updated; GetPosDisplay will overwrite this
            // local record with the server copy on its next connected read.
            bool successfl = GConn.LocalDal.UpdatePosDisplayer(displayer);
            return successfl;
        }

        /// <summary>
        /// Deletes from the local store only; the server record is untouched.
        /// </summary>
        public bool DelPosDisplayer(t_sys_pos_display displayer)
        {
            return GConn.LocalDal.DelPosDisplayer(displayer);
        }
    }
}
