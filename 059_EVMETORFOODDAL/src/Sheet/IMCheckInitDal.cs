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
    /// 盘点期初的两张表：正式表与备份表
    /// </summary>
    public enum IMCheckInitTbExtension
    {
        T_IM_CHECK_INIT,
        T_IM_CHECK_INIT_TMP
    }

    /// <summary>
    /// 盘点批次（主表 t_im_check_init，汇总 t_im_check_sum）
    /// </summary>
    public class IMCheckInitDal : SheetMasterDal<t_im_check_init, t_im_check_sum>
    {
        /// <summary>
        /// 分店未结束的盘点批次
        /// </summary>
        public DataTable GetInitSheetNo(string branchNo)
        {
            return DBHelper.GetData(@"select * from t_im_check_init where branch_no = @branch_no and isnull(approve_flag, '0') <> '1' order by sheet_no desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 批次下的盘点单
        /// </summary>
        public DataTable GetInitCheckNo(string sheet_no)
        {
            return DBHelper.GetData("select * from t_im_check_master where check_no = @sheet_no order by sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }

        /// <summary>
        /// 盘点期初参数变更后：按范围（类别或品牌）重记批次的盘点范围
        /// </summary>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            DBHelper.ExecuteSql(@"update t_im_check_init set check_range = @range, check_cls = @cls_brand, memo = @temp
                                  where sheet_no = @sheet_no and branch_no = @branch_no",
                new SqlParameter("@range", range ?? string.Empty), new SqlParameter("@cls_brand", clsBrand ?? string.Empty), new SqlParameter("@temp", tempStr ?? string.Empty),
                new SqlParameter("@sheet_no", checkNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 批次的库存是否已汇总（t_im_check_sum 有记录）
        /// </summary>
        public bool CheckSumStock(string sheet_no, string branch_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_im_check_sum where sheet_no = @sheet_no and branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 正式表或备份表中批次的记录数；branch_no 为空时不分分店，sum 为 true 时数汇总表
        /// </summary>
        public int GetCount(IMCheckInitTbExtension table, string sheet_no, string branch_no, bool sum)
        {
            string name = (sum ? "t_im_check_sum" : "t_im_check_renbenor") + (table == IMCheckInitTbExtension.T_IM_CHECK_INIT_TMP ? "_tmp" : string.Empty);
            string sql = "select count(1) from " + name + " where sheet_no = @sheet_no"
                + (string.IsNullOrEmpty(branch_no) ? string.Empty : " and branch_no = @branch_no");
            return Convert.ToInt32(DBHelper.GetSingle(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty)));
        }
    }
}
