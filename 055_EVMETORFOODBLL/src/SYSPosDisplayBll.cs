/*
 * Serves t_sys_pos_display device records, which are looked up by dev_name and by branch. Most
 * methods forward to one SYSPosDisplayDal; GetPosDisplay and GetPosDisplayData build an equality
 * filter on dev_name and run it through the data layer's Select, the first mapping the first
 * matching row through DataRowToIEntity and the second returning the raw table. Name-based Exists
 * and Delete overloads sit next to the IBaseBll ones, and the name-based Delete returns the data
 * layer's count rather than a bool.
 */
using System;
using System.Linq;

using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// SYSPosDisplayBll
    /// </summary>
    public class SYSPosDisplayBll : IBaseBll
    {
        private SYSPosDisplayDal _dal = new SYSPosDisplayDal();

        /// <summary>
        /// Checks by device name alone, unlike the IBaseBll overload below that takes a whole
        /// entity.
        /// </summary>
        public bool Exists(string dev_name)
        {
            return _dal.Exists(dev_name);
        }

        /// <summary>
        /// 根据支部编码获取支部下的所有客显设备
        /// </summary>
        /// <param name="branchNo">支部编码</param>
        /// <returns>返回数据集</returns>
        public DataTable GetList(string branchNo)
        {
            return _dal.GetList(branchNo);
        }

        /// <summary>
        /// 获取客显设备
        /// </summary>
        /// <returns>客显设备</returns>
        public DataTable GetList()
        {
            return _dal.GetList();
        }

        /// <summary>
        /// 删除指定设备名
        /// </summary>
        /// <param name="dev_name">设备名</param>
        /// <returns>删除成功的数量</returns>
        public int Delete(string dev_name)
        {
            // Returned as an int rather than a bool, unlike the entity overload further down.
            return _dal.Delete(dev_name);
        }

        public t_sys_pos_display GetPosDisplay(string dev_name)
        {
            ListParams listParms = new ListParams();
            // One equality condition on dev_name, typed as a string, is the only filter.
            listParms.Add("dev_name", ComparOperators.Equal, ParamDataType.String, dev_name);
            DataTable dt = _dal.Select(listParms);
            // With no match the method returns null, so callers must check; if several rows share
            // the name only the first is mapped, e.g. two rows with the same name give the entity
            // built from Rows[0].
            if (dt.Rows.Count > 0)
            {
                // The cast holds because DataRowToIEntity always builds a t_sys_pos_display.
                return (t_sys_pos_display)DataRowToIEntity(dt.Rows[0]);
            }

            return null;
        }

        public DataTable GetPosDisplayData(string dev_name)
        {
            ListParams listParms = new ListParams();
            listParms.Add("dev_name", ComparOperators.Equal, ParamDataType.String, dev_name);

            // Same filter as GetPosDisplay, but all matching rows come back as a DataTable with no
            // conversion to an entity.
            return _dal.Select(listParms);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive result means true, 0 means false.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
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
            // Integer settings such as disp_lines, databit and stopbit use TryInt, baudrate uses
            // TryDec, and the command strings use TryStr; every column listed must exist in the
            // row's table, since DataRow's indexer throws for unknown names.
            t_sys_pos_display entity = new t_sys_pos_display();

            entity.flowid             = SIString.TryInt(row["flowid"]);
            entity.flag_dtr           = SIString.TryInt(row["flag_dtr"]);
            entity.flag_rts           = SIString.TryInt(row["flag_rts"]);
            entity.disp_lines         = SIString.TryInt(row["disp_lines"]);
            entity.disp_lang          = SIString.TryStr(row["disp_lang"]);
            entity.disp_length        = SIString.TryInt(row["disp_length"]);
            entity.init_cmd           = SIString.TryStr(row["init_cmd"]);
            entity.disp_cmd_10        = SIString.TryStr(row["disp_cmd_10"]);
            entity.disp_cmd_11        = SIString.TryStr(row["disp_cmd_11"]);
            entity.disp_cmd_12        = SIString.TryStr(row["disp_cmd_12"]);
            entity.disp_cmd_20        = SIString.TryStr(row["disp_cmd_20"]);
            entity.branch_no          = SIString.TryStr(row["branch_no"]);
            entity.disp_cmd_21        = SIString.TryStr(row["disp_cmd_21"]);
            entity.disp_cmd_22        = SIString.TryStr(row["disp_cmd_22"]);
            entity.disp_light         = SIString.TryInt(row["disp_light"]);
            entity.disp_black         = SIString.TryStr(row["disp_black"]);
            entity.disp_price         = SIString.TryStr(row["disp_price"]);
            entity.disp_total         = SIString.TryStr(row["disp_total"]);
            entity.disp_paid          = SIString.TryStr(row["disp_paid"]);
            entity.disp_chge          = SIString.TryStr(row["disp_chge"]);
            entity.func_sound         = SIString.TryInt(row["func_sound"]);
            entity.sound_cmd1         = SIString.TryStr(row["sound_cmd1"]);
            entity.dev_name           = SIString.TryStr(row["dev_name"]);
            entity.sound_cmd2         = SIString.TryStr(row["sound_cmd2"]);
            entity.sound_cmd3         = SIString.TryStr(row["sound_cmd3"]);
            entity.dev_std            = SIString.TryInt(row["dev_std"]);
            entity.port_type          = SIString.TryStr(row["port_type"]);
            entity.baudrate           = SIString.TryDec(row["baudrate"]);
            entity.parity             = SIString.TryStr(row["parity"]);
            entity.databit            = SIString.TryInt(row["databit"]);
            entity.stopbit            = SIString.TryInt(row["stopbit"]);

            return entity;
        }
        
    }
}
