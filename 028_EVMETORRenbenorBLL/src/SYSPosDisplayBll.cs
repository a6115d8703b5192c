/*
 * Business-layer access to display device settings stored as t_sys_pos_display rows, all through
 * one SYSPosDisplayDal. Alongside the IBaseBll members it offers lookups keyed by dev_name and by
 * branch number. GetPosDisplay and GetPosDisplayData both build an equality filter on dev_name and
 * call the DAL's Select: the first maps the first returned row into an entity, and the second
 * returns the whole table. Exists and Delete each have a dev_name overload that the DAL handles
 * directly.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class SYSPosDisplayBll:IBaseBll
    {
        //数据访问
        private SYSPosDisplayDal _dal = new SYSPosDisplayDal();


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // True when the DAL returns a positive value, false for 0.
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_pos_display entity = new t_sys_pos_display();

            // Device settings arrive as integers, strings, one decimal and one char, so model
            // property types must match these converters; for example flowid, disp_lines and
            // databit use TryInt, and baudrate uses TryDec.
            entity.flowid = SIString.TryInt(row["flowid"]);
            entity.flag_dtr = SIString.TryInt(row["flag_dtr"]);
            entity.flag_rts = SIString.TryInt(row["flag_rts"]);
            entity.disp_lines = SIString.TryInt(row["disp_lines"]);
            entity.disp_lang = SIString.TryStr(row["disp_lang"]);
            entity.disp_length = SIString.TryInt(row["disp_length"]);
            entity.init_cmd = SIString.TryStr(row["init_cmd"]);
            entity.disp_cmd_10 = SIString.TryStr(row["disp_cmd_10"]);
            entity.disp_cmd_11 = SIString.TryStr(row["disp_cmd_11"]);
            entity.disp_cmd_12 = SIString.TryStr(row["disp_cmd_12"]);
            entity.disp_cmd_20 = SIString.TryStr(row["disp_cmd_20"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.disp_cmd_21 = SIString.TryStr(row["disp_cmd_21"]);
            entity.disp_cmd_22 = SIString.TryStr(row["disp_cmd_22"]);
            entity.disp_light = SIString.TryInt(row["disp_light"]);
            entity.disp_black = SIString.TryStr(row["disp_black"]);
            entity.disp_price = SIString.TryStr(row["disp_price"]);
            entity.disp_total = SIString.TryStr(row["disp_total"]);
            entity.disp_paid = SIString.TryStr(row["disp_paid"]);
            entity.disp_chge = SIString.TryStr(row["disp_chge"]);
            entity.func_sound = SIString.TryInt(row["func_sound"]);
            entity.sound_cmd1 = SIString.TryStr(row["sound_cmd1"]);
            entity.dev_name = SIString.TryStr(row["dev_name"]);
            entity.sound_cmd2 = SIString.TryStr(row["sound_cmd2"]);
            entity.sound_cmd3 = SIString.TryStr(row["sound_cmd3"]);
            entity.dev_std = SIString.TryInt(row["dev_std"]);
            entity.port_type = SIString.TryStr(row["port_type"]);
            entity.baudrate = SIString.TryDec(row["baudrate"]);
            // parity is the only column read through TryChar, with '0' supplied as its second
            // argument.
            entity.parity = SIString.TryChar(row["parity"], '0');
            entity.databit = SIString.TryInt(row["databit"]);
            entity.stopbit = SIString.TryInt(row["stopbit"]);

            return entity;
        }

        #endregion

        /// <summary>
        /// 检测客显编号
        /// </summary>
        /// <param name="dev_name"></param>
        /// <returns></returns>
        public bool Exists(string dev_name)
        {
            // This overload works from the device name, whereas the interface Exists(IEntity)
            // works from a whole entity.
            return _dal.Exists(dev_name);
        }
        /// <summary>
        /// 获取客显信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetList(string branchNo)
        {
            return _dal.GetList(branchNo);
        }
        /// <summary>
        /// Without a branch number, the DAL's parameterless GetList is called.
        /// </summary>
        public DataTable GetList()
        {
            return _dal.GetList();
        }
        /// <summary>
        /// 删除客显
        /// </summary>
        /// <param name="dev_name"></param>
        /// <returns></returns>
        public int Delete(string dev_name)
        {
            // Unlike Delete(IEntity), which returns a bool, this returns the DAL's integer as is,
            // so callers compare it themselves.
            return _dal.Delete(dev_name);
        }
        /// <summary>
        /// 根据客显编号找客显信息
        /// </summary>
        /// <param name="dev_name"></param>
        /// <returns></returns>
        public t_sys_pos_display GetPosDisplay(string dev_name)
        {
            ListParams where = new ListParams();
            where.Add("dev_name", ComparOperators.Eq, ParamDataType.String, dev_name);
            DataTable dt = _dal.Select(where);
            // When several rows share the dev_name only Rows[0] is mapped, and when none match
            // null is returned.
            if (dt.Rows.Count > 0)
            {
                // The as cast yields a non-null result here because DataRowToIEntity always
                // creates a t_sys_pos_display.
                return DataRowToIEntity(dt.Rows[0]) as t_sys_pos_display;
            }
            return null;
        }
        /// <summary>
        /// 获取客显信息表
        /// </summary>
        /// <param name="dev_name"></param>
        /// <returns></returns>
        public DataTable GetPosDisplayData(string dev_name)
        {
            ListParams where = new ListParams();
            where.Add("dev_name", ComparOperators.Eq, ParamDataType.String, dev_name);
            // Uses the same filter as GetPosDisplay, but the table is returned unmapped and
            // without a check for an empty result.
            DataTable dt = _dal.Select(where);
            return dt;
        }
    }
}
