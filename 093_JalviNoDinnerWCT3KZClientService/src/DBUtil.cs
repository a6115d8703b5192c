/*
 * Works against a SQL Server database through Dapper. TestConnection takes its own connection
 * string; the other methods use ClientContext.instance.ConnectionString and each opens a
 * connection in a using block. GetWCTConfig reads the first row of wct_helper_cfg and creates that
 * table on demand. SaveWctConfigToDB inserts a row through Dapper.Contrib, and GetWCTAccount reads
 * one account from a stored procedure.
 */
using Dapper;
using Dapper.Contrib.Extensions;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using System;
using System.Data.SqlClient;
using System.Linq;


namespace JalviNo.Dinner.WCT3.KZClientService
{
    /// <summary>
    /// WCT中间库
    /// </summary>
    public static class DBUtil
    {

        /// <summary>
        /// 测试连通性
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool TestConnection(string strConn)
        {
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(strConn);
                // Opening is the whole test. Any failure, including an unreadable connection
                // string, lands in the catch and yields false.
                conn.Open();
                conn.Close();
                conn.Dispose();
                return true;
            }
            catch (Exception)
            {
                try
                {
                    // If the SqlConnection constructor threw, conn is still null, and this Dispose
                    // throws NullReferenceException, which the empty catch absorbs.
                    conn.Dispose();
                }
                catch
                {

                }

                return false;
            }
        }

        /// <summary>
        /// 获取WCT配置
        /// </summary>
        /// <returns></returns>
        public static WctConfig GetWCTConfig()
        {
            using (var conn = new SqlConnection(ClientContext.instance.ConnectionString))
            {
                try
                {
                    // Returns only the first row, or null when the table is empty.
                    return conn.Query<WctConfig>("select * from wct_helper_cfg").FirstOrDefault();
                }
                catch (SqlException)
                {
                    // Any SqlException leads here, not only a missing table. The script creates
                    // the table only when sysobjects has no such object, so for an existing table
                    // it does nothing, and the query below can fail again and throw to the caller.
                    var createsql = @"  if  not exists(select id from sysobjects where id = object_id('wct_helper_cfg'))
                                begin
                                CREATE TABLE[dbo].[wct_helper_cfg](
                                    [ShopId][varchar](50) NOT NULL,
                                   [UserName] [varchar] (50) NULL,
	                                [PassWord] [varchar] (50) NULL,
	                                [PhoneNo] [varchar] (50) NULL,
                                    [RefreshToken] [varchar] (50) NULL,
                                    [Token] [varchar] (50) NULL,
                                  CONSTRAINT[PK_wct_helper_cfg] PRIMARY KEY CLUSTERED
                                (
                                    [ShopId] ASC
                                )WITH(PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON[PRIMARY]
                                ) ON[PRIMARY]
                                end";

                    conn.Execute(createsql);
                    // On a freshly created table this returns null because no row exists yet.
                    return conn.Query<WctConfig>("select * from wct_helper_cfg").FirstOrDefault();

                }
            }
        }

        public static void SaveWctConfigToDB(WctConfig cfg)
        {
            using (var conn = new SqlConnection(ClientContext.instance.ConnectionString))
            {
                try
                {
                    // Adds cfg as a new row and never updates an existing one; any database error
                    // reaches the caller through the rethrow.
                    conn.Insert(cfg);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 获取账户
        /// </summary>
        /// <returns></returns>
        public static WCTAccount GetWCTAccount()
        {
            using (var conn = new SqlConnection(ClientContext.instance.ConnectionString))
            {
                // The first result row of the procedure is mapped to WCTAccount; an empty result
                // gives null.
                return conn.Query<WCTAccount>("exec pr_wct_gethelperaccount").FirstOrDefault();
            }
        }

    }
}
