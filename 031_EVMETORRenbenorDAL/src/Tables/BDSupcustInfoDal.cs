using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDSupcustInfoDal (table t_bd_supcust_info, key supcust_no)
    /// </summary>
    public class BDSupcustInfoDal : TableDal
    {
        public BDSupcustInfoDal()
            : base(typeof(t_bd_supcust_info), "supcust_no")
        {
        }

        /// <summary>
        /// 一个往来单位（supcust_flag 为 flag：S 供应商、C 客户）
        /// </summary>
        public DataTable Select(string supcustNo, string flag)
        {
            return DBHelper.GetData("select * from t_bd_supcust_info where supcust_no = @supcust_no and supcust_flag = @flag",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@flag", flag ?? string.Empty));
        }

        /// <summary>
        /// 一类往来单位
        /// </summary>
        public DataTable Select(string flag)
        {
            return DBHelper.GetData("select * from t_bd_supcust_info where supcust_flag = @flag order by supcust_no", new SqlParameter("@flag", flag ?? string.Empty));
        }

        /// <summary>
        /// 某列（列名由调用方给出，只接受列名字符）等于该值的往来单位是否存在
        /// </summary>
        public bool Exists(string colValue, string colName)
        {
            string col = (colName ?? string.Empty).Trim();
            if (col.Length == 0 || !col.All(c => char.IsLetterOrDigit(c) || c == '_'))
                return false;
            return DBHelper.Exists("select count(1) from t_bd_supcust_info where " + col + " = @value", new SqlParameter("@value", colValue ?? string.Empty));
        }

        /// <summary>
        /// 冻结业务标志（order_flag）
        /// </summary>
        public string GetOrderFlag(string supcustNo)
        {
            return Text(DBHelper.GetSingle("select order_flag from t_bd_supcust_info where supcust_no = @supcust_no", new SqlParameter("@supcust_no", supcustNo ?? string.Empty)));
        }

        /// <summary>
        /// 往来结余：往来流水中应结未结金额之和（付款为负）
        /// </summary>
        public decimal GetRcAmt(string supcustNo)
        {
            return Number(DBHelper.GetSingle("select sum(isnull(should_amt, 0) - isnull(already_amt, 0)) from t_fm_recpay_flow where supcust_no = @supcust_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty)));
        }

        /// <summary>
        /// 一张单据还未结清的金额
        /// </summary>
        public decimal GetLastNoPayAmt(string supcustNo, string sheetNo)
        {
            return Number(DBHelper.GetSingle("select sum(isnull(should_amt, 0) - isnull(already_amt, 0)) from t_fm_recpay_flow where supcust_no = @supcust_no and voucher_no = @sheet_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty), new SqlParameter("@sheet_no", sheetNo ?? string.Empty)));
        }

        /// <summary>
        /// 全部未结清的金额（未结算的流水）
        /// </summary>
        public decimal GetSumNoPayAmt(string supcustNo)
        {
            return Number(DBHelper.GetSingle("select sum(isnull(should_amt, 0) - isnull(already_amt, 0)) from t_fm_recpay_flow where supcust_no = @supcust_no and isnull(settle_flag, '0') <> '1'",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty)));
        }

        /// <summary>
        /// 往来单位是否本店可用（结算机构为本店或未指定）
        /// </summary>
        public bool GetSupcust(string supcust_no, string branchNo)
        {
            return DBHelper.Exists("select count(1) from t_bd_supcust_info where supcust_no = @supcust_no and (isnull(settle_branch, '') = '' or settle_branch = @branch_no or branch_no = @branch_no)",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 没有往来流水、也不是商品主供应商的往来单位才能删除
        /// </summary>
        public bool CanDelete(string supcust_no)
        {
            return !DBHelper.Exists(@"select count(1) from (select supcust_no from t_fm_recpay_flow where supcust_no = @supcust_no
                                      union all select main_supcust from t_bd_item_info where main_supcust = @supcust_no) t",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty));
        }
    }
}
