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
    /// 品牌（t_bd_item_brand）
    /// </summary>
    public class BDItemBrandDal : EntityDal<t_bd_item_brand>
    {
        public BDItemBrandDal() : base("item_brandno") { }

        public string GetBrandNameByNo(string no)
        {
            return SIString.TryStr(DBHelper.GetSingle("select item_brandname from t_bd_item_brand where item_brandno = @no",
                new SqlParameter("@no", no ?? string.Empty)));
        }
    }
}
