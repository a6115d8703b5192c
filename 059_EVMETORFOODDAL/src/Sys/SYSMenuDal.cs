using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 菜单（t_sys_menu）
    /// </summary>
    public class SYSMenuDal : EntityDal<t_sys_menu>
    {
        public SYSMenuDal() : base("menu_id") { }

        /// <summary>
        /// 菜单及分店桌面上的排序（sort_no_branch，取自 t_sys_menu_branch_desktop）；在分店桌面上的菜单
        /// 为常用菜单（normal = '1'）
        /// </summary>
        public DataTable Select(ListParams listParms, string branch_no)
        {
            string where = listParms.GetWhereSentence();
            string sql = @"select * from (select m.*, d.sort_no as sort_no_branch,
                                                   case when d.menu_id is null then '0' else '1' end as normal
                                            from t_sys_menu m
                                            left join t_sys_menu_branch_desktop d on d.menu_id = m.menu_id and d.branch_no = @menu_branch_no) t "
                         + where + " order by menu_id";
            List<SqlParameter> parms = new List<SqlParameter>(listParms.SqlParms);
            parms.Add(new SqlParameter("@menu_branch_no", branch_no ?? string.Empty));
            return DBHelper.GetData(sql, parms.ToArray());
        }
    }
}
