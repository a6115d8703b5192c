using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 往来单位（t_bd_supcust_info，supcust_flag：S 供应商，C 客户）
    /// </summary>
    public class BDSupcustInfoDal : EntityDal<t_bd_supcust_info>
    {
        public BDSupcustInfoDal() : base("supcust_no") { }

        public DataTable Select(string flag)
        {
            return DBHelper.GetData("select * from t_bd_supcust_info where supcust_flag = @flag order by supcust_no",
                new SqlParameter("@flag", flag ?? string.Empty));
        }

        public DataTable Select(string supcustNo, string flag)
        {
            return DBHelper.GetData("select * from t_bd_supcust_info where supcust_no = @supcust_no and supcust_flag = @flag",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@flag", flag ?? string.Empty));
        }

        /// <summary>
        /// 是否允许要货（order_flag）
        /// </summary>
        public string GetOrderFlag(string supcustNo)
        {
            return SIString.TryStr(DBHelper.GetSingle("select order_flag from t_bd_supcust_info where supcust_no = @supcust_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty))).Trim();
        }

        /// <summary>
        /// 账户余额（往来结算流水的合计，欠款为负）
        /// </summary>
        public decimal GetRcAmt(string supcustNo)
        {
            return SIString.TryDec(DBHelper.GetSingle("select sum(pay_amt) from t_fm_recpay_flow where supcust_no = @supcust_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty)));
        }

        /// <summary>
        /// 某单据之前、末次付款后的欠款：已审核未结清单据的未付金额
        /// </summary>
        public decimal GetLastNoPayAmt(string supcustNo, string sheetNo)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select sum(isnull(sheet_amt, 0) - isnull(paid_amt, 0)) from t_pm_sheet_master
                                                         where supcust_no = @supcust_no and approve_flag = '1' and sheet_no < @sheet_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@sheet_no", sheetNo ?? string.Empty)));
        }

        public decimal GetSumNoPayAmt(string supcustNo)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select sum(isnull(sheet_amt, 0) - isnull(paid_amt, 0)) from t_pm_sheet_master
                                                         where supcust_no = @supcust_no and approve_flag = '1'",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty)));
        }

        /// <summary>
        /// 往来单位是否存在，且分店可用（所属分店为空、为 ALL 或为该分店）
        /// </summary>
        public bool GetSupcust(string supcust_no, string branchNo)
        {
            return Convert.ToInt32(DBHelper.GetSingle(@"select count(1) from t_bd_supcust_info
                                                         where supcust_no = @supcust_no and (isnull(branch_no, '') in ('', 'ALL') or branch_no = @branch_no)",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 没有单据用到的往来单位才能删除
        /// </summary>
        public bool CanDelete(string supcust_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle(@"select (select count(1) from t_pm_sheet_master where supcust_no = @supcust_no)
                                                              + (select count(1) from t_wm_sheet_master where supcust_no = @supcust_no)
                                                              + (select count(1) from t_fm_recpay_master where supcust_no = @supcust_no)",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty))) == 0;
        }
    }
}
