using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSMenuDal (table t_sys_menu, key menu_id)
    /// </summary>
    public class SYSMenuDal : TableDal
    {
        public SYSMenuDal()
            : base(typeof(t_sys_menu), "menu_id")
        {
        }

        /// <summary>
        /// 这台机器（IP）是否设为开机即进入前台销售
        /// </summary>
        public bool CheckPosLoginStart(string machineIp)
        {
            return DBHelper.Exists(@"select count(1) from t_sys_system where sys_var_id = 'pos_login_start' and sys_var_value = '1'
                                     and pos_id in (select posid from t_sys_pos_status where hostip = @ip)", new SqlParameter("@ip", machineIp ?? string.Empty));
        }
    }
}
