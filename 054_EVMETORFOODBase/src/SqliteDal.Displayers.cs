/*
 * Seeds the display device table with six built-in customer display profiles. Each profile is
 * built as a t_sys_pos_display holding serial-port settings, a screen layout and comma-separated
 * command strings, and all six are collected in a list. For each one, GetPosDisplay is queried by
 * dev_name, and only profiles with no matching row are passed to AddPosDisplayer. Repeated calls
 * therefore fill in missing entries and leave existing ones untouched, including any that share a
 * name but hold edited settings.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_display = EVMETOR.Renbenor.Model.t_sys_pos_display;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        /// <summary>
        /// 插入客显
        /// </summary>
        public bool InsertMostDisplayer()
        {
            // Any failure in building, looking up or inserting a profile is caught once, at the
            // end of this block.
            try
            {
                //初始化客显 固定6条记录（数据库中不存在时插入）
                List<t_sys_pos_display> ps = new List<t_sys_pos_display>();
                // This first profile leaves init_cmd unassigned, so it is stored with whatever
                // default the model gives that property. The second profile does the same.
                t_sys_pos_display p1 = new t_sys_pos_display()
                {
                    dev_name = "PD－VFD8CV",
                    dev_std = 2,
                    port_type = "COM",
                    baudrate = 2400,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "di",
                    disp_lines = 1,
                    disp_length = 8,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "27,81,65,d,13",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "",
                    disp_cmd_22 = "",
                    disp_light = 1,
                    disp_black = "27,115,48",
                    disp_price = "27,115,49",
                    disp_total = "27,115,50",
                    disp_paid = "27,115,51",
                    disp_chge = "27,115,52"
                };
                // No database call happens while the list is being built; lookups and inserts
                // start only in the loop below.
                ps.Add(p1);
                // Two 20-character lines at 9600 baud, with commands for both disp_cmd_11 and
                // disp_cmd_21, and empty strings for all five amount fields.
                t_sys_pos_display p2 = new t_sys_pos_display()
                {
                    dev_name = "HP-PD220VFD-NQ",
                    dev_std = 2,
                    port_type = "COM",
                    baudrate = 9600,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "en",
                    disp_lines = 2,
                    disp_length = 20,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "27,76,65,d,13",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "27,81,66,d,13",
                    disp_cmd_22 = "",
                    disp_light = 1,
                    disp_black="",
                    disp_price="",
                    disp_total="",
                    disp_paid="",
                    disp_chge=""
                };
                ps.Add(p2);
                // Every command field, including init_cmd, is an empty string and disp_light is 0,
                // so only the port and layout values give this profile content.
                t_sys_pos_display p3 = new t_sys_pos_display()
                {
                    dev_name = "IBM POS300/4614 P80",
                    dev_std = 2,
                    init_cmd = "",
                    port_type = "COM",
                    baudrate = 9600,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "en",
                    disp_lines = 2,
                    disp_length = 20,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "",
                    disp_cmd_22 = "",
                    disp_light = 0,
                    disp_black="",
                    disp_price="",
                    disp_total="",
                    disp_paid="",
                    disp_chge=""
                };
                ps.Add(p3);
                // disp_price is assigned before disp_black here; the order inside an object
                // initializer does not matter, because each named property simply receives its
                // value.
                t_sys_pos_display p4 = new t_sys_pos_display()
                {
                    dev_name = "甘雨GY-1008L",
                    dev_std = 2,
                    init_cmd = "27,64",
                    port_type = "COM",
                    baudrate = 2400,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "di",
                    disp_lines = 1,
                    disp_length = 8,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "27,81,d,13",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "",
                    disp_cmd_22 = "",
                    disp_light = 1,
                    disp_price="27,115,48",
                    disp_black="27,115,50",
                    disp_total="27,115,51",
                    disp_paid="27,115,52",
                    disp_chge="27,115,53"
                };
                ps.Add(p4);
                // Of the five amount fields, only disp_total is non-empty in this profile.
                t_sys_pos_display p5 = new t_sys_pos_display()
                {
                    dev_name = "Posiflex PD-100",
                    dev_std = 2,
                    init_cmd = "21,20,02",
                    port_type = "COM",
                    baudrate = 2400,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "di",
                    disp_lines = 1,
                    disp_length = 8,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "21,02,d,13",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "",
                    disp_cmd_22 = "",
                    disp_light = 1,
                    disp_price="",
                    disp_black="",
                    disp_total="21,01,48,01",
                    disp_paid="",
                    disp_chge=""
                };
                ps.Add(p5);
                // Unlike the other profiles, this one combines disp_lang "cn" with two lines of 8
                // characters and disp_light 0.
                t_sys_pos_display p6 = new t_sys_pos_display()
                {
                    dev_name = "PD8000A",
                    dev_std = 2,
                    init_cmd = "31,17",
                    port_type = "COM",
                    baudrate = 2400,
                    parity = 'n',
                    databit = 8,
                    stopbit = 1,
                    flag_dtr = 0,
                    flag_rts = 0,
                    disp_lang = "cn",
                    disp_lines = 2,
                    disp_length = 8,
                    disp_cmd_10 = "",
                    disp_cmd_11 = "31,",
                    disp_cmd_12 = "",
                    disp_cmd_20 = "",
                    disp_cmd_21 = "",
                    disp_cmd_22 = "",
                    disp_light = 0,
                    disp_price="",
                    disp_black="",
                    disp_total="",
                    disp_paid="",
                    disp_chge=""
                };
                ps.Add(p6);
                // Profiles are checked in list order, p1 through p6. If a lookup or insert throws,
                // the profiles after that one are not attempted.
                foreach (t_sys_pos_display p in ps)
                {
                    // Only the name is compared. A stored row with this dev_name counts as present
                    // even if its other settings differ, and nothing is updated in that case.
                    if (GetPosDisplay(p.dev_name).Rows.Count == 0)
                    {
                        // Sets dev_std to 2 again right before the insert, so every seeded row
                        // gets that value even if a profile above is later changed.
                        p.dev_std = 2;
                        AddPosDisplayer(p);
                    }
                }
                // This is the only return, so the method yields true whether zero or all six rows
                // were added. It never returns false; failures throw instead.
                return true;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message. The
                // original exception type and its stack trace are not passed on.
                throw new Exception(ex.Message);
            }
        }
    }
}
