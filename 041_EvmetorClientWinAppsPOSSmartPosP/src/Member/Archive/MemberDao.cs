/*
 * Reads and writes member records in a PostgreSQL members table, left-joined to memberCategories
 * for each member's category settings. The query methods share one path: GetSQL fills the tenant
 * into the join, appends the WHERE clause and parameters from GetFilter, and adds an ORDER BY. The
 * Table and Entity helpers then turn the rows into MemberData, using the alias list
 * m_memberMapping and the nesting rule from GetCollapseConfig. Write methods build a Members
 * DataRow with CreateMemberRow and run inside a transaction, and Save chooses Update or Insert
 * from the result of Exist. Failures raised inside the try blocks come back in ErrMessage, or as
 * false, instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive
{
    /// <summary>
    /// 会员DAO
    /// </summary>
    public class MemberDao
    {
        /// <summary>
        /// 会员映射关系
        /// </summary>
        String m_memberMapping = @"tenantId as TenantId,
        branchId as BranchId,
        categoryId as MemberTypeId,
        cardNo as CardNo,
        id as MemberId,
        code as MemberCode,
        name as MemberName,
        sex as Sex,
        birthday as Birthday,
        phone as Phone,
        email as Email,

        consumeCount as ConsumeCount,
        consumeAmt as ConsumeAmount,
        savingRemainAmt as RemainAmount,
      
        accountScore as AccountScore,
        remainScore as RemainScore,

        status as Status,
        password as Password,
        description as Description,
        memo as Memo,

        operId as UpdatorId,
        createTime as CreateTime,
        updateTime as UpdateTime";

        /// <summary>
        /// 会员类型映射关系
        /// </summary>
        String m_memberTypeMapping = @"memberType_tenantId as TenantId,
        memberType_Id as MemberTypeId,
        memberType_Name as MemberTypeName,
        memberType_DiscountRate as DiscountRate,
        memberType_IsCountScore as IsCountScore,
        memberType_DiscountWay as DiscountWay,
        memberType_IsSaving as IsSaving,
        memberType_IsBookOpen as IsBookOpen";

        /// <summary>
        /// The {0} placeholder is filled with the query's TenantId by string.Format in GetSQL. The
        /// category columns get a memberType_ prefix so they do not clash with the member columns
        /// brought in by a.*, and m_memberTypeMapping reads them back under those prefixed names.
        /// Because the join is a left join, a member whose CategoryId has no matching category row
        /// is still returned.
        /// </summary>
        String m_memberSQL = @"select a.*,
        b.tenantId as memberType_tenantId,
        b.id as memberType_Id,
        b.name as memberType_Name,
        b.discountRate as memberType_DiscountRate,
        b.isCountScore as memberType_IsCountScore,
        b.discountWay as memberType_DiscountWay,
        b.isSaving as memberType_IsSaving,
        b.isbookopen as memberType_IsBookOpen
        from members a
        left join memberCategories b on b.tenantId={0} and a.CategoryId = b.Id";

        /// <summary>
        /// 构造函数
        /// </summary>
        public MemberDao()
        {

        }

        /// <summary>
        /// 通过ID查询会员
        /// </summary>
        /// <param name="_memberQuery">查询参数</param>
        /// <returns></returns>
        public SQLResult<MemberData> SelectById(MemberQuery _memberQuery)
        {
            // Runs the same query as Select and converts only the single Row of the result, so the
            // filter in _memberQuery (usually MemberId) decides which member comes back.
            SQLResult<MemberData> returnResult = new SQLResult<MemberData>();

            // The connection is opened before the try block, so an exception while getting it
            // reaches the caller and is not turned into ErrMessage.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The collapse rule goes to the converter so that the memberType_ columns land in
                // the nested MemberTypeData object and not on the member itself.
                List<CollapseData> lstCollapse = GetCollapseConfig();

                SQLStatementData stateData = GetSQL(_memberQuery, conn);
                DataRow row = ComEntityBase.Select(stateData.SQL, stateData.Parameters, conn).Row;

                // 按照字段映射关系转换为数据
                returnResult.Data = Table.ConvertRowToData<MemberData>(row, m_memberMapping, null, lstCollapse);

              
            }
            catch (Exception _ex)
            {
                returnResult.ErrMessage = "error from MemberDao.SelectById():" + _ex.Message;
            }
            finally
            {
                // The connection is disposed on both the success path and the error path, because
                // each call opens its own connection.
                conn.Dispose();
            }

            return returnResult;
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="_memberQuery">查询参数</param>
        /// <returns></returns>
        public SQLResult<List<MemberData>> Select(MemberQuery _memberQuery)
        {
            SQLResult<List<MemberData>> returnResult = new SQLResult<List<MemberData>>();

            // Same steps as SelectById, but the whole DataTable is converted, so the list holds
            // one MemberData per joined row, in the ORDER BY set by GetSQL.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> lstCollapse = GetCollapseConfig();

                SQLStatementData stateData = GetSQL(_memberQuery, conn);
                DataTable table = ComEntityBase.Select(stateData.SQL, stateData.Parameters, conn).Table;

                // 按照字段映射关系转换为数据
                returnResult.Data = Table.ConvertTableToList<MemberData>(table, m_memberMapping, null, lstCollapse);

            }
            catch (Exception _ex)
            {
                returnResult.ErrMessage = "error from MemberDao.Select():" + _ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return returnResult;
        }

        /// <summary>
        /// 分页查询会员
        /// </summary>
        /// <param name="_memberQuery">查询参数</param>
        /// <param name="_pageIndex">页码</param>
        /// <param name="_pageSize">页面记录数</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<List<MemberData>> SelectPage(MemberQuery _memberQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<MemberData>> returnResult = new PaginationResult<List<MemberData>>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                List<CollapseData> lstCollapse = GetCollapseConfig();

                SQLStatementData stateData = GetSQL(_memberQuery, conn);
                // The paging call receives the finished SQL and parameters, then the result
                // replaces returnResult completely. Its page data and record count come from
                // ComEntityNpgsql.SelectPage, which also fetches the total only when
                // _isGetRecCount is true.
                returnResult = Entity.ConvertToPaginationResult<MemberData>(
                    ComEntityNpgsql.SelectPage(stateData.SQL, stateData.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn),
                    m_memberMapping, lstCollapse);

            }
            catch (Exception _ex)
            {
                // If the query or the conversion throws, the message is written to the
                // PaginationResult created at the top of the method.
                returnResult.ErrMessage = "error from MemberDao.SelectPage():" + _ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return returnResult;
        }

        /// <summary>
        /// 根据ID判断会员是否存在
        /// </summary>
        /// <param name="memberId">会员ID</param>
        /// <returns>是返回true，反之false</returns>
        public SQLResult<bool> Exist(Int64 memberId)
        {
            SQLResult<bool> returnMessage = new SQLResult<bool>();
            returnMessage.Data = false;

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // The count(1) query matches on Id alone, with the Int64 written straight into the
                // SQL text. The single cell it returns is parsed as an int, and any value above 0
                // means the member exists.
                if (int.Parse(ComEntityBase.Select(string.Format("select count(1) from Members where Id={0} ", memberId), null, conn).Table.Rows[0][0].ToString()) > 0)
                {
                    returnMessage.Data = true;
                }
            }
            catch (Exception _ex)
            {
                // On failure Data is set to false again, so Save treats a failed check as a
                // missing member and calls Insert.
                returnMessage.Data = false;
                returnMessage.ErrMessage = string.Format("查询会员[{0}]是否存在异常MemberDao.Exist，原因:{1}", memberId, _ex.Message);
            }
            finally
            {
                conn.Dispose();
            }
            return returnMessage;
        }
        

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="_memberData">会员实体</param>
        /// <returns></returns>
        public SQLResult<MemberData> Insert(MemberData _memberData)
        {
            SQLResult<MemberData> returnResult = new SQLResult<MemberData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // For the "update-insert" action, any row with the same tenant and id is
                        // deleted first, inside the same transaction as the insert. The delete and
                        // the insert are therefore committed or rolled back together.
                        if (_memberData.AuxData.Action == "update-insert")
                        {
                            string where = string.Format("tenantId={0} and id={1}", _memberData.TenantId, _memberData.MemberId);
                            ComEntityBase.Delete("Members", where, trans);
                        }

                        // The row's columns come from AuxData.Fields. No columns are excluded and
                        // no connection is passed, so the table schema is read through the
                        // transaction.
                        ComEntityNpgsql.Insert(CreateMemberRow(_memberData, "", null, trans), trans);

                        trans.Commit();
                        returnResult.Data = _memberData;
                    }
                    catch (System.Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        // The message from the database or the driver is added after a fixed
                        // prefix. The result returned to the caller then has no Data set.
                        returnResult.ErrMessage = "error from MemberDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_memberData">会员实体</param>
        /// <param name="_trans">事务对象(为空时,内部创建)</param>
        /// <returns></returns>
        public SQLResult<MemberData> Update(MemberData _memberData, NpgsqlTransaction _trans = null)
        {
            SQLResult<MemberData> returnResult = new SQLResult<MemberData>();
            // auto_submit marks that this method owns the transaction. Only then does it commit
            // and dispose the transaction and the connection.
            bool auto_submit = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                // When the caller passes no transaction, a new connection and transaction are
                // created here. When the caller does pass one, the caller must commit it, because
                // this method never commits a borrowed transaction.
                _trans = conn.BeginTransaction();
                auto_submit = true;
            }
            try
            {
                string where = string.Format("tenantId={0} and id={1}", _memberData.TenantId, _memberData.MemberId);

                // The WHERE clause limits the update to the one row with this tenant and member
                // id. The column values come from CreateMemberRow, which also stamps UpdateTime on
                // _memberData.
                ComEntityBase.Update(CreateMemberRow(_memberData, "", null, _trans), where, _trans);

                if (auto_submit)
                    _trans.Commit();
                returnResult.Data = _memberData;
            }
            catch (System.Exception ex)
            {
                // The rollback also runs on a transaction the caller passed in, so a failure here
                // undoes the caller's earlier work in that transaction as well.
                if (_trans != null)
                    _trans.Rollback();
                returnResult.ErrMessage = "error from MemberDao.Update()" + ex.Message;
            }
            finally
            {
                // A borrowed transaction and its connection are left open here for the caller to
                // manage.
                if (_trans != null & auto_submit)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }

            }
            return returnResult;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="_memberData">会员实体</param>
        /// <returns></returns>
        public SQLResult<MemberData> Delete(MemberData _memberData)
        {
            SQLResult<MemberData> returnResult = new SQLResult<MemberData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Deletes by tenant and member id, so only the row that matches both
                        // values is removed.
                        string where = string.Format("tenantId={0} and id={1}", _memberData.TenantId, _memberData.MemberId);
                        ComEntityBase.Delete("Members", where, trans);
                        // Data is set before Commit. If Commit throws, the result still carries
                        // the member, together with ErrMessage.
                        returnResult.Data = _memberData;
                        trans.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        trans.Rollback();
                        returnResult.ErrMessage = "error from MemberDao.Delete()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// 保存(存在时更新，反之添加)
        /// </summary>
        /// <param name="_memberData">会员实体</param>
        /// <returns></returns>
        public SQLResult<MemberData> Save(MemberData _memberData)
        {
            SQLResult<MemberData> returnResult = new SQLResult<MemberData>();

            // Exist checks only the member id. If it is true the existing row is updated,
            // otherwise the member is inserted with its own transaction. The result of whichever
            // method ran is returned as it is.
            if (this.Exist(_memberData.MemberId).Data)
                returnResult = Update(_memberData);
            else
                returnResult = this.Insert(_memberData);

            return returnResult;
        }
        
        /// <summary>
        /// 获取SQL语句
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(MemberQuery _memberQuery, DbConnection _conn)
        {
            // The tenant id is written into the join condition as text, while the tenant filter in
            // the WHERE clause uses the @tenantId parameter.
            string sql = string.Format(m_memberSQL, _memberQuery.TenantId);

            // 条件
            SQLFilterData filter = GetFilter(_memberQuery, _conn);
            // GetFilter always adds the tenant condition for a non-null query, so in practice the
            // WHERE clause is always present.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                sql += (" WHERE " + filter.Where);
            }

            // 排序条件
            if (_memberQuery != null && !string.IsNullOrEmpty(_memberQuery.OrderBy))
            {
                // A caller-supplied OrderBy is added word for word. Without one, rows are sorted
                // by tenant and then id, which keeps paging results in a stable order.
                sql += (" Order By " + _memberQuery.OrderBy);
            }
            else
            {
                sql += " Order By a.tenantId,a.Id";
            }

            // Parameters are copied from the filter only when the filter exists, so the SQL text
            // and its @names always come from the same GetFilter call.
            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;
            if (filter != null)
                sqlData.Parameters = filter.Parameters;
            return sqlData;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="_memberQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(MemberQuery _memberQuery, DbConnection _conn)
        {
            // A null query gives no filter, and GetSQL then adds no WHERE clause.
            if (_memberQuery == null)
                return null;
            SQLFilterData filterData = new SQLFilterData();
            StringBuilder sqlWhere = new StringBuilder();

            // 如果指定了Where条件,就直接使用
            if (!string.IsNullOrEmpty(_memberQuery.Where))
            {
                // A raw Where string from the caller is joined in first, and the parameter
                // conditions below are added after it with "and".
                sqlWhere.Append(" and " + _memberQuery.Where);
            }

            // 基本条件
            filterData.Parameters.Add(new NpgsqlParameter("@tenantId", _memberQuery.TenantId));
            // The tenant condition is always added, so every query built here is limited to one
            // tenant.
            sqlWhere.Append(" and a.tenantId = @tenantId");

            // 会员ID
            if (_memberQuery.MemberId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@memberId", _memberQuery.MemberId));
                sqlWhere.Append(" and a.id = @memberId");
            }


            // 会员ID列表
            if (!string.IsNullOrEmpty(_memberQuery.MemberIds))
            {
                List<string> idParamNames = new List<string>();
                // MemberIds is split on commas, skipping empty entries. Each entry is trimmed,
                // stripped of single quotes and parsed as Int64; a non-numeric entry throws, and
                // the calling method catches it. For example, "'3', 7" gives @idItem0=3 and
                // @idItem1=7, which becomes "a.id in (@idItem0,@idItem1)".
                foreach (string idText in _memberQuery.MemberIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The parameter names are numbered from how many have been added so far, so
                    // each name is unique.
                    string paramName = "@idItem" + idParamNames.Count;
                    filterData.Parameters.Add(new NpgsqlParameter(paramName, Int64.Parse(idText.Trim().Trim('\''))));
                    idParamNames.Add(paramName);
                }
                sqlWhere.AppendFormat(" and a.id in ({0})", string.Join(",", idParamNames));
            }

            //会员查询条件
            if (!string.IsNullOrEmpty(_memberQuery.SearchCode))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@searchCode", _memberQuery.SearchCode));
                // One search value is compared with the member code, the phone and the card
                // number, so a match on any of them returns the member.
                sqlWhere.Append(" and (a.code = @searchCode or a.phone = @searchCode or cardNo= @searchCode)");
            }

            //电话
            if (!string.IsNullOrEmpty(_memberQuery.Phone))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@phone", _memberQuery.Phone));
                sqlWhere.Append(" and a.phone = @phone ");
            }

            string strWhere = sqlWhere.ToString();
            if (strWhere != "")
            {
                // Every condition starts with " and", so the first four characters are cut off.
                // For example, " and a.tenantId = @tenantId and a.id = @memberId" becomes "
                // a.tenantId = @tenantId and a.id = @memberId".
                strWhere = strWhere.Substring(4);
            }

            filterData.Where = strWhere;
            return filterData;
        }

        /// <summary>
        /// 获取映射关系
        /// </summary>
        /// <returns></returns>
        private List<CollapseData> GetCollapseConfig()
        {
            // Holds one rule: the category columns are collapsed into the MemberTypeData property
            // using m_memberTypeMapping. MemberTypeId is the field checked, with "0" as its empty
            // value.
            List<CollapseData> lstCollapse = new List<CollapseData>();

            // 会员分类
            CollapseData collapseMemberType = new CollapseData()
            {
                PropertyName = "MemberTypeData",
                Mapping = m_memberTypeMapping,
                EmptyField = "MemberTypeId",
                EmptyValue = "0"
            };

            lstCollapse.Add(collapseMemberType);

            return lstCollapse;
        }

        /// <summary>
        /// 转换成DataRow
        /// </summary>
        /// <param name="_memberData">会员数据</param>
        /// <param name="_exFields">排除字段</param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateMemberRow(MemberData _memberData, string _exFields, System.Data.SqlClient.SqlConnection _conn, DbTransaction _trans)
        {
            // Builds an empty row for the Members table with the columns listed in AuxData.Fields,
            // using the transaction to reach the table schema.
            DataRow row = ComEntityBase.CreateRow("Members", _memberData.AuxData.Fields, _conn, _trans);


            // Changes the object the caller passed in, so the MemberData returned by Insert and
            // Update carries the new UpdateTime.
            _memberData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Removes the columns named in _exFields. The callers here always pass an empty
            // string, so no columns are removed.
            SysTool.RemoveColumns(row.Table, _exFields);

            // The property names differ from the column names in several places: MemberId goes to
            // Id, MemberTypeId to CategoryId, ConsumeAmount to ConsumeAmt and RemainAmount to
            // SavingRemainAmt. These match the aliases in m_memberMapping.
            Table.SetValue(row, "Id", _memberData.MemberId);
            Table.SetValue(row, "TenantId", _memberData.TenantId);
            Table.SetValue(row, "BranchId", _memberData.BranchId);

            Table.SetValue(row, "CategoryId", _memberData.MemberTypeId);

            Table.SetValue(row, "CardNo", _memberData.CardNo);
            Table.SetValue(row, "Code", _memberData.MemberCode);
            Table.SetValue(row, "Name", _memberData.MemberName);
            Table.SetValue(row, "Sex", _memberData.Sex);
            Table.SetValue(row, "Birthday", _memberData.Birthday);
            Table.SetValue(row, "Phone", _memberData.Phone);
            Table.SetValue(row, "Email", _memberData.Email);


            Table.SetValue(row, "ConsumeCount", _memberData.ConsumeCount);
            Table.SetValue(row, "ConsumeAmt", _memberData.ConsumeAmount);
            Table.SetValue(row, "SavingRemainAmt", _memberData.RemainAmount);

            Table.SetValue(row, "AccountScore", _memberData.AccountScore);
            Table.SetValue(row, "RemainScore", _memberData.RemainScore);

            // BookUpAmount and MarketerId are written on save, but they have no alias in
            // m_memberMapping.
            Table.SetValue(row, "BookUpAmount", _memberData.BookUpAmount);

            // The Status column takes its value from the Stauts property.
            Table.SetValue(row, "Status", _memberData.Stauts);
            Table.SetValue(row, "Password", _memberData.Password);
            Table.SetValue(row, "Description", _memberData.Description);
            Table.SetValue(row, "Memo", _memberData.Memo);

            // operId stores UpdatorId, which is the name m_memberMapping uses when reading it
            // back.
            Table.SetValue(row, "operId", _memberData.UpdatorId);    
            Table.SetValue(row, "createTime", _memberData.CreateTime);
            Table.SetValue(row, "updateTime", _memberData.UpdateTime);
            Table.SetValue(row, "MarketerId", _memberData.MarketerId);

            return row;
        }
        /// <summary>
        /// 更新会员储值余额和积分
        /// </summary>
        /// <param name="_memberData"></param>
        /// <returns></returns>
        public bool UpdateMmemberSavingAndScore(MemberData _memberData)
        {
            // A null member gives false at once, without opening a connection.
            if(_memberData==null)
            {
                return false;
            }
            
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string where = string.Format(" tenantid ={0}  and id={1} ", _memberData.TenantId,_memberData.MemberId);
                       
                        // Only savingremainamt and remainscore are changed. Both values are
                        // written into the SQL as quoted literals, and the row is chosen by tenant
                        // and id.
                        ComEntityBase.Execute(string.Format("update members set savingremainamt='{0}',remainscore='{1}'  where {2}", _memberData.RemainAmount, _memberData.RemainScore, where), trans);
                       
                        trans.Commit();
                        
                    }
                    catch (System.Exception)
                    {
                       
                        // Any failure returns false, so the caller learns nothing about the cause.
                        // The transaction is not committed, and it is disposed in the finally
                        // block.
                        return false;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                    }
                }
            }

            // Reached only after Commit has succeeded.
            return true;
        }
    }
}
