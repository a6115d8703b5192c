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
    /// 商品类别（t_bd_item_cls）
    /// </summary>
    public class BDItemClsDal : EntityDal<t_bd_item_cls>
    {
        public BDItemClsDal() : base("item_clsno") { }

        /// <summary>
        /// 编码或名称中含 filterValue 的类别（为空时全部）
        /// </summary>
        public DataTable GetClsData(string filterValue)
        {
            return DBHelper.GetData(@"select * from t_bd_item_cls
                                      where (@filter = '' or item_clsno like '%' + @filter + '%' or item_clsname like '%' + @filter + '%')
                                      order by item_clsno",
                new SqlParameter("@filter", filterValue ?? string.Empty));
        }

        public string GetClsNameByNo(string no)
        {
            return SIString.TryStr(DBHelper.GetSingle("select item_clsname from t_bd_item_cls where item_clsno = @no",
                new SqlParameter("@no", no ?? string.Empty)));
        }
    }
}
