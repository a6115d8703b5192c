/*
 * Business layer for branch records that hands every call to one BDBranchInfoDal and adds little
 * logic of its own. The IBaseBll members pass entities or list parameters straight through and
 * turn the DAL's affected-row counts into booleans. DataRowToIEntity copies a DataTable row,
 * column by column, into a t_bd_branch_info. GetEntityByBranchNo chains the DAL's branch lookup
 * with that mapper to return a typed entity or null.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_bd_branch_info
	/// </summary>
	public class BDBranchInfoBll:IBaseBll
	{
         /// <summary>
         /// Created with the object and reused by every method, so all calls on one BDBranchInfoBll
         /// go through the same DAL instance.
         /// </summary>
         private readonly BDBranchInfoDal _dal=new BDBranchInfoDal();

        #region 实现的接口方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // True when the DAL reports one or more affected rows; a count of zero or less becomes
            // false, so callers cannot tell how many rows changed.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(IEntity entity)
        {
            // Same row-count-to-boolean rule as Insert.
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(IEntity entity)
        {
            // Same rule again: only a positive count from the DAL reads as a successful delete.
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询一批数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 把DataRow转换为具体实体
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Each row[...] lookup needs the column to exist in the row's table, or the DataRow
            // indexer throws, so the query behind the row must return every one of these columns.
            // Text columns go through SIString.TryStr; area, pi_limited, dec_rate, price_ratio and
            // vip_quota go through SIString.TryDec.
            t_bd_branch_info entity = new t_bd_branch_info();
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.branch_name = SIString.TryStr(row["branch_name"]);
            entity.property = SIString.TryStr(row["property"]);
            entity.branch_man = SIString.TryStr(row["branch_man"]);
            entity.address = SIString.TryStr(row["address"]);
            entity.zip = SIString.TryStr(row["zip"]);
            entity.branch_email = SIString.TryStr(row["branch_email"]);
            entity.branch_tel = SIString.TryStr(row["branch_tel"]);
            entity.branch_fax = SIString.TryStr(row["branch_fax"]);
            entity.display_flag = SIString.TryStr(row["display_flag"]);
            entity.area = SIString.TryDec(row["area"]);
            entity.trade_type = SIString.TryStr(row["trade_type"]);
            entity.com_grant = SIString.TryStr(row["com_grant"]);
            entity.account = SIString.TryStr(row["account"]);
            entity.com_init = SIString.TryStr(row["com_init"]);
            entity.indep_bal = SIString.TryStr(row["indep_bal"]);
            entity.dc_no = SIString.TryStr(row["dc_no"]);
            entity.com_oper_up = SIString.TryStr(row["com_oper_up"]);
            entity.com_oper_down = SIString.TryStr(row["com_oper_down"]);
            entity.pi_limited = SIString.TryDec(row["pi_limited"]);
            entity.dec_rate = SIString.TryDec(row["dec_rate"]);
            entity.price_ratio = SIString.TryDec(row["price_ratio"]);
            entity.price_option = SIString.TryStr(row["price_option"]);
            entity.vip_flag = SIString.TryStr(row["vip_flag"]);
            entity.vip_quota = SIString.TryDec(row["vip_quota"]);
            entity.vip_type = SIString.TryStr(row["vip_type"]);
            entity.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            entity.query_local_flag = SIString.TryStr(row["query_local_flag"]);
            entity.operator_flag = SIString.TryStr(row["operator_flag"]);
            entity.branch_clsno = SIString.TryStr(row["branch_clsno"]);
            entity.Status = SIString.TryStr(row["status"]);
            
            return entity;
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// The branch number is handed to the DAL unchecked; the parameterless overload below
        /// returns the DAL's unfiltered branch query.
        /// </summary>
        public DataTable GetBranchInfo(string branch_no)
        {
            return _dal.GetBranchInfo(branch_no);
        }

        public DataTable GetBranchInfo()
        {
            return _dal.GetBranchInfo();
        }

        /// <summary>
        /// Passes the branch number through unchanged; any filtering happens in the DAL.
        /// </summary>
        public DataTable GetCurrentBranch(string banchNo)
        {
            return _dal.GetCurrentBranch(banchNo);
        }

        public t_bd_branch_info GetEntityByBranchNo(string branch_no)
        {
            // Uses the same DAL query as GetBranchInfo(branch_no); only the first row is mapped,
            // so any further rows are ignored.
            DataTable dt = _dal.GetBranchInfo(branch_no);
            // A null table or one with no rows counts as no match, and the method returns null
            // rather than throwing, so callers must null-check the result.
            if (dt != null && dt.Rows.Count > 0)
            {
                // DataRowToIEntity always builds a t_bd_branch_info, so the as cast yields that
                // object rather than null.
                return this.DataRowToIEntity(dt.Rows[0]) as t_bd_branch_info;
            }
            return null;
        }
        #endregion
	}
}
