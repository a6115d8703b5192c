/*
 * Wraps a BDBranchInfoDal so branch records can be queried, checked, inserted, updated and deleted
 * through the IBaseBll contract, and turns a returned DataRow into a t_bd_branch_info. The lookup
 * methods hand the DAL's DataTable straight back to the caller. GetEntityByBranchNo runs the same
 * branch-number query and passes its first row through DataRowToIEntity. The write methods reduce
 * the DAL's integer result to a bool, so callers only see whether a positive count came back.
 */
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class BDBranchInfoBll : IBaseBll
    {
        /// <summary>
        /// One DAL instance is created per Bll object and shared by every method; nothing in this
        /// class replaces it.
        /// </summary>
        private BDBranchInfoDal _dal = new BDBranchInfoDal();

        public DataTable GetBranchInfo(string branch_no)
        {
            return _dal.GetBranchInfo(branch_no);
        }
        /// <summary>
        /// No filter is passed, so which rows come back is decided entirely by the DAL.
        /// </summary>
        public DataTable GetBranchInfo()
        {
            return _dal.GetBranchInfo();
        }
        /// <summary>
        /// Forwards the branch number to a different DAL query than GetBranchInfo(string) and
        /// returns that table unmodified.
        /// </summary>
        public DataTable GetCurrentBranch(string banchNo)
        {
            return _dal.GetCurrentBranch(banchNo);
        }
        /// <summary>
        /// Returns null rather than throwing when no branch matches; when several rows come back,
        /// only the first is mapped and the rest are ignored.
        /// </summary>
        public t_bd_branch_info GetEntityByBranchNo(string branch_no)
        {
            DataTable dt = _dal.GetBranchInfo(branch_no);
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntity(dt.Rows[0]) as t_bd_branch_info;
            }
            else
            {
                return null;
            }
        }

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// True only when the DAL reports a count above zero, so a result of 0 (nothing written) or
        /// a negative value both give false; Update and Delete apply the same test.
        /// </summary>
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// Each column is read by name, so the row's table must contain every column listed here or
        /// the DataRow indexer throws ArgumentException. area, pi_limited, dec_rate, price_ratio
        /// and vip_quota go through TryDec, and every other field is read with TryStr, so flags and
        /// codes stay strings on the entity.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_bd_branch_info branch = new t_bd_branch_info();
            branch.branch_no = SIString.TryStr(row["branch_no"]);
            branch.branch_name = SIString.TryStr(row["branch_name"]);
            branch.property = SIString.TryStr(row["property"]);
            branch.branch_man = SIString.TryStr(row["branch_man"]);
            branch.address = SIString.TryStr(row["address"]);
            branch.zip = SIString.TryStr(row["zip"]);
            branch.branch_email = SIString.TryStr(row["branch_email"]);
            branch.branch_tel = SIString.TryStr(row["branch_tel"]);
            branch.branch_fax = SIString.TryStr(row["branch_fax"]);
            branch.display_flag = SIString.TryStr(row["display_flag"]);
            branch.area = SIString.TryDec(row["area"]);
            branch.trade_type = SIString.TryStr(row["trade_type"]);
            branch.com_grant = SIString.TryStr(row["com_grant"]);
            branch.account = SIString.TryStr(row["account"]);
            branch.com_init = SIString.TryStr(row["com_init"]);
            branch.indep_bal = SIString.TryStr(row["indep_bal"]);
            branch.dc_no = SIString.TryStr(row["dc_no"]);
            branch.com_oper_up = SIString.TryStr(row["com_oper_up"]);
            branch.com_oper_down = SIString.TryStr(row["com_oper_down"]); 
            branch.pi_limited = SIString.TryDec(row["pi_limited"]);
            branch.dec_rate = SIString.TryDec(row["dec_rate"]);
            branch.price_ratio = SIString.TryDec(row["price_ratio"]);
            branch.price_option = SIString.TryStr(row["price_option"]);
            branch.vip_flag = SIString.TryStr(row["vip_flag"]);
            branch.vip_quota = SIString.TryDec(row["vip_quota"]);
            branch.vip_type = SIString.TryStr(row["vip_type"]);
            branch.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            branch.query_local_flag = SIString.TryStr(row["query_local_flag"]);
            branch.operator_flag = SIString.TryStr(row["operator_flag"]);
            branch.branch_clsno = SIString.TryStr(row["branch_clsno"]);
            branch.zbtg_flag = SIString.TryStr(row["zbtg_flag"]);
            branch.version_flag = SIString.TryStr(row["version_flag"]);
            branch.num_oper = SIString.TryStr(row["num_oper"]);
            branch.status = SIString.TryStr(row["status"]);

            return branch;
        }

        #endregion
    }


}
