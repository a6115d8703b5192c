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
    /// 供应商经营的类别、品牌（t_bd_supcust_cls，use_way 区分类别与品牌）
    /// </summary>
    public class BDSupcustClsDal
    {
        /// <summary>
        /// 换掉供应商在该用途下的全部记录
        /// </summary>
        public void Insert(string supcustNo, string useWay, List<IEntity> detailEntityCollection)
        {
            EntitySql.ReplaceRows("delete from t_bd_supcust_cls where supcust_no = @supcust_no and use_way = @use_way",
                new[] { new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@use_way", useWay ?? string.Empty) }, detailEntityCollection);
        }
    }
}
