/*
 * Reads, writes and checks t_bd_supcust_info records through BDSupcustInfoDal, and derives a few
 * values from them. GetEntity and AutoSetPayDate both query the DAL, then build a
 * t_bd_supcust_info from the first matching row with DataRowToIEntity. AutoSetPayDate picks a
 * payment date from the record's check_out_flag. When no record is found, or the flag is
 * unrecognised, it falls back to a day offset read from the external_ralvibex system parameter.
 * The class holds two separate BDSupcustInfoDal instances. GetEntity is the only method that uses
 * the second one.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class BDSupcustInfoBll : IBaseBll
    {
        private BDSupcustInfoDal _dal = new BDSupcustInfoDal();
        /// <summary>
        /// This second DAL instance is of the same type as _dal. Only GetEntity uses it.
        /// </summary>
        private BDSupcustInfoDal _bDSupcustInfoDal = new BDSupcustInfoDal();

        #region 自定义方法 
        public DataTable Select(string supcustNo,string flag)
        {
            return _dal.Select(supcustNo, flag);
        }
        /// <summary>
        /// The flag comes before the number here, which is the reverse of Select(supcustNo, flag).
        /// The method returns null when nothing matches. When several rows match, only the first is
        /// mapped.
        /// </summary>
        public IEntity GetEntity(string supcustFlag, string supcustNo)
        {
            ListParams listParms = new ListParams();
            listParms.Add("supcust_flag", ComparOperators.Eq,
                        ParamDataType.String, supcustFlag);
            listParms.Add("supcust_no", ComparOperators.Eq,
                        ParamDataType.String, supcustNo);
            DataTable dt = _bDSupcustInfoDal.Select(listParms);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToIEntity(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public bool IsOrderFlag(string supcustNo)
        {
            string orderFlag = _dal.GetOrderFlag(supcustNo);
            // A null, empty or "0" order flag means no. Any other value, such as "1", means yes.
            if (string.IsNullOrEmpty(orderFlag) || orderFlag == "0")
            {
                return false;
            }
            return true;
        }
        public decimal GetRcAmt(string supcustNo)
        {
            // The DAL figure is negated, so a DAL value of 250 is returned as -250, and -80
            // becomes 80.
            return _dal.GetRcAmt(supcustNo) * -1;
        }

        public decimal GetLastNoPayAmt(string supcustNo, string sheetNo)
        {
            return _dal.GetLastNoPayAmt(supcustNo, sheetNo);
        }

        public decimal GetSumNoPayAmt(string supcustNo)
        {
            return _dal.GetSumNoPayAmt(supcustNo);
        }


        /// <summary>
        /// The flag comes first here, but the call below passes it second to Select(supcustNo,
        /// flag). Every branch starts from DateTime.Now, so the result keeps the current time of
        /// day rather than midnight.
        /// </summary>
        public DateTime AutoSetPayDate(string flag, string supcustNo)
        {
            DateTime result = DateTime.Now;

            DataTable dt = Select(supcustNo, flag);

            // With no record for this number and flag, the date is today shifted by the day count
            // taken from system parameter external_ralvibex.
            if (dt.Rows.Count == 0)
            {
                return DateTime.Now.AddDays(SIString.TryLong(GCommonBll.GetSysParm("000", "external_ralvibex", "0")));
            }

            t_bd_supcust_info entity = DataRowToIEntity(dt.Rows[0]) as t_bd_supcust_info;

            switch (entity.check_out_flag)
            {
                case "0":
                    result = DateTime.Now.AddDays(SIString.TryLong(GCommonBll.GetSysParm("000", "external_ralvibex", "0")));
                    break;
                // Flag "1" adds a fixed number of days. For example, check_out_day 30 gives today
                // plus 30 days. A value of zero or less leaves the result at now.
                case "1":
                    if (SIString.TryDec(entity.check_out_day) > 0)
                        result = DateTime.Now.AddDays(SIString.TryInt(entity.check_out_day));
                    break;
                // Flag "2" moves the result to a day of the month held in check_out_date. Values
                // of zero or less, and values above 28, leave the result at now.
                case "2":
                    if (SIString.TryDec(entity.check_out_date) > 0)
                    {
                        // Capping the day at 28 means the target day exists in every month,
                        // including February.
                        if (SIString.TryDec(entity.check_out_date) <= 28)//日期小于28日   
                        {
                            // The comparison is strict. If today is the 10th and the day is 15,
                            // the result is the 15th of this month, 5 days ahead. If today is
                            // already the 15th, the result moves to the 15th of next month.
                            if (SIString.TryDec(entity.check_out_date) > DateTime.Now.Day)
                            {
                                result = result.AddDays(SIString.TryLong(entity.check_out_date) - DateTime.Now.Day);
                            }
                            else
                            {
                                // The day is shifted from the date a month on, as AddMonths
                                // clamps to month end: 31 January with check-out day 15 gives
                                // 28 February, then 15 February.
                                result = result.AddMonths(1);
                                result = result.AddDays(SIString.TryLong(entity.check_out_date) - result.Day);
                            }
                        }
                    }
                    break;
                case "3":
                    // Flag "3" means the payment date is now.
                    result = DateTime.Now;
                    break;
                // Any other flag value, including an empty one, gets the same parameter-based
                // offset as flag "0" and the no-record path.
                default:
                    result = DateTime.Now.AddDays(SIString.TryLong(GCommonBll.GetSysParm("000", "external_ralvibex", "0")));
                    break;
            }

            return result;

        }

        public DataTable Select(string flag)
        {
            return _dal.Select(flag);
        }
        #endregion

        #region 基础方法

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// Note the argument order: the value to look for comes before the column name.
        /// </summary>
        public bool Exists(string colValue, string colName)
        {
            return _dal.Exists(colValue, colName);
        }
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
        /// <summary>
        /// 查询供应商编码
        /// </summary>
        public bool GetSupcust(string supcust_no, string branchNo)
        {

            return _dal.GetSupcust(supcust_no, branchNo);
        }

        public bool CanDelete(string supcust_no)
        {
            return _dal.CanDelete(supcust_no);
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
        /// The row must contain all forty named columns, or the DataRow indexer throws. modify_date
        /// is the only field converted with DateTime.Now as an extra argument. check_out_date and
        /// check_out_day are stored as decimals, and AutoSetPayDate converts them again when it
        /// uses them.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_bd_supcust_info model = new t_bd_supcust_info();
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.supcust_flag = SIString.TryStr(row["supcust_flag"]);
            model.sup_name = SIString.TryStr(row["sup_name"]);
            model.region_no = SIString.TryStr(row["region_no"]);
            model.sup_type = SIString.TryStr(row["sup_type"]);
            model.sup_man = SIString.TryStr(row["sup_man"]);
            model.sup_addr = SIString.TryStr(row["sup_addr"]);
            model.zip = SIString.TryStr(row["zip"]);
            model.sup_email = SIString.TryStr(row["sup_email"]);
            model.sup_tel = SIString.TryStr(row["sup_tel"]);
            model.sup_fax = SIString.TryStr(row["sup_fax"]);
            model.sup_acct_back = SIString.TryStr(row["sup_acct_back"]);
            model.sup_acct_no = SIString.TryStr(row["sup_acct_no"]);
            model.sup_tax_no = SIString.TryStr(row["sup_tax_no"]);
            model.display_flag = SIString.TryStr(row["display_flag"]);
            model.check_out_flag = SIString.TryStr(row["check_out_flag"]);
            model.check_out_date = SIString.TryDec(row["check_out_date"]);
            model.check_out_day = SIString.TryDec(row["check_out_day"]);
            model.credit_amt = SIString.TryDec(row["credit_amt"]);
            model.sub_no = SIString.TryStr(row["sub_no"]);
            model.pay_flag = SIString.TryStr(row["pay_flag"]);
            model.order_flag = SIString.TryStr(row["order_flag"]);
            model.purchase_day = SIString.TryInt(row["purchase_day"]);
            model.po_cycle = SIString.TryInt(row["po_cycle"]);
            model.ralvibex_level = SIString.TryStr(row["ralvibex_level"]);
            model.reg_type = SIString.TryStr(row["reg_type"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.purchase_week = SIString.TryStr(row["purchase_week"]);
            model.sale_way = SIString.TryStr(row["sale_way"]);
            model.shopcard = SIString.TryStr(row["shopcard"]);
            model.modify_date = SIString.TryDateTime(row["modify_date"], DateTime.Now);
            model.settle_branch = SIString.TryStr(row["settle_branch"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.mobile = SIString.TryStr(row["mobile"]);
            model.discount = SIString.TryDec(row["discount"]);
            model.trans_flag = SIString.TryStr(row["trans_flag"]);
            model.receive_management = SIString.TryStr(row["receive_management"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.cust_type = SIString.TryStr(row["cust_type"]);
            model.price_type = SIString.TryStr(row["price_type"]);

            return model;
        }

        #endregion
    }
}
