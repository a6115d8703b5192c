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
    /// 盘点单（主表 t_im_check_master，明细 t_im_check_detail）
    /// </summary>
    public class IMCheckMasterDal : SheetMasterDal<t_im_check_master, t_im_check_detail>
    {
        /// <summary>
        /// 盘点批次备份的商品库存（t_im_check_renbenor）
        /// </summary>
        public decimal GetCheckRenbenorStock(string sheet_no, string branch_no, string item_no)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select stock_qty from t_im_check_renbenor
                                                         where sheet_no = @sheet_no and branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@item_no", item_no ?? string.Empty)));
        }
    }
}
