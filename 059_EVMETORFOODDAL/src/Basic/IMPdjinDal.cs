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
    /// 盘点机导入的数据（t_im_pdjin）
    /// </summary>
    public class IMPdjinDal
    {
        /// <summary>
        /// 新增一批盘点机数据
        /// </summary>
        public bool PDJ_t_im_pdjin(List<t_im_pdjin> lst)
        {
            return EntitySql.ReplaceRows(null, null, lst.Cast<IEntity>());
        }

        /// <summary>
        /// 分店某类型（check_flag）、尚未生成单据的盘点机数据
        /// </summary>
        public DataTable Sel_t_im_pdjin(string branNo, string sheet_type)
        {
            return DBHelper.GetData("select * from t_im_pdjin where branch_no = @branch_no and check_flag = @sheet_type and isnull(sheet_flag, '0') = '0'",
                new SqlParameter("@branch_no", branNo ?? string.Empty), new SqlParameter("@sheet_type", sheet_type ?? string.Empty));
        }

        /// <summary>
        /// 记下盘点机数据已生成的单据
        /// </summary>
        public bool Update_t_im_pdjin(string sheet_no, int sheet_flag, string ref_sheet_no)
        {
            return DBHelper.ExecuteSql("update t_im_pdjin set sheet_flag = @sheet_flag, ref_sheetno = @ref_sheet_no where sheet_no = @sheet_no",
                new SqlParameter("@sheet_flag", sheet_flag.ToString()), new SqlParameter("@ref_sheet_no", ref_sheet_no ?? string.Empty),
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty)) > 0;
        }
    }
}
