/*
 * Business layer for payin master sheets, built on BaseSheetBll and IBaseBll. It keeps its own
 * JKSheetMasterDal for its queries and gives the base class a separate instance through CommDal in
 * the constructor. GetEntity loads a sheet by number and maps it with DataRowToIEntityNew, which
 * parses the columns itself, while the IBaseBll mapper DataRowToIEntity goes through the SIString
 * helpers and reads a slightly different column set. The two sum methods pass the report filters
 * straight to the DAL.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_rm_payin_master
	/// </summary>
	public class JKSheetMasterBll  : BaseSheetBll,IBaseBll
	{
        #region 本类特有的方法
        /// <summary>
        /// Used by every method of this class; it is a different object from the one assigned to
        /// CommDal in the constructor.
        /// </summary>
        private readonly JKSheetMasterDal _dal=new JKSheetMasterDal();

        public JKSheetMasterBll()
        {
            // Gives the base class's CommDal a new JKSheetMasterDal of its own, separate from
            // _dal.
            CommDal = new JKSheetMasterDal();
        }
        



        /// <summary>
        /// Only the first row returned for sheetNo is mapped; a null or empty table yields null.
        /// </summary>
        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _dal.GetMasterBySheetNo(sheetNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }

       public IEntity DataRowToIEntityNew(DataRow row)
       {
           t_rm_payin_master entity = new t_rm_payin_master();
           // Text columns are copied with ToString, so a DBNull value becomes an empty string
           // rather than null.
           entity.sheet_no = row["sheet_no"].ToString();
           entity.confirm_man = row["confirm_man"].ToString();
           // The DataRow indexer returns DBNull rather than null for an empty value, and DBNull
           // converts to an empty string, so the second test is what skips empty dates and leaves
           // the property unassigned. A non-empty value that DateTime.Parse cannot read throws
           // FormatException.
           if (row["work_date"] != null && row["work_date"].ToString() != "")
           {
               entity.work_date = DateTime.Parse(row["work_date"].ToString());
           }

           entity.trans_no = row["trans_no"].ToString();
           entity.memo = row["memo"].ToString();
           entity.branch_no = row["branch_no"].ToString();
           if (row["selldate"] != null && row["selldate"].ToString() != "")
           {
               entity.selldate = DateTime.Parse(row["selldate"].ToString());
           }
           entity.approve_flag = row["approve_flag"].ToString();
           if (row["oper_date"] != null && row["oper_date"].ToString() != "")
           {
               entity.oper_date = DateTime.Parse(row["oper_date"].ToString());
           }
           if (row["payin_date"] != null && row["payin_date"].ToString() != "")
           {
               entity.payin_date = DateTime.Parse(row["payin_date"].ToString());
           }
           // Same guard for the amount; a stored 125.50 is turned into text and parsed back to
           // 125.50m with the current culture's number format.
           if (row["sheet_amt"] != null && row["sheet_amt"].ToString() != "")
           {
               entity.sheet_amt = decimal.Parse(row["sheet_amt"].ToString());
           }
           // oper_id is assigned only when non-empty, whereas the other text columns are always
           // copied.
           if (row["oper_id"] != null && row["oper_id"].ToString() != "")
           {
               entity.oper_id = row["oper_id"].ToString();
           }
           return entity;
       }
        /// <summary>
        /// 求和（收银日结报表）
        /// </summary>
        /// <param name="dtiOperDate"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public decimal GetCashierDaySum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            decimal result = new decimal(0);
            // The zero start value is replaced by whatever the DAL returns for the given date,
            // cashier, branch and payment way.
            result = _dal.GetCashierDaySum(dtiOperDate, cashierNo, branchNo, payWay);
            return result;
        }

        /// <summary>
        /// 总收款统计（收银日结报表）
        /// </summary>
        /// <param name="dtiOperDate"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public decimal GetPayInSum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            decimal result = new decimal(0);
            // As with GetCashierDaySum, the result is exactly the DAL's sum for these four
            // filters.
            result = _dal.GetPayInSum(dtiOperDate, cashierNo, branchNo, payWay);
            return result;
        }
        #endregion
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
            // Returns true only when the DAL reports a positive affected-row count.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(IEntity entity)
        {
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
            // Unlike DataRowToIEntityNew, this mapper reads branch_flag and leaves memo unset. It
            // converts dates and the amount through SIString.TryDateTime and TryDec instead of
            // parsing text itself.
            t_rm_payin_master entity = new t_rm_payin_master();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.trans_no = SIString.TryStr(row["trans_no"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.selldate = SIString.TryDateTime(row["selldate"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.payin_date = SIString.TryDateTime(row["payin_date"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.branch_flag = SIString.TryStr(row["branch_flag"]);
            return entity;
        }
        #endregion
    }
}
