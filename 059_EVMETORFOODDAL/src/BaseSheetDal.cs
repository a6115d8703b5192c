/*
 * Provides shared SQL Server data access for documents stored as one master row plus detail rows
 * keyed by sheet_no. Subclasses supply the query methods and, for each detail row index, the
 * insert statement and its parameters. The base class picks a master-table DAL from the
 * transaction code, then writes the master row and all detail rows inside one transaction. Table
 * names come from the entity's runtime type name, and the detail and related table names are
 * derived from it; delete, approve and approval-check statements use these names. Query filters
 * are built as AND fragments, with a matching parameter array, from a query entity.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 有关单据操作的Dal
    /// </summary>
    public abstract class BaseSheetDal
    {

        #region 获取列表



        /// <summary>
        /// 获取单据查询数据
        /// </summary>
        /// <param name="objWhere"></param>
        /// <returns></returns>
        public abstract DataTable GetData(SheetQueryParamsEntity objWhere);

        /// <summary>
        /// 根据单据号获取单据明细
        /// </summary>
        /// <param name="strSheetNo"></param>
        /// <returns></returns>
        public abstract DataTable GetDetailsBySheetNo(string strSheetNo);

        #endregion

        #region 单据新增

        /// <summary>
        /// 获取明细数据的INSERT语句
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract string GetInsertSql(int index);

        /// <summary>
        /// 获取明细数据的INSERT语句参数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract SqlParameter[] GetInsertParamete(IEntity entity, int index);

        #endregion

        #region 有关封装函数
        
      
        /// <summary>
        /// 封装查询条件
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="objWhere"></param>
        /// <returns></returns>
        protected virtual string GetSqlWhereConditions(string tableName, SheetQueryParamsEntity objWhere)
        {
            // Every fragment starts with " AND ", so the caller must place the result after a
            // WHERE that already has a condition. If no filter is set, the result is an empty
            // string.
            StringBuilder sbSql = new StringBuilder();
            if (!string.IsNullOrEmpty(objWhere.BranchFlag))
            {
                sbSql.Append(" AND " + tableName + ".BRANCH_FLAG = @BRANCH_FLAG ");
            }
            if (!string.IsNullOrEmpty(objWhere.TransNo))
            {
                sbSql.Append(" AND " + tableName + ".TRANS_NO = @TRANS_NO  ");
            }
            if (!string.IsNullOrEmpty(objWhere.SheetNo))
            {
                // Sheet number is a substring match, so a value of 0015 matches any sheet number
                // that contains 0015 anywhere.
                sbSql.Append(" AND " + tableName + ".SHEET_NO like '%'+@SHEET_NO+'%' ");
            }
            if (!string.IsNullOrEmpty(objWhere.ApproveFlag))
            {
                sbSql.Append(" AND " + tableName + ".APPROVE_FLAG = @APPROVE_FLAG ");
            }
            // The three date branches are mutually exclusive. Both bounds give an inclusive range,
            // and one bound gives an open-ended filter. With neither bound, no date condition is
            // added.
            if (!string.IsNullOrEmpty(objWhere.BeginDate) && !string.IsNullOrEmpty(objWhere.EndDate))
            {
                sbSql.Append(" AND " + tableName + ".OPER_DATE >= @Begindate AND " + tableName + ".OPER_DATE <= @Enddate ");
            }
            if (!string.IsNullOrEmpty(objWhere.BeginDate) && string.IsNullOrEmpty(objWhere.EndDate))
            {
                sbSql.Append(" AND " + tableName + ".OPER_DATE>=@Begindate ");
            }
            if (string.IsNullOrEmpty(objWhere.BeginDate) && !string.IsNullOrEmpty(objWhere.EndDate))
            {
                sbSql.Append(" AND " + tableName + ".OPER_DATE<=@Enddate ");
            }
            if(!string.IsNullOrEmpty(objWhere.CheckNo))
            {
                // Check number is also a substring match, built the same way as the sheet number.
                sbSql.Append(" AND "+tableName + ".CHECK_NO like '%'+@check_no+'%' ");
            }
            // SheetAmt works as a minimum amount, not an exact match.
            if (objWhere.SheetAmt != null)
            {
                sbSql.Append(" AND " + tableName + ".SHEET_AMT>=@SHEET_AMT ");
            }
            
            // Operator and supplier/customer filters are exact matches.
            if (!string.IsNullOrEmpty(objWhere.OperID))
            {
                sbSql.Append(" AND " + tableName + ".OPER_ID=@OPER_ID ");
            }
            if (!string.IsNullOrEmpty(objWhere.SupcustNo))
            {
                sbSql.Append(" AND " + tableName + ".SUPCUST_NO = @SUPCUST_NO ");
            }
            // Branch filtering has three cases. BranchNo alone is an exact match on BRANCH_NO, and
            // D_branchNo alone is an exact match on D_BRANCH_NO. When both are set, the condition
            // depends on TransNo.
            if (!string.IsNullOrEmpty(objWhere.BranchNo) && string.IsNullOrEmpty(objWhere.D_branchNo))
            {

                sbSql.Append(" AND " + tableName + ".BRANCH_NO = @BRANCH_NO ");
            }
            else if (!string.IsNullOrEmpty(objWhere.BranchNo) && !string.IsNullOrEmpty(objWhere.D_branchNo))
            {
                // For code MD the tableName argument is ignored and t_im_sheet_master is written
                // in directly. A '-' row matches on branch_no and a '+' row on d_branch_no, both
                // compared with the single @BRANCH_NO value.
                if (objWhere.TransNo == "MD")
                {
                    sbSql.Append(" AND ((t_im_sheet_master.db_no='-' and t_im_sheet_master.branch_no = @BRANCH_NO) OR (t_im_sheet_master.db_no='+' and t_im_sheet_master.d_branch_no = @BRANCH_NO)) ");
                }
                else
                {
                    // Other codes with both branches use LIKE, so each value is treated as a
                    // pattern rather than an exact value.
                    sbSql.Append(" AND (" + tableName + ".BRANCH_NO like @BRANCH_NO and " + tableName + ".D_BRANCH_NO like @D_BRANCH_NO) ");
                }

            }
            else if (string.IsNullOrEmpty(objWhere.BranchNo) && !string.IsNullOrEmpty(objWhere.D_branchNo))
            {
                sbSql.Append(" AND " + tableName + ".D_BRANCH_NO = @D_BRANCH_NO ");
            }
                
            // OrderStatus1 is read as four flag characters, one for each ORDER_STATUS value '0' to
            // '3'.
            if (!string.IsNullOrEmpty(objWhere.OrderStatus1))
            {
                
                string strSql = objWhere.OrderStatus1;
                // A string of any length other than four, or four characters with no '1', adds no
                // status filter at all.
                if (strSql.Length == 4)
                {//送货单
                    if (strSql.Substring(0, 1) == "1" || strSql.Substring(1, 1) == "1" || strSql.Substring(2, 1) == "1" || strSql.Substring(3, 1) == "1")
                    {
                        // 1=2 is a false seed, so each selected status can be appended uniformly
                        // as an OR term. For example, "1010" yields ( 1=2 OR ORDER_STATUS='0' OR
                        // ORDER_STATUS='2' ).
                        sbSql.Append(" AND ( 1=2 ");
                        if (strSql.Substring(0, 1) == "1")
                            sbSql.Append(" OR " + tableName + ".ORDER_STATUS='0' ");
                        if (strSql.Substring(1, 1) == "1")
                            sbSql.Append(" OR " + tableName + ".ORDER_STATUS='1' ");
                        if (strSql.Substring(2, 1) == "1")
                            sbSql.Append(" OR " + tableName + ".ORDER_STATUS='2' ");
                        if (strSql.Substring(3, 1) == "1")
                            sbSql.Append(" OR " + tableName + ".ORDER_STATUS='3' ");
                        sbSql.Append(" )");
                    }
                }
            }
            return sbSql.ToString();
        }

        /// <summary>
        /// 取得单据sql参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected virtual SqlParameter[] SetSheetWhereParams(SheetQueryParamsEntity model)
        {
            // All fourteen parameters are built every time, whether or not the where fragment
            // refers to them. Values are assigned by array position, so the order of this list and
            // the index assignments below must stay in step.
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					new SqlParameter("@approve_flag", SqlDbType.Char,1),
					new SqlParameter("@begindate ", SqlDbType.DateTime),
                    new SqlParameter("@enddate  ", SqlDbType.DateTime),
                    new SqlParameter("@oper_id", SqlDbType.Char,4),
                    new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
                    new SqlParameter("@branch_flag", SqlDbType.VarChar,6),
                    new SqlParameter("@sheet_amt", SqlDbType.Decimal),
                    new SqlParameter("@trans_no", SqlDbType.VarChar,2),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@other_appr_flag", SqlDbType.Char,1),
                    new SqlParameter("@branch_area", SqlDbType.VarChar,6),
                    new SqlParameter("@check_no", SqlDbType.VarChar,18)};
            parameters[0].Value = model.SheetNo;
            parameters[1].Value = model.ApproveFlag;
            if (model.BeginDate == null)
            {
                parameters[2].Value = null;
            }
            else
            {
                parameters[2].Value = model.BeginDate;
            }
            if (model.EndDate == null)
            {
                parameters[3].Value = null;
            }
            else
            {
                parameters[3].Value = model.EndDate;
            }
            parameters[4].Value = model.OperID;
            parameters[5].Value = model.SupcustNo;
            parameters[6].Value = model.BranchFlag;
            parameters[7].Value = model.SheetAmt;
            parameters[8].Value = model.TransNo;
            parameters[9].Value = model.BranchNo;
            parameters[10].Value = model.D_branchNo;
            parameters[11].Value = model.OtherApprFlag;
            parameters[12].Value = model.BranchArea;
            parameters[13].Value = model.CheckNo;
            return parameters;
        }

        #endregion

        #region 有关类方法

        /// <summary>
        ///获取主表Dal
        /// </summary>
        /// <returns></returns>
        public IBaseDal GetMasterSheetDal(string transNo)
        {
            // Maps a transaction code to the DAL for its master table, and several codes share one
            // DAL. For example, PO, PI, RT, RO and YH all get PMSheetMasterDal, and PC and PX both
            // get PCPriceFlowMasterDal. An unlisted or null code leaves dal null, which later
            // makes InsertSheet and UpdateSheet fail inside their try blocks and roll back.
            IBaseDal dal = null;
            switch (transNo)
            {
                case "PO"://采购申请单
                case "PI"://采购进货单
                case "RT"://采购退货单
                case "RO"://采购暂退单
                    dal = new PMSheetMasterDal();
                    break;
                case "SO"://销售申请
                case "SS"://销售出库
                case "RI"://销售退库单
                    dal = new WMSheetMasterDal();
                    break;
                case "AP"://送货申请
                case "DI"://送货入库
                case "DO"://送货出库
                case "MI"://其它入库
                case "MO"://其它出库
                case "DY"://配货
                case "MD"://调拨差异
                    dal = new IMSheetMasterDal();
                    break;
                case "YH"://原货退回
                    dal = new PMSheetMasterDal();
                    break;
                case "IO"://库存调整
                case "OO"://首营拒收
                    dal = new IMSheetMasterDal();
                    break;
                case "PC"://采购调价
                    dal = new PCPriceFlowMasterDal();
                    break;
                case "CR"://盘点
                    dal = new IMCheckMasterDal();
                    break;
                case "PD"://盘点初始化
                    dal = new IMCheckInitDal();
                    break;
                case "ZP"://客户收款
                case "CP"://供应商付款
                case "RP"://内部往来
                    dal = new FMRecpayMasterDal();
                    break;
                case "FB"://付并入账
                    dal = new FMChargeMasterDal();
                    break;
                case "JK"://借款单
                    dal = new JKSheetMasterDal();
                    break;
                case "CF"://积分转移
                    dal = new RMTendVipConverMasterDal();
                     break;
                case "BO": //备用金
                     dal = new FMCashMasterDal();
                     break;  
                case "PX":   //售价调整
                     dal = new PCPriceFlowMasterDal(); 
                     break;
                case "CS"://销售合同
                    dal = new CSSheetMasterDal();
                    break;

            }
            return dal;
        }

        /// <summary>
        /// 取得费用单进总账后修改明细费用的数据访问dal
        /// </summary>
        /// <param name="transNo"></param>
        /// <returns></returns>
        public IBaseDal GetDetailSheetDal(string transNo)
        {
            return null;
        }

        #endregion


        #region 有关单据类的公用方法
        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <param name="detailEntityCollection"></param>
        public virtual void InsertSheet(IEntity masterEntity, List<IEntity> detailEntityCollection)
        {
            if (masterEntity == null)
            {
                throw new ArgumentNullException("masterEntity不能为空!");
            }
            // trans_no selects the master DAL. sheet_no keys both the detail delete and its
            // parameter.
            string transNo=GCommonDal.GetEntityFieldValue(masterEntity, "trans_no");
            string sheetNo = GCommonDal.GetEntityFieldValue(masterEntity, "sheet_no");
            IBaseDal masterDal = GetMasterSheetDal(transNo);
            // Every statement below runs on this one transaction and its connection. The finally
            // block closes the connection after either a commit or a rollback.
            IDbTransaction transaction = DBHelper.BeginSQLTrans();
            IDbConnection connection = transaction.Connection;
            try
            {
                string masterSql = masterDal.GetInsertSql();
                SqlParameter[] masterParam = masterDal.GetModelParamete(masterEntity);

                // The batch begins by deleting the existing detail rows for this sheet_no, so the
                // inserts that follow replace earlier details rather than add to them. With an
                // empty detail list, only this delete runs, and the master statement still
                // executes.
                string fullSql = GetDetailDeleteSql(masterEntity);
                List<SqlParameter> paramList = new List<SqlParameter>();
                // The @sheet_no parameter for that delete goes in first. It is not counted toward
                // the flush limit.
                paramList.Add(GetSheetParamete(sheetNo)[0]);

                // index starts at 1 and keeps counting across flushes. The same value goes to
                // GetInsertSql and GetInsertParamete, so each row's statement and parameters stay
                // paired.
                int index = 1;
                int count = 0;
                foreach (IEntity detailEntity in detailEntityCollection)
                {
                    fullSql = fullSql + GetInsertSql(index) + "\r\n";
                    foreach (SqlParameter dddd in GetInsertParamete(detailEntity, index))
                    {
                        paramList.Add(dddd);
                        count++;
                    }
                    index++;
                    // The batch is sent once at least 1500 detail parameters have been gathered.
                    // The check runs only after a whole row, so with 40 parameters per row the
                    // flush comes after row 38, with 1520 parameters. That stays under SQL
                    // Server's 2100-parameter limit per command while a single row adds fewer than
                    // 600 parameters.
                    if (count >= 1500)
                    {
                        // The master statement runs before the first detail batch. It is then
                        // blanked, so it runs only once.
                        if (!string.IsNullOrEmpty(masterSql))
                        {
                            //先执行主表的Sql
                            DBHelper.ExecuteSql(masterSql, masterParam, transaction);
                        }
                        DBHelper.ExecuteSqlEx(fullSql, paramList, transaction);
                        masterSql = string.Empty;
                        fullSql = string.Empty;
                        paramList.Clear();
                        count = 0;
                    }
                }

                // Handles the case where no flush happened, or rows remain after the last flush.
                // The master statement, if it has not run yet, and the leftover detail SQL execute
                // here.
                if (!string.IsNullOrEmpty(masterSql))
                {
                    //先执行主表的Sql
                    DBHelper.ExecuteSql(masterSql, masterParam, transaction);
                }
                if (!string.IsNullOrEmpty(fullSql))
                {
                    DBHelper.ExecuteSqlEx(fullSql, paramList, transaction);
                }
                // Commit happens only after the master row and every detail batch have executed.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back every batch already sent, including a null master DAL or
                // a failing statement. The caller receives a new plain Exception that carries only
                // the original message.
                transaction.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

        }

        /// <summary>
        /// 更新单据
        /// </summary>
        /// <param name="masterEntity"></param>
        /// <param name="detailEntityCollection"></param>
        public virtual void UpdateSheet(IEntity masterEntity, List<IEntity> detailEntityCollection)
        {
            if (masterEntity == null)
            {
                throw new ArgumentNullException("masterEntity不能为空!");
            }
            string transNo = GCommonDal.GetEntityFieldValue(masterEntity, "trans_no");
            string sheetNo = GCommonDal.GetEntityFieldValue(masterEntity, "sheet_no");
            // The flow matches InsertSheet except that the master statement comes from
            // GetUpdateSql. Detail rows are still deleted and then reinserted in full.
            IBaseDal masterDal = GetMasterSheetDal(transNo);
            IBaseDal detailDal = GetDetailSheetDal(transNo);
            IDbTransaction transaction = DBHelper.BeginSQLTrans();
            IDbConnection connection = transaction.Connection;
            try
            {
                string masterSql = masterDal.GetUpdateSql();
                SqlParameter[] masterParam = masterDal.GetModelParamete(masterEntity);

                string fullSql = GetDetailDeleteSql(masterEntity);
                List<SqlParameter> paramList = new List<SqlParameter>();
                paramList.Add(GetSheetParamete(sheetNo)[0]);

                int index = 1;
                int count = 0;
                foreach (IEntity detailEntity in detailEntityCollection)
                {
                    fullSql = fullSql + GetInsertSql(index) + "\r\n";
                    foreach (SqlParameter dddd in GetInsertParamete(detailEntity, index))
                    {
                        paramList.Add(dddd);
                        count++;
                    }
                    index++;

                    // The flush rule is the same as in InsertSheet: at least 1500 detail
                    // parameters, checked after each whole row.
                    if (count >= 1500)
                    {
                        if (!string.IsNullOrEmpty(masterSql))
                        {
                            //先执行主表的Sql
                            DBHelper.ExecuteSql(masterSql, masterParam, transaction);
                        }
                        DBHelper.ExecuteSqlEx(fullSql, paramList, transaction);
                        masterSql = string.Empty;
                        fullSql = string.Empty;
                        paramList.Clear();
                        count = 0;
                    }
                }

                if (!string.IsNullOrEmpty(masterSql))
                {
                    //先执行主表的Sql
                    DBHelper.ExecuteSql(masterSql, masterParam, transaction);
                }
                // Rows left after the last flush, or the whole batch when no flush happened, run
                // here before the commit.
                if (!string.IsNullOrEmpty(fullSql))
                {
                    DBHelper.ExecuteSqlEx(fullSql, paramList, transaction);
                }

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool DeleteSheet(IEntity entity)
        {
            // Table names come from the entity's type. A null entity throws in GetMasterName
            // before the transaction is opened.
            string strMasterName = GetMasterName(entity);
            string strDetailName = GetDetailName(entity);
            List<string> strOtherNameList = GetOtherNameList(entity);
            string strSheetNo = GCommonDal.GetEntityFieldValue(entity, "sheet_no");
            StringBuilder sbSql = new StringBuilder();
            IDbTransaction transaction = DBHelper.BeginSQLTrans();
            IDbConnection connection = transaction.Connection;
            try
            {
                // Detail rows are deleted before the master row. All statements are sent as one
                // command that shares the single @sheet_no parameter.
                sbSql.AppendFormat("delete from {0} where sheet_no=@sheet_no ", strDetailName);
                sbSql.AppendFormat("delete from {0} where sheet_no=@sheet_no", strMasterName);

                foreach (string strOtherName in strOtherNameList)
                {
                    // For t_im_check_init, GetOtherNameList puts t_im_check_detail before
                    // t_im_check_master, and this order depends on that. The detail delete finds
                    // its rows through CR masters whose check_no equals this sheet number, so
                    // those masters must still exist when it runs.
                    if (strOtherName == "t_im_check_detail")
                    {
                        sbSql.AppendFormat(" delete from {0} where sheet_no in(select sheet_no from t_im_check_master where trans_no = 'CR' and check_no = @sheet_no)", strOtherName);
                    }
                    else if (strOtherName == "t_im_check_master")
                    {
                        sbSql.AppendFormat(" delete from {0} where check_no = @sheet_no", strOtherName);
                    }
                    else
                    {
                        sbSql.AppendFormat(" delete from {0} where sheet_no = @sheet_no", strOtherName);
                    }
                }

                DBHelper.ExecuteSql(sbSql.ToString(), GetSheetParamete(strSheetNo), transaction);
                transaction.Commit();
                // Returns true after the commit; a failure throws instead of returning false.
                return true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="entity"></param>
        public virtual bool Approve(IEntity entity)
        {
            string strMasterName = GetMasterName(entity);

            // The approve_flag test makes approval one-time. An already approved sheet, or an
            // unknown sheet_no, updates no row, and the method returns false. work_date takes the
            // database server's clock. The statement runs on its own, with no transaction in this
            // method.
            string strSql = string.Format(@"update {0} 
                                            set confirm_man = @confirm_man,
                                                work_date = getdate(), 
                                                approve_flag = '1' 
                                            where ( sheet_no = @sheet_no ) and (approve_flag <> '1' or approve_flag is null)", strMasterName);
            return DBHelper.ExecuteSql(strSql, 
                new SqlParameter("confirm_man", GCommonDal.GetEntityFieldValue(entity, "confirm_man")),
                new SqlParameter("sheet_no", GCommonDal.GetEntityFieldValue(entity, "sheet_no"))) > 0;
        }

        /// <summary>
        /// 判断单据是否已经审核
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool IsApprove(IEntity entity)
        {
            string strMasterName = GetMasterName(entity);

            string strSql = string.Format(@" select approve_flag from {0} where ( sheet_no = @sheet_no ) ", strMasterName);
            // Only a flag whose string form is "1" counts as approved; any other value gives
            // false.
            object objApproveFlag = DBHelper.GetSingle(strSql,
                new SqlParameter("sheet_no", GCommonDal.GetEntityFieldValue(entity, "sheet_no")));
            if (SIString.TryStr(objApproveFlag) == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取单据主表名称
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual string GetMasterName(IEntity entity)
        {
            // The entity's runtime class name is used directly as the table name. For example, an
            // entity of type t_im_sheet_master targets table t_im_sheet_master.
            if (entity == null)
            {
                throw new Exception("实体类参数不能为空！");
            }
            return SIString.TryStr(entity.GetType().Name);

        }

        /// <summary>
        /// 获取单据明细表名称
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual string GetDetailName(IEntity entity)
        {
            // The detail table name is derived by replacing every "master" in the master name, so
            // t_im_sheet_master becomes t_im_sheet_detail. The replace is case-sensitive, so a
            // name without a lowercase "master" comes back unchanged. t_im_check_init is the one
            // exception and maps to t_im_check_sum.
            if (GetMasterName(entity) == "t_im_check_init")
            {
                return "t_im_check_sum";
            }
            return GetMasterName(entity).Replace("master", "detail");
        }


        /// <summary>
        /// 获取其他影响的表名列表（3个以上）
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual List<string> GetOtherNameList(IEntity entity)
        {
            List<string> list = new List<string>();
            // Only t_im_check_init has extra tables; every other entity gets an empty list.
            // DeleteSheet relies on this order, because it removes t_im_check_detail rows through
            // t_im_check_master before deleting those masters.
            if (GetMasterName(entity) == "t_im_check_init")
            {
                list.Add("t_im_check_renbenor");
                list.Add("t_im_check_detail");
                list.Add("t_im_check_master");
            }

            return list;
        }
        
        /// <summary>
        /// 获取明细表的删除语句
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual string GetDetailDeleteSql(IEntity entity)
        {
            // Uses the table name from GetDetailName. The trailing line break separates this
            // statement from the insert statements appended after it in InsertSheet and
            // UpdateSheet.
            string sql = "delete {0} where sheet_no = @sheet_no  \r\n";
            return string.Format(sql, GetDetailName(entity));
        }

        /// <summary>
        /// 获取单据参数
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public virtual SqlParameter[] GetSheetParamete(string sheet_no)
        {
            // Returns a new single-element array on each call, typed VarChar(18) like the sheet_no
            // parameter in SetSheetWhereParams.
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,18)};
            parameters[0].Value = sheet_no;
            return parameters;
        }
        #endregion


    }
}
