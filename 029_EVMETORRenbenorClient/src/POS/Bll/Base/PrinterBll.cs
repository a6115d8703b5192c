using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 小票打印机设置(t_sys_pos_printer): read from head office when connected (and kept in the
    /// local store), else from the local store; the till's printer screen edits the local rows.
    /// </summary>
    public class PrinterBll
    {
        /// <summary>
        /// 读取打印机设置; null: 未设置
        /// </summary>
        public t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            DataTable dt = GConn.IsConnectServer
                ? GConn.ServerDal.GetPosPrinter(prinerName)
                : GConn.LocalDal.GetPosPrinter(prinerName);
            if (dt.Rows.Count <= 0)
            {
                return null;
            }
            t_sys_pos_printer printer = new EVMETOR.FOOD.Base.PrinterBll().RowToEntity(dt.Rows[0]);
            if (GConn.IsConnectServer)
            {
                GConn.LocalDal.DelPosPrinter(printer);
                GConn.LocalDal.AddPosPrinter(printer);
            }
            return printer;
        }

        /// <summary>添加打印机</summary>
        public bool AddPosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.AddPosPrinter(printer);
        }

        /// <summary>更新打印机</summary>
        public bool UpdatePosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.UpdatePosPrinter(printer);
        }

        /// <summary>删除打印机</summary>
        public bool DelPosPrinter(t_sys_pos_printer printer)
        {
            return GConn.LocalDal.DelPosPrinter(printer);
        }
    }
}
