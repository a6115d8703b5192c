/*
 * Reads and writes two local PostgreSQL tables for sale orders: MemberPayFlowAbnormals, which
 * holds member payment anomalies, and WctTablePendingOrder, which holds pending orders. Write
 * methods either join the NpgsqlTransaction a caller passes in or open their own connection and
 * transaction, and the isOpenTrans flag means they commit and dispose only what they opened.
 * Pending-order reads and writes are scoped to the logged-in operator's TenantId and BranchId
 * taken from SysEnvironment. Anomaly rows start with State 0, and UpdateMemberPayFlowAbnormal
 * later sets them to 1. Text spliced into SQL goes through EscapeSqlLiteral, other values go as
 * NpgsqlParameters, and exceptions caught in the try blocks come back in SQLResult.ErrMessage.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        /// <summary>
        /// 创建一行会员支付异常数据默认值（如果前面带有_符号的字段，也会插入，主要用于记录临时信息，需要处理的）
        /// </summary>
        /// <param name="payItemData"></param>
        /// <returns></returns>
        private DataRow CreateMemberPayFlowAbnormalTable(PayItemData payItemData, DbTransaction trans)
        {
            // The row comes from the table schema. When payItemData is null it is returned with
            // none of the fields below set, so the caller gets a blank MemberPayFlowAbnormals row.
            var row = ComEntityBase.CreateRow("MemberPayFlowAbnormals", trans);

            if (payItemData == null)
            {
                return row;
            }

            //创建默认值
            row.SetValue("TenantId", payItemData.TenantId);
            row.SetValue("BranchId", payItemData.BranchId);
            //付款信息:插入销售付款款项和充值付款款项
            row.SetValue("MemberId", payItemData.MemberId);
            row.SetValue("PayFlag", payItemData.PayAction);
            // PayMode is dereferenced with no null check, so a PayItemData with a null PayMode
            // throws NullReferenceException here. There is no try block in this method, so the
            // exception reaches the caller.
            row.SetValue("PaymentId", payItemData.PayMode.PayModeId);
            row.SetValue("PaymentCode", payItemData.PayMode.PayModeCode);
            row.SetValue("PaymentName", payItemData.PayMode.PayModeName);
            row.SetValue("CurrencyId", payItemData.PayMode.CurrencyId);
            row.SetValue("CurrencyCode", payItemData.PayMode.CurrencyCode);
            row.SetValue("CurrencyName", payItemData.PayMode.CurrencyName);
            row.SetValue("CurrencyRate", payItemData.PayMode.CurrencyRate);
            row.SetValue("PayAmt", payItemData.PayAmount);
            row.SetValue("PayDiffAmt", payItemData.PayDiffAmount);
            row.SetValue("PayCardNo", payItemData.PayCardNo);
            row.SetValue("BillNo", payItemData.OrderNo);
            row.SetValue("PayScore", payItemData.PayScore);
            row.SetValue("Memo", payItemData.Memo);

            // When the operator has no user code, "-1" is stored as the operator code.
            row.SetValue("OperCode", SysEnvironment.LoginData.OperatorData.UserCode ?? "-1");
            // A PayItemData without its own CreateTime is stamped with SysEnvironment.WorkTime.
            row.SetValue("CreateTime", payItemData.CreateTime ?? SysEnvironment.WorkTime);

            row.SetValue("MemberRemainAmount", payItemData.MemberRemainAmount);
            row.SetValue("MemberRemainScore", payItemData.MemberRemainScore);
            row.SetValue("MemberBookUpAmount", payItemData.MemberBookUpAmount);

            //2020年9月2日 针对收银员修改，损坏订单支付信息，增加支付异常时销售分类
            /**
               1:销售付款款项
               2:会员充值付款款项
            **/
            row.SetValue("PayFromType", payItemData.PayFromType);

            //0:未处理，1则已处理
            row.SetValue("State", 0);
            return row;
        }

        /// <summary>
        /// 获取会员支付异常单头信息
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<PayItemData>> GetMemberPayFlowAbnormal(long tenantId, string orderNo, int payFlag, int state, NpgsqlTransaction _trans = null)
        {
            // Data starts as an empty list, so a failed query returns an empty list plus
            // ErrMessage rather than null.
            var result = new SQLResult<List<PayItemData>>();
            result.Data = new List<PayItemData>();
            var connection = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                var paramter = new List<DbParameter>();
                paramter.Add(new NpgsqlParameter("@tenantId", tenantId));
                paramter.Add(new NpgsqlParameter("@orderNo", orderNo));
                paramter.Add(new NpgsqlParameter("@payFlag", payFlag));
                paramter.Add(new NpgsqlParameter("@state", state));

                // All four filters are bound parameters, so orderNo needs no escaping here. Only
                // anomalies of one bill with the given PayFlag and State are returned, for example
                // state 0 for the ones not yet handled.
                var _sql = "select * from " + " MemberPayFlowAbnormals " + " where tenantId=@tenantId " + " and billno=@orderNo and payFlag=@payFlag and State=@state " + " ";
                var table = ComEntityBase.Select(_sql, paramter, connection).Table;

                var CollapseDataList = new List<CollapseData>();
                // The CollapseData entry tells the converter to build the nested PayMode object
                // from the row's columns using the saleOrder_payItem_paymode mapping. This is the
                // reverse of how CreateMemberPayFlowAbnormalTable flattens PayMode into PaymentId,
                // PaymentCode, Currency fields and so on.
                CollapseDataList.Add(new CollapseData
                {
                    PropertyName = "PayMode",
                    Mapping = saleOrder_payItem_paymode,
                    EmptyField = "",
                    EmptyValue = ""
                });

                result.Data = Table.ConvertTableToList<PayItemData>(table, m_saleOrder_memberpayItemMapping, null, CollapseDataList);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取会员支付异常待处理信息[{0}]失败，原因:{1}", orderNo, ex.Message);
                GLog.Instance.WriteLog("获取会员支付异常待处理信息[" + orderNo + "]失败," + "信息" + ex.ToString(), SmartLog.GLogEnum.error);
            }
            finally
            {
                // The connection is disposed whether the select succeeds or fails.
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 更新会员支付异常处理状态
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> UpdateMemberPayFlowAbnormal(List<PayItemData> _payDatas)
        {
            var result = new SQLResult<bool>();
            result.Data = false;
            //1.拼装更新条件
            var orderNos = "";
            foreach (var item in _payDatas)
            {
                orderNos += "'" + EscapeSqlLiteral(item.OrderNo) + "',";
            }
            // With an empty _payDatas list, orderNos is "" and Substring(0, -1) throws
            // ArgumentOutOfRangeException. This happens before any connection is opened and
            // outside the try block, so the caller receives the exception.
            orderNos = orderNos.Substring(0, orderNos.Length - 1);


            //2.更新单据处理状态
            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        // Marks every row whose billno is in the list as handled (State=1).
                        // UpdateTime is written as a literal taken from the local clock in
                        // yyyy-MM-dd HH:mm:ss form.
                        ComEntityBase.Execute("update MemberPayFlowAbnormals set State=1, UpdateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where billno in (" + orderNos + ") ", trans);

                        trans.Commit();
                        // Data becomes true only after Commit returns. Any exception leaves it
                        // false and rolls the update back.
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        result.ErrMessage = "error from SaleOrderDao.UpdateMemberPayFlowAbnormal" + ex.Message;
                        GLog.Instance.WriteLog("更新会员支付异常订单信息数据[" + orderNos + "],失败" + ",信息" + ex.ToString(), SmartLog.GLogEnum.error);
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            connection.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除会员支付异常款项
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> DeleteMemberPayFlowAbnormal(long tenantId, string orderNo, NpgsqlTransaction _trans = null)
        {
            var result = new SQLResult<bool>();
            result.Data = false;

            NpgsqlConnection connection = null;
            bool isOpenTrans = false;
            // With no caller transaction, the method opens its own connection and transaction and
            // owns both. isOpenTrans records this so that only this method's own transaction is
            // committed and disposed.
            if (_trans == null)
            {
                isOpenTrans = true;
                connection = SysConnection.GetNpgsqlConnectionSql();
                _trans = connection.BeginTransaction();
            }

            try
            {
                var _sql = "delete from MemberPayFlowAbnormals ";
                _sql += " where tenantId={0} and BillNo='{1}'";
                // tenantId is a long and is formatted as a bare number. orderNo is escaped because
                // it is placed inside the quoted BillNo literal, so an order number such as ab'c
                // becomes 'ab''c'.
                ComEntityBase.Execute(string.Format(_sql, tenantId, EscapeSqlLiteral(orderNo)), _trans);
                // When the caller supplied the transaction, the delete is left uncommitted so it
                // commits or rolls back with the caller's other work.
                if (isOpenTrans)
                {
                    _trans.Commit();
                }

                result.Data = true;
            }
            catch (Exception ex)
            {
                // The rollback runs on the caller's transaction as well when one was passed in, so
                // a failed delete also undoes the caller's earlier statements.
                _trans.Rollback();
                result.ErrMessage = "error from SaleOrderDao.DeleteMemberPayFlowAbnormal()" + ex.Message;
                GLog.Instance.WriteLog("删除会员支付异常款项数据[" + orderNo + "]失败," + "信息" + ex.ToString(), SmartLog.GLogEnum.error);
            }
            finally
            {
                if (_trans != null && isOpenTrans)
                {
                    _trans.Dispose();
                    connection.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal. For
            // example, x'y becomes x''y. Null passes through, and string.Format then renders it as
            // an empty string between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 挂单信息 WctTablePendingOrder
        /// <summary>
        /// 保存挂单信息
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<WctTablePendingOrder> UpdateWctTablePendingOrder(WctTablePendingOrder _data, NpgsqlTransaction _trans = null)
        {
            // Data is preset to the input object, so the caller gets it back even when the save
            // fails.
            SQLResult<WctTablePendingOrder> result = new SQLResult<WctTablePendingOrder>() { Data = _data };
            bool isOpenTrans = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isOpenTrans = true;
            }

            try
            {
                // The default CreateTime has to be filled in before the row is built, because
                // CreateWctTablePendingOrderRow copies CreateTime from _data.
                if (string.IsNullOrEmpty(_data.CreateTime))
                    _data.CreateTime = SysEnvironment.WorkTime;

                // No excluded fields and no SqlConnection are passed, so the row keeps every
                // column the schema yields for _data.AuxData.Fields.
                var row = CreateWctTablePendingOrderRow(_data, null, null, _trans);
                // A record counts as existing when it already has an Id, or when
                // ExistWctTablePendingOrder finds its Guid in the operator's branch. Otherwise it
                // is inserted.
                if (_data.Id > 0 || ExistWctTablePendingOrder(_data.Guid).Data)    // 修改记录
                {
                    // The filter uses tenant, branch and Guid, plus Id when the record has one, so an
                    // update touches only the row that matches them all.
                    string where = string.Format("TenantId={0} and BranchId={1} and Guid='{2}' ",
                                          SysEnvironment.LoginData.OperatorData.TenantId,
                                          SysEnvironment.LoginData.OperatorData.BranchId,
                                          EscapeSqlLiteral(_data.Guid));
                    if (_data.Id > 0)
                        where += string.Format("and Id='{0}' ", _data.Id);

                    this.WriteDBlogs(string.Format("Update WctTablePendingOrder[{0}] Guid[{1}]:", _data.BillNo, _data.Guid), row);
                    ComEntityBase.Update(row, where, _trans);
                }
                else            // 新增
                {
                    this.WriteDBlogs(string.Format("Insert WctTablePendingOrder[{0}] Guid[{1}]:", _data.BillNo, _data.Guid), row);
                    // Insert passes conn, which is null when the caller supplied the transaction,
                    // along with the transaction itself.
                    SQLData sqlData = ComEntityNpgsql.InsertWithIdentityForNpgsql(row, conn, _trans);
                    // The new identity value is written back to _data.Id. A later save of the same
                    // object then has Id > 0 and takes the update branch.
                    _data.Id = Convert.ToInt64(sqlData.Value);
                }

                if (isOpenTrans)
                    _trans.Commit();

                result.Data = _data;
            }
            catch (Exception ex)
            {
                // The rollback also applies to a caller-supplied transaction, which undoes the
                // caller's other statements in it.
                if (_trans != null)
                    _trans.Rollback();

                result.ErrMessage = "Error from SaleOrderDao.UpdateWctTablePendingOrder()" + ex.Message;
                GLog.Instance.WriteLog("Error from SaleOrderDao.UpdateWctTablePendingOrder：" + ex.Message + "\r\n" + ex.StackTrace, GLogEnum.error);
            }
            finally
            {
                if (_trans != null && isOpenTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// 创建一行挂单表数据默认值
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private DataRow CreateWctTablePendingOrderRow(WctTablePendingOrder _data, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // The table columns come from _data.AuxData.Fields, and _exFields then removes named
            // columns from the row's table before any values are set.
            DataRow row = ComEntityBase.CreateRow("WctTablePendingOrder", _data.AuxData.Fields, _conn, _trans);
            SysTool.RemoveColumns(row.Table, _exFields);
            row.SetValue("Id", _data.Id);
            // TenantId and BranchId are taken from the logged-in operator, not from _data. The row
            // is therefore written under the current operator's branch, and this matches the
            // filters used by the read and update methods.
            row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            row.SetValue("DeskId", _data.DeskId);
            row.SetValue("DeskName", _data.DeskName);
            row.SetValue("BillNo", _data.BillNo);

            row.SetValue("Guid", _data.Guid);
            row.SetValue("evmetor_uuid", _data.evmetor_uuid);
            row.SetValue("DishDetailJson", _data.DishDetailJson);
            row.SetValue("MemosJson", _data.MemosJson);
            row.SetValue("MemberJson", _data.MemberJson);
            row.SetValue("mlist", _data.mlist);
            row.SetValue("PersonNum", _data.PersonNum);
            row.SetValue("PhoneNo", _data.PhoneNo);
            row.SetValue("uid", _data.uid);
            row.SetValue("openid", _data.openid);
            row.SetValue("empno", _data.empno);
            row.SetValue("PushTime", _data.PushTime);
            row.SetValue("Memo", _data.Memo);
            row.SetValue("IsFinished", _data.IsFinished);
            row.SetValue("HandleStatus", _data.HandleStatus);
            row.SetValue("HandleCount", _data.HandleCount);
            row.SetValue("CreateTime", _data.CreateTime);

            return row;
        }
        /// <summary>
        /// 更新订单处理状态
        /// </summary>
        /// <param name="_guid"></param>
        /// <param name="handleStatus">1：已处理 （IsFinishd=false 为已处理，IsFinished = true 未处理）</param>
        /// <returns></returns>
        public SQLResult<bool> UpdateWctTablePendingOrderHandleStatus(string _guid, int handleStatus, string memo = null)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Optional SET fragments start empty and are appended only when they
                        // apply. With handleStatus 1 and no memo the statement is "set
                        // HandleStatus=1 ,HandleCount=HandleCount+1 ,UpdateTime=now()". With
                        // handleStatus 2 it sets IsFinished=true instead. Any other status changes
                        // only HandleStatus and UpdateTime.
                        string handleCount = string.Empty;
                        string memoField = string.Empty;
                        string isFinished = string.Empty;
                        if (handleStatus == 1)
                        {
                            handleCount = " ,HandleCount=HandleCount+1 ";
                        }
                        else if (handleStatus == 2)
                        {
                            isFinished = " ,IsFinished=true ";
                        }
                        if (!string.IsNullOrEmpty(memo))
                        {
                            // The memo is written only when it is non-empty, so passing null or ""
                            // keeps the stored Memo.
                            memoField = $" ,Memo='{EscapeSqlLiteral(memo)}'";
                        }
                        // The target is found by tenant, branch and Guid. Every row matching them
                        // is updated, and a Guid that matches nothing still commits and returns
                        // true.
                        string where = $" TenantId = {SysEnvironment.LoginData.OperatorData.TenantId} and BranchId = {SysEnvironment.LoginData.OperatorData.BranchId} and Guid = '{EscapeSqlLiteral(_guid)}'";
                        ComEntityBase.Execute($"update WctTablePendingOrder set HandleStatus={handleStatus}{handleCount}{isFinished}{memoField},UpdateTime=now() where {where}", _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        // Failures set ErrMessage but are not written to GLog, unlike the anomaly
                        // methods.
                        result.Data = false;
                        result.ErrMessage = "error from SaleOrderDao.UpdateWctTablePendingOrderHandleStatus()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                            _trans.Dispose();
                        conn.Dispose();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// 获取挂单列表
        /// </summary>
        /// <returns></returns>
        public SQLResult<List<WctTablePendingOrder>> GetWctTablePendingOrders(SaleOrderQuery _saleOrderQuery)
        {
            SQLResult<List<WctTablePendingOrder>> result = new SQLResult<List<WctTablePendingOrder>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                // The collapse configuration from GetCollapseConfig drives how nested objects in
                // WctTablePendingOrder are rebuilt from the flat columns.
                var _collapseInfos = GetCollapseConfig();

                SQLStatementData sqlData = new SQLStatementData()
                {
                    SQL = "select * from WctTablePendingOrder ",
                    Parameters = new List<DbParameter>()
                };
                sqlData.Parameters.Add(new NpgsqlParameter("@TenantId", SysEnvironment.LoginData.OperatorData.TenantId));
                sqlData.Parameters.Add(new NpgsqlParameter("@BranchId", SysEnvironment.LoginData.OperatorData.BranchId));
                // Every query is limited to the operator's tenant and branch. The optional filters
                // below add to this with AND.
                sqlData.SQL += " where TenantId = @TenantId and BranchId = @BranchId";

                if (!string.IsNullOrEmpty(_saleOrderQuery.OrderNo))
                {
                    sqlData.Parameters.Add(new NpgsqlParameter("@billno", _saleOrderQuery.OrderNo));
                    sqlData.SQL += " and billno = @billno";
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.ToDate))
                {
                    sqlData.Parameters.Add(new NpgsqlParameter("@toDate", _saleOrderQuery.ToDate));
                    // ToDate must be in the yyyy-mm-dd HH24:MI:ss form for to_timestamp. The
                    // comparison is strictly less-than, so rows created exactly at ToDate are left
                    // out.
                    sqlData.SQL += " and createtime < to_timestamp(@toDate,'yyyy-mm-dd HH24:MI:ss')";
                }
                if (!string.IsNullOrWhiteSpace(_saleOrderQuery.StateValues))
                {
                    // StateValues must be a single integer. Text such as "1,2" makes int.Parse
                    // throw, the catch reports it in ErrMessage, and Data stays null.
                    sqlData.Parameters.Add(new NpgsqlParameter("@handleStatus", int.Parse(_saleOrderQuery.StateValues)));
                    sqlData.SQL += " and HandleStatus=@handleStatus";
                }

                DataTable table = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, conn).Table;
                result.Data = Table.ConvertTableToList<WctTablePendingOrder>(table, null, null, _collapseInfos);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from SaleOrderDao.GetWctTablePendingOrder():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 检查挂单是否已存在
        /// </summary>
        /// <param name="_guid"></param>
        /// <returns></returns>
        public SQLResult<bool> ExistWctTablePendingOrder(string _guid)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var paramters = new List<DbParameter>();
                // A null guid is sent as DBNull, and guid = NULL matches no row in SQL. The count
                // is then 0 and the result is false.
                paramters.Add(new NpgsqlParameter("@guid", (object)_guid ?? DBNull.Value));
                string countVal = ComEntityBase.Select($"select count(*) from WctTablePendingOrder where TenantId={SysEnvironment.LoginData.OperatorData.TenantId} and BranchId={SysEnvironment.LoginData.OperatorData.BranchId} and guid=@guid", paramters, conn).Table.Rows[0][0].ToString();
                // Any count above zero means exists, so duplicate Guids also report true.
                if (int.Parse(countVal) > 0)
                {
                    result.Data = true;
                }
            }
            catch (Exception ex)
            {
                // A failed query reports false, the same as not found, so callers must check
                // ErrMessage to tell the two apart.
                result.Data = false;
                result.ErrMessage = "error from SaleOrderDao.ExistWctTablePendingOrder():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 获取订单数
        /// </summary>
        /// <returns></returns>
        public SQLResult<int> GetWctPendingOrderCount(string _orderNo)
        {
            SQLResult<int> result = new SQLResult<int>();
            result.Data = 0;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                int _cnt = 0;
                string where = string.Empty;
                var paramters = new List<DbParameter>();
                // With an empty order number the BillNo filter is omitted, and the count covers
                // every unfinished pending order in the branch.
                if (!string.IsNullOrEmpty(_orderNo))
                {
                    where = "and BillNo=@billNo";
                    paramters.Add(new NpgsqlParameter("@billNo", _orderNo));
                }
                // Only rows with IsFinished=FALSE are counted. Rows closed by
                // UpdateWctTablePendingOrderHandleStatus with status 2 drop out of this number. If
                // the scalar does not parse as an int, Data stays 0.
                if (int.TryParse(ComEntityBase.Select($"select count(*) from WctTablePendingOrder where TenantId={SysEnvironment.LoginData.OperatorData.TenantId} and BranchId={SysEnvironment.LoginData.OperatorData.BranchId} and IsFinished=FALSE {where} ;", paramters, conn).Table.Rows[0][0].ToString(), out _cnt))
                {
                    result.Data = _cnt;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from SaleOrderDao.GetWctPendingOrderCount():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 根据挂单guid获取挂单
        /// </summary>
        /// <param name="_guid"></param>
        /// <returns></returns>
        public SQLResult<WctTablePendingOrder> GetWctTablePendingOrder(string _guid, NpgsqlTransaction _trans = null)
        {
            SQLResult<WctTablePendingOrder> result = new SQLResult<WctTablePendingOrder>();
            result.Data = null;
            bool isOpenTrans = false;
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            if (_trans == null)
            {
                _trans = conn.BeginTransaction();
                isOpenTrans = true;
            }

            try
            {
                var paramters = new List<DbParameter>();
                paramters.Add(new NpgsqlParameter("@guid", (object)_guid ?? DBNull.Value));
                DataTable table = ComEntityBase.Select($"select * from WctTablePendingOrder where TenantId={SysEnvironment.LoginData.OperatorData.TenantId} and BranchId={SysEnvironment.LoginData.OperatorData.BranchId} and guid=@guid", paramters, conn).Table;
                // FirstOrDefault gives null when no row matches and the first row when several
                // share the Guid.
                result.Data = Table.ConvertTableToList<WctTablePendingOrder>(table).FirstOrDefault();
                // The transaction this method opens covers only a read. Committing it just ends
                // the transaction, and the select itself runs on conn.
                if (isOpenTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from SaleOrderDao.GetWctTablePendingOrder():" + ex.Message;
            }
            finally
            {
                if (_trans != null && isOpenTrans)
                {
                    _trans.Dispose();
                }
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 删除挂单信息
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteWctTablePendingOrder(WctTablePendingOrder _data, NpgsqlTransaction _trans = null)
        {
            SQLResult<bool> result = new SQLResult<bool>() { Data = false };
            bool isOpenTrans = false;
            NpgsqlConnection conn = null;
            if (_trans == null)
            {
                conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = conn.BeginTransaction();
                isOpenTrans = true;
            }

            try
            {
                // A delete needs both Guid and Id to match within the operator's branch. For Guid
                // g1 and Id 7 the filter ends in "Guid='g1' and Id='7'", so a record that was
                // never saved matches only if a stored row has that same Id.
                string where = string.Format("TenantId={0} and BranchId={1} and Guid='{2}' and Id='{3}'",
                                                     SysEnvironment.LoginData.OperatorData.TenantId,
                                                     SysEnvironment.LoginData.OperatorData.BranchId,
                                                     EscapeSqlLiteral(_data.Guid), _data.Id);
                ComEntityBase.Delete("WctTablePendingOrder", where, _trans);
                // The log entry is written after the delete statement runs but before the
                // transaction is committed.
                this.WriteDBlogs(string.Format("Delete WctTablePendingOrder[{0}] Guid[{1}]:", _data.BillNo, _data.Guid));

                result.Data = true;
                if (isOpenTrans)
                    _trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback applies to whichever transaction is in use, including one supplied
                // by the caller.
                _trans.Rollback();
                result.ErrMessage = "error from SaleOrderDao.DeleteSaleFlow()" + ex.Message;
            }
            finally
            {
                if (_trans != null && isOpenTrans)
                {
                    _trans.Dispose();
                    conn.Dispose();
                }
            }

            return result;
        }
        #endregion
    }
}
