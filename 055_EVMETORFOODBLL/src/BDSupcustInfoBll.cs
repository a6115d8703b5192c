/*
 * Business-layer wrapper for supplier and customer records, mostly forwarding calls to
 * BDSupcustInfoDal. GetEntity and AutoSetPayDate load rows and pass the first one through
 * DataRowToIEntity, so both rely on the query returning every column that method reads.
 * AutoSetPayDate then turns the record's check_out_flag and day fields into a payment date. For
 * unknown suppliers and some settlement codes it falls back to the external_ralvibex system
 * parameter, read through GCommonBll.GetSysParm. IsOrderFlag and GetRcAmt reshape single DAL
 * values into a bool and a sign-flipped amount.
 */
using System;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    public class BDSupcustInfoBll : IBaseBll
    {
        #region Public Method

        private BDSupcustInfoDal _dal = new BDSupcustInfoDal();
        /// <summary>
        /// The class holds two separate DAL instances: only GetEntity queries through
        /// _bDSupcustInfoDal, and every other method uses _dal.
        /// </summary>
        private BDSupcustInfoDal _bDSupcustInfoDal = new BDSupcustInfoDal();

        public DataTable Select(string supcustNo, string flag)
        {
            return _dal.Select(supcustNo, flag);
        }

        public IEntity GetEntity(string supcustFlag, string supcustNo)
        {
            ListParams parms = new ListParams();

            // Both conditions use equality, so the match on flag and number must be exact.
            parms.Add("supcust_flag", ComparOperators.Equal, ParamDataType.String, supcustFlag);
            parms.Add("supcust_no", ComparOperators.Equal, ParamDataType.String, supcustNo);

            DataTable dt = _bDSupcustInfoDal.Select(parms);

            // When several rows match, only the first is mapped; when none match, the result is
            // null, so callers must check before casting.
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntity(dt.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 返回是否允许要货
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public bool IsOrderFlag(string supcustNo)
        {
            string orderFlag = _dal.GetOrderFlag(supcustNo);           

            // null, an empty string and "0" all give false; any other value, such as "1", gives
            // true.
            if (String.IsNullOrEmpty(orderFlag)  || orderFlag == "0")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 取账户纸币金额
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public decimal GetRcAmt(string supcustNo)
        {
            // Returns the DAL amount with its sign flipped: -150 becomes 150 and 80 becomes -80.
            return -_dal.GetRcAmt(supcustNo);
        }

        /// <summary>
        /// 取供应商单据中末次付款后的欠款
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public decimal GetLastNoPayAmt(string supcustNo, string sheetNo)
        {
            return _dal.GetLastNoPayAmt(supcustNo, sheetNo);
        }

        /// <summary>
        /// 取供应商单据中末次付款后的欠款
        /// </summary>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public decimal GetSumNoPayAmt(string supcustNo)
        {
            return _dal.GetSumNoPayAmt(supcustNo);
        }

        /// <summary>
        /// 付款日期
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="supcustNo"></param>
        /// <returns></returns>
        public DateTime AutoSetPayDate(string flag, string supcustNo)
        {
            // This is the value returned whenever a case leaves dt untouched: code 1 with no
            // usable day, code 2 with no usable date or a date above 28. In those cases the result
            // is the current time, time of day included.
            DateTime dt = DateTime.Now;
            // Note the argument order: Select takes (supcustNo, flag), the reverse of this
            // method's parameters.
            DataTable dtInfo = this.Select(supcustNo, flag);

            // An unknown supplier falls back to the system parameter external_ralvibex, counted in days
            // from now. A missing or non-numeric parameter presumably gives 0 days.
            if (dtInfo.Rows.Count == 0)
            {
                return DateTime.Now.AddDays(SIString.TryLong( GCommonBll.GetSysParm("000", "external_ralvibex", "0") ) );
            }

            // The as cast would give null for any other entity type; DataRowToIEntity below always
            // builds a t_bd_supcust_info.
            t_bd_supcust_info info = this.DataRowToIEntity(dtInfo.Rows[0]) as t_bd_supcust_info;

            //重新自动调整账期
            switch (info.check_out_flag)
            {
                case "0"://自定天数
                    dt = DateTime.Now.AddDays(SIString.TryLong( GCommonBll.GetSysParm("000", "external_ralvibex", "0") ) );
                    break;
                case "1"://每月结算日
                    // For a null check_out_day the <= 0 test is false and the == null test catches
                    // it, so null and non-positive values both keep the current time. For example,
                    // check_out_day 30 gives now plus 30 days.
                    if (info.check_out_day <= 0 || info.check_out_day == null)
                    {
                        break;
                    }
                    dt = DateTime.Now.AddDays(SIString.TryInt(info.check_out_day) );
                    break;
                case "2"://每月固定日期
                    
                    if (info.check_out_date <= 0 || info.check_out_date == null)
                    {
                        break;
                    }

                    // Only days 1 to 28 move the date, so the target day exists in every month.
                    // Values of 29 and above leave dt at the current time.
                    if (info.check_out_date <= 28 && info.check_out_date != null)
                    {
                        // A day still ahead in this month is reached by adding the gap. For
                        // example, check_out_date 15 on 10 March adds 5 days, giving 15 March.
                        if (info.check_out_date > DateTime.Now.Day && info.check_out_date != null)
                        {
                            dt = dt.AddDays(SIString.TryLong( info.check_out_date) - DateTime.Now.Day);
                        }
                        else
                        {
                            // The day is today or already passed, so move one month and then shift
                            // to that day. For example, check_out_date 15 on 20 March gives 20
                            // April, then -5 days, 15 April; on 31 January, 28 February, then 15
                            // February, as AddMonths clamps to month end.
                            dt = dt.AddMonths(1);
                            dt = dt.AddDays(SIString.TryLong( info.check_out_date) - dt.Day);
                        }
                    }
                    break;
                // Code 3, listed as cash settlement in the field comment below, makes the pay date
                // the current moment.
                case "3":
                    dt = DateTime.Now;
                    break;
                default:
                    // Unknown settlement codes use the same external_ralvibex day offset as code 0.
                    dt = DateTime.Now.AddDays(SIString.TryLong( GCommonBll.GetSysParm("000", "external_ralvibex", "0") ));
                    break;

            }
            return dt;
        }

        /// <summary>
        /// 条件获取供应商信息
        /// </summary>
        /// <param name="flag">0进项供应商 1外联客户</param>
        /// <returns></returns>
        public DataTable Select(string flag)
        {
            return _dal.Select(flag);
        }

        /// <summary>
        /// 判断供应商代码是否存在
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// 新增供应商
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Insert(IEntity entity)
        {
            // Success means the DAL reported more than 0 affected rows.
            return (_dal.Insert(entity) > 0);
        }

        /// <summary>
        /// 更新供应商
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity)
        {
           return (_dal.Delete(entity) > 0);
        }

        /// <summary>
        /// 是否存在该供应商
        /// </summary>
        /// <param name="supcust_no"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool GetSupcust(string supcust_no, string branchNo)
        {
            // Despite the Get prefix, this returns the DAL's bool. supcust_no comes before
            // branchNo.
            return _dal.GetSupcust(supcust_no, branchNo);
        }

        /// <summary>
        /// 是否能删除供应商
        /// </summary>
        /// <param name="supcust_no"></param>
        /// <returns></returns>
        public bool CanDelete(string supcust_no)
        {
            return _dal.CanDelete(supcust_no);
        }

        /// <summary>
        /// 条件获取供应商信息
        /// </summary>
        /// <param name="listParms">如果无查询条件，返回全库数据</param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        /// <summary>
        /// 获取所有供应商信息
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// DataRow To IEntity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column read below must exist in row.Table, or the DataRow indexer throws
            // ArgumentException; GetEntity and AutoSetPayDate both depend on this. modify_date is
            // converted with DateTime.Now passed as the second argument to TryDateTime.
            t_bd_supcust_info supcust = new t_bd_supcust_info();

            //供应商编码
            supcust.supcust_no = SIString.TryStr(row["supcust_no"]);

            //客户/供应商标志
            supcust.supcust_flag = SIString.TryStr(row["supcust_flag"]);

            //供应商名称
            supcust.sup_name = SIString.TryStr(row["sup_name"]);

            //区域编码
            supcust.region_no = SIString.TryStr(row["region_no"]);

            //供应商类型
            supcust.sup_type = SIString.TryStr(row["sup_type"]);

            //供应商联系人
            supcust.sup_man = SIString.TryStr(row["sup_man"]);

            //供应商地址
            supcust.sup_addr = SIString.TryStr(row["sup_addr"]);

            //邮编
            supcust.zip = SIString.TryStr(row["zip"]);

            //供应商Email
            supcust.sup_email = SIString.TryStr(row["sup_email"]);

            //供应商电话
            supcust.sup_tel = SIString.TryStr(row["sup_tel"]);

            //传真
            supcust.sup_fax = SIString.TryStr(row["sup_fax"]);

            //账户信息：开户行
            supcust.sup_acct_back = SIString.TryStr(row["sup_acct_back"]);

            //账户信息：账号
            supcust.sup_acct_no = SIString.TryStr(row["sup_acct_no"]);

            //纳税人识别号
            supcust.sup_tax_no = SIString.TryStr(row["sup_tax_no"]);

            //禁用标志:1=禁用,0=不禁用
            supcust.display_flag = SIString.TryStr(row["display_flag"]);

            //账期结算方式:0=自定天数,1=每月结算日,2=每月固定日期,3=现结
            supcust.check_out_flag = SIString.TryStr(row["check_out_flag"]);

            //每月固定日期：1-28
            supcust.check_out_date = SIString.TryDec(row["check_out_date"]);

            //账期天数：结算日
            supcust.check_out_day = SIString.TryDec(row["check_out_day"]);

            //信用额度，<=0为不限制
            supcust.credit_amt = SIString.TryDec(row["credit_amt"]);

            //联销集团的分公司代码
            supcust.sub_no = SIString.TryStr(row["sub_no"]);

            //付款标志:0=后台付款;1=前台付款
            supcust.pay_flag = SIString.TryStr(row["pay_flag"]);

            //供应商允许要货标志:  0=不允许;1=允许
            supcust.order_flag = SIString.TryStr(row["order_flag"]);

            //下单提前天数:外联服务供应商用
            supcust.purchase_day = SIString.TryInt(row["purchase_day"]);

            //要货周期:1=周,2=月,3=特定日期
            supcust.po_cycle = SIString.TryInt(row["po_cycle"]);

            //账户等级
            supcust.ralvibex_level = SIString.TryStr(row["ralvibex_level"]);

            //客户类型:1=普通客户;2=会员卡
            supcust.reg_type = SIString.TryStr(row["reg_type"]);

            //录入员
            supcust.oper_id = SIString.TryStr(row["oper_id"]);

            //下单日:特定日期指每周那几天  如：1,2,5   配合po_cycle=3使用
            supcust.purchase_week = SIString.TryStr(row["purchase_week"]);

            //销售方式
            supcust.sale_way = SIString.TryStr(row["sale_way"]);

            //购物卡账户
            supcust.shopcard = SIString.TryStr(row["shopcard"]);

            //修改时间
            supcust.modify_date = SIString.TryDateTime(row["modify_date"], DateTime.Now);
            // The fields from here on have no column comments; each uses the same TryStr or TryDec
            // conversion as the fields above.
            supcust.settle_branch = SIString.TryStr(row["settle_branch"]);
            supcust.com_flag = SIString.TryStr(row["com_flag"]);
            supcust.mobile = SIString.TryStr(row["mobile"]);
            supcust.discount = SIString.TryDec(row["discount"]);
            supcust.trans_flag = SIString.TryStr(row["trans_flag"]);
            supcust.vip_card_id = SIString.TryStr(row["vip_card_id"]);
            supcust.memo = SIString.TryStr(row["memo"]);
            supcust.receive_management = SIString.TryStr(row["receive_management"]);
            supcust.mbranch_no = SIString.TryStr(row["mbranch_no"]);
            supcust.use_way = SIString.TryStr(row["use_way"]);


            // The result is returned as IEntity, so AutoSetPayDate casts it back to
            // t_bd_supcust_info to reach the settlement fields.
            return supcust;
        }
        #endregion
    }
}
