/*
 * Runs one database upgrade step. A subclass supplies its scripts and version, and Update appends
 * an upsert that stamps that version into selrofen_wx_parameter. Every script runs on one
 * connection inside one transaction, so the stamp is committed only together with the scripts.
 */
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Dapper;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
   public abstract class SqlUpgradeBase
    {

        public abstract string Version { get; }



        /// <summary>
        /// Each access creates a new, unopened connection that the caller must dispose.
        /// </summary>
        public SqlConnection Conn { get { return new SqlConnection(ClientContext.instance.ConnectionString); } }

       
        /// <summary>
        /// 要执行的脚本,子类只需要重写此方法即可实现升级
        /// </summary>
        public abstract void LoadScripts(List<string> sqlStrings);

        /// <summary>
        ///升级方法
        /// </summary>
        public virtual void Update()
        {
            List<string> Sqls = new List<string>();
            LoadScripts(Sqls);

            // The version stamp goes last, so it runs only after every script before it has
            // succeeded.
            UpdateVesion(Sqls);
            // With the base UpdateVesion the list always holds at least the stamp, so this return
            // applies only when an override adds nothing.
            if (Sqls.Count == 0)
            {
                return;
            }

            try
            {
                using (SqlConnection conn = Conn)
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        foreach (string sql in Sqls)
                        {
                            // Each command must carry the open transaction, because SqlClient
                            // rejects commands on a connection with a pending transaction unless
                            // they are enlisted in it.
                            conn.Execute(sql, transaction: tran);
                        }
                        tran.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("数据库升级失败version：" + Version, ex);
                // Stops at the first failing script and rolls back the earlier ones, so the version
                // stamp is skipped and this version runs again on the next start.
            }
        }

        public virtual void UpdateVesion(List<string> sqlStrings)
        {
            // Inserts the kzdatabase_version row if it is missing and otherwise updates it,
            // writing Version into a quoted SQL literal.
            string sql = string.Format(@"IF NOT EXISTS(SELECT 1 FROM selrofen_wx_parameter WHERE vch_parameter='kzdatabase_version') 
                    BEGIN                                
                        INSERT INTO dbo.selrofen_wx_parameter ( vch_parameter , vch_value ,vch_explain ) VALUES  ( 'kzdatabase_version' , '{0}' ,'客至数据库当前版本')
                    END 
                    ELSE 
                    BEGIN  
                        UPDATE selrofen_wx_parameter SET vch_value = '{0}' WHERE vch_parameter = 'kzdatabase_version'
                    END", Version.ToString());

            sqlStrings.Add(sql);
        }
    }
}
