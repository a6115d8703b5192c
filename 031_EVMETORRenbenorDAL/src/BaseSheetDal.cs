/*
 * Builds the filter clauses and parameters for sheet queries, picks a master-table DAL from a
 * two-letter transaction code, and saves, deletes, ends and approves sheets. A sheet is saved
 * inside one transaction. The master INSERT or UPDATE runs first. Then the sheet's existing detail
 * rows are deleted, and each detail entity is added back as a numbered INSERT whose SQL and
 * parameters come from the subclass's GetInsertSql and GetInsertParamete. The master table name is
 * the entity's type name, and the detail table name and any extra table names are derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common.Utils;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.DAL
{
    public abstract class BaseSheetDal
    {
        public abstract DataTable GetData(SheetQueryParamsEntity objWhere);

        /// <summary>
        /// 根据传入的单据号查询并返回单据明细
        /// </summary>
        /// <param name="strSheetNo">传入的单据号</param>
        /// <returns></returns>
        public abstract DataTable GetDetailsBySheetNo(string strSheetNo);

        /// <summary>
        /// Returns the INSERT text for one detail row. The index is a suffix on every placeholder,
        /// so many rows can share one batch, and it must match the suffix that GetInsertParamete
        /// gives the parameter names for the same row.
        /// </summary>
        public abstract string GetInsertSql(int index);

        /// <summary>
        /// Returns the parameters for one detail row, named with the same index suffix that
        /// GetInsertSql uses for that row.
        /// </summary>
        public abstract SqlParameter[] GetInsertParamete(IEntity entity, int index);

        /// <summary>
        /// Each clause starts with " AND ", so the result has to follow an existing WHERE
        /// condition. A clause is added only when its filter field is set, so an empty query entity
        /// yields an empty string.
        /// </summary>
        protected virtual string GetSqlWhereConditions(string tableName, SheetQueryParamsEntity objWhere)
        {
            StringBuilder sqlWhere = new StringBuilder();
            if (!string.IsNullOrEmpty(objWhere.BranchFlag))
                sqlWhere.Append(" AND " + tableName + ".BRANCH_FLAG = @BRANCH_FLAG ");
            if (!string.IsNullOrEmpty(objWhere.TransNo))
                sqlWhere.Append(" AND " + tableName + ".TRANS_NO = @TRANS_NO  ");
            if (!string.IsNullOrEmpty(objWhere.SheetNo))
                sqlWhere.Append(" AND " + tableName + ".SHEET_NO like '%'+@SHEET_NO+'%' ");
            if (!string.IsNullOrEmpty(objWhere.ApproveFlag))
                sqlWhere.Append(" AND " + tableName + ".APPROVE_FLAG = @APPROVE_FLAG ");
            // The three date checks are mutually exclusive: both dates give a closed range, and
            // only one date gives an open-ended bound.
            if (!string.IsNullOrEmpty(objWhere.BeginDate) && !string.IsNullOrEmpty(objWhere.EndDate))
                sqlWhere.Append(" AND " + tableName + ".OPER_DATE >= @Begindate AND " + tableName + ".OPER_DATE <= @Enddate ");
            if (!string.IsNullOrEmpty(objWhere.BeginDate) && string.IsNullOrEmpty(objWhere.EndDate))
                sqlWhere.Append(" AND " + tableName + ".OPER_DATE>=@Begindate ");
            if (string.IsNullOrEmpty(objWhere.BeginDate) && !string.IsNullOrEmpty(objWhere.EndDate))
                sqlWhere.Append(" AND " + tableName + ".OPER_DATE<=@Enddate ");
            if (!string.IsNullOrEmpty(objWhere.CheckNo))
                sqlWhere.Append(" AND " + tableName + ".CHECK_NO like '%'+@check_no+'%' ");
            // The amount filter is a lower bound, not an equality.
            if (objWhere.SheetAmt != null)
                sqlWhere.Append(" AND " + tableName + ".SHEET_AMT>=@SHEET_AMT ");
            if (!string.IsNullOrEmpty(objWhere.OperID))
                sqlWhere.Append(" AND " + tableName + ".OPER_ID=@OPER_ID ");
            if (!string.IsNullOrEmpty(objWhere.SupcustNo))
            {
                #region 往来结算专用，往来结算的userControl里面的往来单位是cust_no
                // Settlement sheets (QB, QS) store the counterparty in CUST_NO, so the
                // supplier/customer filter switches columns for those codes.
                if (objWhere.TransNo.Equals("QB") || objWhere.TransNo.Equals("QS"))
                    sqlWhere.Append(" AND " + tableName + ".CUST_NO = @SUPCUST_NO ");
                else
                    sqlWhere.Append(" AND " + tableName + ".SUPCUST_NO = @SUPCUST_NO ");
                #endregion
            }

            // With only BranchNo set, the match is a prefix (BranchNo + '%'). With both branch
            // numbers set, both use LIKE with no wildcard added, so they match exactly unless the
            // values carry their own wildcards. With only D_branchNo set, the match is plain
            // equality.
            if (!string.IsNullOrEmpty(objWhere.BranchNo) && string.IsNullOrEmpty(objWhere.D_branchNo))
                sqlWhere.Append(" AND " + tableName + ".BRANCH_NO like @BRANCH_NO+'%' ");
            else if (!string.IsNullOrEmpty(objWhere.BranchNo) && !string.IsNullOrEmpty(objWhere.D_branchNo))
                sqlWhere.Append(" AND (" + tableName + ".BRANCH_NO like @BRANCH_NO and " + tableName + ".D_BRANCH_NO like @D_BRANCH_NO) ");
            else if (string.IsNullOrEmpty(objWhere.BranchNo) && !string.IsNullOrEmpty(objWhere.D_branchNo))
                sqlWhere.Append(" AND " + tableName + ".D_BRANCH_NO = @D_BRANCH_NO ");
            //出库作业单	OrderStatus1	订单状态
            if (!string.IsNullOrEmpty(objWhere.OrderStatus1))
            {
                // OrderStatus1 is a four-character flag mask in which position n set to "1"
                // selects ORDER_STATUS n. Any other length, or a mask with no "1", adds no filter.
                string str = objWhere.OrderStatus1;
                if (str.Length == 4 && (str.Substring(0, 1) == "1" || str.Substring(1, 1) == "1" || str.Substring(2, 1) == "1" || str.Substring(3, 1) == "1"))
                {
                    // The always-false "1=2" seed lets every selected status be appended uniformly
                    // as " OR ...". For example, "1010" yields " AND ( 1=2 OR T.ORDER_STATUS='0'
                    // OR T.ORDER_STATUS='2' )".
                    sqlWhere.Append(" AND ( 1=2 ");

                    if (str.Substring(0, 1) == "1")
                        sqlWhere.Append(" OR " + tableName + ".ORDER_STATUS='0' ");
                    if (str.Substring(1, 1) == "1")
                        sqlWhere.Append(" OR " + tableName + ".ORDER_STATUS='1' ");
                    if (str.Substring(2, 1) == "1")
                        sqlWhere.Append(" OR " + tableName + ".ORDER_STATUS='2' ");
                    if (str.Substring(3, 1) == "1")
                        sqlWhere.Append(" OR " + tableName + ".ORDER_STATUS='3' ");
                    sqlWhere.Append(" )");
                }
            }

            return sqlWhere.ToString();
        }

        /// <summary>
        /// Returns the fourteen query parameters in a fixed order, and each value is set by array
        /// index, so the order here and the assignments below must stay aligned. Null string fields
        /// become "", a null amount becomes 0, the dates are passed through, and OperID is assigned
        /// as it is.
        /// </summary>
        protected virtual SqlParameter[] SetSheetWhereParams(SheetQueryParamsEntity model)
        {
            SqlParameter[] dataParams = new SqlParameter[]{
                new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
                new SqlParameter("@approve_flag", SqlDbType.Char,1),
                new SqlParameter("@begindate ", SqlDbType.DateTime),
                new SqlParameter("@enddate  ", SqlDbType.DateTime),
                new SqlParameter("@oper_id",SqlDbType.Char,4),
                new SqlParameter("@supcust_no",SqlDbType.VarChar,8),
                new SqlParameter("@branch_flag",SqlDbType.VarChar,6),
                new SqlParameter("@sheet_amt",SqlDbType.Decimal),
                new SqlParameter("@trans_no",SqlDbType.VarChar,2),
                new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@other_appr_flag",SqlDbType.Char,1),
                new SqlParameter("@branch_area",SqlDbType.VarChar,6),
                new SqlParameter("@check_no", SqlDbType.VarChar,18)
            };
            dataParams[0].Value = model.SheetNo == null ? "" : model.SheetNo;
            dataParams[1].Value = model.ApproveFlag == null ? "" : model.ApproveFlag;
            if (model.BeginDate == null)//BeginDate
                dataParams[2].Value = null;
            else
                dataParams[2].Value = model.BeginDate;
            if (model.EndDate == null)//EndDate
                dataParams[3].Value = null;
            else
                dataParams[3].Value = model.EndDate;
            dataParams[4].Value = model.OperID;
            dataParams[5].Value = model.SupcustNo == null ? "" : model.SupcustNo;
            dataParams[6].Value = model.BranchFlag == null ? "" : model.BranchFlag;
            dataParams[7].Value = model.SheetAmt == null ? 0 : model.SheetAmt;
            dataParams[8].Value = model.TransNo == null ? "" : model.TransNo;
            dataParams[9].Value = model.BranchNo == null ? "" : model.BranchNo;
            dataParams[10].Value = model.D_branchNo == null ? "" : model.D_branchNo;
            dataParams[11].Value = model.OtherApprFlag == null ? "" : model.OtherApprFlag;
            dataParams[12].Value = model.BranchArea == null ? "" : model.BranchArea;
            dataParams[13].Value = model.CheckNo == null ? "" : model.CheckNo;
            return dataParams;
        }

        /// <summary>
        /// Maps a transaction code to the DAL that writes its master table. Several codes share one
        /// DAL, for example PO, PI, RT and RO. A code with no case, including null, leaves the
        /// result null.
        /// </summary>
        public IBaseDal GetMasterSheetDal(string transNo)
        {
            IBaseDal dal = null;
            switch (transNo)
            {
                //采购类
                case "PO":  //订单
                case "PI":  //入库
                case "RT":  //进货退出
                case "RO":  //订单退货
                    dal = new PMSheetMasterDal();
                    break;

                //销售类
                case "SO":  //销售订单
                case "SS":  //销售出库
                case "RI":  //销售退货入库
                    dal = new WMSheetMasterDal();
                    break;

                //库存类
                case "AP":  //批调单
                case "DI":  //配送入库
                case "DO":  //配送出库
                case "MI":  //移库入库
                case "MO":  //移库出库
                    dal = new IMSheetMasterDal();
                    break;

                //定价类
                case "DY"://定价单新增
                    dal = new PMSheetMasterDal();
                    break;
                case "YH"://商品养护
                    dal = new PMSheetMasterDal();
                    break;
                //调拨类
                case "IO": //库存调拨
                case "MD": //商品调拨
                    dal = new IMSheetMasterDal();
                    break;

                //批发调拨类
                case "PC": //批发调整
                    dal = new PCPriceFlowMasterDal();
                    break;
                case "CR": //批发冲红
                    dal = new IMCheckMasterDal();
                    break;
                case "PD": //批发盘点
                    dal = new IMCheckInitDal();
                    break;
                //财务类
                case "ZP":  //付款单
                case "CP":  //收款单
                case "RP":  //往来冲红单
                    dal = new FMRecpayMasterDal();
                    break;
                case "FB":  //费用单
                    dal = new FMChargeMasterDal();
                    break;

                //缴款类
                case "JK":  //缴款单
                    dal = new JKSheetMasterDal();
                    break;

                //无
                case "CF":  //卡券转换单
                    dal = new RMTendVipConverMasterDal();
                    break;

                case "BO":  //备用金单
                    dal = new FMCashMasterDal();
                    break;

                case "PX":  //批发调价
                    dal = new PCPriceFlowMasterDal();
                    break;
                case "CH":
                    dal = new SHDSheetMasterDal();
                    break;

                case "YP":  //盘点
                    dal = new IMCheckRecordMasterDal();
                    break;
                case "QS":  //往来结算单
                    dal = new QSSheetMasterDal();
                    break;
                case "QB"://往来冲红
                    dal = new QBSheetMasterDal();
                    break;
            }
            return dal;
        }

        /// <summary>
        /// Uses the same code groups as GetMasterSheetDal, but every case only breaks, so the
        /// result is null for any code.
        /// </summary>
        public IBaseDal GetDetailSheetDal(string transNo)
        {
            IBaseDal dal = null;
            switch (transNo)
            {
                //采购类
                case "PO":  //订单
                case "PI":  //入库
                case "RT":  //进货退出
                case "RO":  //订单退货
                    break;

                //销售类
                case "SO":  //销售订单
                case "SS":  //销售出库
                case "RI":  //销售退货入库
                    break;

                //库存类
                case "AP":  //批调单
                case "DI":  //配送入库
                case "DO":  //配送出库
                case "MI":  //移库入库
                case "MO":  //移库出库
                    break;

                //调拨类
                case "IO": //库存调拨
                case "MD": //商品调拨
                    break;

                //财务类
                case "ZP":  //付款单
                case "PK":  //付款单
                case "CP":  //收款单
                case "RP":  //往来冲红单
                case "JK":  //缴款单
                case "FB":  //费用单
                case "CF":  //购物券转换单
                case "BO":  //备用金单
                    break;
            }
            return dal;
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="masterEntity">Master表实体类</param>
        /// <param name="detailEntityCollection">Detail表实体集合</param>
        public virtual void InsertSheet(IEntity masterEntity, List<IEntity> detailEntityCollection)
        {
            if (masterEntity == null)
                throw new ArgumentNullException("masterEntity不能为空!");
            // Both values are read from the entity's trans_no and sheet_no fields. The code picks
            // the master DAL, and the number keys the detail delete and its shared parameter.
            string transNo = masterEntity.GetEntityFieldValue("trans_no");
            string sheetNo = masterEntity.GetEntityFieldValue("sheet_no");
            //主表SQL
            IBaseDal masterDal = GetMasterSheetDal(transNo);

            // The using block disposes the transaction. As in UpdateSheet and DeleteSheet, the
            // connection is closed and disposed in finally.
            using (System.Data.IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                System.Data.IDbConnection conn = trans.Connection;
                try
                {
                    //拥有子实体的单据需要先插入主细单，拥有主细单的查询主细单的单据

                    string masterSql = masterDal.GetInsertSql();
                    SqlParameter[] masterParamete = masterDal.GetModelParamete(masterEntity);

                    // The detail batch begins with a DELETE of the sheet's existing detail rows,
                    // so saving replaces the detail set rather than adding to it. Because
                    // detailSql is emptied after the first flush, that DELETE runs only in the
                    // first batch, ahead of every insert.
                    string detailSql = this.GetDetailDeleteSql(masterEntity);
                    List<SqlParameter> detailParamete = new List<SqlParameter>();
                    // The @sheet_no parameter serves only the DELETE. Each insert binds its own
                    // suffixed copy, such as @sheet_no_3.
                    detailParamete.Add(this.GetSheetParamete(sheetNo)[0]);


                    //Detail SQL
                    int index = 1;
                    // The index keeps rising across flushes, so parameter names stay unique
                    // throughout the save.
                    int paraCount = 0;
                    // A null collection throws inside the try, so the transaction is rolled back.
                    // An empty collection still runs the master SQL and the detail DELETE, leaving
                    // the sheet with no detail rows.
                    foreach (IEntity subEntity in detailEntityCollection)
                    {
                        detailSql = detailSql + this.GetInsertSql(index) + "\r\n";
                        foreach (SqlParameter para in this.GetInsertParamete(subEntity, index))
                        {
                            detailParamete.Add(para);
                            paraCount++;
                        }
                        index++;
                        //参数最大2100个，按1500个全局变量折合一次分批执行，达到提高浏览速度的目的
                        if (paraCount >= 1500)
                        {
                            if (!string.IsNullOrEmpty(masterSql))
                                DBHelper.ExecuteSql(masterSql, masterParamete, trans);
                            DBHelper.ExecuteSqlEx(detailSql, detailParamete, trans);

                            masterSql = string.Empty;
                            detailSql = string.Empty;
                            detailParamete.Clear();
                            paraCount = 0;
                        }
                    }
                    // These run the remainder: the master SQL if no flush happened, and any detail
                    // rows added since the last flush.
                    if (!string.IsNullOrEmpty(masterSql))
                        DBHelper.ExecuteSql(masterSql, masterParamete, trans);
                    if (!string.IsNullOrEmpty(detailSql))
                        DBHelper.ExecuteSqlEx(detailSql, detailParamete, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(ex);
                    trans.Rollback();
                    // The rethrown exception carries only the message, so the caller loses the
                    // original exception type and stack trace. The failure is logged first.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // The connection comes from the transaction and is closed here, whether the
                    // save committed or failed.
                    if (conn != null && conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="masterEntity">Master表实体类</param>
        /// <param name="detailEntityCollection">Detail表实体集合</param>
        public virtual void UpdateSheet(IEntity masterEntity, List<IEntity> detailEntityCollection)
        {
            if (masterEntity == null)
                throw new ArgumentNullException("masterEntity不能为空!");
            string transNo = masterEntity.GetEntityFieldValue("trans_no");
            string sheetNo = masterEntity.GetEntityFieldValue("sheet_no");

            IBaseDal masterDal = GetMasterSheetDal(transNo);
            // detailDal is fetched, but the statements below use only masterDal and this class's
            // own detail SQL.
            IBaseDal detailDal = GetDetailSheetDal(transNo);

            System.Data.IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                //拥有子实体的单据需要先更新主细单，拥有主细单的查询主细单的单据

                string masterSql = masterDal.GetUpdateSql();
                SqlParameter[] masterParamete = masterDal.GetModelParamete(masterEntity);

                string detailSql = this.GetDetailDeleteSql(masterEntity);
                List<SqlParameter> detailParamete = new List<SqlParameter>();
                detailParamete.Add(this.GetSheetParamete(sheetNo)[0]);


                //Detail SQL
                int index = 1;
                int paraCount = 0;
                foreach (IEntity subEntity in detailEntityCollection)
                {
                    detailSql = detailSql + this.GetInsertSql(index) + "\r\n";
                    foreach (SqlParameter para in this.GetInsertParamete(subEntity, index))
                    {
                        detailParamete.Add(para);
                        paraCount++;
                    }
                    index++;
                    // The batching and the single run of the master SQL follow the same rules as
                    // in InsertSheet. The master UPDATE goes out with the first batch.
                    if (paraCount >= 1500)
                    {
                        if (!string.IsNullOrEmpty(masterSql))
                            DBHelper.ExecuteSql(masterSql, masterParamete, trans);
                        DBHelper.ExecuteSqlEx(detailSql, detailParamete, trans);

                        masterSql = string.Empty;
                        detailSql = string.Empty;
                        detailParamete.Clear();
                        paraCount = 0;
                    }
                }
                if (!string.IsNullOrEmpty(masterSql))
                    DBHelper.ExecuteSql(masterSql, masterParamete, trans);
                if (!string.IsNullOrEmpty(detailSql))
                    DBHelper.ExecuteSqlEx(detailSql, detailParamete, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                trans.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (trans.Connection != null && trans.Connection.State != ConnectionState.Closed)
                {
                    trans.Connection.Close();
                    trans.Connection.Dispose();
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
            string master_name = this.GetMasterName(entity);
            string detail_name = this.GetDetailName(entity);
            List<string> otherNameList = this.GetOtherNameList(entity);
            string sheet_no = entity.GetEntityFieldValue("sheet_no");

            StringBuilder sbSql = new StringBuilder();
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                // All deletes go in one batch and share one @sheet_no. Detail rows go before the
                // master row, and any extra tables go after both.
                sbSql.AppendFormat("delete from {0} where sheet_no=@sheet_no ", detail_name);
                sbSql.AppendFormat("delete from {0} where sheet_no=@sheet_no ", master_name);

                foreach (string otherName in otherNameList)
                {
                    // For t_im_check_init, the t_im_check_detail rows are found through
                    // t_im_check_master (trans_no 'CR' and check_no equal to this sheet).
                    // GetOtherNameList therefore lists t_im_check_detail before t_im_check_master,
                    // so the subquery still finds those master rows.
                    if (otherName == "t_im_check_detail")
                    {
                        sbSql.AppendFormat("delete from {0} where sheet_no in(select sheet_no from t_im_check_master where trans_no = 'CR' and check_no = @sheet_no) ", otherName);
                    }
                    else if (otherName == "t_im_check_master")
                    {
                        sbSql.AppendFormat("delete from {0} where check_no = @sheet_no ", otherName);
                    }
                    else
                    {
                        sbSql.AppendFormat("delete from {0} where sheet_no = @sheet_no ", otherName);
                    }
                }
                // A null sheet number is sent as an empty string, so the delete matches no rows
                // instead of failing on binding.
                DBHelper.ExecuteSql(sbSql.ToString(), this.GetSheetParamete(sheet_no ?? string.Empty), trans);
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                trans.Rollback();
                return false;
            }
            finally
            {
                if (trans.Connection != null && trans.Connection.State != ConnectionState.Closed)
                {
                    trans.Connection.Close();
                    trans.Connection.Dispose();
                }
            }
        }

        /// <summary>
        /// 终止单据
        /// </summary>
        /// <param name="entity">单据实体</param>
        /// <returns></returns>
        public virtual bool EndSheet(IEntity entity)
        {
            string master_name = this.GetMasterName(entity);
            string sql = string.Format(@"update {0} 
                                            set confirm_man = @confirm_man,
                                                work_date = getdate(), 
                                                approve_flag = '2' 
                                            where ( sheet_no = @sheet_no )", master_name);
            return DBHelper.ExecuteSql(sql,
                new SqlParameter("confirm_man", entity.GetEntityFieldValue("confirm_man")),
                new SqlParameter("sheet_no", entity.GetEntityFieldValue("sheet_no"))) > 0;
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="entity">审核的单据实体</param>
        public virtual bool Approve(IEntity entity)
        {
            string master_name = this.GetMasterName(entity);
            string sql = string.Format(@"update {0} 
                                            set confirm_man = @confirm_man,
                                                work_date = getdate(), 
                                                approve_flag = '1' 
                                            where ( sheet_no = @sheet_no ) and (approve_flag <> '1' or approve_flag is null)", master_name);
            return DBHelper.ExecuteSql(sql,
                new SqlParameter("confirm_man", entity.GetEntityFieldValue("confirm_man")),
                new SqlParameter("sheet_no", entity.GetEntityFieldValue("sheet_no"))) > 0;
        }

        /// <summary>
        /// 判断单据是否已经审核
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public virtual bool IsApprove(IEntity entity)
        {
            string master_name = this.GetMasterName(entity);
            string sql = string.Format(" select approve_flag from {0} where ( sheet_no = @sheet_no ) ", master_name);
            object flag = DBHelper.GetSingle(sql, new SqlParameter("sheet_no", entity.GetEntityFieldValue("sheet_no")));
            if (flag.TryStr() == "1")
                return true;
            return false;
        }

        /// <summary>
        /// The table name is the entity's CLR type name, so entity classes must be named exactly
        /// after their tables, for example t_rm_payin_detail.
        /// </summary>
        public virtual string GetMasterName(IEntity entity)
        {
            if (entity == null)
            {
                throw new Exception("实体类参数不能为空！");
            }
            return entity.GetType().Name.TryStr();
        }

        /// <summary>
        /// Derives the detail table by replacing "master" with "detail" in the master name, so
        /// t_x_master gives t_x_detail. The replacement is case-sensitive, and a name without
        /// "master" comes back unchanged. t_im_check_init is the one special case and maps to
        /// t_im_check_sum.
        /// </summary>
        public virtual string GetDetailName(IEntity entity)
        {
            if (this.GetMasterName(entity) == "t_im_check_init")
            {
                return "t_im_check_sum";
            }
            else
            {
                return this.GetMasterName(entity).Replace("master", "detail");
            }
        }

        /// <summary>
        /// 专门添加而外删除记录
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetOtherNameList(IEntity entity)
        {
            List<string> otherNameList = new List<string>();
            if (this.GetMasterName(entity) == "t_im_check_init")
            {
                otherNameList.Add("t_im_check_renbenor");
                otherNameList.Add("t_im_check_detail");
                otherNameList.Add("t_im_check_master");
            }
            return otherNameList;
        }

        public virtual string GetDetailDeleteSql(IEntity entity)
        {
            // The trailing line break lets GetInsertSql lines be appended straight after this
            // DELETE in the same batch.
            string deleteSql = "delete {0} where sheet_no = @sheet_no  \r\n";
            return string.Format(deleteSql, GetDetailName(entity));
        }

        /// <summary>
        /// A single VarChar(18) parameter. InsertSheet and UpdateSheet take element 0 as the shared
        /// parameter for the detail DELETE.
        /// </summary>
        public virtual SqlParameter[] GetSheetParamete(string sheet_no)
        {
            SqlParameter[] dataParams = new SqlParameter[]
            {
                new SqlParameter("@sheet_no",SqlDbType.VarChar,18)
            };
            dataParams[0].Value = sheet_no;  //单据号
            return dataParams;
        }

        /// <summary>
        /// 获取DataTable数据
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTable(string str)
        {
            return DBHelper.GetData(str);
        }


    }
}
