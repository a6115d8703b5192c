using System;
using System.Data.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;

namespace EVMETOR.Client.Common.Business
{
    public partial class CommonService
    {
        /// <summary>
        /// 写系统日志(t_sys_journal):模块、功能、内容、单据类型、单号、操作员、授权人
        /// </summary>
        public static void SaveSystemLog(string module, string function, string description, string billType, string billNo, string operId, string powerId)
        {
            IDatabaseHelper dbHelper = ClientConfig.Current.ClientType == "0"
                ? (IDatabaseHelper)new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword)
                : new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            dbHelper.ExecuteNonQuery(@"insert into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer)
                values(@module, @function, @description, @billType, @billNo, @operId, @powerId, @operDate, @computer)", System.Data.CommandType.Text,
                new DbParameter[]
                {
                    dbHelper.CreateParameter("@module", module),
                    dbHelper.CreateParameter("@function", function),
                    dbHelper.CreateParameter("@description", description),
                    dbHelper.CreateParameter("@billType", billType),
                    dbHelper.CreateParameter("@billNo", billNo),
                    dbHelper.CreateParameter("@operId", operId),
                    dbHelper.CreateParameter("@powerId", powerId),
                    dbHelper.CreateParameter("@operDate", DateTime.Now),
                    dbHelper.CreateParameter("@computer", Environment.MachineName)
                });
        }
    }
}
