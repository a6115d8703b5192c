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
    /// 供应商经营的商品（t_bd_supcust_item）
    /// </summary>
    public class BDSupcustItemDal
    {
        /// <summary>
        /// 换掉供应商的全部经营商品
        /// </summary>
        public void insert(string supcustNo, List<IEntity> detailEntityCollection)
        {
            EntitySql.ReplaceRows("delete from t_bd_supcust_item where supcust_no = @supcust_no",
                new[] { new SqlParameter("@supcust_no", supcustNo ?? string.Empty) }, detailEntityCollection);
        }
    }
}
