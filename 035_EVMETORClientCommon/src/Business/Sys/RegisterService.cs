/*
 * Implements the client side of the registration service by pairing a proxy to the server's
 * registration service with a local database repository. The write methods call the server first
 * and change the local tables t_sys_system or t_sys_reg only when the server returns true, so the
 * local copy records only what the server accepted. The registration-file read methods query
 * t_sys_reg locally without calling the proxy. The client-info and check calls pass straight
 * through to the proxy. Query parameters are built for SQLite or PostgreSQL according to
 * ClientConfig.Current.IsSqlite.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Init;
using System.Net.Sockets;
using Npgsql;
using System.Data.SQLite;


namespace EVMETOR.Client.Common.Business.Sys
{
    /// <summary>
    /// Keys in t_sys_reg take two forms: "RF" followed directly by branch and POS numbers, or "RF["
    /// plus a lock or dongle number plus "]". Each setter has a getter that must build exactly the
    /// same key to find the row.
    /// </summary>
    public class RegisterService : EVMETOR.Middleware.Services.Init.IRegisterService
    {        
        /// <summary>
        /// Only its DatabaseHelper is used here, for raw SQL against the local data file.
        /// </summary>
        private EVMETOR.Core.Data.IRepository<SysOperator> _operatorRepository = null;
        /// <summary>
        /// The proxy implements the same interface as this class, which lets methods hand their
        /// arguments to the server unchanged.
        /// </summary>
        private EVMETOR.Middleware.Services.Init.IRegisterService _registService = null;

        /// <summary>
        /// Reads ClientConfig.Current once, so the file, password and server address are fixed for
        /// the life of this instance.
        /// </summary>
        public RegisterService()
        {
            _operatorRepository = new LocalRepository<SysOperator>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);            
            _registService = ServiceProxy.Create<EVMETOR.Middleware.Services.Init.IRegisterService>(ClientConfig.Current.ServerAddress);
        }

        /// <summary>
        /// Returns the provider's own parameter type so it matches the active connection. A null
        /// value is stored as an empty string instead of a database null.
        /// </summary>
        private DbParameter CreateParameter(string name, string value)
        {
            if (ClientConfig.Current.IsSqlite)
                return new SQLiteParameter(name, value ?? string.Empty);
            return new NpgsqlParameter(name, value ?? string.Empty);
        }

        public bool ClientRegist(string currentVersion, ref string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg)
        {
            return true;
        }

        public bool ClientSaveDelay(string branchNo, string posNo, string info)
        {
            // If the server rejects the call, it returns false and the local table is left
            // untouched.
            bool result = _registService.ClientSaveDelay(branchNo, posNo, info);
            if (result)
            {
                try
                {
                    // For example, branch "001" gives the key "UDD001".
                    string defaultId = "UDD" + branchNo;
                    // Deleting before inserting leaves exactly one row for the key, however many
                    // times the call repeats.
                    _operatorRepository.DatabaseHelper.ExecuteNonQuery("delete from t_sys_system where sys_var_id=@ID", CommandType.Text, CreateParameter("@ID", defaultId));
                    _operatorRepository.DatabaseHelper.ExecuteNonQuery("insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value) values(@ID,'系统变量',@VAL)", CommandType.Text, CreateParameter("@ID", defaultId), CreateParameter("@VAL", info));

                    return true;

                }
                catch (System.Exception e)
                {
                    // After an exception from either statement, the method returns false even
                    // though the server call already returned true.
                    Logger.Error(e, true);
                    return false;
                }


            }
            else
                return result;
        }

        public bool ClientSetRegistFile(string branchNo, string posNo, string regFile)
        {
            // There is no try/catch here, so a local database exception reaches the caller after
            // the server has accepted the file.
            bool result = _registService.ClientSetRegistFile(branchNo, posNo, regFile);
            if (result)
            {
                // For example, branch "001" and POS "02" give the key "RF00102". The delete and
                // insert keep a single row per key.
                _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"delete FROM t_sys_reg where var_id = @ID", CommandType.Text, CreateParameter("@ID", "RF" + branchNo + posNo));
                _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"Insert Into t_sys_reg(var_id, var_value) values (@ID, @VAL)", CommandType.Text, CreateParameter("@ID", "RF" + branchNo + posNo), CreateParameter("@VAL", regFile));
            }

            return result;
        }

        public bool ClientSetRegFile(string lockNo, string regFile)
        {
            bool result = _registService.ClientSetRegFile(lockNo, regFile);
            if (result)
            {
                // Stays 0 unless the update matches a row. That row count decides whether an
                // insert is needed, giving an update-or-insert on the key "RF[lockNo]". For
                // example, lockNo "A1" gives "RF[A1]".
                int count = 0;
                if (ClientConfig.Current.IsSqlite)
                {
                    // Both parameters are set to AnsiString explicitly, unlike CreateParameter,
                    // which leaves the type to the provider.
                    count = _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"update t_sys_reg set var_value = @VAL where var_id = @ID"
                                                                                , CommandType.Text
                                                                                , new SQLiteParameter("@ID", "RF[" + lockNo + "]") { DbType = System.Data.DbType.AnsiString }
                                                                                , new SQLiteParameter("@VAL", regFile) { DbType = System.Data.DbType.AnsiString });
                    if (count == 0)
                    {
                        _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"Insert Into t_sys_reg(var_id, var_value) values (@ID, @VAL)"
                                                                                , CommandType.Text
                                                                                , new SQLiteParameter("@ID", "RF[" + lockNo + "]") { DbType = System.Data.DbType.AnsiString }
                                                                                , new SQLiteParameter("@VAL", regFile) { DbType = System.Data.DbType.AnsiString });
                    }
                }
                else
                {
                    // The same update-then-insert as the SQLite branch, built with Npgsql
                    // parameters.
                    count = _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"update t_sys_reg set var_value = @VAL where var_id = @ID"
                                                                                , CommandType.Text
                                                                                , new NpgsqlParameter("@ID", "RF[" + lockNo + "]") { DbType = System.Data.DbType.AnsiString }
                                                                                , new NpgsqlParameter("@VAL", regFile) { DbType = System.Data.DbType.AnsiString });
                    if (count == 0)
                    {
                        _operatorRepository.DatabaseHelper.ExecuteNonQuery(@"Insert Into t_sys_reg(var_id, var_value) values (@ID, @VAL)"
                                                                                , CommandType.Text
                                                                                , new NpgsqlParameter("@ID", "RF[" + lockNo + "]") { DbType = System.Data.DbType.AnsiString }
                                                                                , new NpgsqlParameter("@VAL", regFile) { DbType = System.Data.DbType.AnsiString });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the bracketed key in the same way as ClientSetRegFile, so a dongleNo passed here
        /// must equal the lockNo used when saving.
        /// </summary>
        public string ClientGetRegFile(string dongleNo)
        {
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(@"SELECT var_value FROM t_sys_reg WHERE var_id = @ID", CommandType.Text, CreateParameter("@ID", "RF[" + dongleNo + "]"));
            // A missing row and a stored database null are both reported as an empty string, so
            // callers cannot tell them apart.
            if (Object.Equals(obj, System.DBNull.Value) || Object.Equals(obj, null))
            {
                return string.Empty;
            }
            else
            {
                ///解决pgsql更新TEXT字段后面多出好多空白的问题
                return obj.ToString().Trim();
            }
        }

        public string ClientGetSoftKeyInfo()
        {
            throw new NotImplementedException();
        }

        public string ClientGetHqAgentInfo(string hqDongleNo)
        {
            throw new NotImplementedException();
        }
 

        /// <summary>
        /// 取得客户端注册文件
        /// </summary>
        public string ClientGetRegistFile(string branchNo, string posNo)
        {
            // Reads the key written by ClientSetRegistFile. It returns an empty string when there
            // is no value and the trimmed text otherwise.
            object obj = _operatorRepository.DatabaseHelper.ExecuteQueryAsSingle(@"SELECT var_value FROM t_sys_reg WHERE var_id = @ID", CommandType.Text, CreateParameter("@ID", "RF" + branchNo + posNo));
            if (Object.Equals(obj, System.DBNull.Value) || Object.Equals(obj, null)) return string.Empty;
            else return obj.ToString().Trim();
        }

        /// <summary>
        /// Uses the same key as ClientGetRegistFile but returns the whole result table. The caller
        /// therefore gets zero or more rows and must handle an empty table itself.
        /// </summary>
        public DataTable GetClientDogRegistFiles(string branchNo, string posNo)
        {
            string sql = @"SELECT var_value FROM t_sys_reg WHERE var_id = @ID";

            DataTable dtRegistFile = _operatorRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, CreateParameter("@ID", "RF" + branchNo + posNo));
            return dtRegistFile;
        }


        public string ClientGetGrantInfo(string str)
        {
            throw new NotImplementedException();
        }

        public string SecondClientRegist(string ip, string computerName, string branchNo)
        {
            return "";
        }

        public string ClientGetDelay(string data, string branchNo)
        {
            throw new NotImplementedException();
        }

        public bool UpdateRegisterInfoByPosno(string posNo, string xmlPosNo, string branchNo)
        {
            return true;
        }

        public int UpdateClientInfo(string branchno, string posno, string version, string type, string ip, string computerName, ref string msg)
        {
            throw new NotImplementedException();
        }

        public bool SetDefaultMainPos(string branchno, string posno)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 收银机运行信息登记在总部,转给服务端
        /// </summary>
        public int UpdateClientInfo(string branchno, string posno, string version, string type, string ip, string computerName, string operid, ref string msg)
        {
            // Only this eight-argument overload, which takes operid, is forwarded to the server.
            // Because msg is passed by ref, the server's message reaches the caller.
            return _registService.UpdateClientInfo(branchno, posno, version, type, ip, computerName, operid, ref msg);
        }

        /// <summary>
        /// Both the return code and errMsg come from the server unchanged, and nothing is stored
        /// locally.
        /// </summary>
        public int CheckClientRegist(string branchNo, string sign, string ip, string computerName, string diskID, ref string errMsg)
        {
            return _registService.CheckClientRegist(branchNo, sign, ip, computerName, diskID, ref errMsg);
        }

        /// <summary>
        /// A pure pass-through: the server decides the result code and fills msg.
        /// </summary>
        public int CheckClientPosNo(string branchno, string posno, string version, string type, string ip, string computerName, ref string msg)
        {
            return _registService.CheckClientPosNo(branchno, posno, version, type, ip, computerName, ref msg);
        }

        /// <summary>
        /// A pass-through to the server. The local database is not consulted.
        /// </summary>
        public int CheckClientOtherPosOnline(string branchno, string posno, ref string msg)
        {
            return _registService.CheckClientOtherPosOnline(branchno, posno, ref msg);
        }
    }
}
