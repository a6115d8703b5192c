using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login
{
    /// <summary>
    /// 登录记录（LoginLogs表，每个操作员每台收银机一行）
    /// </summary>
    public class LoginLogsDao
    {
        /// <summary>
        /// 登录记录字段
        /// </summary>
        private const string m_fields = "OperId, LoginType, Account, LastNetLinkTime, LastLoginTime, TenantId, TenantCode, TenantName, BranchId, BranchCode, BranchName, ClientIP, ClientGuid";

        /// <summary>
        /// 按操作员取本机最近的登录记录
        /// </summary>
        /// <param name="_operId">操作员ID，0取本机最近一次登录</param>
        /// <param name="_clientGuid">收银机标识，空取本机</param>
        /// <param name="_isMaster">是否不分收银机取最近一次登录</param>
        public SQLResult<LoginLogsData> Select(long _operId, string _clientGuid = null, bool _isMaster = false)
        {
            var parameters = new List<DbParameter>();
            string where = " where 1=1";
            if (_operId != 0)
            {
                where += " and OperId = @operId";
                parameters.Add(new NpgsqlParameter("@operId", _operId));
            }
            if (!_isMaster)
            {
                where += " and ClientGuid = @clientGuid";
                parameters.Add(new NpgsqlParameter("@clientGuid", _clientGuid ?? SysTool.GetClientGuid()));
            }
            return SelectOne(where, parameters);
        }

        /// <summary>
        /// 按租户和门店取本机最近的登录记录
        /// </summary>
        public SQLResult<LoginLogsData> SelectByTenantId(long _tenantId, long _branchId)
        {
            var parameters = new List<DbParameter>
            {
                new NpgsqlParameter("@tenantId", _tenantId),
                new NpgsqlParameter("@branchId", _branchId),
                new NpgsqlParameter("@clientGuid", SysTool.GetClientGuid())
            };
            return SelectOne(" where TenantId = @tenantId and BranchId = @branchId and ClientGuid = @clientGuid", parameters);
        }

        /// <summary>
        /// 保存登录记录：同一操作员在同一收银机上再次登录时更新原记录
        /// </summary>
        public SQLResult<bool> Insert(LoginLogsData _data)
        {
            if (string.IsNullOrEmpty(_data.ClientGuid))
                _data.ClientGuid = SysTool.GetClientGuid();
            if (string.IsNullOrEmpty(_data.ClientIP))
                _data.ClientIP = SysTool.GetLocalIp();
            return Execute(string.Format(@"insert into LoginLogs({0}) values(@OperId, @LoginType, @Account, @LastNetLinkTime, @LastLoginTime, @TenantId, @TenantCode, @TenantName, @BranchId, @BranchCode, @BranchName, @ClientIP, @ClientGuid)
                on conflict (OperId, ClientGuid) do update set LoginType = excluded.LoginType, Account = excluded.Account, LastNetLinkTime = excluded.LastNetLinkTime,
                LastLoginTime = excluded.LastLoginTime, TenantId = excluded.TenantId, TenantCode = excluded.TenantCode, TenantName = excluded.TenantName,
                BranchId = excluded.BranchId, BranchCode = excluded.BranchCode, BranchName = excluded.BranchName, ClientIP = excluded.ClientIP", m_fields), _data);
        }

        /// <summary>
        /// 更新登录记录
        /// </summary>
        public SQLResult<bool> Update(LoginLogsData _data)
        {
            if (string.IsNullOrEmpty(_data.ClientGuid))
                _data.ClientGuid = SysTool.GetClientGuid();
            return Execute(@"update LoginLogs set LoginType = @LoginType, Account = @Account, LastNetLinkTime = @LastNetLinkTime, LastLoginTime = @LastLoginTime,
                TenantId = @TenantId, TenantCode = @TenantCode, TenantName = @TenantName, BranchId = @BranchId, BranchCode = @BranchCode, BranchName = @BranchName,
                ClientIP = @ClientIP where OperId = @OperId and ClientGuid = @ClientGuid", _data);
        }

        /// <summary>
        /// 已登记的移动点餐设备数
        /// </summary>
        public SQLResult<int> GetMobileRegisterCount()
        {
            var result = new SQLResult<int>();
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    DataTable dt = ComEntityBase.Select("select count(*) from t_ipad_register_info", conn).Table;
                    result.Data = Convert.ToInt32(dt.Rows[0][0]);
                }
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from LoginLogsDao.GetMobileRegisterCount():" + e.Message;
            }
            return result;
        }

        /// <summary>
        /// 取一条登录记录（最近登录的在前）
        /// </summary>
        private SQLResult<LoginLogsData> SelectOne(string _where, List<DbParameter> _parameters)
        {
            var result = new SQLResult<LoginLogsData>();
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    DataTable dt = ComEntityBase.Select(string.Format("select {0} from LoginLogs{1} order by LastLoginTime desc limit 1", m_fields, _where), _parameters, conn).Table;
                    if (dt != null && dt.Rows.Count > 0)
                        result.Data = Table.ConvertRowToData<LoginLogsData>(dt.Rows[0]);
                }
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from LoginLogsDao.Select():" + e.Message;
            }
            return result;
        }

        /// <summary>
        /// 以登录记录为参数执行
        /// </summary>
        private SQLResult<bool> Execute(string _sql, LoginLogsData _data)
        {
            var result = new SQLResult<bool>();
            var parameters = new List<DbParameter>
            {
                new NpgsqlParameter("@OperId", _data.OperId),
                new NpgsqlParameter("@LoginType", _data.LoginType ?? "0"),
                new NpgsqlParameter("@Account", (object)_data.Account ?? DBNull.Value),
                new NpgsqlParameter("@LastNetLinkTime", _data.LastNetLinkTime),
                new NpgsqlParameter("@LastLoginTime", _data.LastLoginTime),
                new NpgsqlParameter("@TenantId", _data.TenantId),
                new NpgsqlParameter("@TenantCode", _data.TenantCode ?? ""),
                new NpgsqlParameter("@TenantName", _data.TenantName ?? ""),
                new NpgsqlParameter("@BranchId", _data.BranchId),
                new NpgsqlParameter("@BranchCode", _data.BranchCode ?? ""),
                new NpgsqlParameter("@BranchName", _data.BranchName ?? ""),
                new NpgsqlParameter("@ClientIP", _data.ClientIP ?? ""),
                new NpgsqlParameter("@ClientGuid", _data.ClientGuid)
            };
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    ComEntityBase.Execute(_sql, parameters, conn);
                    result.Data = true;
                }
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from LoginLogsDao:" + e.Message;
            }
            return result;
        }
    }
}
