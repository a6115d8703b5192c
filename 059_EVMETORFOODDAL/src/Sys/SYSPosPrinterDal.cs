using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 小票打印机（t_sys_pos_printer，按设备名 dev_name）
    /// </summary>
    public class SYSPosPrinterDal : EntityDal<t_sys_pos_printer>
    {
        public SYSPosPrinterDal() : base("dev_name") { }

        public bool Exists(string dev_name)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_sys_pos_printer where dev_name = @dev_name",
                new SqlParameter("@dev_name", dev_name ?? string.Empty))) > 0;
        }

        public DataTable GetList()
        {
            return DBHelper.GetData("select * from t_sys_pos_printer order by dev_name");
        }

        public DataTable GetList(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_pos_printer where branch_no = @branch_no order by dev_name",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public int Delete(string dev_name)
        {
            return DBHelper.ExecuteSql("delete from t_sys_pos_printer where dev_name = @dev_name",
                new SqlParameter("@dev_name", dev_name ?? string.Empty));
        }
    }
}
