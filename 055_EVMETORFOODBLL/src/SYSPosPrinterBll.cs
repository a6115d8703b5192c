/*
 * Gives access to t_sys_pos_printer records held by a SYSPosPrinterDal, both through IBaseBll and
 * through extra overloads keyed by device name. GetPosPrinter and GetPosPrinterData build the same
 * single equality filter on dev_name and run it through the DAL's Select. The first maps the first
 * matching row with DataRowToIEntity, and the second returns the whole table. Delete(string)
 * passes the DAL's count back as an int, whereas Delete(IEntity) reduces it to a bool.
 */
using System;
using System.Linq;
using System.Data;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class SYSPosPrinterBll : IBaseBll
    {
        private SYSPosPrinterDal _dal = new SYSPosPrinterDal();
        public bool Exists(string dev_name)
        {
            return _dal.Exists(dev_name);
        }
        public DataTable GetList(string branchNo)
        {
            return _dal.GetList(branchNo);
        }
        public DataTable GetList()
        {
            return _dal.GetList();
        }
        public int Delete(string dev_name)
        {
            return _dal.Delete(dev_name);
        }
        /// <summary>
        /// Returns null when no device matches the name; when several rows match, only the first is
        /// used.
        /// </summary>
        public t_sys_pos_printer GetPosPrinter(string dev_name)
        {
            ListParams listParams = new ListParams();
            // The filter has a single condition, dev_name equal to the argument, passed with the
            // string parameter type.
            listParams.Add("dev_name", ComparOperators.Equal, ParamDataType.String, dev_name);
            DataTable dt = _dal.Select(listParams);
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntity(dt.Rows[0]) as t_sys_pos_printer;

            }
            else
            {
                return null;
            }
        }
        public DataTable GetPosPrinterData(string dev_name)
        {
            ListParams listParams = new ListParams();
            listParams.Add("dev_name", ComparOperators.Equal, ParamDataType.String, dev_name);
            return _dal.Select(listParams);
        }
        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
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

        /// <summary>
        /// The integer port settings (flag_dtr, flag_rts, printer_type, printer_delay, dev_std,
        /// databit, stopbit) and flowid use TryInt, while baudrate uses TryDec. Every column read
        /// here must exist in the row's table.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_pos_printer pos = new t_sys_pos_printer();
            pos.flowid = SIString.TryInt(row["flowid"]);
            pos.flag_dtr = SIString.TryInt(row["flag_dtr"]);
            pos.flag_rts = SIString.TryInt(row["flag_rts"]);
            pos.printer_hz = SIString.TryStr(row["printer_hz"]);
            pos.printer_type = SIString.TryInt(row["printer_type"]);
            pos.printer_delay = SIString.TryInt(row["printer_delay"]);
            pos.printer_init = SIString.TryStr(row["printer_init"]);
            pos.printer_big = SIString.TryStr(row["printer_big"]);
            pos.printer_cut = SIString.TryStr(row["printer_cut"]);
            pos.branch_no = SIString.TryStr(row["branch_no"]);
            pos.dev_name = SIString.TryStr(row["dev_name"]);
            pos.dev_std = SIString.TryInt(row["dev_std"]);
            pos.port_type = SIString.TryStr(row["port_type"]);
            pos.baudrate = SIString.TryDec(row["baudrate"]);
            // The entity stores parity as a single char: the first character of the trimmed text,
            // or '\0' when nothing is left. So " E " gives 'E', "Even" gives 'E', and an empty or
            // all-space value gives '\0'.
            string parity = SIString.TryStr(row["parity"]).Trim();
            pos.parity = parity.Length > 0 ? parity[0] : '\0';
            pos.databit = SIString.TryInt(row["databit"]);
            pos.stopbit = SIString.TryInt(row["stopbit"]);
            return pos;
        }

        #endregion
    }


}
