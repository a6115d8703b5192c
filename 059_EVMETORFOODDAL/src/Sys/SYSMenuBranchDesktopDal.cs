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
    /// 分店桌面上的菜单及排序（t_sys_menu_branch_desktop）
    /// </summary>
    public class SYSMenuBranchDesktopDal : EntityDal<t_sys_menu_branch_desktop>
    {
        public SYSMenuBranchDesktopDal() : base("branch_no", "menu_id") { }

        /// <summary>
        /// 换掉分店的桌面菜单
        /// </summary>
        public bool Save(string branchNo, List<t_sys_menu_branch_desktop> listSaleflow)
        {
            return EntitySql.ReplaceRows("delete from t_sys_menu_branch_desktop where branch_no = @branch_no",
                new[] { new SqlParameter("@branch_no", branchNo ?? string.Empty) }, listSaleflow.Cast<IEntity>());
        }
    }
}
