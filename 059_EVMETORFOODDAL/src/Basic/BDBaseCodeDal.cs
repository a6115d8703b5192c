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
    /// 通用档案（t_bd_base_code，按 type_no 分类）
    /// </summary>
    public class BDBaseCodeDal : EntityDal<t_bd_base_code>
    {
        public BDBaseCodeDal() : base("type_no", "code_id") { }

        public DataTable GetData(string type_no)
        {
            return DBHelper.GetData("select * from t_bd_base_code where type_no = @type_no order by code_id",
                new SqlParameter("@type_no", type_no ?? string.Empty));
        }

        /// <summary>
        /// 多单位（表 At_Much_Unit）
        /// </summary>
        public DataTable GetDataForMuchUnit()
        {
            return DBHelper.GetData("select * from At_Much_Unit");
        }
    }
}
