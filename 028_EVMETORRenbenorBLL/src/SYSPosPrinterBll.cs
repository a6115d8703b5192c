/*
 * Business-layer object for POS printer settings, looked up by device name. On top of the IBaseBll
 * members, it offers device-name overloads of Exists and Delete and branch-level lists, all
 * forwarded to one SYSPosPrinterDal instance. GetPosPrinter and GetPosPrinterData both build a
 * single equality filter on dev_name and run it through the generic Select. GetPosPrinter maps the
 * first row to a model via DataRowToIEntity, and GetPosPrinterData returns the raw table.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  SYSPosPrinterBll : IBaseBll
	{
		/// <summary>
		/// The field has no access modifier, so it is private.
		/// </summary>
		SYSPosPrinterDal _dal = new SYSPosPrinterDal();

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

        /// <summary>
        /// Unlike Delete(IEntity), this overload returns the data layer's raw integer instead of a
        /// bool.
        /// </summary>
        public int Delete(string dev_name)
        {
            return _dal.Delete(dev_name);
        }

        public t_sys_pos_printer GetPosPrinter(string dev_name)
        {
            ListParams ListParms = new ListParams();
            // dev_name is compared for equality as a character value.
            ListParms.Add("dev_name", ComparOperators.Equal, ParamDataType.Chr, dev_name);
            DataTable posPrinter = _dal.Select(ListParms);
            // When several rows match, only the first is used; when none match, the method returns
            // null, which callers must check.
            if (posPrinter.Rows.Count > 0)
                return DataRowToIEntity(posPrinter.Rows[0]) as t_sys_pos_printer;
            return null;
        }

        public DataTable GetPosPrinterData(string dev_name)
        {
            ListParams ListParms = new ListParams();
            ListParms.Add("dev_name", ComparOperators.Equal, ParamDataType.Chr, dev_name);
            return _dal.Select(ListParms);
        }
        #region 待定IBaseBll 接口函数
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
        /// The as cast in GetPosPrinter always succeeds because this method always returns a
        /// t_sys_pos_printer.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_sys_pos_printer posPrinterRow = new t_sys_pos_printer();
            posPrinterRow.flowid = row["flowid"].TryInt();
            posPrinterRow.flag_dtr = row["flag_dtr"].TryInt();
            posPrinterRow.flag_rts = row["flag_rts"].TryInt();
            posPrinterRow.printer_hz = row["printer_hz"].TryStr();
            posPrinterRow.printer_type = row["printer_type"].TryInt();
            posPrinterRow.printer_delay = row["printer_delay"].TryInt();
            posPrinterRow.printer_init = row["printer_init"].TryStr();
            posPrinterRow.printer_big = row["printer_big"].TryStr();
            posPrinterRow.printer_cut = row["printer_cut"].TryStr();
            posPrinterRow.branch_no = row["branch_no"].TryStr();
            posPrinterRow.dev_name = row["dev_name"].TryStr();
            posPrinterRow.dev_std = row["dev_std"].TryInt();
            posPrinterRow.port_type = row["port_type"].TryStr();
            posPrinterRow.baudrate = row["baudrate"].TryDec();
            // parity is the only column read as a char, with '0' passed as the argument.
            posPrinterRow.parity = row["parity"].TryChar('0');
            posPrinterRow.databit = row["databit"].TryInt();
            posPrinterRow.stopbit = row["stopbit"].TryInt();
            return posPrinterRow;
        }

        #endregion
	}
}
