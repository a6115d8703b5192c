/*
 * Adds stored-value card and project card data access to the partial SqlDal class. Some methods
 * only build parameterized statements and append them to a caller-supplied List<PosSqlClass>. In
 * that list each balance or quantity update is followed by its ledger insert, and the caller runs
 * the batch. Other methods execute right away through DBHelper, one overload inside the caller's
 * IDbTransaction. The query helpers return scalars, flags or DataTables; two of them build SQL
 * text with single quotes doubled by EscapeSqlText, and the rest bind SqlParameters. The vip
 * insert relies on the column list and the placeholder list staying aligned with the parameters
 * built for them.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Common;
using System.Collections.Generic;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 数据库访问类:t_rm_vip_info
    /// </summary>
    public partial class SqlDal
    {


        #region 充值卡业务

        /// <summary>
        /// 充值卡业务金额更新
        /// </summary>
        /// <param name="branchNo">所属门店</param>    
        /// <param name="sheetNo">单据号</param>   
        /// <param name="cardType">卡类型</param>   
        /// <param name="cardId">会员卡号</param>   
        /// <param name="cardNo">卡号</param>   
        /// <param name="operId">操作员</param>   
        /// <param name="payAmt">消费金额</param>   
        /// <param name="strResidualAmt">余额（语句用）</param>   
        /// <param name="vipSaleFace">会员信息</param>
        /// <param name="residualAmt">余额（记录用）</param>
        /// <returns>处理结果</returns>
        public bool SavCardAmtUpdate(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId
            , decimal payAmt, string strResidualAmt, EVMETOR.FOOD.Model.t_rm_vip_info vipSaleFace, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            // The update statement depends on whether a loaded vip record with a card_id was
            // passed in, so the two branches differ only in which counters they touch.
            string sql = string.Empty;
            // With a vip record present only residual_amt is overwritten. Without one, the same
            // update also bumps consum_count and lowers use_num.
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt " +
                    "                                WHERE card_id = @card_id ";
            }
            else
            {
                // Worked example: a row whose consum_count and use_num are both NULL ends up with
                // consum_count 1 and use_num 99998, because isnull substitutes 0 and 99999 before
                // the arithmetic.
                sql = " update t_rm_vip_info SET residual_amt = @residual_amt, " +
                    "                                   consum_count =isnull ( consum_count , 0 ) + 1 , " +
                    "                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            // The ledger row fixes oper_type to '5', ralvibex_num to 0 and com_flag to '0'.
            // ope_date comes from the database server clock through getdate(), not from the
            // client.
            string sql2 = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ," +
                                "flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) " +
                               "VALUES(@card_id,@card_no,@card_type,@branch_no,'5',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            try
            {
                // Nothing is executed here. The update is appended to lstReturnSql before the
                // ledger insert, so whoever runs the list in order writes the new balance before
                // its record.
                PosSqlClass posSqlClass = new PosSqlClass();
                posSqlClass.Sql = sql;
                // The new balance is bound as the string strResidualAmt, so SQL Server converts it
                // to the residual_amt column type when the statement runs.
                SqlParameter[] param = new SqlParameter[]{
                        new SqlParameter("@residual_amt",strResidualAmt),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@card_id",cardId)
                    };
                posSqlClass.paramDetail = new List<SqlParameter>(param);
                lstReturnSql.Add(posSqlClass);
                string syncModle = "";
                // Only a strictly positive payAmt is labelled as card consumption. Zero or
                // negative amounts get the refund label, so payAmt 0 is recorded as a refund.
                if (payAmt > 0)
                {
                    syncModle = "充值卡消费";
                }
                else
                {
                    syncModle = "充值卡退款";
                }

                // 插入会员储值流水表
                PosSqlClass posSqlClass2 = new PosSqlClass();
                posSqlClass2.Sql = sql2;
                // The ledger row stores sheetNo as flow_no, payAmt as consum_amt and the separate
                // string residualAmt as real_amt. The stored balance therefore comes from the
                // caller and is not read back from t_rm_vip_info.
                SqlParameter[] spar = new SqlParameter[]
                        {					
					        new SqlParameter("@card_id",cardId),
					        new SqlParameter("@card_no",cardNo),
					        new SqlParameter("@card_type",cardType),
					        new SqlParameter("@branch_no",branchNo),
					        new SqlParameter("@oper_id",operId),
					        new SqlParameter("@flow_no",sheetNo),
					        new SqlParameter("@consum_amt",payAmt),
                            new SqlParameter("@real_amt",residualAmt),
                            new SqlParameter("@oper_des",syncModle)
				        };
                posSqlClass2.paramDetail = new List<SqlParameter>(spar);
                lstReturnSql.Add(posSqlClass2);
            }
            catch (Exception e)
            {
                throw e;
            }
            // The result is true whenever no exception escapes, so it signals only that both
            // statements were queued.
            return true;

        }
        /// <summary>
        /// 充值卡赠送金额更新
        /// </summary>
        /// <param name="branchNo">所属门店</param>    
        /// <param name="sheetNo">单据号</param>   
        /// <param name="cardType">卡类型</param>   
        /// <param name="cardId">会员卡号</param>   
        /// <param name="cardNo">卡号</param>   
        /// <param name="operId">操作员</param>   
        /// <param name="payAmt">消费金额</param>   
        /// <param name="strResidualAmt">余额（语句用）</param>   
        /// <param name="vipSaleFace">会员信息</param>
        /// <param name="residualAmt">余额（记录用）</param>
        /// <returns>处理结果</returns>
        public bool SavCardSendAmtUpdate(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId
            , decimal payAmt, string strResidualAmt, EVMETOR.FOOD.Model.t_rm_vip_info vipSaleFace, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            // Same flow as SavCardAmtUpdate, but this targets send_amt instead of residual_amt.
            string sql = string.Empty;
            if (vipSaleFace != null && !string.IsNullOrEmpty(vipSaleFace.card_id))
            {
                // With a vip record present only send_amt is overwritten. Otherwise consum_count
                // and use_num are adjusted with the same isnull defaults as the residual balance
                // path.
                sql = " update t_rm_vip_info SET send_amt = @residual_amt " +
                    "                                WHERE card_id = @card_id ";
            }
            else
            {
                sql = " update t_rm_vip_info SET send_amt = @residual_amt, " +
                    "                                   consum_count =isnull ( consum_count , 0 ) + 1 , " +
                    "                                  use_num =isnull (use_num ,99999) - 1 WHERE card_id = @card_id ";
            }

            // This ledger insert differs from the residual balance version only in its fixed
            // oper_type 'C' and in the oper_des labels chosen below.
            string sql2 = "INSERT INTO t_rm_vip_savelist (card_id ,card_no ,card_type ,branch_no ,oper_type ,oper_id ,ope_date ," +
                                "flow_no, consum_amt , ralvibex_num , new_cardno , oper_des , memo , com_flag,real_amt ) " +
                               "VALUES(@card_id,@card_no,@card_type,@branch_no,'C',@oper_id, getdate(),@flow_no,@consum_amt, 0 , '',@oper_des,'','0',@real_amt )";

            try
            {
                // The update and ledger statements are queued in that order into lstReturnSql and
                // are not executed here.
                PosSqlClass posSqlClass = new PosSqlClass();
                posSqlClass.Sql = sql;
                SqlParameter[] param = new SqlParameter[]{
                        new SqlParameter("@residual_amt",strResidualAmt),
                        new SqlParameter("@consum_amt",payAmt),
                        new SqlParameter("@card_id",cardId)
                    };
                posSqlClass.paramDetail = new List<SqlParameter>(param);
                lstReturnSql.Add(posSqlClass);
                string syncModle = "";
                // As with the residual balance, a positive payAmt gets the consumption label, and
                // zero or negative gets the refund label.
                if (payAmt > 0)
                {
                    syncModle = "充值卡赠送金额消费";
                }
                else
                {
                    syncModle = "充值卡赠送金额退款";
                }

                // 插入会员储值流水表
                PosSqlClass posSqlClass2 = new PosSqlClass();
                posSqlClass2.Sql = sql2;
                SqlParameter[] spar = new SqlParameter[]
                        {					
					        new SqlParameter("@card_id",cardId),
					        new SqlParameter("@card_no",cardNo),
					        new SqlParameter("@card_type",cardType),
					        new SqlParameter("@branch_no",branchNo),
					        new SqlParameter("@oper_id",operId),
					        new SqlParameter("@flow_no",sheetNo),
					        new SqlParameter("@consum_amt",payAmt),
                            new SqlParameter("@real_amt",residualAmt),
                            new SqlParameter("@oper_des",syncModle)
				        };
                posSqlClass2.paramDetail = new List<SqlParameter>(spar);
                lstReturnSql.Add(posSqlClass2);
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;

        }

        /// <summary>
        /// 获取充值卡满赠信息
        /// </summary>
        /// <param name="branchNo">门店号</param>    
        /// <returns>满足的笔数</returns>
        public int GetVipGiftForFull(string branchNo, decimal ralvibexNum)
        {
            // Counts gift tiers for the branch whose threshold vg_vip_num is at or below the given
            // amount. Example: tiers at 100, 200 and 500 with ralvibexNum 300 give 2.
            string sql = " select count(1) from t_rm_vip_good where vg_vip_num <= @vg_vip_num and vg_branch_no = @vg_branch_no";

            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@vg_vip_num", ralvibexNum),
                    new SqlParameter("@vg_branch_no", branchNo)	
                };
            object ret = DBHelper.GetSingle(sql, param);

            // The scalar count is turned into an int through SIString.TryInt before it is
            // returned.
            return SIString.TryInt(ret);

        }

        /// <summary>
        /// 依据会员卡号来搜索项目表
        /// </summary>
        /// <param name="cardId">会员卡号</param>    
        /// <param name="itemNoList">项目list</param>    
        /// <returns>会员项目列表</returns>
        public DataTable GetVipProjectList(string cardId, string itemNoList)
        {
            StringBuilder strSql = new StringBuilder();
            // Every row carries select_flag '1'. The left join keeps card items that have no
            // t_bd_item_info row, leaving their item_name NULL.
            strSql.Append("select '1' as select_flag, t_rm_tend_vip_info.*,t_bd_item_info.item_name from t_rm_tend_vip_info left join t_bd_item_info on (t_rm_tend_vip_info.item_no = t_bd_item_info.item_no) ");
            // Only items with quantity left (limit_qty greater than real_qty) and real_operdate on
            // or after today are kept. The date literal uses the current culture's short date
            // pattern.
            strSql.AppendFormat("where t_rm_tend_vip_info.card_id ='{0}' and t_rm_tend_vip_info.limit_qty > t_rm_tend_vip_info.real_qty and real_operdate>='{1}' ", EscapeSqlText(cardId), DateTime.Now.ToShortDateString());
            // itemNoList goes into the IN clause as given, so the caller must pass an already
            // quoted, comma-separated list of item numbers.
            strSql.AppendFormat(" and t_rm_tend_vip_info.item_no in ({0}) ", itemNoList);

            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 依据会员卡号来搜索项目表
        /// </summary>
        /// <param name="cardId">会员卡号</param>    
        /// <returns>会员项目列表</returns>
        public DataTable GetVipProjectDetail(string cardId)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike GetVipProjectList, this applies no quantity or date filter and returns every
            // item row for the card. Item number '0000' shows the stored-value label in place of a
            // joined item name.
            strSql.AppendFormat(@"  SELECT t_rm_tend_vip_info.card_id,   
			t_rm_tend_vip_info.card_no,  
         t_rm_tend_vip_info.item_no,   
         t_rm_tend_vip_info.limit_qty,   
         t_rm_tend_vip_info.real_qty,   
         t_rm_tend_vip_info.sale_price,   
         t_rm_tend_vip_info.limit_amt,   
         t_rm_tend_vip_info.comments, 
		   t_rm_tend_vip_info.real_operdate,   
         (case t_rm_tend_vip_info.item_no when '0000' then '储值卡' else t_bd_item_info.item_name end) as item_name
    FROM t_rm_tend_vip_info left outer join  
         t_bd_item_info on ( t_rm_tend_vip_info.item_no = t_bd_item_info.item_no )  
   WHERE  
         ( ( t_rm_tend_vip_info.card_id = '{0}' ) )     ", EscapeSqlText(cardId));

            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. A null input returns null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新项目卡
        /// </summary>
        /// <param name="branchNo">门店号</param>        
        /// <param name="sheetNo">sheetNo</param>        
        /// <param name="cardId">会员卡号</param>         
        /// <param name="cardNo">卡号</param>         
        /// <param name="operId">操作员</param>         
        /// <param name="saleMan">营业员</param> 
        /// <param name="listTend">SaleFace.SelectedTend</param>         
        /// <param name="itrans">IDbTransaction</param> 
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
                                                List<t_rm_tend_vip_info> listTend, IDbTransaction itrans)
        {
            // real_qty is overwritten with the model's value instead of being incremented, so each
            // t_rm_tend_vip_info passed in must already hold the new cumulative used quantity.
            string sqlMaster = " UPDATE t_rm_tend_vip_info SET real_qty = @real_qty WHERE card_id = @card_id AND card_no = @card_no AND item_no = @item_no  ";

            string sqlDetail = @" INSERT INTO t_rm_tend_consume_detail ( card_id, item_no, remain_qty, real_qty, sale_price, oper_date, branch_no, flow_no, card_no, remain_amt, oper_id, sale_man, com_flag ) 
                                   VALUES ( @card_id, @item_no , @remain_qty, @real_qty, @sale_price, getdate(), @branch_no, @flow_no,@card_no, @remain_amt, @oper_id, @sale_man, '0' )";
            // ret adds up the affected row counts, but the method returns true regardless of its
            // value.
            int ret = 0;

            try
            {
                // For each item the update runs before the detail insert, both on itrans. Any
                // exception is rethrown without a rollback here, so the transaction's owner
                // decides whether to commit.
                foreach (t_rm_tend_vip_info tend_Vip in listTend)
                {
                    ret += DBHelper.ExecuteSql(sqlMaster, new SqlParameter[]{
                                                        new SqlParameter("@real_qty", tend_Vip.real_qty),
                                                        new SqlParameter("@card_id", tend_Vip.card_id),
                                                        new SqlParameter("@card_no", tend_Vip.card_no),
                                                        new SqlParameter("@item_no", tend_Vip.item_no)
                                                    }, itrans);
                    // Derived values, traced with limit_qty 10, real_qty 4, use_qty 2, Use_Money
                    // 50 and sale_price 30: remain_qty is 6, the recorded unit price is 50/2 = 25,
                    // and remain_amt is 30 × 6 = 180. When use_qty is 0 the unit price is set to 0
                    // to avoid dividing by zero.
                    ret += DBHelper.ExecuteSql(sqlDetail, new SqlParameter[]{
                                                        new SqlParameter("@card_id", tend_Vip.card_id),
                                                        new SqlParameter("@item_no", tend_Vip.item_no),
                                                        new SqlParameter("@remain_qty", (tend_Vip.limit_qty-tend_Vip.real_qty)),
                                                        new SqlParameter("@real_qty", tend_Vip.use_qty),
                                                        new SqlParameter("@sale_price", (Math.Abs(tend_Vip.use_qty) == 0 ? 0 : tend_Vip.Use_Money / Math.Abs(tend_Vip.use_qty))),
                                                        new SqlParameter("@branch_no", branchNo),
                                                        new SqlParameter("@flow_no", sheetNo),
                                                        new SqlParameter("@card_no", tend_Vip.card_no),
                                                        new SqlParameter("@remain_amt", (tend_Vip.sale_price * (tend_Vip.limit_qty-tend_Vip.real_qty))),
                                                        new SqlParameter("@oper_id", operId),
                                                        new SqlParameter("@sale_man", saleMan)
                                                    }, itrans);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;

        }
        /// <summary>
        /// Batch overload of SavCardProjectUpdate. It computes the same parameters as the
        /// transactional version but only appends the statements to posSqlList for the caller to
        /// execute.
        /// </summary>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
                                                List<t_rm_tend_vip_info> listTend,List<PosSqlClass> posSqlList)
        {
            string sqlMaster = " UPDATE t_rm_tend_vip_info SET real_qty = @real_qty WHERE card_id = @card_id AND card_no = @card_no AND item_no = @item_no  ";

            string sqlDetail = @" INSERT INTO t_rm_tend_consume_detail ( card_id, item_no, remain_qty, real_qty, sale_price, oper_date, branch_no, flow_no, card_no, remain_amt, oper_id, sale_man, com_flag ) 
                                   VALUES ( @card_id, @item_no , @remain_qty, @real_qty, @sale_price, getdate(), @branch_no, @flow_no,@card_no, @remain_amt, @oper_id, @sale_man, '0' )";          

            try
            {
                foreach (t_rm_tend_vip_info tend_Vip in listTend)
                {
                    // Binds the item's already updated real_qty, matched on card_id, card_no and
                    // item_no, exactly as the transactional overload does.
                    SqlParameter[] parVipTand = new SqlParameter[]{
                                                        new SqlParameter("@real_qty", tend_Vip.real_qty),
                                                        new SqlParameter("@card_id", tend_Vip.card_id),
                                                        new SqlParameter("@card_no", tend_Vip.card_no),
                                                        new SqlParameter("@item_no", tend_Vip.item_no)
                                                    };

                    // 更新会员项目表
                    
                    PosSqlClass posSqlClassTendVip = new PosSqlClass();
                    posSqlClassTendVip.Sql = sqlMaster;
                    posSqlClassTendVip.paramDetail = new List<SqlParameter>(parVipTand);
                    posSqlList.Add(posSqlClassTendVip);


                    // Same remain_qty, unit price and remain_amt derivations as the transactional
                    // overload, including the unit price of 0 when use_qty is 0.
                    SqlParameter[] pskTenVipDet = new SqlParameter[]{
                                                        new SqlParameter("@card_id", tend_Vip.card_id),
                                                        new SqlParameter("@item_no", tend_Vip.item_no),
                                                        new SqlParameter("@remain_qty", (tend_Vip.limit_qty-tend_Vip.real_qty)),
                                                        new SqlParameter("@real_qty", tend_Vip.use_qty),
                                                        new SqlParameter("@sale_price", (Math.Abs(tend_Vip.use_qty) == 0 ? 0 : tend_Vip.Use_Money / Math.Abs(tend_Vip.use_qty))),
                                                        new SqlParameter("@branch_no", branchNo),
                                                        new SqlParameter("@flow_no", sheetNo),
                                                        new SqlParameter("@card_no", tend_Vip.card_no),
                                                        new SqlParameter("@remain_amt", (tend_Vip.sale_price * (tend_Vip.limit_qty-tend_Vip.real_qty))),
                                                        new SqlParameter("@oper_id", operId),
                                                        new SqlParameter("@sale_man", saleMan),
                                                    };

                    // 插入项目消费明细表
                    
                    PosSqlClass posSqlClassTendVipDet = new PosSqlClass();
                    // The detail insert is appended right after its master update, so the list
                    // holds one update/insert pair per item in listTend order.
                    posSqlClassTendVipDet.Sql = sqlDetail;
                    posSqlClassTendVipDet.paramDetail = new List<SqlParameter>(pskTenVipDet);
                    posSqlList.Add(posSqlClassTendVipDet);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;

        }

        /// <summary>
        /// 根据卡号或会员卡号 check 是否存在该会员
        /// </summary>
        /// <param name="cardId">卡号或会员卡号</param>    
        /// <returns>存在标志</returns>
        public bool Exists(string cardId)
        {
            // The same trimmed value is compared against both card_id and card_no, so either
            // identifier finds the member.
            string sql = "select count(1) from t_rm_vip_info where card_id=@card_id  or card_no=@card_id";

            // cardId must not be null, since Trim is called on it before binding.
            SqlParameter[] param = new SqlParameter[]{
			            new SqlParameter("@card_id", cardId.Trim())
                    };

            object ret = DBHelper.GetSingle(sql, param);

            // Any matching row, even more than one, makes the result true.
            return SIString.TryInt(ret) > 0;
        }
        /// <summary>
        /// 获取项目上次营业员，这样的话就不用往项目上填营业员了。
        /// </summary>
        /// <param name="item_no">项目编号</param>
        /// <param name="card_id">会员卡号</param>
        /// <returns></returns>
        public string GetSaleMan(string item_no, string card_id)
        {
            // Takes the sale_man_id from the latest conversion sheet containing this item for this
            // card, ordered by work_date descending. Null arguments are bound as empty strings.
            string sql = "select top 1 sale_man_id from t_rm_tend_vip_conver_master A inner join t_rm_tend_vip_conver_detail B on B.sheet_no=A.Sheet_no where B.item_no=@item_no and A.card_id=@card_id order by work_date desc ";
            SqlParameter[] param = new SqlParameter[]{
                        new SqlParameter("@item_no", item_no ?? string.Empty),
                        new SqlParameter("@card_id", card_id ?? string.Empty)
                    };
            object ret = DBHelper.GetSingle(sql, param);
            // When the query yields no row the method returns an empty string instead of null.
            if (ret != null)
            {
                return ret.ToString();
            }
            return "";
        }
        #endregion

        #region ICrudable 成员

        public int Insert(EVMETOR.FOOD.Model.t_rm_vip_info modelInterface)
        {
            // Runs the insert text with parameters from GetModelParamete. Every placeholder in
            // GetInsertSqlForVip must have a parameter of the same name there, or execution fails.
            return DBHelper.ExecuteSql(this.GetInsertSqlForVip(), GetModelParamete(modelInterface));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string GetInsertSqlForVip()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_vip_info(");
            // The column list and the placeholder list below must keep the same count and order.
            // Adding a column means changing both lists and the parameter builder.
            strSql.Append("card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,oper_id,oper_date,vip_start_date,vip_end_date,use_num,birthday,social_id,save_amt,residual_amt,consum_amt,consum_count,company,duty,degree,mobile,homeplace,reg_place,live_place,marriage,salary_level,nation,height,weight,blood_type,favor,now_ralvibex_num,ralvibex_num,dec_num,pass,modify_date,com_flag,photo,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_add1,vip_add2,annex_property1,annex_property2,annex_property3,annex_property4,annex_property5,annex_property6,annex_property7,annex_property8,annex_property9,annex_property10,picture_type,vip_spec_date1,vip_spec_date2,vip_spec_date3,bth_flag,vip_credentials,vip_work,vip_intent,pur_hobbies,characteristics,vip_trade,vip_rem,oper_id_make,oper_date_make,oper_date_gi,oper_id_gi");
            strSql.Append(") values (");
            strSql.Append("@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_add,@vip_zip,@vip_tel,@vip_email,@vip_tax,@card_status,@oper_id,@oper_date,@vip_start_date,@vip_end_date,@use_num,@birthday,@social_id,@save_amt,@residual_amt,@consum_amt,@consum_count,@company,@duty,@degree,@mobile,@homeplace,@reg_place,@live_place,@marriage,@salary_level,@nation,@height,@weight,@blood_type,@favor,@now_ralvibex_num,@ralvibex_num,@dec_num,@pass,@modify_date,@com_flag,@photo,@memo,@father_card,@item_amt,@branch_no,@sav_start_date,@sav_end_date,@source_card_id,@vip_add1,@vip_add2,@annex_property1,@annex_property2,@annex_property3,@annex_property4,@annex_property5,@annex_property6,@annex_property7,@annex_property8,@annex_property9,@annex_property10,@picture_type,@vip_spec_date1,@vip_spec_date2,@vip_spec_date3,@bth_flag,@vip_credentials,@vip_work,@vip_intent,@pur_hobbies,@characteristics,@vip_trade,@vip_rem,@oper_id_make,@oper_date_make,@oper_date_gi,@oper_id_gi");
            strSql.Append(") ");

            return strSql.ToString();

        }




        /// <summary>
        /// 获取关键字参数
        /// </summary>
        public SqlParameter[] GetKeyParamete(string card_id)
        {
            // card_id is bound as VarChar with size 20, so longer values are cut to 20 characters
            // when sent.
            SqlParameter[] parameters = {
					new SqlParameter("@card_id", SqlDbType.VarChar,20)};
            parameters[0].Value = card_id;
            return parameters;
        }
        #endregion
    }
}
