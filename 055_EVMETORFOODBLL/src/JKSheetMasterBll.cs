/*
 * Forwards payment-in sheet reads and writes to a JKSheetMasterDal and maps rows to
 * t_rm_payin_master. There are two mappings: DataRowToIEntity uses the SIString Try helpers, while
 * DataRowToIEntityNew, which GetEntity uses, parses values itself and skips empty cells. The two
 * daily-sum methods return the decimal the DAL computes for a date, cashier, branch and pay-way
 * code. _dal serves these members, and a separate DAL goes to the base class through CommDal.
 */
using System;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    public class JKSheetMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Created by its initializer before the constructor body runs, so it is ready for every
        /// member, including the ones declared above the constructor.
        /// </summary>
        JKSheetMasterDal _dal = new JKSheetMasterDal();
        #region IBaseBll 成员


        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive affected-row count gives true; zero or a negative count gives false.
            return _dal.Insert(entity) > 0 ? true : false;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0 ? true : false;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0 ? true : false;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // This mapping reads branch_flag but not memo, which is the reverse of
            // DataRowToIEntityNew. The row must contain every column named here, or the indexer
            // throws.
            t_rm_payin_master model = new t_rm_payin_master();
            
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.selldate = SIString.TryDateTime(row["selldate"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.payin_date = SIString.TryDateTime(row["payin_date"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            return model;
        }

        #endregion

        #region 交款单

        /// <summary>
        /// 构造函数
        /// </summary>
        public JKSheetMasterBll()
            : base()
        {
            CommDal = new JKSheetMasterDal();
        }

        /// <summary>
        /// 获取门店营业员收款汇总表信息
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <returns></returns>
        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _dal.GetMasterBySheetNo(sheetNo);
            // A null table from the DAL gives null, the same as an empty one; only the first row
            // is mapped.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据Row创建交易单对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // Builds the entity directly rather than through DataRowToIEntity, so memo is filled
            // and branch_flag is left unset.
            t_rm_payin_master model = new t_rm_payin_master();

            // A database null comes back as DBNull.Value, whose ToString() is an empty string, so
            // these text fields become "" rather than null.
            model.sheet_no = row["sheet_no"].ToString();
            model.confirm_man = row["confirm_man"].ToString();
            // For a database null the cell is DBNull.Value with empty text, so the empty-string
            // test is what skips it and the date keeps the model's default. DateTime.Parse reads
            // the text with the current culture and throws FormatException on text it cannot read.
            if (row["work_date"] != null && row["work_date"].ToString() != "")
            {
                model.work_date = DateTime.Parse(row["work_date"].ToString());
            }
            model.trans_no = row["trans_no"].ToString();
            model.memo = row["memo"].ToString();
            model.branch_no = row["branch_no"].ToString();
            if (row["selldate"] != null && row["selldate"].ToString() != "")
            {
                model.selldate = DateTime.Parse(row["selldate"].ToString());
            }
            model.approve_flag = row["approve_flag"].ToString();
            if (row["oper_date"] != null && row["oper_date"].ToString() != "")
            {
                model.oper_date = DateTime.Parse(row["oper_date"].ToString());
            }
            if (row["payin_date"] != null && row["payin_date"].ToString() != "")
            {
                model.payin_date = DateTime.Parse(row["payin_date"].ToString());
            }
            if (row["sheet_amt"] != null && row["sheet_amt"].ToString() != "")
            {
                // decimal.Parse also follows the current culture; non-numeric text throws instead
                // of falling back to a default.
                model.sheet_amt = decimal.Parse(row["sheet_amt"].ToString());
            }
            // oper_id is set only when non-empty, so an empty cell leaves it at the model's
            // initial value rather than "", unlike the text fields above.
            if (row["oper_id"] != null && row["oper_id"].ToString() != "")
            {
                model.oper_id =row["oper_id"].ToString();
            }

            return model;
        }

        /// <summary>
        /// 查询交款员当日现金汇总
        /// </summary>
        /// <param name="dtiOperDate">日期</param>
        /// <param name="cashierNo">交款员</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="payWay">汇总模式，01：现金，02：信用卡，03：支票，04：购物卡，05：商品券，06：人民币，07：美元，08：储蓄卡</param>
        /// <returns></returns>
        public decimal GetCashierDaySum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            decimal cashSum = new decimal(0);
            // Returns the DAL's sum as it comes back; no rounding or currency handling happens
            // here.
            cashSum = _dal.GetCashierDaySum(dtiOperDate, cashierNo, branchNo, payWay);

            return cashSum;
        }

        /// <summary>
        /// 查询交款员当日本币已交款汇总
        /// </summary>
        /// <param name="dtiOperDate">日期</param>
        /// <param name="cashierNo">交款员</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="payWay">汇总方式，01：现金，02：信用卡，03：支票</param>
        /// <returns></returns>
        public decimal GetPayInSum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            decimal payInSum = new decimal(0);
            // All four filters go straight through, and the DAL's decimal comes back unchanged.
            payInSum = _dal.GetPayInSum(dtiOperDate, cashierNo, branchNo, payWay);

            return payInSum;
        }
        #endregion
    }
}
