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
    /// 收银机功能键（t_rm_function，按分店与键位 pos_key）
    /// </summary>
    public class RMFunctionDal : EntityDal<t_rm_function>
    {
        public RMFunctionDal() : base("branch_no", "pos_key") { }

        /// <summary>
        /// 按条件取功能键（只按分店，不分键盘类型）
        /// </summary>
        public DataTable Select1(ListParams listParms)
        {
            return Select(listParms);
        }

        /// <summary>
        /// 换掉这些键所在分店与键盘类型的全部功能键
        /// </summary>
        public bool SaveData(List<t_rm_function> listfunc)
        {
            if (listfunc.Count == 0)
            {
                return true;
            }
            return EntitySql.ReplaceRows("delete from t_rm_function where branch_no = @branch_no and isnull(type, '') = @type",
                new[] { new SqlParameter("@branch_no", listfunc[0].branch_no ?? string.Empty), new SqlParameter("@type", listfunc[0].type ?? string.Empty) },
                listfunc.Cast<IEntity>());
        }
    }
}
