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
    /// 商品按键（t_sys_plukey，按分店）
    /// </summary>
    public class SYSPlukeyDal : EntityDal<t_sys_plukey>
    {
        public SYSPlukeyDal() : base("branch_no", "item_no") { }

        public DataTable GetItemKey(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_plukey where branch_no = @branch_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 换掉分店的全部商品按键
        /// </summary>
        public bool SaveData(string branchNo, List<t_sys_plukey> listKey)
        {
            return EntitySql.ReplaceRows("delete from t_sys_plukey where branch_no = @branch_no",
                new[] { new SqlParameter("@branch_no", branchNo ?? string.Empty) }, listKey.Cast<IEntity>());
        }
    }
}
