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
    /// 收银机的销售类别（t_rm_salecls_info，按 pos_id）
    /// </summary>
    public class SYSSaleClsDal : EntityDal<t_rm_salecls_info>
    {
        public SYSSaleClsDal() : base("pos_id", "big_cls") { }

        public DataTable GetSaleCls(string pos_id)
        {
            return DBHelper.GetData("select * from t_rm_salecls_info where pos_id = @pos_id order by big_cls",
                new SqlParameter("@pos_id", pos_id ?? string.Empty));
        }

        /// <summary>
        /// 换掉收银机的全部销售类别
        /// </summary>
        public bool SaveData(string pos_id, List<t_rm_salecls_info> listSaleCls)
        {
            return EntitySql.ReplaceRows("delete from t_rm_salecls_info where pos_id = @pos_id",
                new[] { new SqlParameter("@pos_id", pos_id ?? string.Empty) }, listSaleCls.Cast<IEntity>());
        }

        public string GetItemClsName(string clsNo)
        {
            return SIString.TryStr(DBHelper.GetSingle("select item_clsname from t_bd_item_cls where item_clsno = @no",
                new SqlParameter("@no", clsNo ?? string.Empty)));
        }
    }
}
