using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 会员类型（t_rm_vip_type）
    /// </summary>
    public class RMVipTypeDal : EntityDal<t_rm_vip_type>
    {
        public RMVipTypeDal() : base("type_id") { }

        /// <summary>
        /// 会员类型的备用字段（memo）
        /// </summary>
        public string GetVipt(string vipType)
        {
            return SIString.TryStr(DBHelper.GetSingle("select memo from t_rm_vip_type where type_id = @type_id",
                new SqlParameter("@type_id", vipType ?? string.Empty)));
        }
    }
}
